/*
 * Simulates one snowboard rider on a CharacterController, from button input to position, state,
 * scoring, sound and animation flags. exec() samples the PAD into a 32-slot smoothing buffer,
 * derives direction vectors in pad_dir, runs the calc_pos_* routine picked by status/status2 and
 * moves the controller. docoli() raycasts the floor and walls through field_coli() to set
 * foot_attb, foot_norm and foot_pos0. doupdate() runs charUpdate(), which changes state, banks
 * trick points, updates gauge, sound and motion flags, then steps PlayerMotion. Paired fields
 * (dir0/dir1, speed0/speed1, act_scale0/act_scale1, norm0/norm1, coord[0]/coord[1]) hold this
 * frame and the last. setControlPad() must run before any per-frame method, since they dereference
 * pad.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable, RequireComponent(typeof(CharacterController))]
public class PlayerControl : MonoBehaviour
{
	/// <summary>
	/// Set by init() to char_id % 8; indexes CharacterDataClass.player_data and is passed to
	/// SpriteGUI.Message as the player slot.
	/// </summary>
	public int PLAYER_ID;

	/// <summary>
	/// Child path of the regular-stance model; init() rebuilds it as "0" + char_id + "a", so
	/// char_id 3 gives "03a". Only the model matching stance should have its renderers enabled.
	/// </summary>
	public string reg_name = "00a";

	/// <summary>
	/// Child path of the goofy-stance model, "0" + char_id + "ar"; switch_stance() toggles it
	/// together with reg_name.
	/// </summary>
	public string goofy_name = "00ar";

	/// <summary>
	/// Set by exec() when a non-user rider is behind the camera and its current model's renderers
	/// have been switched off; several charUpdate() transitions stop waiting for animations while
	/// it is true.
	/// </summary>
	public bool AiPlayerIsHidden;

	public CharacterController controller;

	/// <summary>
	/// Index into every GAME per-player array (cp_gauge, cp_lap, board, bdlvl and so on); comparing
	/// it with GAME.user separates the local player's extra work from AI riders.
	/// </summary>
	private int control_no;

	/// <summary>
	/// Visible stance model's GameObject, reassigned by ForceRegularStance() and switch_stance();
	/// its "ctrl_root" child is cached in rootControl.
	/// </summary>
	private GameObject rootChild;

	/// <summary>
	/// Pivot that exec() rotates and offsets to show trick spins and flips from koshi_dir_xz and
	/// koshi_dir_yz.
	/// </summary>
	private Transform rootControl;

	public bool grounded;

	private Vector3 yupVector = new Vector3(0, 1, 0);

	/// <summary>
	/// Top spin speed in radians per second; init() converts the degree sum of player and board
	/// data with PI/180.
	/// </summary>
	private float player_spin_speed;

	private float cur_spin_speed;

	/// <summary>
	/// One twentieth of the top spin speed, so 20 accelerate steps bring cur_spin_speed from 0 to
	/// full.
	/// </summary>
	private float player_spin_accel;

	/// <summary>
	/// Top flip speed kept in degrees per second, because calc_pos_rotate_tric() feeds it straight
	/// into Quaternion.Euler.
	/// </summary>
	private float player_flip_speed;

	private float cur_flip_speed;

	private float player_flip_accel;

	/// <summary>
	/// Radians of yaw turned in the current spin direction; calc_pos_rotate_tric() zeroes it when
	/// the direction reverses and update_tric_point() divides it by PI to count half turns.
	/// </summary>
	private float spin_amount;

	/// <summary>
	/// Latest wall contact recorded by OnControllerColliderHit(); field_coli() reads it once and
	/// sets it back to null.
	/// </summary>
	private ControllerColliderHit wall_hit;

	private bool walled;

	private bool jumped;

	/// <summary>
	/// While true, calc_pos_rotate_tric() ignores manual spin and flip input and change_motion()
	/// picks no directional rotate motion.
	/// </summary>
	private bool isInTouchSeq;

	private float drift_time;

	/// <summary>
	/// Seconds spent on a valid floor with the foot hit moving 0.5 units or less horizontally per
	/// sample; above 5, field_coli() declares the rider out of course.
	/// </summary>
	private float notMovedCount;

	/// <summary>
	/// Displayed pitch in degrees, stepped each exec() toward footNormalTrue by 5 or 10 degrees per
	/// frame.
	/// </summary>
	private float currentTwistAngle;

	/// <summary>
	/// Displayed roll in degrees, stepped 1 degree per frame toward twistTrue.
	/// </summary>
	private float currentBarrelAngle;

	/// <summary>
	/// Target pitch in degrees from the slope between consecutive floor hits; field_coli() writes
	/// it and exec() smooths toward it.
	/// </summary>
	private float footNormalTrue;

	private float twistTrue;

	private bool isChildTransformChanged;

	private Vector3 slideDirection = Vector3.zero;

	public bool isAI;

	private bool isLandingSwitch;

	private float FX32_2PI = 6.2831855f;

	/// <summary>
	/// Extra gauge per update_gauge() call for each shot type, indexed by GAME.shot[control_no]
	/// when the shot rule is on.
	/// </summary>
	private int[] _shot_gauge_add;

	private GameObject gameLevel;

	private SpriteGUI gameGUI;

	private GameDefine GAME;

	private ShredParticleController shredder;

	private bool puff_land;

	/// <summary>
	/// One thirtieth of a second; calc_pos_turn() divides ELAPSED_TIME by it so the 180-degree
	/// escape turn keeps the same rate at other frame rates.
	/// </summary>
	private float BASE_TIME = 0.03333333f;

	/// <summary>
	/// Frame step in seconds used by every integration, timer and ramp; exec() overwrites it with
	/// Time.deltaTime at the start of each frame.
	/// </summary>
	private float ELAPSED_TIME = 0.03333333f;

	private PlayerDataClass.Status pstatus = PlayerDataClass.Status.STAND;

	/// <summary>
	/// Top-level state; MOVE means board physics driven by status2, any other value means walking
	/// states handled by CharMove_calc_pos(). setStatus2() always forces this back to MOVE.
	/// </summary>
	public PlayerDataClass.Status status = PlayerDataClass.Status.STAND;

	public PlayerDataClass.Status2 status2;

	public PlayerDataClass.Status2 pstatus2;

	/// <summary>
	/// 0 for the regular model, 1 for goofy; decides which model is shown, mirrors left/right input
	/// in tricks and flips the sign of several side choices.
	/// </summary>
	private int stance;

	private Vector3 turn_dir = Vector3.zero;

	/// <summary>
	/// Direction of this frame's motion: a unit vector kept on the floor plane in board states, or
	/// the pad direction when walking.
	/// </summary>
	private Vector3 act_dir0 = Vector3.zero;

	private Vector3 act_dir1 = Vector3.zero;

	/// <summary>
	/// This frame's speed as a fraction of the maximum, clamped to 0..1 by calc_pos_slide_base();
	/// calc_pos_jump_base() leaves it unclamped.
	/// </summary>
	private float act_scale0 = 0f;

	private float act_scale1 = 0f;

	/// <summary>
	/// World point of the last floor hit; Vector3.zero means no earlier sample, which makes
	/// field_coli() skip the slope estimate once.
	/// </summary>
	private Vector3 foot_coord = Vector3.zero;

	/// <summary>
	/// Blend factor for walking speed changes: 1 while speeding up, 0.25 while slowing so
	/// calc_pos_normal() eases toward the lower value.
	/// </summary>
	private float act_att = 0f;

	/// <summary>
	/// Body yaw during tricks as a horizontal unit vector; (0,0,1) is neutral and charUpdate()
	/// resets it whenever status2 leaves the trick states.
	/// </summary>
	private Vector3 koshi_dir_xz;

	/// <summary>
	/// Body pitch during tricks as a unit vector in the y/z plane; (0,1,0) is upright and landing
	/// checks its y against landing_stability_y.
	/// </summary>
	private Vector3 koshi_dir_yz;

	private Vector3 koshi_norm;

	private float run_speed = 0f;

	private float walk_speed = 0f;

	private float run_magni = 0f;

	private float walk_magni = 0f;

	/// <summary>
	/// Velocity in units per second produced this frame; calc_pos_slide_base() and
	/// calc_pos_jump_base() rebuild it from speed1.
	/// </summary>
	private Vector3 speed0;

	/// <summary>
	/// Previous frame's velocity, copied from speed0 at the start of
	/// UpdateSmoothedMovementDirection(); jumps, dashes and landings add impulses to it.
	/// </summary>
	private Vector3 speed1;

	/// <summary>
	/// Height above foot_pos0 (10 from init) beyond which grounded states switch to JUMP_FALLING;
	/// rail sliding uses twice this.
	/// </summary>
	private float jump_scale;

	/// <summary>
	/// Trick points already secured this jump; success_landing() adds them to the score, and
	/// touch-down or leaving the trick states zeroes them.
	/// </summary>
	private float tric_point;

	/// <summary>
	/// Points of the trick in progress, not yet secured; reset_glove_tricpt() moves them into
	/// tric_point.
	/// </summary>
	private float tric_point_pending = 0f;

	private float rotate_tric_point = 0f;

	private float glove_tric_point = 0f;

	/// <summary>
	/// Glove index whose points sit in tric_point_pending, or -1 when none.
	/// </summary>
	private int glove_tric_pending = -1;

	private float rotate_tric_time = 0f;

	private float glove_tric_time = 0f;

	/// <summary>
	/// Per glove, whether the one-time hold bonus in change_motion() has been paid this jump.
	/// </summary>
	private bool[] glove_tric_ended;

	/// <summary>
	/// Seconds since the last setStatus2(); charUpdate() advances it and many states use it for
	/// time limits.
	/// </summary>
	private float status_time = 0f;

	private float fade_time = 0f;

	private int fade_type;

	private float stay_count = 0f;

	/// <summary>
	/// Seconds of REST after which calc_pos_normal() moves to STAND.
	/// </summary>
	private float stay_time = 0f;

	private float sit_time;

	private float power_up_time;

	private int power_up_col;

	private float eshock_time;

	private float freeze_time;

	private float confusion_time;

	private float pengies_time;

	private float touch_time;

	private float cbutton_time;

	private float dash_time;

	private float rank_time;

	/// <summary>
	/// Walking thresholds on act_scale0: above 0.8 runs, above 0.2 walks, otherwise rests.
	/// </summary>
	private float walk_scale = 0f;

	private float run_scale = 0f;

	private float turn_scale = 0f;

	private float turn_speed = 0f;

	private float turn_cmp = 0f;

	private float mot_scale = 0f;

	private bool ctrl_mot = false;

	private bool ctrl_dir = false;

	/// <summary>
	/// When false, the calc_pos_* routines still update speed but write no slideDirection, norm0 or
	/// dir0, so the rider stays put.
	/// </summary>
	private bool fmove = false;

	private int shot_move_type;

	private int board_no;

	private int shot_no;

	private int se_no;

	private int se_loop_no;

	private int voice_no;

	private int shot_count;

	/// <summary>
	/// Shot button protocol: 0 idle, 1 pressed with a shot ready, 2 pressed with none; release in
	/// state 1 starts the throw animation.
	/// </summary>
	private int shot_fire_delay;

	/// <summary>
	/// Item button protocol: 0 idle, 1 pressed with a usable item, 2 pressed without one; the
	/// action happens on release.
	/// </summary>
	private int item_use_delay;

	/// <summary>
	/// Dash presses counted by slide_pad(); at player_data.dash_count_max while below 0.3 speed
	/// charUpdate() enters MOVE_DASH, and check_dash() clears it 2 seconds after the first press.
	/// </summary>
	private int dash_count;

	private int dravatro_gauge_prev;

	private int point_prev;

	private int rank;

	private int mic_volume;

	/// <summary>
	/// Per glove, successful landings that used it, capped at 5 by success_landing(); indexes
	/// glove_tric_correct to scale that glove's points.
	/// </summary>
	private int[] glove_tric_count;

	private int rotate_tric_count;

	private int protate_tric_count;

	private bool motion_abs = false;

	/// <summary>
	/// Facing direction, a unit vector; exec() points the transform along it and the pad input is
	/// rotated into its frame.
	/// </summary>
	private Vector3 dir0;

	private Vector3 dir1;

	private Vector3 norm0;

	private Vector3 norm1;

	/// <summary>
	/// coord[0] holds this frame's position (LOffset), scale and axis; coord[1].LOffset is last
	/// frame's position, used to limit step length.
	/// </summary>
	private Coordinate[] coord;

	private Vector3 foot_norm = Vector3.zero;

	/// <summary>
	/// Y of the floor under the rider from the last raycast; init() starts it at
	/// GameDefine.FX32_MAX until field_coli() runs.
	/// </summary>
	private float foot_pos0;

	private int end_mot_turn;

	/// <summary>
	/// Floor type from the hit material's name; values at or above OB are treated as having no
	/// grip, so per-floor tables are skipped.
	/// </summary>
	private PlayerDataClass.FootAttrib foot_attb;

	private PlayerDataClass.WallAttrib wall_attb;

	private bool fplayer = false;

	private bool fwall_hit = false;

	private bool fshot_target = false;

	private bool fshot_dodge = false;

	private bool fshot_reflect = false;

	private bool fflip_tric = false;

	private bool fspecial_tric = false;

	private bool funique_tric = false;

	/// <summary>
	/// Per glove, set each frame change_motion() is in that glove state; update_tric_point()
	/// switches to glove scoring while any is set.
	/// </summary>
	private bool[] fglove_tric;

	/// <summary>
	/// Per glove, set once used during the current jump; success_landing() counts it in
	/// glove_tric_count.
	/// </summary>
	private bool[] fglove_tric2;

	private bool fpower_up = false;

	private bool fturbo = false;

	private bool fnitro = false;

	private bool fwirehook = false;

	private bool fparachute = false;

	private bool finvisible = false;

	private bool frecover = false;

	private bool fwall = false;

	private bool fmine = false;

	private bool f1000t = false;

	/// <summary>
	/// Adds the gravity-boost terms in calc_pos_jump_base(); init() sets it true.
	/// </summary>
	private bool fgravity;

	private bool ffog = false;

	private bool fsleep = false;

	private bool fpengies = false;

	/// <summary>
	/// Gates update_foot_pos(); while false the rider is not snapped to the floor.
	/// </summary>
	private bool fcoli;

	private bool fquick_turn = false;

	private int shake_time = 0;

	private bool fstealth = false;

	private bool ffever = false;

	private bool fperfect_landing = false;

	private bool ftouch_auto = false;

	private bool fmini = false;

	private bool fhandicap = false;

	private bool fwhite_out = false;

	private int fdodging = 0;

	private int char_id;

	private int ai_level;

	private float alpha;

	private bool fhell = false;

	private bool fmax_speed_correct = false;

	private bool isTouching = false;

	private GameObject on_rail_object = null;

	private object _pdclass;

	private CharacterDataClass.PlayerData player_data;

	private CharacterDataClass.BoardData board_data;

	private PlayerDataClass.PointData[] point_data;

	private ShotDataClass.FieldData field_data;

	/// <summary>
	/// Speed loss per frame that the damage and crash states recompute during their first seconds
	/// and then keep using unchanged.
	/// </summary>
	private float _friction_slide = 0f;

	private Vector3 LookAtVec;

	private int rule_lap = -1;

	private bool isNoFloor = false;

	private bool isCourseOut = false;

	/// <summary>
	/// Smoothed stick direction after checkPad(), rotated into the heading frame; copied to
	/// pad_dir[0].
	/// </summary>
	private Vector3 PAD__v = Vector3.zero;

	/// <summary>
	/// Same world-frame value as PAD__v; copied to pad_dir[1].
	/// </summary>
	private Vector3 PAD__vv = Vector3.zero;

	/// <summary>
	/// Smoothed stick in the rider's own frame (x left, z forward) before rotation; copied to
	/// pad_dir[2].
	/// </summary>
	private Vector3 PAD__vo = Vector3.zero;

	/// <summary>
	/// Per-axis ramp in -1..1 that grows by ELAPSED_TIME per frame while held and decays to 0 when
	/// released; copied to pad_dir[3].
	/// </summary>
	private Vector3 PAD__vt = Vector3.zero;

	private Vector3 PAD__vtv = Vector3.zero;

	/// <summary>
	/// World-frame rotation of the x part of the ramp; copied to pad_dir[5] (and the same value to
	/// pad_dir[4] through PAD__vtv).
	/// </summary>
	private Vector3 PAD__vtp = Vector3.zero;

	/// <summary>
	/// Ramp value carried between frames, because checkPad() may zero PAD__vt itself.
	/// </summary>
	private Vector3 pad_buf2 = Vector3.zero;

	/// <summary>
	/// Ring buffer of the last 32 raw stick samples; pad_it is the next slot to write, which is
	/// also the oldest sample.
	/// </summary>
	private Vector3[] pad_buf;

	private int pad_it = 0;

	/// <summary>
	/// Eight direction slots read by movement, motion and AI code; update_pad() fills slots 0 to 5.
	/// </summary>
	private Vector3[] pad_dir;

	private PlayerMotion player_motion;

	/// <summary>
	/// Motion request flags, 86 slots, cleared and refilled by change_motion() each update.
	/// </summary>
	public bool[] motion_state;

	/// <summary>
	/// Set by setStatus2() for states that wait for an animation; charUpdate() clears it on the
	/// next update instead of polling IsMotion(), giving the new motion one update to start.
	/// </summary>
	private bool motion_play_pass = false;

	private bool _pad_up;

	private bool _pad_down;

	private bool _pad_left;

	private bool _pad_right;

	private bool _pad_x;

	private bool _pad_y;

	private bool _pad_a;

	private bool _pad_b;

	private bool _pad_dash;

	/// <summary>
	/// Scratch vectors and floats shared by several calc_pos_* routines; each routine sets them
	/// before use, so nothing carries over between calls.
	/// </summary>
	private Vector3 t__v = Vector3.zero;

	private Vector3 t__vv = Vector3.zero;

	private float t__a = 0f;

	private float t__b = 0f;

	private float coli_size;

	private Vector3 vzero = Vector3.zero;

	private Transform pTf;

	/// <summary>
	/// Seconds spent over OB/TAKI floor or with no floor below; field_coli() declares course out
	/// after its limit.
	/// </summary>
	private float obtime = 0f;

	/// <summary>
	/// Throw animation countdown started at 0.83 seconds; the shot fires when it falls to 0.3.
	/// </summary>
	private float shot_animate = 0f;

	private PAD pad;

	private float[] _pad_weight0;

	private float[] _pad_weight1;

	/// <summary>
	/// Update counter; several updates run only on even values, so they happen every other frame.
	/// </summary>
	private int frameT = 0;

	/// <summary>
	/// Set by update_effect() during a big air and cleared on touch-down; a failed landing while
	/// set adds to GAME.cp_boardbreakers.
	/// </summary>
	private bool isBigAirLanding = false;

	/// <summary>
	/// Shadow transform, found only for the user's rider; exec() places it on the floor.
	/// </summary>
	private Transform pshadow;

	/// <summary>
	/// True in MODE_TRICKEVENT: turn friction is removed and any crouch jump gets the kicker
	/// treatment in slide_pad().
	/// </summary>
	private bool isPipe = false;

	/// <summary>
	/// Must be called before the first exec(), since the input code dereferences pad without a null
	/// check.
	/// </summary>
	public virtual void setControlPad(PAD _pad)
	{
		pad = _pad;
	}

	/// <summary>
	/// Caches components and builds the two 32-entry weight tables used to average the stick
	/// history; init() depends on motion_state and player_motion being set here.
	/// </summary>
	public virtual void Awake()
	{
		isAI = false;
		// 86 slots, matching the loop bound in clearMotionState().
		motion_state = new bool[86];
		shake_time = 0;
		player_motion = GetComponent(typeof(PlayerMotion)) as PlayerMotion;
		controller = GetComponent(typeof(CharacterController)) as CharacterController;
		_shot_gauge_add = new int[] { 2, 3, 1 };
		// Weights for board mode, applied oldest to newest; they sum to 1.0 (0.005 + 0.155 +
		// 0.84), so a stick held for 32 frames yields exactly its raw value and recent samples
		// count most.
		_pad_weight0 = new float[]
		{
			0.005f,
			0.0110f,
			0.0120f,
			0.0130f,
			0.0140f,
			0.0150f,
			0.0160f,
			0.0170f,
			0.0180f,
			0.0190f,
			0.0200f,
			0.0300f,
			0.0310f,
			0.0320f,
			0.0330f,
			0.0340f,
			0.0350f,
			0.0360f,
			0.0370f,
			0.0380f,
			0.0390f,
			0.0400f,
			0.0410f,
			0.0420f,
			0.0430f,
			0.0440f,
			0.0450f,
			0.0460f,
			0.0470f,
			0.0480f,
			0.0490f,
			0.0500f
		};
		// Weights for walking mode: only the 6 newest samples count (0.01 + 0.04 + 0.05 + 0.2 +
		// 0.23 + 0.47 = 1.0), so walking reacts within a few frames.
		_pad_weight1 = new float[]
		{
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0.01f,
			0.04f,
			0.05f,
			0.2f,
			0.23f,
			0.47f
		};
	}

	/// <summary>
	/// Prepares the rider for a race: picks textures for colour variant _col, loads player, board
	/// and field data from GAME's selections, resets every timer, flag and vector, and applies the
	/// local player's saved options. _col 0 keeps the default texture, 1 to 3 pick "b" to "d" and
	/// any higher value "e". player_motion.init() runs last so it sees the reset state.
	/// </summary>
	public virtual void init(int _char_id, int _col, int _control_no, int _shot_move, int ailvl)
	{
		int a_1;
		frameT = 0;
		// For example char_id 10 gives PLAYER_ID 2, sharing player data with char_id 2 while names
		// and textures still use 10.
		PLAYER_ID = _char_id % 8;
		ai_level = ailvl;
		char_id = _char_id;
		control_no = _control_no;
		fglove_tric = new bool[4];
		fglove_tric2 = new bool[4];
		coord = new Coordinate[2];
		LookAtVec = Vector3.zero;
		reg_name = "0" + char_id + "a";
		goofy_name = "0" + char_id + "ar";
		pTf = transform;
		if (_col > 0)
		{
			string _col_str;
			if (_col == 1)
			{
				_col_str = "b";
			}
			else
			{
				if (_col == 2)
				{
					_col_str = "c";
				}
				else
				{
					if (_col == 3)
					{
						_col_str = "d";
					}
					else
					{
						_col_str = "e";
					}
				}
			}
			Texture _tex;
			_tex = Resources.Load("char/body/body_tex_0" + char_id + "_" + _col_str) as Texture;
			SetBodyTexture(_tex, reg_name + "/model/body");
			SetBodyTexture(_tex, goofy_name + "/model/body");
			// Only characters 0 to 5 have hand textures loaded here.
			if (char_id <= 5)
			{
				_tex = Resources.Load("char/body/hand/hand_cmp2_0" + char_id + _col_str) as Texture;
				SetBodyTexture(_tex, reg_name + "/model/body/hand_l");
				SetBodyTexture(_tex, reg_name + "/model/body/hand_r");
				SetBodyTexture(_tex, goofy_name + "/model/body/hand_l");
				SetBodyTexture(_tex, goofy_name + "/model/body/hand_r");
			}
		}
		pad_buf2 = Vector3.zero;
		// Input history starts empty so the first averaged directions are zero.
		pad_buf = new Vector3[32];
		for (a_1 = 0; a_1 < 32; ++a_1)
		{
			pad_buf[a_1] = Vector3.zero;
		}
		pad_it = 0;
		pad_dir = new Vector3[8];
		for (a_1 = 0; a_1 < 8; ++a_1)
		{
			pad_dir[a_1] = Vector3.zero;
		}
		// Needs scene objects named "level" and "guiback"; if either is missing GameObject.Find
		// returns null and the GetComponent calls fail.
		gameLevel = GameObject.Find("level");
		gameGUI = GameObject.Find("guiback").GetComponent("SpriteGUI") as SpriteGUI;
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		player_data = CharacterDataClass.player_data[PLAYER_ID];
		// Board data is a flat table of BOARD_MAX levels per board: board * BOARD_MAX + level.
		board_data = CharacterDataClass.board_data[GAME.board[control_no] * GameDefine.BOARD_MAX + GAME.bdlvl[control_no]];
		point_data = PlayerDataClass.point_data;
		field_data = ShotDataClass._field_data[GAME.getFieldNo()];
		// Spin is turned into radians per second because it advances an Atan2 angle; flip stays in
		// degrees.
		player_spin_speed = (player_data.spin_speed + board_data.spin_speed) * Mathf.PI / 180f;
		player_spin_accel = player_spin_speed / 20f;
		cur_spin_speed = 0;
		player_flip_speed = player_data.flip_speed + board_data.flip_speed;
		player_flip_accel = player_flip_speed / 20f;
		cur_flip_speed = 0;
		spin_amount = 0;
		notMovedCount = 0;
		foot_attb = PlayerDataClass.FootAttrib.SNOW;
		wall_attb = PlayerDataClass.WallAttrib.NORM;
		foot_norm = Vector3.zero;
		foot_norm.y = 1f;
		alpha = 1;
		isNoFloor = false;
		isCourseOut = false;
		shot_animate = 0;
		// Placeholder height until the first floor raycast; update_foot_pos() skips snapping while
		// foot_pos0 is negative.
		foot_pos0 = GameDefine.FX32_MAX;
		dir1 = new Vector3(0f, 0f, 1f);
		dir0 = new Vector3(0f, 0f, 1f);
		norm1 = new Vector3(0f, 1f, 0f);
		norm0 = new Vector3(0f, 1f, 0f);
		coord[0] = new Coordinate();
		coord[1] = new Coordinate();
		coord[0].init(null, false);
		coord[1].init(null, false);
		coord[0].LOffset = Vector3.zero;
		coord[1].LOffset = Vector3.zero;
		act_dir1 = act_dir0 = dir0;
		act_scale1 = act_scale0 = mot_scale = 0;
		foot_coord = Vector3.zero;
		ctrl_mot = true;
		ctrl_dir = true;
		fmove = true;
		end_mot_turn = -1;
		obtime = 0;
		fdodging = 0;
		act_att = 1f;
		turn_scale = 0.999f;
		turn_speed = 5f;
		turn_cmp = 0.999f;
		walk_scale = 0.2f;
		run_scale = 0.8f;
		walk_speed = player_data.walk_speed;
		run_speed = player_data.run_speed;
		walk_magni = 1f;
		run_magni = 1f;
		speed0 = new Vector3(0f, 0f, 0f);
		speed1 = new Vector3(0f, 0f, 0f);
		koshi_dir_xz = new Vector3(0f, 0f, 1f);
		koshi_dir_yz = new Vector3(0f, 1f, 0f);
		koshi_norm = new Vector3(0f, 1f, 0f);
		jump_scale = 10f;
		power_up_time = 0;
		power_up_col = 0;
		eshock_time = 0;
		freeze_time = 0;
		confusion_time = 0;
		pengies_time = 0;
		touch_time = cbutton_time = 0;
		dash_time = 0;
		status_time = 0;
		fade_time = 0;
		rank_time = 0;
		glove_tric_time = 0;
		glove_tric_ended = new bool[4];
		rotate_tric_time = 0;
		protate_tric_count = rotate_tric_count = 0;
		tric_point = 0;
		tric_point_pending = 0;
		rotate_tric_point = 0;
		glove_tric_point = 0;
		glove_tric_pending = -1;
		glove_tric_count = new int[4];
		glove_tric_count[0] = 0;
		glove_tric_count[1] = 0;
		glove_tric_count[2] = 0;
		glove_tric_count[3] = 0;
		isBigAirLanding = false;
		// Snapshots of score, gauge and rank so later updates can detect crossings.
		point_prev = GAME.cp_point[control_no];
		dravatro_gauge_prev = GAME.cp_gauge[control_no];
		rank = GAME.cp_rankp[control_no];
		mic_volume = 0;
		isTouching = false;
		// fmini is read before the PlayerPrefs block below assigns it, so this branch uses the
		// value held when init() was entered.
		if (fmini)
		{
			coli_size = player_data.coli_size / 2f;
			coord[0].LScale = new Vector3(player_data.scale / 2f, player_data.scale / 2f, player_data.scale / 2f);
		}
		else
		{
			coli_size = player_data.coli_size;
			coord[0].LScale = new Vector3(player_data.scale, player_data.scale, player_data.scale);
		}
		status = PlayerDataClass.Status.REST;
		pstatus = PlayerDataClass.Status.STAND;
		status2 = pstatus2 = PlayerDataClass.Status2.START;
		fade_type = GameDefine.FADE_IN;
		se_no = -1;
		se_loop_no = -1;
		voice_no = -1;
		shot_count = 0;
		shot_fire_delay = 0;
		item_use_delay = 0;
		dash_count = 0;
		// In boss battles shot 0 is used when the "CHEAT_6" PlayerPrefs key is 1, otherwise the
		// boss-battle shot type; elsewhere each character uses its own shot.
		if (GAME.mode == GameDefine.MODE_BOSSBATTLE)
		{
			if (PlayerPrefs.GetInt("CHEAT_6", 0) == 1)
			{
				shot_no = 0;
			}
			else
			{
				shot_no = GameDefine.SHOT_TYPE_SB;
			}
		}
		else
		{
			shot_no = PLAYER_ID;
		}
		shot_move_type = _shot_move;
		motion_abs = true;
		fquick_turn = false;
		fshot_target = false;
		fshot_dodge = false;
		fshot_reflect = false;
		fwall_hit = false;
		fflip_tric = false;
		fspecial_tric = false;
		funique_tric = false;
		fglove_tric[0] = false;
		fglove_tric[1] = false;
		fglove_tric[2] = false;
		fglove_tric[3] = false;
		fglove_tric2[0] = false;
		fglove_tric2[1] = false;
		fglove_tric2[2] = false;
		fglove_tric2[3] = false;
		fpower_up = false;
		fturbo = false;
		fnitro = false;
		fwirehook = false;
		fparachute = false;
		fcoli = true;
		// Invisibility starts equal to the stealth option, which the user block below may set
		// again.
		finvisible = fstealth;
		frecover = false;
		fwall = false;
		fmine = false;
		f1000t = false;
		fgravity = true;
		ffog = false;
		fsleep = false;
		fpengies = false;
		fmax_speed_correct = false;
		sit_time = 0;
		currentTwistAngle = 0;
		currentBarrelAngle = 0;
		footNormalTrue = 0.0f;
		twistTrue = 0.0f;
		isLandingSwitch = false;
		// Clears motion flags and shows the regular model so every race starts in stance 0.
		clearMotionState();
		ForceRegularStance();
		pTf.localRotation = Quaternion.Euler(0, 0, 0);
		// Only the local player gets the shadow, the saved board design and the PlayerPrefs
		// options.
		if (control_no == GAME.user)
		{
			GameObject _obj;
			_obj = GameObject.Find("shadow");
			if (_obj)
			{
				pshadow = _obj.transform;
			}
			// Board design set 0, 1 or any other value selects texture variant "a", "b" or "c" for
			// the saved design number.
			if (PlayerPrefs.HasKey("BOARD_DSET") && PlayerPrefs.HasKey("BOARD_DESIGN"))
			{
				int _set = PlayerPrefs.GetInt("BOARD_DSET");
				int _design = PlayerPrefs.GetInt("BOARD_DESIGN");
				Texture _btex;
				string _dver;
				if (_set == 0)
				{
					_dver = "a";
				}
				else if (_set == 1)
				{
					_dver = "b";
				}
				else
				{
					_dver = "c";
				}
				_btex = Resources.Load("img/board/b0" + _design + _dver + "_0") as Texture;
				SetBodyTexture(_btex, goofy_name + "/model/board");
				SetBodyTexture(_btex, reg_name + "/model/board");
			}
			// These PlayerPrefs options are skipped in boss battle and slalom.
			if (GAME.mode != GameDefine.MODE_BOSSBATTLE && GAME.mode != GameDefine.MODE_SLALOM)
			{
				fstealth = PlayerPrefs.HasKey("CHEAT_0") && PlayerPrefs.GetInt("CHEAT_0") == 1;
				finvisible = fstealth;
				ffever = PlayerPrefs.HasKey("CHEAT_1") && PlayerPrefs.GetInt("CHEAT_1") == 1;
				fperfect_landing = PlayerPrefs.HasKey("CHEAT_2") && PlayerPrefs.GetInt("CHEAT_2") == 1;
				ftouch_auto = PlayerPrefs.HasKey("CHEAT_3") && PlayerPrefs.GetInt("CHEAT_3") == 1;
			}
			fhandicap = PlayerPrefs.HasKey("CHEAT_5") && PlayerPrefs.GetInt("CHEAT_5") == 1;
			fmini = PlayerPrefs.HasKey("CHEAT_4") && PlayerPrefs.GetInt("CHEAT_4") == 1;
			// Shrinks both stance models to a local scale of 40.
			if (fmini)
			{
				Transform _ch;
				_ch = transform.Find(reg_name);
				_ch.localScale = new Vector3(40, 40, 40);
				_ch = transform.Find(goofy_name);
				_ch.localScale = new Vector3(40, 40, 40);
			}
		}
		else
		{
			if (char_id < 6)
			{
				int _r;
				// Range(0, 3) returns 0, 1 or 2: 0 keeps the default board, 1 and 2 load the "b"
				// and "c" variants.
				_r = UnityEngine.Random.Range(0, 3);
				if (_r > 0)
				{
					Texture _btex2;
					_btex2 = Resources.Load("img/board/b0" + char_id + (_r == 1 ? "b" : "c") + "_0") as Texture;
					SetBodyTexture(_btex2, goofy_name + "/model/board");
					SetBodyTexture(_btex2, reg_name + "/model/board");
				}
			}
		}
		isPipe = GAME.mode == GameDefine.MODE_TRICKEVENT;
		player_motion.init();
	}

	/// <summary>
	/// Puts a texture on the first Renderer under partname, relative to this transform; a missing
	/// part is skipped. Reading renderer.material gives that renderer its own material instance.
	/// </summary>
	private void SetBodyTexture(Texture tex, string partname)
	{
		Component[] _comps = null;
		Renderer _renderer = null;
		Transform _body;
		_body = this.transform.Find(partname);
		if (_body)
		{
			_comps = _body.gameObject.GetComponentsInChildren(typeof(Renderer)) as Component[];
			foreach (Component _comp in _comps)
			{
				_renderer = _comp as Renderer;
				_renderer.material.SetTexture("_MainTex", tex);
				break;
			}
		}
	}

	/// <summary>
	/// Forces stance 0: the goofy model is hidden when its first renderer is enabled and the
	/// regular model shown when its first renderer is disabled. Because ToggleVisibility() flips
	/// every renderer under a model, it relies on all renderers of one model sharing one state.
	/// Finally rootChild and rootControl are pointed at the regular model and reset.
	/// </summary>
	public virtual void ForceRegularStance()
	{
		Component[] _comps;
		Renderer _renderer;
		stance = 0;
		GameObject _body;
		_body = transform.Find(goofy_name).gameObject;
		if (_body)
		{
			_comps = _body.GetComponentsInChildren(typeof(Renderer)) as Component[];
			foreach (Component _comp in _comps)
			{
				_renderer = _comp as Renderer;
				if (_renderer.enabled)
				{
					ToggleVisibility(goofy_name);
				}
				break;
			}
		}
		_body = transform.Find(reg_name).gameObject;
		if (_body)
		{
			_comps = _body.GetComponentsInChildren(typeof(Renderer)) as Component[];
			foreach (Component _comp in _comps)
			{
				_renderer = _comp as Renderer;
				if (!_renderer.enabled)
				{
					ToggleVisibility(reg_name);
				}
				break;
			}
		}
		rootChild = _body;
		rootControl = rootChild.transform.Find("ctrl_root");
		rootChild.transform.localRotation = Quaternion.Euler(270, 90, 0);
		rootControl.localRotation = Quaternion.Euler(0, 0, 0);
	}

	/// <summary>
	/// Flips enabled on every Renderer under the child, so two calls restore the original state;
	/// callers track which model is shown through stance and AiPlayerIsHidden.
	/// </summary>
	public virtual void ToggleVisibility(string childname)
	{
		GameObject _child = pTf.Find(childname).gameObject;
		Component[] _comps;
		if (_child)
		{
			_comps = _child.GetComponentsInChildren(typeof(Renderer)) as Component[];
			foreach (Component _comp in _comps)
			{
				Renderer renderer;
				renderer = _comp as Renderer;
				renderer.enabled = !renderer.enabled;
			}
		}
	}

	/// <summary>
	/// Flips the Projector on the named child; the child must carry one.
	/// </summary>
	public virtual void ToggleProjector(string childname)
	{
		GameObject _child = pTf.Find(childname).gameObject;
		if (_child)
		{
			Projector _pj = _child.GetComponent(typeof(Projector)) as Projector;
			_pj.enabled = !_pj.enabled;
		}
	}

	/// <summary>
	/// Only renderers whose exact type is SkinnedMeshRenderer get the new material.
	/// </summary>
	public virtual void SetMaterial(string childname, Material mat)
	{
		Component[] _comps;
		GameObject _child = pTf.Find(childname).gameObject;
		if (_child)
		{
			_comps = _child.GetComponentsInChildren(typeof(Renderer)) as Component[];
			foreach (Component _comp in _comps)
			{
				Renderer mr;
				mr = _comp as Renderer;
				if (mr.GetType() == typeof(SkinnedMeshRenderer))
				{
					mr.material = mat;
				}
			}
		}
	}

	/// <summary>
	/// Sets the alpha of every child material that has a _Color property, keeping its RGB.
	/// </summary>
	public virtual void SetTrans(string childname, float _a)
	{
		Component[] _comps;
		GameObject _child = this.transform.Find(childname).gameObject;
		if (_child)
		{
			_comps = _child.GetComponentsInChildren(typeof(Renderer)) as Component[];
			foreach (Component _comp in _comps)
			{
				Renderer _renderer;
				_renderer = _comp as Renderer;
				if (_renderer.material && _renderer.material.HasProperty("_Color"))
				{
					Color _color;
					_color = _renderer.material.color;
					_color.a = _a;
					_renderer.material.color = _color;
				}
			}
		}
	}

	/// <summary>
	/// Sets RGB on every child material with _Color, keeping alpha; update_power_up_effect() uses
	/// it for the tint and 0.7 grey restores the normal look.
	/// </summary>
	public virtual void SetBodyColor(string childname, float _r, float _g, float _b)
	{
		Component[] _comps;
		GameObject _child = this.transform.Find(childname).gameObject;
		if (_child)
		{
			_comps = _child.GetComponentsInChildren(typeof(Renderer)) as Component[];
			foreach (Component _comp in _comps)
			{
				Renderer _renderer;
				_renderer = _comp as Renderer;
				if (_renderer.material && _renderer.material.HasProperty("_Color"))
				{
					Color _color;
					_color = _renderer.material.color;
					_color.r = _r;
					_renderer.material.color = _color;
					_color = _renderer.material.color;
					_color.g = _g;
					_renderer.material.color = _color;
					_color = _renderer.material.color;
					_color.b = _b;
					_renderer.material.color = _color;
				}
			}
		}
	}

	/// <summary>
	/// Called at the start of change_motion() so only this update's requests stay set.
	/// </summary>
	public virtual void clearMotionState()
	{
		for (int a_2 = 0; a_2 < 86; ++a_2)
		{
			motion_state[a_2] = false;
		}
	}

	/// <summary>
	/// Per-frame input and movement step. Last frame's values are copied into the "1" fields first,
	/// since every calc routine reads previous speed, heading and scale from them. Buttons are
	/// latched, the pad is smoothed, then move_pad() (walking) or slide_pad() (board) handles input
	/// before calc_pos() computes slideDirection.
	/// </summary>
	public virtual void UpdateSmoothedMovementDirection()
	{
		dir1.x = dir0.x;
		dir1.y = dir0.y;
		dir1.z = dir0.z;
		norm1.x = norm0.x;
		norm1.y = norm0.y;
		norm1.z = norm0.z;
		speed1.x = speed0.x;
		speed1.y = speed0.y;
		speed1.z = speed0.z;
		act_dir1.x = act_dir0.x;
		act_dir1.y = act_dir0.y;
		act_dir1.z = act_dir0.z;
		coord[1].LOffset.x = coord[0].LOffset.x;
		coord[1].LOffset.y = coord[0].LOffset.y;
		coord[1].LOffset.z = coord[0].LOffset.z;
		act_scale1 = act_scale0;
		// pad.now holds the button bits; 0 means nothing is held, so all latches are cleared
		// without querying each button.
		if (pad.now != 0)
		{
			_pad_up = pad.Now(GameDefine.PAD_UP);
			_pad_down = pad.Now(GameDefine.PAD_DOWN);
			_pad_left = pad.Now(GameDefine.PAD_LEFT);
			_pad_right = pad.Now(GameDefine.PAD_RIGHT);
			_pad_x = pad.Now(GameDefine.PAD_X);
			_pad_y = pad.Now(GameDefine.PAD_Y);
			_pad_a = pad.Now(GameDefine.PAD_A);
			_pad_b = pad.Now(GameDefine.PAD_B);
			_pad_dash = pad.Now(GameDefine.PAD_DASH);
		}
		else
		{
			_pad_up = false;
			_pad_down = false;
			_pad_left = false;
			_pad_right = false;
			_pad_x = false;
			_pad_y = false;
			_pad_a = false;
			_pad_b = false;
			_pad_dash = false;
		}
		if (this.status != PlayerDataClass.Status.MOVE)
		{
			// While walking on GOAL floor, PAD_UP is added to pad.now so the rider walks forward
			// by itself.
			if (foot_attb == PlayerDataClass.FootAttrib.GOAL)
			{
				pad.now |= GameDefine.PAD_UP;
				_pad_up = true;
			}
			update_pad();
			move_pad();
		}
		else
		{
			update_pad();
			slide_pad();
		}
		calc_pos();
		// PlayerMotion gets the smoothed local stick scaled by speed, plus the trick body vectors
		// and both status2 values.
		player_motion.SetKoshi(pad_dir[2] * act_scale0, koshi_dir_xz, koshi_dir_yz, status2, pstatus2);
	}

	/// <summary>
	/// Turns the latched buttons into all input vectors: a raw direction PAD__v, a held-time ramp
	/// PAD__vt, a weighted average of the last 32 raw samples, and copies of both rotated into the
	/// heading frame. A frame can write one, two or three samples into the ring buffer, which
	/// changes how fast old input fades.
	/// </summary>
	public virtual void checkPad()
	{
		Vector3 _pad_last;
		_pad_last = Vector3.zero;
		bool _pad_on_up;
		_pad_on_up = false;
		bool _pad_on_down;
		_pad_on_down = false;
		bool _pad_on_right;
		_pad_on_right = false;
		bool _pad_on_left;
		_pad_on_left = false;
		int _pad_it_last;
		_pad_it_last = 0;
		int _auto_up;
		_auto_up = 0;
		float _len;
		_len = 0.0f;
		// Without a pad every output is zero and the ring buffer is left untouched.
		if (pad == null)
		{
			PAD__v = Vector3.zero;
			PAD__vv = Vector3.zero;
			PAD__vo = Vector3.zero;
			PAD__vt = Vector3.zero;
			PAD__vtv = Vector3.zero;
			PAD__vtp = Vector3.zero;
		}
		else
		{
			_pad_on_up = _pad_up;
			_pad_on_down = _pad_down;
			_pad_on_right = _pad_right;
			_pad_on_left = _pad_left;
			if (status != PlayerDataClass.Status.MOVE)
			{
				// Walking mode selects the short _pad_weight1 averaging window in
				// fillPadFromBuff().
				_auto_up = 1;
			}
			PAD__vt.x = pad_buf2.x;
			PAD__vt.y = pad_buf2.y;
			PAD__vt.z = pad_buf2.z;
			PAD__v.x = PAD__v.y = PAD__v.z = 0;
			_len = 0f;
			// Walking: up and down drive z. Holding up at 30 frames per second adds 0.0333 per
			// frame, so the ramp reaches 1 after 30 frames; released, it returns to 0 at the same
			// rate.
			if (status != PlayerDataClass.Status.MOVE)
			{
				if (_pad_on_up)
				{
					PAD__v.z = 1f;
					PAD__vt.z = PAD__vt.z + ELAPSED_TIME;
					if (!(PAD__vt.z <= 1f))
					{
						PAD__vt.z = 1f;
					}
				}
				else
				{
					if (_pad_on_down)
					{
						PAD__v.z = -1f;
						PAD__vt.z = PAD__vt.z - ELAPSED_TIME;
						if (!(PAD__vt.z >= -1f))
						{
							PAD__vt.z = -1f;
						}
					}
					else
					{
						if (!(PAD__vt.z < 0))
						{
							PAD__vt.z = PAD__vt.z - ELAPSED_TIME;
							if (!(PAD__vt.z >= 0))
							{
								PAD__vt.z = 0;
							}
						}
						else
						{
							PAD__vt.z = PAD__vt.z + ELAPSED_TIME;
							if (!(PAD__vt.z <= 0))
							{
								PAD__vt.z = 0;
							}
						}
					}
				}
			}
			else
			{
				// Board mode: only down sets z, for edge braking; up is read by slide_pad() and
				// never enters the direction.
				if (_pad_on_down)
				{
					PAD__v.z = -1f;
					PAD__vt.z = PAD__vt.z - ELAPSED_TIME;
					if (!(PAD__vt.z >= -1f))
					{
						PAD__vt.z = -1f;
					}
				}
				else
				{
					if (!(PAD__vt.z < 0))
					{
						PAD__vt.z = PAD__vt.z - ELAPSED_TIME;
						if (!(PAD__vt.z >= 0))
						{
							PAD__vt.z = 0;
						}
					}
					else
					{
						PAD__vt.z = PAD__vt.z + ELAPSED_TIME;
						if (!(PAD__vt.z <= 0))
						{
							PAD__vt.z = 0;
						}
					}
				}
			}
			// Left gives positive x and right negative x in the rider's frame.
			if (_pad_on_left)
			{
				float _left_val;
				_left_val = 1;
				// In control_mode 2 the local player's tilt sets the left strength from
				// GAME.accel.x beyond ACCEL_TURN_THRESHOLD, doubled and capped at 1.
				if (control_no == GAME.user && GAME.control_mode == 2)
				{
					_left_val = -(GAME.accel.x - GameDefine.ACCEL_TURN_THRESHOLD) * 2;
					if (!(_left_val <= 1))
					{
						_left_val = 1;
					}
				}
				PAD__v.x = _left_val;
				PAD__vt.x = PAD__vt.x + ELAPSED_TIME;
				if (!(PAD__vt.x <= 1f))
				{
					PAD__vt.x = 1f;
				}
			}
			else
			{
				if (_pad_on_right)
				{
					float _right_val;
					_right_val = -1;
					if (control_no == GAME.user && GAME.control_mode == 2)
					{
						_right_val = -(GAME.accel.x + GameDefine.ACCEL_TURN_THRESHOLD) * 2;
						if (!(_right_val >= -1))
						{
							_right_val = -1;
						}
					}
					PAD__v.x = _right_val;
					PAD__vt.x = PAD__vt.x - ELAPSED_TIME;
					if (!(PAD__vt.x >= -1f))
					{
						PAD__vt.x = -1f;
					}
				}
				else
				{
					if (!(PAD__vt.x < 0))
					{
						PAD__vt.x = PAD__vt.x - ELAPSED_TIME;
						if (!(PAD__vt.x >= 0))
						{
							PAD__vt.x = 0;
						}
					}
					else
					{
						PAD__vt.x = PAD__vt.x + ELAPSED_TIME;
						if (!(PAD__vt.x <= 0))
						{
							PAD__vt.x = 0;
						}
					}
				}
			}
			_len = 1f;
			// Button input is normalized, so up plus left gives (0.707, 0, 0.707); tilt input
			// keeps its strength.
			if (!(control_no == GAME.user && GAME.control_mode == 2))
			{
				PAD__v.Normalize();
			}
			// With no sideways input an extra sample is written, so the buffer advances two slots
			// and an old turn fades from the average faster.
			if (PAD__v.x == 0)
			{
				pad_buf[pad_it].x = PAD__v.x * _len;
				pad_buf[pad_it].y = PAD__v.y * _len;
				pad_buf[pad_it].z = PAD__v.z * _len;
				_pad_last.x = pad_buf[pad_it].x;
				_pad_last.y = pad_buf[pad_it].y;
				_pad_last.z = pad_buf[pad_it].z;
				pad_it = pad_it + 1;
				if (pad_it >= 32)
				{
					pad_it = 0;
				}
			}
			// Steering against the current lean, or holding Y, on the board writes another extra
			// sample so the reversal wins the average sooner.
			if (PAD__v.x * pad_dir[2].x < 0 || _pad_y)
			{
				if (status == PlayerDataClass.Status.MOVE)
				{
					pad_buf[pad_it].x = PAD__v.x * _len;
					pad_buf[pad_it].y = PAD__v.y * _len;
					pad_buf[pad_it].z = PAD__v.z * _len;
					_pad_last.x = pad_buf[pad_it].x;
					_pad_last.y = pad_buf[pad_it].y;
					_pad_last.z = pad_buf[pad_it].z;
					pad_it = pad_it + 1;
					if (pad_it >= 32)
					{
						pad_it = 0;
					}
				}
			}
			// The ramp is saved before the 0.01 cut-off below, so zeroing PAD__vt there affects
			// only this frame's pad_dir[3].
			pad_buf2.x = PAD__vt.x;
			pad_buf2.y = PAD__vt.y;
			pad_buf2.z = PAD__vt.z;
			// The regular sample written every frame; after it pad_it points at the oldest entry,
			// where the averaging starts.
			pad_buf[pad_it].x = PAD__v.x * _len;
			pad_buf[pad_it].y = PAD__v.y * _len;
			pad_buf[pad_it].z = PAD__v.z * _len;
			_pad_last.x = pad_buf[pad_it].x;
			_pad_last.y = pad_buf[pad_it].y;
			_pad_last.z = pad_buf[pad_it].z;
			pad_it = pad_it + 1;
			if (pad_it >= 32)
			{
				pad_it = 0;
			}
			PAD__v.x = PAD__v.y = PAD__v.z = 0;
			_pad_it_last = pad_it;
			// Rebuilds PAD__v as the weighted average, since fillPadFromBuff() only accumulates.
			fillPadFromBuff(_pad_it_last, _auto_up);
			_len = PAD__v.magnitude;
			if (!(_len <= 0.01f))
			{
				PAD__vo.x = PAD__v.x;
				PAD__vo.y = PAD__v.y;
				PAD__vo.z = PAD__v.z;
				// Rotation into the heading frame: local z maps to (dir0.x, dir0.z) and local x to
				// (-dir0.z, dir0.x). With dir0 = (0,0,1), left (1,0,0) becomes (-1,0,0) and
				// forward stays (0,0,1).
				PAD__vv.x = PAD__vo.x * -dir0.z + PAD__vo.z * dir0.x;
				PAD__vv.y = PAD__vo.y;
				PAD__vv.z = PAD__vo.x * dir0.x + PAD__vo.z * dir0.z;
				PAD__v.x = PAD__vv.x;
				PAD__v.y = PAD__vv.y;
				PAD__v.z = PAD__vv.z;
			}
			else
			{
				// Averages of length 0.01 or less count as no input and clear all three smoothed
				// vectors.
				PAD__v.x = PAD__v.y = PAD__v.z = 0;
				PAD__vv.x = PAD__vv.y = PAD__vv.z = 0;
				PAD__vo.x = PAD__vo.y = PAD__vo.z = 0;
			}
			_len = PAD__vt.magnitude;
			if (!(_len <= 0.01f))
			{
				_pad_last.x = PAD__vt.x;
				_pad_last.y = PAD__vt.y;
				_pad_last.z = PAD__vt.z;
				// Only the x ramp is rotated into PAD__vtp/PAD__vtv; z is zeroed first.
				_pad_last.z = 0;
				PAD__vtp.x = _pad_last.x * -dir0.z + _pad_last.z * dir0.x;
				PAD__vtp.y = _pad_last.y;
				PAD__vtp.z = _pad_last.x * dir0.x + _pad_last.z * dir0.z;
				PAD__vtv.x = PAD__vtp.x;
				PAD__vtv.y = PAD__vtp.y;
				PAD__vtv.z = PAD__vtp.z;
			}
			else
			{
				PAD__vt.x = PAD__vt.y = PAD__vt.z = 0;
				PAD__vtv.x = PAD__vtv.y = PAD__vtv.z = 0;
				PAD__vtp.x = PAD__vtp.y = PAD__vtp.z = 0;
			}
		}
	}

	/// <summary>
	/// Adds 32 weighted samples into PAD__v, starting at slot _j (the oldest) and wrapping, so
	/// weight index 31 falls on the newest sample. _padw 0 uses the board table, anything else the
	/// walking table; y is not summed.
	/// </summary>
	public virtual void fillPadFromBuff(int _j, int _padw)
	{
		int i_1;
		if (_padw == 0)
		{
			for (i_1 = 0; i_1 < 32; ++i_1)
			{
				PAD__v.x = PAD__v.x + pad_buf[_j].x * _pad_weight0[i_1];
				PAD__v.z = PAD__v.z + pad_buf[_j].z * _pad_weight0[i_1];
				_j = _j + 1;
				if (_j >= 32)
				{
					_j = 0;
				}
			}
		}
		else
		{
			for (i_1 = 0; i_1 < 32; ++i_1)
			{
				PAD__v.x = PAD__v.x + pad_buf[_j].x * _pad_weight1[i_1];
				PAD__v.z = PAD__v.z + pad_buf[_j].z * _pad_weight1[i_1];
				_j = _j + 1;
				if (_j >= 32)
				{
					_j = 0;
				}
			}
		}
	}

	/// <summary>
	/// Slot map: 0 and 1 smoothed world direction, 2 smoothed local direction, 3 local ramp, 4 and
	/// 5 rotated x ramp. Slots 6 and 7 are only zeroed, by flush_pad_buf().
	/// </summary>
	public virtual void update_pad()
	{
		checkPad();
		setPadDir(0, PAD__v);
		setPadDir(1, PAD__vv);
		setPadDir(2, PAD__vo);
		setPadDir(3, PAD__vt);
		setPadDir(4, PAD__vtv);
		setPadDir(5, PAD__vtp);
	}

	/// <summary>
	/// Walking input: speed fraction is the horizontal length of pad_dir[0]; below 0.1 it counts as
	/// 0 and act_dir0 keeps its last direction.
	/// </summary>
	public virtual void move_pad()
	{
		Vector3 _dir;
		float _len;
		_dir = new Vector3();
		_len = 0.0f;
		_dir = pad_dir[0];
		_dir.y = 0;
		_len = _dir.magnitude;
		if (!(_len >= 0.1f))
		{
			act_scale0 = 0;
		}
		else
		{
			act_scale0 = _len;
			act_dir0 = _dir.normalized;
		}
		// Not speeding up eases the drop: with act_scale1 1 and input released, calc_pos_normal()
		// gives 0.75, then about 0.56.
		if (act_scale0 <= act_scale1)
		{
			act_att = 0.25f;
		}
		else
		{
			act_att = 1f;
		}
		check_item_shot();
	}

	/// <summary>
	/// Secures the points of the trick in progress. For the local player a glove trick held under
	/// 0.1 seconds is discarded instead of secured.
	/// </summary>
	public virtual void reset_glove_tricpt()
	{
		if (glove_tric_pending != -1 && control_no == GAME.user && !(glove_tric_time >= 0.1f))
		{
			tric_point_pending = 0;
		}
		tric_point = tric_point + tric_point_pending;
		tric_point_pending = 0;
		glove_tric_pending = -1;
	}

	/// <summary>
	/// Board input state machine: crouch, jump release, edge braking, dash counting, rail hop-off
	/// and the choice of spin or glove trick in the air. _fg marks airborne trick states for the
	/// on-screen button display.
	/// </summary>
	public virtual void slide_pad()
	{
		Vector3 _dir;
		float _len;
		_dir = new Vector3();
		_len = 0.0f;
		int _hoge;
		_hoge = 0;
		bool _fg;
		_fg = false;
		switch (status2)
		{
			case PlayerDataClass.Status2.LANDING:
				// Holding B after 0.1 seconds of landing goes straight into a crouch.
				if (_pad_b && !fpengies)
				{
					if (!(status_time <= 0.1f))
					{
						setStatus2(PlayerDataClass.Status2.SIT_SLIDE);
						sit_time = 0;
						flush_pad_buf();
					}
				}
				break;

			case PlayerDataClass.Status2.MOVE_CONFUSION:
				if (_pad_dash)
				{
					dash_count = dash_count + 1;
					// Only the first press restarts the 2-second dash window checked in
					// check_dash().
					if (dash_count == 1)
					{
						dash_time = 0;
					}
				}
				break;

			case PlayerDataClass.Status2.MOVE:
				if (_pad_dash)
				{
					dash_count = dash_count + 1;
					if (dash_count == 1)
					{
						dash_time = 0;
					}
				}
				_dir = pad_dir[2];
				if (_pad_b && !fpengies)
				{
					setStatus2(PlayerDataClass.Status2.SIT_SLIDE);
					// Frame time in whole milliseconds decides dodging when targeted: 33.3 ms
					// gives 33, odd, so fshot_dodge is false.
					_hoge = (int)(ELAPSED_TIME * 1000);
					if (fshot_target)
					{
						fshot_dodge = (_hoge % 2 == 0);
					}
					sit_time = 0;
					flush_pad_buf();
				}
				else
				{
					// Pulling back brakes on an edge chosen by stick side and stance; with x
					// exactly 0 the side comes from the y sign of the cross product of heading and
					// floor normal.
					if (!(_dir.z >= 0))
					{
						if (!(_dir.x >= 0))
						{
							if (stance == 0)
							{
								setStatus2(PlayerDataClass.Status2.MOVE_EDGE_BACK_L);
							}
							else
							{
								setStatus2(PlayerDataClass.Status2.MOVE_EDGE_BACK_R);
							}
						}
						else
						{
							if (!(_dir.x <= 0))
							{
								if (stance == 0)
								{
									setStatus2(PlayerDataClass.Status2.MOVE_EDGE_BACK_R);
								}
								else
								{
									setStatus2(PlayerDataClass.Status2.MOVE_EDGE_BACK_L);
								}
							}
							else
							{
								_dir = VEC_CrossProduct(dir0, foot_norm);
								if (!(_dir.y < 0))
								{
									setStatus2(PlayerDataClass.Status2.MOVE_EDGE_BACK_R);
								}
								else
								{
									setStatus2(PlayerDataClass.Status2.MOVE_EDGE_BACK_L);
								}
							}
						}
					}
				}
				break;

			case PlayerDataClass.Status2.JUMP_RAIL_SLIDE:
				// On a rail, holding B charges sit_time; releasing after any charge jumps off,
				// secures and scores the rail points, counts a rail and adds 0.3 along the floor
				// normal to speed1.
				if (_pad_b)
				{
					sit_time = sit_time + ELAPSED_TIME;
				}
				else
				{
					if (!(sit_time <= 0))
					{
						disableRail();
						flush_pad_buf();
						reset_glove_tricpt();
						success_landing();
						GAME.cp_rails = GAME.cp_rails + 1;
						tric_point = 0;
						tric_point_pending = 0;
						jumped = true;
						setStatus2(PlayerDataClass.Status2.SIT_JUMP);
						_dir = foot_norm;
						cur_spin_speed = 0;
						cur_flip_speed = 0;
						speed1 += _dir * 0.3f;
					}
				}
				break;

			case PlayerDataClass.Status2.SIT_SLIDE:
				// Releasing B jumps. Left/right set an instant spin whose sign depends on stance,
				// up/down an instant flip.
				if (!_pad_b)
				{
					jumped = true;
					setStatus2(PlayerDataClass.Status2.SIT_JUMP);
					if (_pad_left)
					{
						cur_spin_speed = stance == 0 ? -player_spin_speed : player_spin_speed;
					}
					else
					{
						if (_pad_right)
						{
							cur_spin_speed = stance != 0 ? -player_spin_speed : player_spin_speed;
						}
						else
						{
							cur_spin_speed = 0;
						}
					}
					if (_pad_up)
					{
						cur_flip_speed = player_flip_speed;
					}
					else
					{
						if (_pad_down)
						{
							cur_flip_speed = -player_flip_speed;
						}
						else
						{
							cur_flip_speed = 0;
						}
					}
					// On kickers and in the pipe the takeoff is pitched up: a normalized velocity
					// with y under 0.5 gets y = 0.5 and keeps its speed, so (0,0,100) becomes
					// about (0, 44.7, 89.4), and the user's big-air counter rises.
					if (foot_attb == PlayerDataClass.FootAttrib.JUMP || foot_attb == PlayerDataClass.FootAttrib.JUMP2 || isPipe)
					{
						_dir = speed1;
						_dir.Normalize();
						if (!(_dir.y >= 0.5f))
						{
							_dir.y = 0.5f;
							_dir.Normalize();
							_dir *= speed1.magnitude;
							speed1 = _dir;
							if (control_no == GAME.user)
							{
								GAME.cp_bigair = GAME.cp_bigair + 1;
							}
						}
						_dir.x = 0;
						_dir.y = 1f;
						_dir.z = 0;
						// The jump help is shown only to the local player taking off above 0.7 of
						// top speed.
						if (control_no == GAME.user && !(act_scale0 <= 0.7f))
						{
							GAME.ShowHelp(7);
						}
					}
					else
					{
						_dir = foot_norm;
					}
					// Impulse grows with crouch time: sit_time * jump_accumulate, clamped between
					// jump_speed_min and jump_speed_max.
					_len = sit_time * player_data.jump_accumulate;
					_len = _len <= player_data.jump_speed_max ? (_len >= player_data.jump_speed_min ? _len : player_data.jump_speed_min) : player_data.jump_speed_max;
					speed1 += _dir * _len;
				}
				else
				{
					sit_time += ELAPSED_TIME;
				}
				break;

			case PlayerDataClass.Status2.SIT_JUMP:
			case PlayerDataClass.Status2.JUMP_RISING:
			case PlayerDataClass.Status2.JUMP_FALLING:
			case PlayerDataClass.Status2.JUMP_ROTATE:
				_fg = true;
				// In the air a direction starts a rotate trick; otherwise X, B, A and Y start
				// gloves, with A and Y swapping switch-up and switch-down in goofy stance.
				if ((_pad_up || _pad_down || _pad_left || _pad_right) && status2 != PlayerDataClass.Status2.JUMP_ROTATE)
				{
					setStatus2(PlayerDataClass.Status2.JUMP_ROTATE);
				}
				else if (_pad_x)
				{
					reset_glove_tricpt();
					setStatus2(PlayerDataClass.Status2.GLOVE_LEFT);
				}
				else
				{
					if (_pad_b)
					{
						reset_glove_tricpt();
						setStatus2(PlayerDataClass.Status2.GLOVE_RIGHT);
					}
					else
					{
						if (_pad_a)
						{
							reset_glove_tricpt();
							if (stance == 1)
							{
								setStatus2(PlayerDataClass.Status2.GLOVE_SWITCH_DOWN);
							}
							else
							{
								setStatus2(PlayerDataClass.Status2.GLOVE_SWITCH_UP);
							}
						}
						else
						{
							if (_pad_y)
							{
								reset_glove_tricpt();
								if (stance == 1)
								{
									setStatus2(PlayerDataClass.Status2.GLOVE_SWITCH_UP);
								}
								else
								{
									setStatus2(PlayerDataClass.Status2.GLOVE_SWITCH_DOWN);
								}
							}
						}
					}
				}
				break;

			case PlayerDataClass.Status2.GLOVE_LEFT:
				_fg = true;
				// Releasing the glove's button secures its points, clears its active flag and
				// returns to a free rotate.
				if (!_pad_x)
				{
					reset_glove_tricpt();
					fglove_tric[0] = false;
					setStatus2(PlayerDataClass.Status2.JUMP_ROTATE);
				}
				break;

			case PlayerDataClass.Status2.GLOVE_RIGHT:
				_fg = true;
				if (!_pad_b)
				{
					reset_glove_tricpt();
					fglove_tric[1] = false;
					setStatus2(PlayerDataClass.Status2.JUMP_ROTATE);
				}
				break;

			case PlayerDataClass.Status2.GLOVE_SWITCH_UP:
				_fg = true;
				if (stance == 1 && !_pad_y || stance != 1 && !_pad_a)
				{
					reset_glove_tricpt();
					fglove_tric[2] = false;
					setStatus2(PlayerDataClass.Status2.JUMP_ROTATE);
				}
				break;

			case PlayerDataClass.Status2.GLOVE_SWITCH_DOWN:
				_fg = true;
				if (stance == 1 && !_pad_a || stance != 1 && !_pad_y)
				{
					reset_glove_tricpt();
					fglove_tric[3] = false;
					setStatus2(PlayerDataClass.Status2.JUMP_ROTATE);
				}
				break;
		}
		if (control_no == GAME.user)
		{
			// The local player's trick button hint is shown only in airborne trick states.
			GAME.button_display = !_fg ? 0 : 1;
		}
		if (_pad_y && !(fpengies || ffog))
		{
			fquick_turn = true;
		}
		else
		{
			fquick_turn = false;
		}
		check_item_shot();
	}

	/// <summary>
	/// Shot and item buttons act on release. Allowed while riding, crouching or walking, and never
	/// during pengies or fhell. The throw fires once when shot_animate drops to 0.3 (about 16
	/// frames after 0.83 at 30 fps): the gauge is emptied and the shot launched.
	/// </summary>
	public virtual void check_item_shot()
	{
		if ((status2 == PlayerDataClass.Status2.MOVE || status2 == PlayerDataClass.Status2.SIT_SLIDE || status != PlayerDataClass.Status.MOVE) && !fpengies && !fhell)
		{
			if (GAME.rule_shot)
			{
				if (shot_fire_delay == 0)
				{
					if (_pad_a)
					{
						if (shot_count != 0)
						{
							shot_fire_delay = 1;
						}
						else
						{
							shot_fire_delay = 2;
						}
					}
				}
				else
				{
					if (!(shot_animate <= 0))
					{
						shot_animate -= ELAPSED_TIME;
						if (!(shot_animate > 0.3f) && shot_count > 0)
						{
							// GaugeAdd with the negative current gauge empties it.
							GAME.GaugeAdd(control_no, 0 - GAME.cp_gauge[control_no]);
							shot_count = 0;
							GAME.use_shot(shot_no, shot_move_type, control_no);
						}
						else
						{
							if (!(shot_animate >= 0))
							{
								shot_animate = 0;
								shot_fire_delay = 0;
								flush_pad_buf();
							}
						}
					}
					else
					{
						if (shot_fire_delay == 1)
						{
							if (!_pad_a)
							{
								shot_animate = 0.83f;
							}
						}
						else
						{
							if (shot_fire_delay == 2)
							{
								if (!_pad_a)
								{
									if (control_no == GAME.user)
									{
										GAME.ShowHelp(9);
									}
									shot_fire_delay = 0;
								}
							}
						}
					}
				}
			}
			if (GAME.rule_item)
			{
				if (item_use_delay == 0)
				{
					if (_pad_x)
					{
						if (GAME.ItemUsable(control_no))
						{
							item_use_delay = 1;
						}
						else
						{
							item_use_delay = 2;
						}
					}
				}
				else
				{
					if (item_use_delay == 1)
					{
						if (!_pad_x)
						{
							GAME.use_item(control_no);
							item_use_delay = 0;
						}
					}
					else
					{
						if (item_use_delay == 2)
						{
							if (!_pad_x)
							{
								if (control_no == GAME.user)
								{
									GAME.ShowHelp(10);
								}
								item_use_delay = 0;
							}
						}
					}
				}
			}
			return;
		}
		// Outside the allowed states a running throw animation is dropped.
		shot_animate = 0;
	}

	/// <summary>
	/// The index arrives boxed and is unboxed to int; before init() allocates pad_dir the result is
	/// Vector3.zero.
	/// </summary>
	public virtual Vector3 getPadDir(object x)
	{
		return pad_dir != null ? pad_dir[RuntimeServices.UnboxInt32(x)] : Vector3.zero;
	}

	public virtual void setPadDir(object _i, Vector3 _dir)
	{
		pad_dir[RuntimeServices.UnboxInt32(_i)].x = _dir.x;
		pad_dir[RuntimeServices.UnboxInt32(_i)].y = _dir.y;
		pad_dir[RuntimeServices.UnboxInt32(_i)].z = _dir.z;
	}

	/// <summary>
	/// Dash: dir0 * dash_count is added to velocity as a push each frame, with steering from
	/// pad_dir[0] scaled by the floor's turn_add; no friction and no stance switch.
	/// </summary>
	public virtual void calc_pos_dash()
	{
		Vector3 _dirf;
		Vector3 _dird;
		float _dird_add;
		_dirf = new Vector3();
		_dird = new Vector3();
		_dird_add = 0.0f;
		_dird = dir0 * (1f * dash_count);
		_dirf = pad_dir[0];
		_dird_add = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : player_data.turn_add[(int)foot_attb] + board_data.turn_add[(int)foot_attb];
		_dird_add += !fpower_up ? 0 : player_data.turn_add_power_up;
		_dirf *= _dird_add * ELAPSED_TIME;
		calc_pos_slide_base(0, _dirf, _dird, false, false);
	}

	/// <summary>
	/// Normal riding. Turn friction grows with the sideways stick |pad_dir[2].x| and with previous
	/// speed. Steering bends the direction through pad_dir[0] times turn_add. _stance lets a
	/// backward heading switch stance.
	/// </summary>
	public virtual void calc_pos_slide(bool _stance)
	{
		Vector3 _dirf;
		Vector3 _down;
		float _friction_turn;
		float _dird_add;
		_dirf = new Vector3();
		_down = new Vector3();
		_friction_turn = 0.0f;
		_dird_add = 0.0f;
		_friction_turn = Mathf.Abs(pad_dir[2].x);
		_dirf = pad_dir[0];
		float _friction;
		_friction = player_data.friction_turn + board_data.friction_turn;
		if (fquick_turn)
		{
			_down.x = 0;
			_down.y = -1f;
			_down.z = 0;
			// Projects world down onto the floor plane; |y| of the result measures steepness: 0 on
			// flat floor, about 0.707 on a 45-degree slope. Quick-turn friction therefore
			// disappears on flat ground.
			_down -= foot_norm * VEC_DotProduct(_down, foot_norm);
			_down.Normalize();
			_friction_turn *= Mathf.Abs(_down.y) * (foot_attb >= PlayerDataClass.FootAttrib.OB ? 2f : player_data.quick_turn_friction[(int)foot_attb]);
			_dirf *= foot_attb >= PlayerDataClass.FootAttrib.OB ? 2f : player_data.quick_turn_magni[(int)foot_attb];
			// AI riders above 200 speed get 20 more quick-turn friction.
			if (control_no != GAME.user && !(speed1.magnitude <= 200))
			{
				_friction += 20;
			}
		}
		if (isPipe)
		{
			_friction = 0;
		}
		else
		{
			// AI riders feel a third of the normal turn friction.
			if (control_no != GAME.user)
			{
				_friction /= 3f;
			}
		}
		// Negative, so calc_pos_slide_base() subtracts it from speed.
		_friction_turn = -_friction * _friction_turn * act_scale1 * ELAPSED_TIME;
		_dird_add = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : player_data.turn_add[(int)foot_attb] + board_data.turn_add[(int)foot_attb];
		_dird_add += !fpower_up ? 0 : player_data.turn_add_power_up;
		_dirf *= act_scale1 * _dird_add * ELAPSED_TIME;
		calc_pos_slide_base(_friction_turn, _dirf, vzero, _stance, true);
	}

	/// <summary>
	/// Crouch ride: steering comes from the rotated held-time ramp (doubled) instead of the
	/// smoothed stick, friction from the ramp's x, and the board normal leans toward pad_dir[5].
	/// </summary>
	public virtual void calc_pos_sit_slide()
	{
		Vector3 _dirf;
		float _turn;
		_dirf = new Vector3();
		_turn = 0.0f;
		_turn = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : player_data.turn_add[(int)foot_attb] + board_data.turn_add[(int)foot_attb];
		_turn += !fpower_up ? 0 : player_data.turn_add_power_up;
		_dirf = pad_dir[4] * (act_scale1 * _turn * 2 * ELAPSED_TIME);
		_turn = -(player_data.friction_turn + board_data.friction_turn) * Mathf.Abs(pad_dir[3].x) * act_scale1 * ELAPSED_TIME;
		calc_pos_slide_base(_turn, _dirf, vzero, true, true);
		if (fmove)
		{
			norm0 = foot_norm + pad_dir[5] * 1f;
			norm0.Normalize();
		}
	}

	public virtual void calc_pos_sit_jump()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_jump()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_fall()
	{
		calc_pos_jump_base();
	}

	/// <summary>
	/// During the first 0.05 seconds of landing, vertical speed is scaled by 1 - |foot_norm.y| (a
	/// 30-degree slope keeps about 13%); unless a flip was scored, landing_slow * act_scale1 is
	/// removed from speed.
	/// </summary>
	public virtual void calc_pos_landing()
	{
		if (!(status_time > 0.05f))
		{
			speed1.y = speed1.y * (1f - Mathf.Abs(foot_norm.y));
			if (!fflip_tric)
			{
				float _slow;
				_slow = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : -(player_data.landing_slow[(int)foot_attb] + board_data.landing_slow[(int)foot_attb]);
				_slow = speed1.magnitude + _slow * act_scale1;
				speed1.Normalize();
				speed1 *= _slow;
			}
		}
		calc_pos_slide(true);
		// On a rail, velocity is turned onto the rail's horizontal forward with its size kept, and
		// the heading follows the rail.
		if (on_rail_object)
		{
			float _spd;
			_spd = speed0.magnitude;
			t__v.x = on_rail_object.transform.forward.x;
			t__v.y = 0;
			t__v.z = on_rail_object.transform.forward.z;
			t__v.Normalize();
			speed0.x = t__v.x * _spd;
			speed0.y = t__v.y * _spd;
			speed0.z = t__v.z * _spd;
			slideDirection = speed0 * ELAPSED_TIME;
			dir0.x = on_rail_object.transform.forward.x;
			dir0.z = on_rail_object.transform.forward.z;
			dir0.Normalize();
		}
	}

	/// <summary>
	/// Edge braking: per-floor friction_slow as a deceleration, no steering and no stance switch.
	/// </summary>
	public virtual void calc_pos_edge()
	{
		float _friction_edge;
		_friction_edge = 0.0f;
		_friction_edge = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : -(player_data.friction_slow[(int)foot_attb] + board_data.friction_slow[(int)foot_attb]) * ELAPSED_TIME;
		calc_pos_slide_base(_friction_edge, vzero, vzero, false, true);
	}

	/// <summary>
	/// Airborne spin and flip. Gravity comes from calc_pos_jump_base(). Left/right bring
	/// cur_spin_speed toward the stance-signed top speed by one accel step per frame; released, it
	/// slows by 3 steps and snaps to 0 below 3.2. Up/down rotate koshi_dir_yz about x the same way.
	/// Axes without input drift back to neutral, faster near the ground.
	/// </summary>
	public virtual void calc_pos_rotate_tric()
	{
		float _spd;
		float _touch_line;
		float _hs_y;
		Vector3 _y;
		bool _ck_rl;
		bool _ck_ud;
		_y = vzero;
		_spd = 0.0f;
		_touch_line = 0.0f;
		_hs_y = 0.0f;
		_ck_rl = false;
		_ck_ud = false;
		float _foot_pos;
		_foot_pos = foot_pos0;
		calc_pos_jump_base();
		if (!isInTouchSeq)
		{
			_touch_line = Mathf.Atan2(koshi_dir_xz.z, koshi_dir_xz.x);
			_spd = player_spin_speed;
			if (_pad_left)
			{
				if (stance == 0)
				{
					_spd = -_spd;
				}
				if (!(cur_spin_speed >= _spd))
				{
					cur_spin_speed += player_spin_accel;
					_spd = cur_spin_speed;
				}
				else
				{
					if (!(cur_spin_speed <= _spd))
					{
						cur_spin_speed -= player_spin_accel;
						_spd = cur_spin_speed;
					}
				}
				// Reversing spin direction restarts spin_amount so half turns are counted for the
				// new direction only.
				if (!(_spd <= 0) && spin_amount < 0 || !(_spd >= 0) && !(spin_amount <= 0))
				{
					spin_amount = 0;
				}
				_ck_rl = true;
				_spd *= ELAPSED_TIME;
				_touch_line += _spd;
				spin_amount += _spd;
				koshi_dir_xz.x = Mathf.Cos(_touch_line);
				koshi_dir_xz.y = 0;
				koshi_dir_xz.z = Mathf.Sin(_touch_line);
			}
			else
			{
				if (_pad_right)
				{
					if (stance != 0)
					{
						_spd = -_spd;
					}
					if (!(cur_spin_speed >= _spd))
					{
						cur_spin_speed += player_spin_accel;
						_spd = cur_spin_speed;
					}
					else
					{
						if (!(cur_spin_speed <= _spd))
						{
							cur_spin_speed -= player_spin_accel;
							_spd = cur_spin_speed;
						}
					}
					if (!(_spd <= 0) && spin_amount < 0 || !(_spd >= 0) && !(spin_amount <= 0))
					{
						spin_amount = 0;
					}
					_ck_rl = true;
					_spd *= ELAPSED_TIME;
					_touch_line += _spd;
					spin_amount += _spd;
					koshi_dir_xz.x = Mathf.Cos(_touch_line);
					koshi_dir_xz.y = 0;
					koshi_dir_xz.z = Mathf.Sin(_touch_line);
				}
				else
				{
					if (cur_spin_speed != 0)
					{
						cur_spin_speed += (cur_spin_speed <= 0 ? player_spin_accel : -player_spin_accel) * 3;
						if (!(Mathf.Abs(cur_spin_speed) > player_spin_accel * 3.2f))
						{
							cur_spin_speed = 0;
						}
						else
						{
							_ck_rl = true;
							_spd = cur_spin_speed * ELAPSED_TIME;
							_touch_line += _spd;
							spin_amount += _spd;
							koshi_dir_xz.x = Mathf.Cos(_touch_line);
							koshi_dir_xz.y = 0;
							koshi_dir_xz.z = Mathf.Sin(_touch_line);
						}
					}
				}
			}
			if (_pad_up)
			{
				if (!(cur_flip_speed >= player_flip_speed))
				{
					cur_flip_speed += player_flip_accel;
				}
				_ck_ud = true;
				_y = Matrix4x4.TRS(vzero, Quaternion.Euler(cur_flip_speed * ELAPSED_TIME, 0, 0), Vector3.one).MultiplyVector(koshi_dir_yz);
				koshi_dir_yz = _y;
				koshi_dir_yz.Normalize();
			}
			else
			{
				if (_pad_down)
				{
					if (!(cur_flip_speed <= -player_flip_speed))
					{
						cur_flip_speed -= player_flip_accel;
					}
					_ck_ud = true;
					_y = Matrix4x4.TRS(vzero, Quaternion.Euler(cur_flip_speed * ELAPSED_TIME, 0, 0), Vector3.one).MultiplyVector(koshi_dir_yz);
					koshi_dir_yz = _y;
					koshi_dir_yz.Normalize();
				}
				else
				{
					if (cur_flip_speed != 0)
					{
						cur_flip_speed += (cur_flip_speed <= 0 ? player_flip_accel : -player_flip_accel) * 3;
						if (!(Mathf.Abs(cur_flip_speed) > player_flip_accel * 3.2f))
						{
							cur_flip_speed = 0;
						}
						else
						{
							_y = Matrix4x4.TRS(vzero, Quaternion.Euler(cur_flip_speed * ELAPSED_TIME, 0, 0), Vector3.one).MultiplyVector(koshi_dir_yz);
							koshi_dir_yz = _y;
							koshi_dir_yz.Normalize();
							_ck_ud = true;
						}
					}
				}
			}
		}
		// Reuses _touch_line as a height threshold: |act_dir0.y| * act_scale0 * 70, so a fall at y
		// -0.8 and full speed gives 56 units.
		_touch_line = Mathf.Abs(act_dir0.y) * act_scale0 * 70;
		float _tire;
		// Near the ground means below that threshold (when it is over 15) or less than 15 units
		// up; neutral recovery is then 0.2 and 0.25 per frame instead of 0.1.
		if (!(coord[0].LOffset.y - _foot_pos >= _touch_line) && _touch_line > 15 || !(coord[0].LOffset.y - _foot_pos >= 15))
		{
			_tire = 0.2f;
			_hs_y = 0.25f;
		}
		else
		{
			_tire = 0.1f;
			_hs_y = 0.1f;
		}
		if (!_ck_ud)
		{
			_y.x = 0;
			_y.y = 1f;
			_y.z = 0;
			_y -= koshi_dir_yz;
			koshi_dir_yz += _y * _tire * act_scale0;
			koshi_dir_yz.Normalize();
		}
		if (!_ck_rl)
		{
			_y.x = 0;
			_y.y = 0;
			_y.z = 1f;
			// Yaw recovers toward +z or -z, whichever is nearer, so a half-spun body settles
			// backward rather than spinning back.
			if (!(VEC_DotProduct(_y, koshi_dir_xz) >= 0))
			{
				_y = -_y;
			}
			_y -= koshi_dir_xz;
			koshi_dir_xz += _y * _hs_y * act_scale0;
			koshi_dir_xz.Normalize();
		}
	}

	/// <summary>
	/// Rail slide: integrates without friction, then aims speed along the rail's horizontal
	/// forward, adding 1 per frame while under 100.
	/// </summary>
	public virtual void calc_pos_rail_slide()
	{
		float _spd;
		_spd = 0.0f;
		calc_pos_slide_base(0, vzero, vzero, true, true);
		if (on_rail_object)
		{
			_spd = speed0.magnitude;
			t__v.x = on_rail_object.transform.forward.x;
			t__v.y = 0;
			t__v.z = on_rail_object.transform.forward.z;
			t__v.Normalize();
			if (!(_spd >= 100))
			{
				_spd += 1;
			}
			speed0.x = t__v.x * _spd;
			speed0.y = t__v.y * _spd;
			speed0.z = t__v.z * _spd;
			slideDirection = speed0 * ELAPSED_TIME;
			dir0.x = on_rail_object.transform.forward.x;
			dir0.z = on_rail_object.transform.forward.z;
			dir0.Normalize();
		}
	}

	/// <summary>
	/// Crash roll: first 0.5 seconds apply the landing slowdown, then per-floor friction_roll.
	/// </summary>
	public virtual void calc_pos_roll()
	{
		if (!(status_time > 0.5f))
		{
			speed1.y = speed1.y * (1f - Mathf.Abs(foot_norm.y));
			t__a = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : -(player_data.landing_slow[(int)foot_attb] + board_data.landing_slow[(int)foot_attb]);
			t__a = speed1.magnitude + t__a * act_scale1;
			speed1.Normalize();
			speed1 *= t__a;
		}
		t__a = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : -(player_data.friction_roll[(int)foot_attb] + board_data.friction_roll[(int)foot_attb]) * act_scale1 * ELAPSED_TIME;
		calc_pos_slide_base(t__a, vzero, vzero, false, true);
	}

	public virtual void calc_pos_roll_slide()
	{
		calc_pos_slide(true);
	}

	/// <summary>
	/// During the first 0.5 seconds speed is cut as on landing and _friction_slide is set to one
	/// frame's distance; after that the last value keeps slowing the rider.
	/// </summary>
	public virtual void calc_pos_down_up()
	{
		float _slow;
		_slow = 0.0f;
		if (!(status_time >= 0.5f))
		{
			speed1.y = speed1.y * (1f - Mathf.Abs(foot_norm.y));
			_slow = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : -(player_data.landing_slow[(int)foot_attb] + board_data.landing_slow[(int)foot_attb]);
			_slow = speed1.magnitude + _slow * act_scale1;
			speed1.Normalize();
			speed1 *= _slow;
			_friction_slide = speed1.magnitude * ELAPSED_TIME;
		}
		_slow = -_friction_slide;
		calc_pos_slide_base(_slow, vzero, vzero, false, true);
	}

	public virtual void calc_pos_down_up_slide()
	{
		calc_pos_slide(true);
	}

	/// <summary>
	/// Electric shock: friction is latched from speed during the first second and then applied four
	/// times over.
	/// </summary>
	public virtual void calc_pos_eshock()
	{
		float _slow;
		_slow = 0.0f;
		if (!(status_time > 1f))
		{
			_slow = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : (player_data.friction_eshock[(int)foot_attb] + board_data.friction_eshock[(int)foot_attb]) * act_scale1 * ELAPSED_TIME;
			_friction_slide = speed1.magnitude * _slow;
		}
		_slow = -(_friction_slide * 4);
		calc_pos_slide_base(_slow, vzero, vzero, false, true);
	}

	/// <summary>
	/// Wall hit stops the rider in place.
	/// </summary>
	public virtual void calc_pos_wall_hit()
	{
		speed0 = vzero;
		act_scale0 = 0;
	}

	public virtual void calc_pos_wall_hit_slide()
	{
		calc_pos_slide(false);
	}

	public virtual void calc_pos_rotate_right_left()
	{
		float _slow;
		_slow = 0.0f;
		if (!(status_time > 1f))
		{
			_slow = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : (player_data.friction_rotate[(int)foot_attb] + board_data.friction_rotate[(int)foot_attb]) * act_scale1 * ELAPSED_TIME;
			_friction_slide = speed1.magnitude * _slow;
		}
		_slow = -_friction_slide;
		calc_pos_slide_base(_slow, vzero, vzero, false, true);
	}

	public virtual void calc_pos_blow_off_rise()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_blow_off_peak()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_blow_off_fall()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_blow_off_landing()
	{
		speed0 = vzero;
		act_scale0 = 0;
	}

	public virtual void calc_pos_fblow_off_rise()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_fblow_off_peak()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_fblow_off_fall()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_fblow_off_landing()
	{
		speed0 = vzero;
		act_scale0 = 0;
	}

	/// <summary>
	/// Freeze: friction latched in the first second, applied four times over.
	/// </summary>
	public virtual void calc_pos_freeze()
	{
		float _slow;
		_slow = 0.0f;
		if (!(status_time > 1f))
		{
			_slow = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : (player_data.friction_freeze[(int)foot_attb] + board_data.friction_freeze[(int)foot_attb]) * act_scale1 * ELAPSED_TIME;
			_friction_slide = speed1.magnitude * _slow;
		}
		_slow = -(_friction_slide * 4);
		calc_pos_slide_base(_slow, vzero, vzero, false, true);
	}

	/// <summary>
	/// Confusion: steering uses the negated stick, so left turns right.
	/// </summary>
	public virtual void calc_pos_confusion()
	{
		Vector3 _dirf;
		float _turn;
		float _dird_add;
		_dirf = new Vector3();
		_turn = 0.0f;
		_dird_add = 0.0f;
		_turn = Mathf.Abs(pad_dir[2].x);
		_dirf = -pad_dir[0];
		_turn = -(player_data.friction_turn + board_data.friction_turn) * _turn * act_scale1 * ELAPSED_TIME;
		_dird_add = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : player_data.turn_add[(int)foot_attb] + board_data.turn_add[(int)foot_attb];
		_dird_add += !fpower_up ? 0 : player_data.turn_add_power_up;
		_dirf *= act_scale1 * _dird_add * ELAPSED_TIME;
		calc_pos_slide_base(_turn, _dirf, vzero, true, false);
	}

	/// <summary>
	/// Hit from front/back: during the first second the velocity is bent by adding (dir0.z, 0,
	/// dir0.x) or its negation, chosen by side and stance, then renormalized with speed kept; with
	/// dir0 (0,0,1) and speed along it, the result is (1,0,1)/√2 times speed.
	/// </summary>
	public virtual void calc_pos_damage_front_back()
	{
		Vector3 _dirf;
		Vector3 _dird;
		float _slow;
		float _spd;
		_dirf = new Vector3();
		_dird = new Vector3();
		_slow = 0.0f;
		_spd = 0.0f;
		if (!(status_time > 1f))
		{
			_slow = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : (player_data.friction_damage[(int)foot_attb] + board_data.friction_damage[(int)foot_attb]) * act_scale1 * ELAPSED_TIME;
			_spd = speed1.magnitude;
			_friction_slide = _spd * _slow * 2;
			_dirf = speed1;
			_dirf.Normalize();
			if (status2 == PlayerDataClass.Status2.DMG_FRONT_BACK_R)
			{
				if (stance == 0)
				{
					_dird.x = dir0.z;
					_dird.y = 0;
					_dird.z = dir0.x;
				}
				else
				{
					_dird.x = -dir0.z;
					_dird.y = 0;
					_dird.z = -dir0.x;
				}
			}
			else
			{
				if (stance == 0)
				{
					_dird.x = -dir0.z;
					_dird.y = 0;
					_dird.z = -dir0.x;
				}
				else
				{
					_dird.x = dir0.z;
					_dird.y = 0;
					_dird.z = dir0.x;
				}
			}
			_dirf += _dird;
			_dirf.Normalize();
			speed1 = _dirf * _spd;
		}
		_slow = -(_friction_slide * 4);
		calc_pos_slide_base(_slow, vzero, vzero, true, false);
	}

	public virtual void calc_pos_damage_front_back2()
	{
		float _slow;
		_slow = 0.0f;
		if (!(status_time > 1f))
		{
			_slow = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : (player_data.friction_damage[(int)foot_attb] + board_data.friction_damage[(int)foot_attb]) * act_scale1 * ELAPSED_TIME;
			_friction_slide = speed1.magnitude * _slow;
		}
		_slow = -(_friction_slide * 4);
		calc_pos_slide_base(_slow, vzero, vzero, true, false);
	}

	/// <summary>
	/// Tumble: koshi_dir_yz is pulled toward straight down and koshi_dir_xz toward -x. When the
	/// body is within 0.95 of upright, z is nudged first, because pulling (0,1,0) straight at
	/// (0,-1,0) only shortens it and normalizing restores it.
	/// </summary>
	public virtual void calc_pos_damage_fall()
	{
		Vector3 _dirf;
		_dirf = new Vector3();
		calc_pos_jump_base();
		if (!(koshi_dir_yz.y <= 0.95f))
		{
			koshi_dir_yz.z = koshi_dir_yz.z + 0.05f;
			koshi_dir_yz.Normalize();
		}
		_dirf.x = 0;
		_dirf.y = -1f;
		_dirf.z = 0;
		_dirf -= koshi_dir_yz;
		koshi_dir_yz += _dirf * 0.15f * act_scale0;
		koshi_dir_yz.Normalize();
		if (!(koshi_dir_xz.x >= -0.95f))
		{
			koshi_dir_xz.z = koshi_dir_xz.z + 0.05f;
			koshi_dir_xz.Normalize();
		}
		_dirf.x = -1f;
		_dirf.y = 0;
		_dirf.z = 0;
		_dirf -= koshi_dir_xz;
		koshi_dir_xz += _dirf * 0.25f * act_scale0;
		koshi_dir_xz.Normalize();
	}

	public virtual void calc_pos_press()
	{
		speed0 = vzero;
		act_scale0 = 0;
	}

	/// <summary>
	/// Sleep: friction latched in the first second, plus a side-to-side wobble sin(status_time * 4)
	/// along the heading's side axis, with a period of about 1.57 seconds.
	/// </summary>
	public virtual void calc_pos_sleep()
	{
		float _x;
		float _y;
		float _z;
		if (!(status_time > 1f))
		{
			t__a = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : (player_data.friction_sleep[(int)foot_attb] + board_data.friction_sleep[(int)foot_attb]) * act_scale1 * ELAPSED_TIME;
			_friction_slide = speed1.magnitude * t__a;
		}
		t__v.x = Mathf.Sin(status_time * 4);
		_x = t__v.x;
		_y = t__v.y;
		_z = t__v.z;
		t__v.x = _x * -dir0.z + _z * dir0.x;
		t__v.y = _y;
		t__v.z = _x * dir0.x + _z * dir0.z;
		t__a = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : player_data.turn_add[(int)foot_attb] + board_data.turn_add[(int)foot_attb];
		t__a += !fpower_up ? 0 : player_data.turn_add_power_up;
		t__v.x = t__v.x * (act_scale1 * t__a * ELAPSED_TIME);
		t__v.y = t__v.y * (act_scale1 * t__a * ELAPSED_TIME);
		t__v.z = t__v.z * (act_scale1 * t__a * ELAPSED_TIME);
		t__a = -_friction_slide;
		calc_pos_slide_base(t__a, t__v, vzero, false, true);
	}

	public virtual void calc_pos_glove_tric()
	{
		calc_pos_rotate_tric();
	}

	public virtual void calc_pos_unique_tric()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_special_tric()
	{
		calc_pos_jump_base();
	}

	public virtual void calc_pos_start()
	{
		norm0 = foot_norm;
	}

	/// <summary>
	/// Goal: slows by 200 units per second with no steering or friction.
	/// </summary>
	public virtual void calc_pos_goal()
	{
		float _slow;
		_slow = -200 * ELAPSED_TIME;
		calc_pos_slide_base(_slow, vzero, vzero, false, false);
	}

	public virtual void calc_pos_commendation()
	{
		speed0 = vzero;
		act_scale0 = 0;
		norm0.x = 0;
		norm0.y = 1f;
		norm0.z = 0;
	}

	public virtual void calc_pos_around()
	{
		float _slow;
		_slow = -(200 * ELAPSED_TIME);
		calc_pos_slide_base(_slow, vzero, vzero, false, false);
	}

	public virtual void calc_pos_comeback()
	{
		speed0 = Vector3.zero;
		act_scale0 = 0;
	}

	/// <summary>
	/// Core ground integrator. speed1 gains downhill acceleration scaled by slope steepness (uphill
	/// on JUMP2/AXEL), plus _correct_speed. The size plus _correct_scale and optional friction
	/// becomes act_scale0 over 1.1 times max speed, clamped 0..1. Direction plus _correct_dir is
	/// flattened onto the floor. Example: max 100 gives 110; speed 60 with friction -20/s at 1/30 s
	/// gives 59.33, so act_scale0 is about 0.54.
	/// </summary>
	public virtual void calc_pos_slide_base(float _correct_scale, Vector3 _correct_dir, Vector3 _correct_speed, bool _stance, bool _friction)
	{
		t__v.x = 0;
		t__v.y = -1f;
		t__v.z = 0;
		t__v = t__v - foot_norm * VEC_DotProduct(t__v, foot_norm);
		t__v.Normalize();
		t__a = Mathf.Abs(t__v.y);
		if (foot_attb == PlayerDataClass.FootAttrib.JUMP2 || foot_attb == PlayerDataClass.FootAttrib.AXEL)
		{
			t__v.x = -t__v.x;
			t__v.y = -t__v.y;
			t__v.z = -t__v.z;
		}
		t__b = getMaxSpeed() * 1.1f;
		// Nitro ignores slope and friction and holds 1.1 times max speed along last frame's
		// direction.
		if (fnitro)
		{
			speed0.x = act_dir1.x * t__b;
			speed0.y = act_dir1.y * t__b;
			speed0.z = act_dir1.z * t__b;
		}
		else
		{
			speed0 = speed1 + t__v * (t__a * getAcceleration() * ELAPSED_TIME) + _correct_speed;
		}
		act_scale0 = speed0.magnitude + _correct_scale;
		act_scale0 += !_friction ? 0 : getFriction() * ELAPSED_TIME;
		act_scale0 /= t__b;
		// Values under 0.001 become 0 so a stopped rider doesn't keep a tiny direction.
		act_scale0 = act_scale0 <= 1f ? (act_scale0 >= 0.001f ? act_scale0 : 0) : 1f;
		act_dir0.x = speed0.x + _correct_dir.x;
		act_dir0.y = speed0.y + _correct_dir.y;
		act_dir0.z = speed0.z + _correct_dir.z;
		act_dir0.Normalize();
		t__v.Set(act_dir0.x, act_dir0.y, act_dir0.z);
		// Removing the normal component keeps the motion on the floor plane.
		t__v = t__v - foot_norm * VEC_DotProduct(act_dir0, foot_norm);
		t__v.Normalize();
		act_dir0.x = t__v.x;
		act_dir0.y = t__v.y;
		act_dir0.z = t__v.z;
		speed0.x = act_dir0.x * act_scale0 * t__b;
		speed0.y = act_dir0.y * act_scale0 * t__b;
		speed0.z = act_dir0.z * act_scale0 * t__b;
		if (fmove)
		{
			slideDirection = speed0 * ELAPSED_TIME;
			norm0.x = foot_norm.x;
			norm0.y = foot_norm.y;
			norm0.z = foot_norm.z;
			t__v.x = act_dir0.x;
			t__v.y = 0;
			t__v.z = act_dir0.z;
			t__v.Normalize();
			t__a = VEC_DotProduct(t__v, dir0);
			// Within about 2.6 degrees (dot 0.999) the heading snaps to the motion direction.
			if (!(t__a <= 0.999f))
			{
				dir0.x = t__v.x;
				dir0.y = t__v.y;
				dir0.z = t__v.z;
			}
			else
			{
				// Motion pointing backward flips stance, which reverses dir0, when the caller
				// allows it.
				if (!(t__a >= 0) && _stance != false)
				{
					switch_stance();
				}
				else
				{
					t__v.x = t__v.x - dir1.x;
					t__v.y = t__v.y - dir1.y;
					t__v.z = t__v.z - dir1.z;
					// Otherwise the heading moves from last frame's dir1 by 20 percent of the gap,
					// times speed fraction.
					dir0 = dir1 + t__v * 0.2f * act_scale0;
					dir0.Normalize();
				}
			}
		}
	}

	/// <summary>
	/// Ballistic step: subtracts jump_attenuation (plus 0.3 of the gravity term when fgravity)
	/// times ELAPSED_TIME from vertical speed and caps the fall at fall_speed_max. act_scale0 is
	/// speed over max without clamping. The board normal leans toward the floor normal near landing
	/// and toward up otherwise.
	/// </summary>
	public virtual void calc_pos_jump_base()
	{
		float _foot_pos;
		float _fg_spd;
		float _ssx;
		t__v.x = 0;
		t__v.y = -1f;
		t__v.z = 0;
		_foot_pos = foot_pos0;
		speed0 = speed1 + t__v * ((player_data.jump_attenuation + (!fgravity ? 0 : player_data.jump_attenuation_gravity * 0.3f)) * ELAPSED_TIME);
		_fg_spd = player_data.fall_speed_max + (!fgravity ? 0 : player_data.fall_speed_max_gravity * 0.3f);
		t__a = getMaxSpeed();
		speed0.y = speed0.y >= -_fg_spd ? speed0.y : -_fg_spd;
		act_scale0 = speed0.magnitude;
		act_scale0 /= t__a;
		act_dir0 = speed0;
		act_dir0.Normalize();
		speed0 = act_dir0 * act_scale0 * t__a;
		if (fmove)
		{
			slideDirection = speed0 * ELAPSED_TIME;
			_ssx = Mathf.Abs(act_dir0.y) * act_scale0 * 70;
			// Near-landing test like calc_pos_rotate_tric(), but using next frame's height (this
			// frame's move added).
			if (!(coord[0].LOffset.y + slideDirection.y - _foot_pos >= _ssx) && !(_ssx <= 15))
			{
				t__v = foot_norm - norm0;
				norm0 += t__v * 0.2f * act_scale0;
				norm0.Normalize();
			}
			else
			{
				t__v.x = 0;
				t__v.y = 1f;
				t__v.z = 0;
				t__v.Set(t__v.x - norm0.x, t__v.y - norm0.y, t__v.z - norm0.z);
				norm0.x = norm0.x + t__v.x * 0.1f * act_scale0;
				norm0.y = norm0.y + t__v.y * 0.1f * act_scale0;
				norm0.z = norm0.z + t__v.z * 0.1f * act_scale0;
				norm0.Normalize();
			}
			t__v.x = act_dir0.x;
			t__v.y = 0;
			t__v.z = act_dir0.z;
			t__v.Normalize();
			t__a = VEC_DotProduct(t__v, dir0);
			if (!(t__a <= 0.999f))
			{
				dir0.x = t__v.x;
				dir0.y = t__v.y;
				dir0.z = t__v.z;
			}
			else
			{
				t__v.x = t__v.x - dir1.x;
				t__v.y = t__v.y - dir1.y;
				t__v.z = t__v.z - dir1.z;
				// The heading blend is capped at 20 percent because act_scale0 can exceed 1 in the
				// air.
				t__a = act_scale0 <= 1f ? act_scale0 : 1f;
				dir0 = dir1 + t__v * 0.2f * t__a;
				dir0.Normalize();
			}
		}
	}

	/// <summary>
	/// slideDirection is cleared first, so states that don't set it, or run with fmove false, leave
	/// the rider in place this frame.
	/// </summary>
	public virtual void calc_pos()
	{
		slideDirection = Vector3.zero;
		if (status == PlayerDataClass.Status.MOVE)
		{
			switch (status2)
			{
				case PlayerDataClass.Status2.MOVE_DASH:
					calc_pos_dash();
					break;

				case PlayerDataClass.Status2.MOVE:
					calc_pos_slide(true);
					break;

				case PlayerDataClass.Status2.SIT_SLIDE:
					calc_pos_sit_slide();
					break;

				case PlayerDataClass.Status2.SIT_JUMP:
					calc_pos_sit_jump();
					break;

				case PlayerDataClass.Status2.JUMP_RISING:
					calc_pos_jump();
					break;

				case PlayerDataClass.Status2.JUMP_FALLING:
					calc_pos_fall();
					break;

				case PlayerDataClass.Status2.LANDING:
					calc_pos_landing();
					break;

				case PlayerDataClass.Status2.MOVE_EDGE_BACK_L:
				case PlayerDataClass.Status2.MOVE_EDGE_BACK_R:
					calc_pos_edge();
					break;

				case PlayerDataClass.Status2.JUMP_RAIL_SLIDE:
					calc_pos_rail_slide();
					break;

				case PlayerDataClass.Status2.JUMP_ROTATE:
					calc_pos_rotate_tric();
					break;

				case PlayerDataClass.Status2.MOVE_ROLL_R:
				case PlayerDataClass.Status2.MOVE_ROLL_L:
					calc_pos_roll();
					break;

				case PlayerDataClass.Status2.MOVE_ROLL_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_ROLL_SLIDE_L:
					calc_pos_roll_slide();
					break;

				case PlayerDataClass.Status2.MOVE_DOWN_UP_R:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_L:
					calc_pos_down_up();
					break;

				case PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_L:
					calc_pos_down_up_slide();
					break;

				case PlayerDataClass.Status2.MOVE_ESHOCK:
				case PlayerDataClass.Status2.MOVE_ESHOCK_SLIDE:
					calc_pos_eshock();
					break;

				case PlayerDataClass.Status2.MOVE_WALL_HIT:
					calc_pos_wall_hit();
					break;

				case PlayerDataClass.Status2.MOVE_WALL_HIT_SLIDE:
					calc_pos_wall_hit_slide();
					break;

				case PlayerDataClass.Status2.MOVE_CRASH_SLIDE_L:
				case PlayerDataClass.Status2.MOVE_CRASH_SLIDE_R:
					calc_pos_rotate_right_left();
					break;

				case PlayerDataClass.Status2.JUMP_BLOW_RISE:
					calc_pos_blow_off_rise();
					break;

				case PlayerDataClass.Status2.JUMP_BLOW_PEAK:
					calc_pos_blow_off_peak();
					break;

				case PlayerDataClass.Status2.JUMP_BLOW_FALLING:
					calc_pos_blow_off_fall();
					break;

				case PlayerDataClass.Status2.JUMP_BLOW_LANDING:
					calc_pos_blow_off_landing();
					break;

				case PlayerDataClass.Status2.JUMP_FBLOW_RISE:
					calc_pos_fblow_off_rise();
					break;

				case PlayerDataClass.Status2.JUMP_FBLOW_PEAK:
					calc_pos_fblow_off_peak();
					break;

				case PlayerDataClass.Status2.JUMP_FBLOW_FALLING:
					calc_pos_fblow_off_fall();
					break;

				case PlayerDataClass.Status2.JUMP_FBLOW_LANDING:
					calc_pos_fblow_off_landing();
					break;

				case PlayerDataClass.Status2.MOVE_FREEZE:
				case PlayerDataClass.Status2.MOVE_FREEZE_SLIDE:
					calc_pos_freeze();
					break;

				case PlayerDataClass.Status2.MOVE_CONFUSION:
					calc_pos_confusion();
					break;

				case PlayerDataClass.Status2.DMG_FRONT_BACK_L:
				case PlayerDataClass.Status2.DMG_FRONT_BACK_R:
					calc_pos_damage_front_back();
					break;

				case PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_L:
					calc_pos_damage_front_back2();
					break;

				case PlayerDataClass.Status2.DAMAGE_FALL:
					calc_pos_damage_fall();
					break;

				case PlayerDataClass.Status2.MOVE_PRESS:
				case PlayerDataClass.Status2.MOVE_PRESS_LOOP:
					calc_pos_press();
					break;

				case PlayerDataClass.Status2.MOVE_SLEEP:
				case PlayerDataClass.Status2.MOVE_SLEEP_SLIDE:
					calc_pos_sleep();
					break;

				case PlayerDataClass.Status2.GLOVE_LEFT:
				case PlayerDataClass.Status2.GLOVE_RIGHT:
				case PlayerDataClass.Status2.GLOVE_SWITCH_UP:
				case PlayerDataClass.Status2.GLOVE_SWITCH_DOWN:
					calc_pos_glove_tric();
					break;

				case PlayerDataClass.Status2.JUMP_UNIQUE_TRICK:
					calc_pos_unique_tric();
					break;

				case PlayerDataClass.Status2.JUMP_SPECIAL_TRICK:
					calc_pos_special_tric();
					break;

				case PlayerDataClass.Status2.START:
					calc_pos_start();
					break;

				case PlayerDataClass.Status2.GOAL:
					calc_pos_goal();
					break;

				case PlayerDataClass.Status2.COMMENDATION:
					calc_pos_commendation();
					break;

				case PlayerDataClass.Status2.AROUND:
					calc_pos_around();
					break;

				case PlayerDataClass.Status2.COMEBACK:
					calc_pos_comeback();
					break;
			}
		}
		else
		{
			CharMove_calc_pos();
		}
	}

	/// <summary>
	/// Walking mode: turning states keep turning, everything else goes through calc_pos_normal().
	/// </summary>
	public virtual void CharMove_calc_pos()
	{
		if (status == PlayerDataClass.Status.TURN || status == PlayerDataClass.Status.TURNWALK || status == PlayerDataClass.Status.TURNRUN)
		{
			calc_pos_turn();
		}
		else
		{
			calc_pos_normal();
		}
	}

	/// <summary>
	/// Walking turn. Until the heading is within turn_cmp (dot 0.999) of the target it turns,
	/// moving at run or walk speed by act_scale0. Once aligned, a pending end_mot_turn gives STAND,
	/// otherwise RUN, WALK or REST from speed.
	/// </summary>
	public virtual void calc_pos_turn()
	{
		float _a1;
		Vector3 _dir;
		_a1 = 0;
		_dir = new Vector3();
		act_scale0 = act_scale1 + (act_scale0 - act_scale1) * act_att;
		norm0 = foot_norm;
		stay_count = 0;
		pstatus = status;
		turn_dir = act_dir0;
		turn_dir.y = 0;
		turn_dir.Normalize();
		_a1 = turn_dir.x * dir0.x + turn_dir.z * dir0.z;
		if (!(_a1 >= turn_cmp))
		{
			// Facing exactly away (dot near -1) the gap vector points through zero, so the heading
			// is rotated along (dir0.z, dir0.y, -dir0.x) by 0.1 per 1/30 s instead.
			if (Mathf.Abs(_a1 + 1) <= 0.01f)
			{
				_dir.x = dir0.z;
				_dir.y = dir0.y;
				_dir.z = -dir0.x;
				dir0 += _dir * 0.1f * (ELAPSED_TIME / BASE_TIME);
				dir0.Normalize();
			}
			else
			{
				// turn_speed 5 at 30 fps closes about 17 percent of the gap each frame.
				dir0 += (turn_dir - dir0) * turn_speed * ELAPSED_TIME;
				dir0.Normalize();
			}
			if (!(act_scale0 <= run_scale))
			{
				if (fmove)
				{
					slideDirection = act_dir0 * act_scale0 * run_speed * run_magni * ELAPSED_TIME;
				}
				mot_scale = 1f;
				status = PlayerDataClass.Status.TURNRUN;
			}
			else
			{
				if (!(act_scale0 <= walk_scale))
				{
					if (fmove)
					{
						// Walk speed scales with act_scale0 / run_scale: 0.5 gives 0.625 of
						// walk_speed.
						slideDirection = act_dir0 * (act_scale0 / run_scale * walk_speed * walk_magni * ELAPSED_TIME);
					}
					mot_scale = 1f;
					status = PlayerDataClass.Status.TURNWALK;
				}
			}
		}
		else
		{
			if (end_mot_turn >= 0)
			{
				end_mot_turn = -1;
				pstatus = status = PlayerDataClass.Status.STAND;
			}
			else
			{
				if (!(act_scale0 <= run_scale))
				{
					if (fmove)
					{
						slideDirection = act_dir0 * act_scale0 * run_speed * run_magni * ELAPSED_TIME;
					}
					mot_scale = act_scale0;
					status = PlayerDataClass.Status.RUN;
				}
				else
				{
					if (!(act_scale0 <= walk_scale))
					{
						if (fmove)
						{
							slideDirection = act_dir0 * act_scale0 * run_speed * run_magni * ELAPSED_TIME;
						}
						mot_scale = act_scale0;
						status = PlayerDataClass.Status.WALK;
					}
					else
					{
						status = PlayerDataClass.Status.REST;
					}
				}
				pstatus = PlayerDataClass.Status.TURN;
			}
		}
	}

	/// <summary>
	/// Walking without a turn. A target direction more than about 2.6 degrees off starts a TURN;
	/// otherwise the heading snaps to it when moving. Speed fraction picks RUN above 0.8, WALK
	/// above 0.2, else REST, and REST becomes STAND after stay_time seconds.
	/// </summary>
	public virtual void calc_pos_normal()
	{
		Vector3 v;
		float _di_scale;
		v = new Vector3();
		_di_scale = 0;
		pstatus = status;
		if (ctrl_dir)
		{
			v = act_dir0;
			v.y = 0;
			v.Normalize();
			_di_scale = v.x * dir0.x + v.z * dir0.z;
			if (!(_di_scale >= turn_scale) && !(_di_scale >= turn_cmp))
			{
				turn_dir = v;
				status = PlayerDataClass.Status.TURN;
				calc_pos_turn();
				return;
			}
			else
			{
				if (!(act_scale0 <= 0))
				{
					dir0 = v;
				}
			}
		}
		// No input: the move direction falls back to the heading so later blends stay valid.
		if (!(act_scale0 > 0))
		{
			act_scale0 = 0;
			act_dir0 = dir0;
		}
		act_scale0 = act_scale1 + (act_scale0 - act_scale1) * act_att;
		norm0 = foot_norm;
		if (!(act_scale0 <= run_scale))
		{
			if (fmove)
			{
				slideDirection = act_dir0 * (act_scale0 * run_speed * run_magni * ELAPSED_TIME);
			}
			mot_scale = 1;
			stay_count = 0;
			status = PlayerDataClass.Status.RUN;
		}
		else
		{
			if (!(act_scale0 <= walk_scale))
			{
				if (fmove)
				{
					slideDirection = act_dir0 * (act_scale0 / run_scale * walk_speed * walk_magni * ELAPSED_TIME);
				}
				mot_scale = 1;
				stay_count = 0;
				status = PlayerDataClass.Status.WALK;
			}
			else
			{
				if (status == PlayerDataClass.Status.REST)
				{
					stay_count = stay_count + ELAPSED_TIME;
					if (!(stay_count <= stay_time))
					{
						stay_count = 0;
						status = PlayerDataClass.Status.STAND;
					}
				}
				else
				{
					if (status != PlayerDataClass.Status.STAND)
					{
						status = PlayerDataClass.Status.REST;
					}
				}
			}
		}
	}

	/// <summary>
	/// Resets input to neutral: button latches except dash, all 8 pad_dir slots, the ramp and the
	/// whole history, so a new state doesn't inherit the stick from the previous one.
	/// </summary>
	public virtual void flush_pad_buf()
	{
		int a_1;
		a_1 = 0;
		_pad_up = _pad_down = _pad_left = _pad_right = _pad_a = _pad_b = _pad_x = _pad_y = false;
		for (a_1 = 0; a_1 < 8; ++a_1)
		{
			setPadDir(a_1, Vector3.zero);
		}
		pad_buf2.x = pad_buf2.y = pad_buf2.z = 0;
		for (a_1 = 0; a_1 < 32; ++a_1)
		{
			pad_buf[a_1].x = pad_buf[a_1].y = pad_buf[a_1].z = 0;
		}
	}

	private void disableRail()
	{
		on_rail_object = null;
	}

	/// <summary>
	/// Per-update state machine for the board. Most grounded states fall to JUMP_FALLING when
	/// LOffset.y is more than jump_scale above the floor. Animation-driven states advance once
	/// PlayerMotion reports no motion. Afterwards foot position, dash, fog, power-up, touch tricks,
	/// gauge, sound and motion flags are updated, and status_time and frameT advance.
	/// </summary>
	public virtual void charUpdate()
	{
		float _di_scale;
		float _fg_scale;
		Vector3 dirf;
		float _hoge;
		float _foot_pos;
		_foot_pos = foot_pos0;
		if (foot_attb == PlayerDataClass.FootAttrib.OB || foot_attb == PlayerDataClass.FootAttrib.TAKI)
		{
			// Over OB or TAKI the floor is treated as infinitely low, so every "above floor" test
			// sends the rider into a fall.
			_foot_pos = -GameDefine.FX32_MAX;
		}
		bool _stopFlag;
		// _stopFlag means GOAL floor before the last lap: with rule_lap 3, cp_lap 1 stops, cp_lap
		// 2 doesn't.
		_stopFlag = foot_attb == PlayerDataClass.FootAttrib.GOAL;
		if (_stopFlag)
		{
			bool _last_lap;
			_last_lap = GAME.rule_lap > 0;
			if (_last_lap)
			{
				_last_lap = GAME.cp_lap[control_no] >= GAME.rule_lap - 1;
			}
			_stopFlag = !_last_lap;
		}
		_di_scale = 0.0f;
		bool _fg_land_calc;
		_fg_land_calc = false;
		dirf = new Vector3();
		_hoge = 0;
		if (status == PlayerDataClass.Status.MOVE)
		{
			switch (status2)
			{
				case PlayerDataClass.Status2.MOVE_DASH:
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					else
					{
						if (!player_motion.IsMotion())
						{
							dash_count = 0;
							setStatus2(PlayerDataClass.Status2.MOVE);
							flush_pad_buf();
						}
					}
					break;

				case PlayerDataClass.Status2.MOVE:
				case PlayerDataClass.Status2.SIT_SLIDE:
					// Enough dash presses while slow (below 0.3) starts a dash.
					if (status2 == PlayerDataClass.Status2.MOVE && dash_count >= player_data.dash_count_max && !(act_scale1 >= 0.3f))
					{
						setStatus2(PlayerDataClass.Status2.MOVE_DASH);
					}
					if (foot_attb == PlayerDataClass.FootAttrib.GOAL || foot_attb == PlayerDataClass.FootAttrib.HERI)
					{
						// On GOAL or HERI floor the final lap finishes; before it, a rider below
						// 0.05 speed switches to walking STAND.
						if (GAME.rule_lap > 0 && GAME.cp_lap[control_no] >= GAME.rule_lap - 1)
						{
							setStatus2(PlayerDataClass.Status2.GOAL);
						}
						else
						{
							if (!(act_scale0 >= 0.05f))
							{
								setCstatus(PlayerDataClass.Status.STAND);
							}
						}
					}
					// Riding states test height with the transform position after the switch
					// below.
					_fg_land_calc = true;
					break;

				case PlayerDataClass.Status2.JUMP_FALLING:
					if (grounded)
					{
						// Touching down over OB or TAKI doesn't count as landing.
						if (foot_attb != PlayerDataClass.FootAttrib.OB && foot_attb != PlayerDataClass.FootAttrib.TAKI)
						{
							setStatus2(PlayerDataClass.Status2.LANDING);
							if (control_no == GAME.user)
							{
								endTouchTric();
							}
						}
					}
					break;

				case PlayerDataClass.Status2.JUMP_RISING:
					if (grounded)
					{
						setStatus2(PlayerDataClass.Status2.LANDING);
						if (control_no == GAME.user)
						{
							endTouchTric();
						}
					}
					else
					{
						// Rising turns into falling once the motion direction stops pointing up.
						if (!(act_dir0.y > 0))
						{
							setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
						}
					}
					break;

				case PlayerDataClass.Status2.SIT_JUMP:
					if (grounded)
					{
						setStatus2(PlayerDataClass.Status2.LANDING);
						if (control_no == GAME.user)
						{
							endTouchTric();
						}
					}
					else
					{
						if (!motion_play_pass)
						{
							if (!player_motion.IsMotion())
							{
								if (!(act_dir0.y > 0))
								{
									setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
								}
								else
								{
									setStatus2(PlayerDataClass.Status2.JUMP_RISING);
								}
							}
						}
						else
						{
							motion_play_pass = false;
						}
					}
					break;

				case PlayerDataClass.Status2.MOVE_EDGE_BACK_L:
				case PlayerDataClass.Status2.MOVE_EDGE_BACK_R:
					if (foot_attb == PlayerDataClass.FootAttrib.GOAL || foot_attb == PlayerDataClass.FootAttrib.HERI)
					{
						if (GAME.rule_lap > 0 && GAME.cp_lap[control_no] >= GAME.rule_lap - 1)
						{
							setStatus2(PlayerDataClass.Status2.GOAL);
							break;
						}
					}
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					else
					{
						// Edge braking ends when the held-time ramp for down has drained to 0, up
						// to 1 second after release.
						if (pad_dir[3].z == 0)
						{
							if (_stopFlag && !(act_scale0 >= 0.1f))
							{
								setCstatus(PlayerDataClass.Status.STAND);
							}
							else
							{
								setStatus2(PlayerDataClass.Status2.MOVE);
							}
							flush_pad_buf();
						}
					}
					break;

				case PlayerDataClass.Status2.JUMP_BLOW_RISE:
					// Blow-off rise becomes peak once vertical speed is no longer positive.
					if (!(speed0.y > 0))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_BLOW_PEAK);
					}
					break;

				case PlayerDataClass.Status2.JUMP_BLOW_PEAK:
					if (grounded)
					{
						setStatus2(PlayerDataClass.Status2.JUMP_BLOW_LANDING);
					}
					else
					{
						if (!motion_play_pass)
						{
							if (!player_motion.IsMotion())
							{
								setStatus2(PlayerDataClass.Status2.JUMP_BLOW_FALLING);
							}
						}
						else
						{
							motion_play_pass = false;
						}
					}
					break;

				case PlayerDataClass.Status2.JUMP_BLOW_FALLING:
					if (grounded)
					{
						setStatus2(PlayerDataClass.Status2.JUMP_BLOW_LANDING);
					}
					break;

				case PlayerDataClass.Status2.JUMP_FBLOW_RISE:
					if (!(speed0.y > 0))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FBLOW_PEAK);
					}
					break;

				case PlayerDataClass.Status2.JUMP_FBLOW_PEAK:
					if (grounded)
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FBLOW_LANDING);
					}
					else
					{
						if (!motion_play_pass)
						{
							if (!player_motion.IsMotion() || AiPlayerIsHidden)
							{
								setStatus2(PlayerDataClass.Status2.JUMP_FBLOW_FALLING);
							}
						}
						else
						{
							motion_play_pass = false;
						}
					}
					break;

				case PlayerDataClass.Status2.JUMP_FBLOW_FALLING:
					if (grounded)
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FBLOW_LANDING);
					}
					break;

				case PlayerDataClass.Status2.MOVE_ROLL_R:
				case PlayerDataClass.Status2.MOVE_ROLL_L:
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					else
					{
						if (!motion_play_pass)
						{
							// Roll ends when its motion finishes, when hidden, or after 5 seconds.
							if (!player_motion.IsMotion() || AiPlayerIsHidden || !(status_time <= 5))
							{
								if (status2 == PlayerDataClass.Status2.MOVE_ROLL_R)
								{
									setStatus2(PlayerDataClass.Status2.MOVE_ROLL_SLIDE_R);
								}
								else
								{
									setStatus2(PlayerDataClass.Status2.MOVE_ROLL_SLIDE_L);
								}
							}
						}
						else
						{
							motion_play_pass = false;
						}
					}
					break;

				case PlayerDataClass.Status2.MOVE_DOWN_UP_R:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_L:
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					else
					{
						// Getting up slides once speed is below half.
						if (!(act_scale0 >= 0.5f))
						{
							if (status2 == PlayerDataClass.Status2.MOVE_DOWN_UP_R)
							{
								setStatus2(PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_R);
							}
							else
							{
								setStatus2(PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_L);
							}
						}
					}
					break;

				case PlayerDataClass.Status2.MOVE_WALL_HIT:
					if (!motion_play_pass)
					{
						if (!player_motion.IsMotion() || AiPlayerIsHidden || !(status_time <= 5))
						{
							if (_stopFlag)
							{
								setCstatus(PlayerDataClass.Status.STAND);
							}
							else
							{
								setStatus2(PlayerDataClass.Status2.MOVE_WALL_HIT_SLIDE);
							}
						}
					}
					else
					{
						motion_play_pass = false;
					}
					break;

				case PlayerDataClass.Status2.MOVE_PRESS:
					if (!motion_play_pass)
					{
						if (!player_motion.IsMotion() || AiPlayerIsHidden)
						{
							setStatus2(PlayerDataClass.Status2.MOVE_PRESS_LOOP);
						}
					}
					else
					{
						motion_play_pass = false;
					}
					break;

				case PlayerDataClass.Status2.MOVE_ESHOCK:
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					else
					{
						// Holding any button shortens the shock: 3 times ELAPSED_TIME is removed
						// per frame instead of 1.
						if (_pad_up || _pad_down || _pad_left || _pad_right || _pad_x || _pad_y || _pad_a || _pad_b)
						{
							eshock_time -= ELAPSED_TIME * 2;
						}
						eshock_time -= ELAPSED_TIME;
						if (!(eshock_time > 0))
						{
							setStatus2(PlayerDataClass.Status2.MOVE_ESHOCK_SLIDE);
						}
					}
					break;

				case PlayerDataClass.Status2.MOVE_FREEZE:
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					else
					{
						// Holding any button thaws five times as fast.
						if (_pad_up || _pad_down || _pad_left || _pad_right || _pad_x || _pad_y || _pad_a || _pad_b)
						{
							freeze_time -= ELAPSED_TIME * 4;
						}
						freeze_time -= ELAPSED_TIME;
						if (!(freeze_time > 0))
						{
							setStatus2(PlayerDataClass.Status2.MOVE_FREEZE_SLIDE);
						}
						else
						{
							// Under 5 seconds left and nearly stopped, the freeze ends early.
							if (freeze_time < 5 && !(act_scale0 >= 0.1f))
							{
								setStatus2(PlayerDataClass.Status2.MOVE_FREEZE_SLIDE);
							}
						}
					}
					break;

				case PlayerDataClass.Status2.MOVE_SLEEP:
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					// Each update with GAME.isShaking adds 1 to shake_time; after 20 the rider
					// wakes. update_fog_time() uses the same counter, and setStatus2() resets it.
					if (GAME.isShaking)
					{
						shake_time = shake_time + 1;
						if (shake_time > 20)
						{
							setStatus2(PlayerDataClass.Status2.MOVE_SLEEP_SLIDE);
						}
					}
					break;

				case PlayerDataClass.Status2.MOVE_CONFUSION:
					if (dash_count >= player_data.dash_count_max && !(act_scale1 >= 0.3f))
					{
						setStatus2(PlayerDataClass.Status2.MOVE_DASH);
					}
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						confusion_time = 0;
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					else
					{
						confusion_time -= ELAPSED_TIME;
						if (!(confusion_time > 0))
						{
							confusion_time = 0;
							if (_stopFlag && !(act_scale0 >= 0.1f))
							{
								setCstatus(PlayerDataClass.Status.STAND);
							}
							else
							{
								setStatus2(PlayerDataClass.Status2.MOVE);
							}
						}
					}
					break;

				case PlayerDataClass.Status2.JUMP_BLOW_LANDING:
					if (!motion_play_pass)
					{
						if (!player_motion.IsMotion() || AiPlayerIsHidden)
						{
							setStatus2(PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_L);
						}
					}
					else
					{
						motion_play_pass = false;
					}
					break;

				case PlayerDataClass.Status2.LANDING:
					if (!grounded && !(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
						fflip_tric = false;
					}
					else
					{
						if (!player_motion.IsMotion())
						{
							fflip_tric = false;
							if (_stopFlag && !(act_scale0 >= 0.1f))
							{
								setCstatus(PlayerDataClass.Status.STAND);
							}
							else
							{
								setStatus2(PlayerDataClass.Status2.MOVE);
							}
							flush_pad_buf();
						}
					}
					break;

				case PlayerDataClass.Status2.MOVE_SLEEP_SLIDE:
				case PlayerDataClass.Status2.MOVE_PRESS_LOOP:
				case PlayerDataClass.Status2.MOVE_FREEZE_SLIDE:
				case PlayerDataClass.Status2.MOVE_ESHOCK_SLIDE:
				case PlayerDataClass.Status2.DMG_FRONT_BACK_L:
				case PlayerDataClass.Status2.DMG_FRONT_BACK_R:
				case PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_L:
				case PlayerDataClass.Status2.JUMP_FBLOW_LANDING:
				case PlayerDataClass.Status2.MOVE_ROLL_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_ROLL_SLIDE_L:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_L:
				case PlayerDataClass.Status2.MOVE_WALL_HIT_SLIDE:
				case PlayerDataClass.Status2.MOVE_CRASH_SLIDE_L:
				case PlayerDataClass.Status2.MOVE_CRASH_SLIDE_R:
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
						fflip_tric = false;
					}
					else
					{
						if (!motion_play_pass)
						{
							if (!player_motion.IsMotion() || !(status_time <= 5))
							{
								fflip_tric = false;
								if (_stopFlag)
								{
									setCstatus(PlayerDataClass.Status.STAND);
								}
								else
								{
									setStatus2(PlayerDataClass.Status2.MOVE);
								}
								flush_pad_buf();
							}
						}
						else
						{
							motion_play_pass = false;
						}
					}
					break;

				// Leaving rail floor secures and scores the rail points and returns to riding;
				// rising more than twice jump_scale goes airborne keeping the points.
				case PlayerDataClass.Status2.JUMP_RAIL_SLIDE:
					if (foot_attb != PlayerDataClass.FootAttrib.RAIL)
					{
						disableRail();
						flush_pad_buf();
						reset_glove_tricpt();
						success_landing();
						GAME.cp_rails = GAME.cp_rails + 1;
						setStatus2(PlayerDataClass.Status2.MOVE);
						tric_point = 0;
						tric_point_pending = 0;
					}
					else
					{
						if (!(coord[0].LOffset.y <= _foot_pos + jump_scale * 2))
						{
							flush_pad_buf();
							setStatus2(PlayerDataClass.Status2.JUMP_ROTATE);
							disableRail();
						}
						else
						{
							// 5 points per update on the rail, so the rate follows the frame rate.
							tric_point = tric_point + 5;
							gameGUI.Message(PLAYER_ID, 8, 0, 0);
						}
					}
					break;

				case PlayerDataClass.Status2.JUMP_ROTATE:
				case PlayerDataClass.Status2.GLOVE_LEFT:
				case PlayerDataClass.Status2.GLOVE_RIGHT:
				case PlayerDataClass.Status2.GLOVE_SWITCH_UP:
				case PlayerDataClass.Status2.GLOVE_SWITCH_DOWN:
				case PlayerDataClass.Status2.JUMP_UNIQUE_TRICK:
				case PlayerDataClass.Status2.JUMP_SPECIAL_TRICK:
				case PlayerDataClass.Status2.DAMAGE_FALL:
					// Point tracking runs for JUMP_ROTATE through GLOVE_SWITCH_DOWN, which relies
					// on their order in the Status2 enum.
					if (status2 >= PlayerDataClass.Status2.JUMP_ROTATE && status2 <= PlayerDataClass.Status2.GLOVE_SWITCH_DOWN)
					{
						update_tric_point();
					}
					if (status2 == PlayerDataClass.Status2.JUMP_UNIQUE_TRICK || status2 == PlayerDataClass.Status2.JUMP_SPECIAL_TRICK)
					{
						if (!motion_play_pass)
						{
							if (!player_motion.IsMotion())
							{
								setStatus2(PlayerDataClass.Status2.JUMP_ROTATE);
							}
						}
						else
						{
							motion_play_pass = false;
						}
					}
					if (grounded)
					{
						// Turns dir0 by the body's yaw at touch-down, using koshi_dir_xz.z as
						// cosine and ±x (by stance) as sine, so the heading matches the spun body.
						_hoge = stance != 0 ? koshi_dir_xz.x : -koshi_dir_xz.x;
						float _bx;
						float _bz;
						_bx = dir0.x;
						_bz = dir0.z;
						dir0.x = _bx * koshi_dir_xz.z + _bz * _hoge;
						dir0.z = _bx * -_hoge + _bz * koshi_dir_xz.z;
						dir0.Normalize();
						// A perfectly vertical motion has no horizontal direction and counts as
						// aligned.
						if (Mathf.Abs(act_dir0.y) >= 1f)
						{
							_di_scale = 1f;
						}
						else
						{
							dirf = act_dir0;
							dirf.y = 0;
							dirf.Normalize();
							_di_scale = VEC_DotProduct(dirf, dir0);
						}
						float _stability_y;
						float _stability_x;
						_stability_y = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0.9f : player_data.landing_stability_y[(int)foot_attb] + board_data.landing_stability_y[(int)foot_attb];
						_stability_x = foot_attb >= PlayerDataClass.FootAttrib.OB ? 0.9f : player_data.landing_stability_x[(int)foot_attb] + board_data.landing_stability_x[(int)foot_attb];
						_fg_scale = koshi_dir_yz.y;
						// A clean landing needs plain JUMP_ROTATE, koshi_dir_yz.y above
						// landing_stability_y and |alignment| above landing_stability_x (0.9 each
						// over OB floors). Perfect-landing mode lands anything but DAMAGE_FALL.
						// Glove and touch-trick states fall to a roll unless that mode is on.
						if (status2 == PlayerDataClass.Status2.JUMP_ROTATE && !(_fg_scale <= _stability_y) && Mathf.Abs(_di_scale) > _stability_x || status2 != PlayerDataClass.Status2.DAMAGE_FALL && fperfect_landing)
						{
							reset_glove_tricpt();
							setStatus2(PlayerDataClass.Status2.LANDING);
							success_landing();
							// Landing backward counts as clean but switches stance and picks the
							// switch landing motion.
							if (!(_di_scale >= 0))
							{
								switch_stance();
								isLandingSwitch = true;
							}
						}
						else
						{
							// A failed landing rolls to the side given by alignment; backward
							// rolls also switch stance.
							if (!(_di_scale >= 0))
							{
								setStatus2(PlayerDataClass.Status2.MOVE_ROLL_L);
								switch_stance();
							}
							else
							{
								setStatus2(PlayerDataClass.Status2.MOVE_ROLL_R);
							}
							if (isBigAirLanding && control_no == GAME.user)
							{
								GAME.cp_boardbreakers = GAME.cp_boardbreakers + 1;
							}
							fflip_tric = false;
						}
						if (control_no == GAME.user)
						{
							endTouchTric();
						}
						// Every touch-down clears spin, flip, points and trick flags, clean or
						// not.
						spin_amount = 0;
						cur_spin_speed = 0;
						cur_flip_speed = 0;
						tric_point = 0;
						tric_point_pending = 0;
						koshi_dir_xz.x = 0;
						koshi_dir_xz.y = 0;
						koshi_dir_xz.z = 1f;
						koshi_dir_yz.x = 0;
						koshi_dir_yz.y = 1f;
						koshi_dir_yz.z = 0;
						glove_tric_ended[0] = glove_tric_ended[1] = glove_tric_ended[2] = glove_tric_ended[3] = false;
						fspecial_tric = false;
						funique_tric = false;
						isBigAirLanding = false;
						for (int i_1 = 0; i_1 < 4; ++i_1)
						{
							fglove_tric[i_1] = false;
							fglove_tric2[i_1] = false;
						}
					}
					break;

				case PlayerDataClass.Status2.COMMENDATION:
				case PlayerDataClass.Status2.COMEBACK:
				case PlayerDataClass.Status2.AROUND:
				case PlayerDataClass.Status2.START:
					break;

				default:
					if (!(coord[0].LOffset.y <= _foot_pos + jump_scale))
					{
						setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
					}
					break;
			}
			if (_fg_land_calc && !(pTf.position.y <= _foot_pos + jump_scale))
			{
				setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
			}
			// Trick accumulators survive only through the airborne trick states and rail slide;
			// any other state clears them.
			switch (status2)
			{
				case PlayerDataClass.Status2.JUMP_ROTATE:
				case PlayerDataClass.Status2.GLOVE_LEFT:
				case PlayerDataClass.Status2.GLOVE_RIGHT:
				case PlayerDataClass.Status2.GLOVE_SWITCH_UP:
				case PlayerDataClass.Status2.GLOVE_SWITCH_DOWN:
				case PlayerDataClass.Status2.JUMP_RAIL_SLIDE:
				case PlayerDataClass.Status2.JUMP_UNIQUE_TRICK:
				case PlayerDataClass.Status2.JUMP_SPECIAL_TRICK:
				case PlayerDataClass.Status2.DAMAGE_FALL:
					break;

				default:
					tric_point = 0;
					tric_point_pending = 0;
					koshi_dir_xz.x = 0;
					koshi_dir_xz.y = 0;
					koshi_dir_xz.z = 1f;
					koshi_dir_yz.x = 0;
					koshi_dir_yz.y = 1f;
					koshi_dir_yz.z = 0;
					fspecial_tric = false;
					funique_tric = false;
					for (int i_1 = 0; i_1 < 4; ++i_1)
					{
						fglove_tric[i_1] = false;
						fglove_tric2[i_1] = false;
					}
					break;
			}
		}
		else
		{
			float _move_len;
			// Walking: status follows distance actually covered this frame: more than walk_speed *
			// ELAPSED_TIME runs, more than walk_scale of that walks, less demotes RUN to WALK.
			dirf = slideDirection;
			dirf.y = 0;
			_move_len = dirf.magnitude;
			if (!(_move_len <= walk_speed * ELAPSED_TIME))
			{
				if (status == PlayerDataClass.Status.TURN)
				{
					status = PlayerDataClass.Status.TURNRUN;
				}
				else
				{
					if (status != PlayerDataClass.Status.TURNRUN)
					{
						status = PlayerDataClass.Status.RUN;
					}
				}
			}
			else
			{
				if (!(_move_len <= walk_scale * walk_speed * ELAPSED_TIME))
				{
					if (status == PlayerDataClass.Status.TURN)
					{
						status = PlayerDataClass.Status.TURNWALK;
					}
					else
					{
						if (status != PlayerDataClass.Status.TURNWALK)
						{
							status = PlayerDataClass.Status.WALK;
						}
					}
				}
				else
				{
					if (status == PlayerDataClass.Status.RUN || status == PlayerDataClass.Status.WALK)
					{
						status = PlayerDataClass.Status.WALK;
					}
					else
					{
						if (status == PlayerDataClass.Status.TURNRUN || status == PlayerDataClass.Status.TURNWALK)
						{
							status = PlayerDataClass.Status.TURNWALK;
						}
					}
				}
			}
			if (foot_attb != PlayerDataClass.FootAttrib.GOAL && foot_attb != PlayerDataClass.FootAttrib.HERI)
			{
				// Off GOAL and HERI floor, walking returns to board mode each update.
				setStatus2(PlayerDataClass.Status2.MOVE);
			}
		}
		update_foot_pos();
		check_dash();
		check_reflect_shot();
		update_fog_time();
		update_pengies_time();
		update_power_up_effect();
		if (control_no == GAME.user)
		{
			check_touch_tric();
			// The local player's gauge, fade, big-air check and snow particles run on even frames
			// only.
			if (frameT % 2 == 0)
			{
				update_gauge();
				update_fade();
				update_effect();
				update_shredding();
			}
			call_se(false);
		}
		else
		{
			int _hoge2;
			// AI gauge updates when int(dir0.x * 1000000) is even, which depends on heading and
			// thins the updates.
			_hoge2 = (int)(dir0.x * 1000000);
			if (_hoge2 % 2 == 0)
			{
				update_gauge();
			}
			if (frameT % 2 == 0)
			{
				check_touch_tric_ai();
				update_fade();
			}
		}
		change_motion();
		if (GAME.status == GameDefine.STATUS_ONPLAY)
		{
			// rank_time counts seconds at an unchanged rank and restarts on any change.
			rank_time = rank == GAME.cp_rankp[control_no] ? rank_time + ELAPSED_TIME : 0;
			rank = GAME.cp_rankp[control_no];
			dravatro_gauge_prev = GAME.cp_gauge[control_no];
			point_prev = GAME.cp_point[control_no];
			// The shown trick score includes the unsecured part.
			GAME.cp_tpoint[control_no] = (int)(tric_point + tric_point_pending);
		}
		status_time = status_time + ELAPSED_TIME;
		frameT = frameT + 1;
	}

	/// <summary>
	/// Finds the particle controller and starts it at tf; update_shredding() and hideShredding() do
	/// nothing if none exists.
	/// </summary>
	public virtual void moveInitShredding(Vector3 tf)
	{
		shredder = GetComponent("ShredParticleController") as ShredParticleController;
		if (shredder)
		{
			shredder.PuffInit(tf);
		}
	}

	public virtual void hideShredding()
	{
		if (shredder)
		{
			shredder.PuffHide(pTf);
		}
	}

	/// <summary>
	/// Passes state, stick, speed, whether to puff (landing or quick turn), edge braking and powder
	/// floor; puff_land is consumed here each call.
	/// </summary>
	public virtual void update_shredding()
	{
		if (shredder)
		{
			shredder.exec(status2, pad_dir[2], speed0.magnitude, puff_land || fquick_turn, status2 == PlayerDataClass.Status2.MOVE_EDGE_BACK_L || status2 == PlayerDataClass.Status2.MOVE_EDGE_BACK_R, foot_attb == PlayerDataClass.FootAttrib.SNOW || foot_attb == PlayerDataClass.FootAttrib.NEW || foot_attb == PlayerDataClass.FootAttrib.GOAL);
		}
		puff_land = false;
	}

	/// <summary>
	/// AI touch-trick logic through GAME.cp_ttstat. A fast takeoff from a kicker with gauge 5000 or
	/// more sets NOW; once airborne a reported success starts the special trick when the gauge is
	/// full, otherwise the unique trick. Riding on ordinary floor (attribute below JUMP) reopens
	/// the chance.
	/// </summary>
	public virtual void check_touch_tric_ai()
	{
		if (fspecial_tric || funique_tric)
		{
			return;
		}
		if (!(act_scale0 <= 0.8f))
		{
			if (status2 == PlayerDataClass.Status2.MOVE || status2 == PlayerDataClass.Status2.SIT_SLIDE)
			{
				if (foot_attb == PlayerDataClass.FootAttrib.JUMP || foot_attb == PlayerDataClass.FootAttrib.JUMP2)
				{
					if (!fpengies)
					{
						if (GAME.cp_gauge[control_no] >= 5000)
						{
							GAME.cp_ttstat[control_no] = GameDefine.CP_TTSTAT_NOW;
						}
						return;
					}
				}
			}
		}
		// Airborne here means status2 at or after JUMP_RISING in the enum.
		if (status2 >= PlayerDataClass.Status2.JUMP_RISING)
		{
			if (GAME.cp_ttstat[control_no] == GameDefine.CP_TTSTAT_SUCCESS)
			{
				reset_glove_tricpt();
				if (GAME.IsGaugeMax(control_no))
				{
					setStatus2(PlayerDataClass.Status2.JUMP_SPECIAL_TRICK);
					fspecial_tric = true;
					tric_point = tric_point + point_data[0].special_tric;
				}
				else
				{
					setStatus2(PlayerDataClass.Status2.JUMP_UNIQUE_TRICK);
					funique_tric = true;
					tric_point = tric_point + point_data[0].unique_tric;
				}
			}
		}
		else
		{
			if (status2 == PlayerDataClass.Status2.MOVE)
			{
				if (foot_attb < PlayerDataClass.FootAttrib.JUMP)
				{
					GAME.cp_ttstat[control_no] = GameDefine.CP_TTSTAT_OPEN;
					GAME.cp_ttouch[control_no] = GameDefine.CP_TTOUCH_RAND;
				}
			}
		}
	}

	/// <summary>
	/// Local player touch trick. A sequence lasts up to 4 seconds; once airborne it succeeds when
	/// no tracked touchSeq entry is still 0 (patterns 1 to 3) or, for pattern 4, when touchSeq[0]
	/// is below 0. Auto mode succeeds after 0.1 seconds. Otherwise the combo button shows for 4
	/// seconds, and GAME.isTouchTrickEnabled starts a new sequence.
	/// </summary>
	public virtual void check_touch_tric()
	{
		if (isTouching)
		{
			touch_time = touch_time + ELAPSED_TIME;
			if (!(touch_time <= 4f))
			{
				endTouchTric();
				GAME.touchTrickOK = false;
			}
			else
			{
				if (status2 >= PlayerDataClass.Status2.SIT_JUMP && status == PlayerDataClass.Status.MOVE)
				{
					if (ftouch_auto)
					{
						if (!(touch_time <= 0.1f))
						{
							GAME.touchTrickOK = true;
						}
					}
					else
					{
						bool is_no_touch;
						is_no_touch = false;
						int _seq_i;
						_seq_i = 0;
						if (GAME.touchPattern <= 3)
						{
							for (_seq_i = 0; _seq_i < 7; ++_seq_i)
							{
								if (GAME.touchSeq[_seq_i] == 0)
								{
									is_no_touch = true;
									break;
								}
							}
						}
						else
						{
							if (GAME.touchSeq[_seq_i] >= 0)
							{
								is_no_touch = true;
							}
						}
						if (!is_no_touch)
						{
							GAME.touchTrickOK = true;
						}
					}
					if (GAME.touchTrickOK)
					{
						reset_glove_tricpt();
						if (GAME.IsGaugeMax(control_no))
						{
							setStatus2(PlayerDataClass.Status2.JUMP_SPECIAL_TRICK);
							fspecial_tric = true;
							tric_point = tric_point + point_data[0].special_tric;
						}
						else
						{
							setStatus2(PlayerDataClass.Status2.JUMP_UNIQUE_TRICK);
							funique_tric = true;
							tric_point = tric_point + point_data[0].unique_tric;
						}
						endTouchTric();
					}
				}
			}
		}
		else
		{
			if (GAME.showComboButton)
			{
				cbutton_time = cbutton_time + ELAPSED_TIME;
				if (!(cbutton_time <= 4f))
				{
					GAME.showComboButton = false;
					cbutton_time = 0;
				}
			}
			else
			{
				if (GAME.isTouchTrickEnabled)
				{
					GAME.showComboButton = false;
					isTouching = true;
					touch_time = 0;
					GAME.isTouchTrick = true;
					GAME.touchTrickOK = false;
					isInTouchSeq = false;
					// parseInt(Random.value * 100) is 0 to 100, so the pattern is 1 to 4.
					GAME.touchPattern = 1 + UnityBuiltins.parseInt(UnityEngine.Random.value * 100) % 4;
					int _seq_i;
					_seq_i = 0;
					// Unused slots are -1; 0 marks a touch still needed. Pattern 1 needs one, 2
					// needs two, 3 needs four, and pattern 4 stores a random 0 to 4 in slot 0.
					for (_seq_i = 0; _seq_i < 7; ++_seq_i)
					{
						GAME.touchSeq[_seq_i] = -1;
					}
					switch (GAME.touchPattern)
					{
						case 1:
						{
							GAME.touchSeq[0] = 0;
							break;
						}

						case 2:
						{
							GAME.touchSeq[0] = GAME.touchSeq[1] = 0;
							break;
						}

						case 3:
						{
							GAME.touchSeq[0] = GAME.touchSeq[1] = GAME.touchSeq[2] = GAME.touchSeq[3] = 0;
							break;
						}

						case 4:
						{
							GAME.touchSeq[0] = UnityBuiltins.parseInt(UnityEngine.Random.value * 100) % 5;
							break;
						}
					}
				}
				else
				{
					// The combo button is offered fast (above 0.8) on a kicker with gauge 5000 or
					// more.
					if (!(act_scale0 <= 0.8f))
					{
						if (status2 == PlayerDataClass.Status2.MOVE || status2 == PlayerDataClass.Status2.SIT_SLIDE)
						{
							if (foot_attb == PlayerDataClass.FootAttrib.JUMP || foot_attb == PlayerDataClass.FootAttrib.JUMP2)
							{
								if (!fpengies && GAME.cp_gauge[control_no] >= 5000)
								{
									GAME.showComboButton = true;
									cbutton_time = 0;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Closes the touch-trick session on both this rider and GAME.
	/// </summary>
	private void endTouchTric()
	{
		isTouching = false;
		GAME.isTouchTrick = false;
		GAME.showComboButton = false;
		GAME.isTouchTrickEnabled = false;
		isInTouchSeq = false;
		GAME.showComboButton = false;
	}

	/// <summary>
	/// While powered up, the current model's tint cycles through colour indices 0 to 4 one step per
	/// update (red, yellow, green, cyan, blue). The time limit comes from power_up_time at the
	/// rider's rank level; then the tint returns to 0.7 grey on both models.
	/// </summary>
	public virtual void update_power_up_effect()
	{
		if (fpower_up)
		{
			float _cr;
			float _cg;
			float _cb;
			_cr = 0f;
			_cg = 0f;
			_cb = 0f;
			switch (power_up_col)
			{
				case 0:
				{
					_cr = 1;
					break;
				}

				case 1:
				{
					_cr = 1;
					_cg = 1;
					break;
				}

				case 2:
				{
					_cg = 1;
					break;
				}

				case 3:
				{
					_cg = 1;
					_cb = 1;
					break;
				}

				case 4:
				{
					_cb = 1;
					break;
				}

				case 5:
				{
					_cr = 1;
					_cb = 1;
					break;
				}
			}
			power_up_col = power_up_col + 1;
			if (power_up_col >= 5)
			{
				power_up_col = 0;
			}
			if (stance == 1)
			{
				SetBodyColor(goofy_name, _cr, _cg, _cb);
			}
			else
			{
				SetBodyColor(reg_name, _cr, _cg, _cb);
			}
			power_up_time = power_up_time + ELAPSED_TIME;
			if (power_up_time > player_data.power_up_time[GAME.cp_ranklvl[control_no]])
			{
				fpower_up = false;
				power_up_time = 0;
				SetBodyColor(reg_name, 0.7f, 0.7f, 0.7f);
				SetBodyColor(goofy_name, 0.7f, 0.7f, 0.7f);
			}
		}
	}

	/// <summary>
	/// Picks a looping ride sound and a one-shot sound from state and floor. A new one-shot, or
	/// _abs, plays and returns, leaving the loop as it is this update. A loop of -1 stops the
	/// playing loop; a changed loop starts.
	/// </summary>
	public virtual void call_se(bool _abs)
	{
		int _loop;
		int _one;
		float _turn;
		int _one_hs;
		_loop = -1;
		_one = -1;
		_turn = Mathf.Abs(pad_dir[2].x);
		_one_hs = 0;
		if (status == PlayerDataClass.Status.MOVE)
		{
			switch (status2)
			{
				case PlayerDataClass.Status2.MOVE:
				{
					// Steering harder than 0.9 plays the edge loop instead of the ride loop.
					if (!(_turn <= 0.9f))
					{
						switch (foot_attb)
						{
							case PlayerDataClass.FootAttrib.NEW:
							{
								_loop = GameDefine.SE_EDGE_R;
								break;
							}

							case PlayerDataClass.FootAttrib.ICE:
							{
								_loop = GameDefine.SE_EDGE_I;
								break;
							}

							default:
							{
								_loop = GameDefine.SE_EDGE_N;
								break;
							}
						}
					}
					else
					{
						switch (foot_attb)
						{
							case PlayerDataClass.FootAttrib.NEW:
							{
								_loop = GameDefine.SE_RIDE_R;
								break;
							}

							case PlayerDataClass.FootAttrib.ICE:
							{
								_loop = GameDefine.SE_RIDE_I;
								break;
							}

							default:
							{
								_loop = GameDefine.SE_RIDE_N;
								break;
							}
						}
					}
					// Quick-turn sound plays once per turn; holding Y forces a replay and
					// otherwise se_no is cleared so the next turn plays again.
					if (!(_turn <= 0.2f) && fquick_turn)
					{
						switch (foot_attb)
						{
							case PlayerDataClass.FootAttrib.NEW:
							{
								_one = GameDefine.SE_TURN_R;
								break;
							}

							case PlayerDataClass.FootAttrib.ICE:
							{
								_one = GameDefine.SE_TURN_I;
								break;
							}

							default:
							{
								_one = GameDefine.SE_TURN_N;
								break;
							}
						}
						if (_pad_y)
						{
							_abs = true;
						}
					}
					else
					{
						se_no = -1;
					}
					// Below 5 percent of top speed no loop plays.
					if (!(act_scale0 >= 0.05f))
					{
						_loop = -1;
					}
					break;
				}

				case PlayerDataClass.Status2.LANDING:
				case PlayerDataClass.Status2.MOVE_ESHOCK:
				case PlayerDataClass.Status2.MOVE_FREEZE:
				case PlayerDataClass.Status2.MOVE_SLEEP:
				case PlayerDataClass.Status2.DMG_FRONT_BACK_L:
				case PlayerDataClass.Status2.DMG_FRONT_BACK_R:
				case PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_L:
				case PlayerDataClass.Status2.MOVE_CRASH_SLIDE_L:
				case PlayerDataClass.Status2.MOVE_CRASH_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_DASH:
				case PlayerDataClass.Status2.MOVE_ROLL_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_ROLL_SLIDE_L:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_R:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_L:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_R:
				case PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_L:
				case PlayerDataClass.Status2.MOVE_FREEZE_SLIDE:
				case PlayerDataClass.Status2.MOVE_ESHOCK_SLIDE:
				case PlayerDataClass.Status2.MOVE_PRESS_LOOP:
				case PlayerDataClass.Status2.MOVE_SLEEP_SLIDE:
				case PlayerDataClass.Status2.MOVE_WALL_HIT_SLIDE:
				case PlayerDataClass.Status2.SIT_SLIDE:
				{
					if (status2 == PlayerDataClass.Status2.LANDING)
					{
						_one = GameDefine.SE_LAND_N;
					}
					switch (foot_attb)
					{
						case PlayerDataClass.FootAttrib.NEW:
						{
							_loop = GameDefine.SE_RIDE_R;
							break;
						}

						case PlayerDataClass.FootAttrib.ICE:
						{
							_loop = GameDefine.SE_RIDE_I;
							break;
						}

						default:
						{
							_loop = GameDefine.SE_RIDE_N;
							break;
						}
					}
					if (_one == -1)
					{
						switch (foot_attb)
						{
							case PlayerDataClass.FootAttrib.ROTATE:
							case PlayerDataClass.FootAttrib.METAL:
							case PlayerDataClass.FootAttrib.TAKI:
							{
								break;
							}

							default:
							{
								se_no = -1;
								break;
							}
						}
					}
					if (!(act_scale0 >= 0.05f))
					{
						_loop = -1;
					}
					break;
				}

				case PlayerDataClass.Status2.MOVE_EDGE_BACK_L:
				case PlayerDataClass.Status2.MOVE_EDGE_BACK_R:
				{
					switch (foot_attb)
					{
						case PlayerDataClass.FootAttrib.NEW:
						{
							_loop = GameDefine.SE_EDGE_R;
							break;
						}

						case PlayerDataClass.FootAttrib.ICE:
						{
							_loop = GameDefine.SE_EDGE_I;
							break;
						}

						default:
						{
							_loop = GameDefine.SE_EDGE_N;
							break;
						}
					}
					if (!(act_scale0 >= 0.05f))
					{
						_loop = -1;
					}
					break;
				}

				case PlayerDataClass.Status2.MOVE_CONFUSION:
				{
					_loop = GameDefine.SE_SHOCK;
					break;
				}

				case PlayerDataClass.Status2.JUMP_BLOW_LANDING:
				case PlayerDataClass.Status2.JUMP_FBLOW_LANDING:
				{
					_one = GameDefine.SE_DAMAGE;
					break;
				}

				case PlayerDataClass.Status2.MOVE_ROLL_R:
				case PlayerDataClass.Status2.MOVE_ROLL_L:
				{
					_one = GameDefine.SE_ROLLOVER;
					break;
				}

				case PlayerDataClass.Status2.SIT_JUMP:
				{
					_one = GameDefine.SE_JUMP_N;
					break;
				}

				case PlayerDataClass.Status2.JUMP_UNIQUE_TRICK:
				case PlayerDataClass.Status2.JUMP_SPECIAL_TRICK:
				case PlayerDataClass.Status2.JUMP_ROTATE:
				case PlayerDataClass.Status2.JUMP_RISING:
				case PlayerDataClass.Status2.JUMP_FALLING:
				case PlayerDataClass.Status2.GLOVE_LEFT:
				case PlayerDataClass.Status2.GLOVE_RIGHT:
				case PlayerDataClass.Status2.GLOVE_SWITCH_UP:
				case PlayerDataClass.Status2.GLOVE_SWITCH_DOWN:
				{
					if (status2 == PlayerDataClass.Status2.JUMP_UNIQUE_TRICK || status2 == PlayerDataClass.Status2.JUMP_SPECIAL_TRICK)
					{
						_one = GameDefine.SE_TRICK_GO;
					}
					if (status2 == PlayerDataClass.Status2.JUMP_UNIQUE_TRICK || status2 == PlayerDataClass.Status2.JUMP_SPECIAL_TRICK || status2 == PlayerDataClass.Status2.JUMP_ROTATE)
					{
						if (pstatus2 == PlayerDataClass.Status2.JUMP_SPECIAL_TRICK || pstatus2 == PlayerDataClass.Status2.JUMP_UNIQUE_TRICK)
						{
							_one = GameDefine.SE_CHEER_C;
							_one_hs = 1;
						}
					}
					// More than 200 units above the floor plays the air sound if nothing else was
					// chosen.
					if (!(coord[0].LOffset.y <= foot_pos0 + 200) && _one == -1)
					{
						_one = GameDefine.SE_JUMP_AIR;
						_one_hs = 1;
					}
					break;
				}

				case PlayerDataClass.Status2.JUMP_RAIL_SLIDE:
				{
					_loop = GameDefine.SE_EDGE_I;
					break;
				}
			}
		}
		if ((se_no != _one || _abs) && _one >= 0)
		{
			se_no = _one;
			GAME._PlaySound(_one_hs, se_no, false, true);
			return;
		}
		if (_loop == -1 && se_loop_no != -1)
		{
			se_loop_no = -1;
			GAME.PlaySound(-1, false, false);
		}
		else
		{
			if (se_loop_no != _loop || _abs)
			{
				se_loop_no = _loop;
				if (se_loop_no >= 0)
				{
					GAME.PlaySound(se_loop_no, true, false);
				}
			}
		}
	}

	/// <summary>
	/// Big air: airborne, above 0.9 speed and over 200 units above the floor. isBigAirLanding stays
	/// set until touch-down.
	/// </summary>
	public virtual void update_effect()
	{
		float _height;
		_height = pTf.position.y - foot_pos0;
		if (status2 >= PlayerDataClass.Status2.SIT_JUMP && status == PlayerDataClass.Status.MOVE && !(act_scale0 <= 0.9f) && !(_height <= 200))
		{
			GAME.showBigAir = true;
			isBigAirLanding = true;
		}
		else
		{
			GAME.showBigAir = false;
		}
	}

	/// <summary>
	/// Height of the transform above the last floor hit compared with _air.
	/// </summary>
	public virtual bool isAirDist(float _air)
	{
		float _height;
		_height = pTf.position.y - foot_pos0;
		return _height > _air;
	}

	/// <summary>
	/// Local player only. The dash button shows while riding or confused below 0.3 speed away from
	/// GOAL/HERI and hides otherwise. Auto mode sets dash_count to 5. Every 2 seconds the count and
	/// timer restart.
	/// </summary>
	public virtual void check_dash()
	{
		if (control_no == GAME.user)
		{
			if (!GAME.showDashButton)
			{
				if (status == PlayerDataClass.Status.MOVE)
				{
					if (status2 == PlayerDataClass.Status2.MOVE || status2 == PlayerDataClass.Status2.MOVE_CONFUSION)
					{
						if (foot_attb != PlayerDataClass.FootAttrib.GOAL && foot_attb != PlayerDataClass.FootAttrib.HERI && !(act_scale0 >= 0.3f))
						{
							GAME.showDashButton = true;
							if (ftouch_auto)
							{
								dash_count = 5;
							}
						}
					}
				}
			}
			else
			{
				if (status != PlayerDataClass.Status.MOVE || (status2 != PlayerDataClass.Status2.MOVE && status2 != PlayerDataClass.Status2.MOVE_CONFUSION || !(act_scale0 < 0.3f)))
				{
					GAME.showDashButton = false;
				}
			}
			dash_time = dash_time + ELAPSED_TIME;
			if (!(dash_time <= 2f))
			{
				dash_time = 0;
				dash_count = 0;
			}
		}
	}

	/// <summary>
	/// Shots may be reflected only while spinning left or right in a rotate trick.
	/// </summary>
	public virtual void check_reflect_shot()
	{
		if (status == PlayerDataClass.Status.MOVE && status2 == PlayerDataClass.Status2.JUMP_ROTATE)
		{
			if (_pad_right || _pad_left)
			{
				fshot_reflect = true;
			}
			else
			{
				fshot_reflect = false;
			}
		}
		else
		{
			fshot_reflect = false;
		}
	}

	public virtual void update_pengies_time()
	{
		if (fpengies)
		{
			pengies_time = pengies_time - ELAPSED_TIME;
			if (!(pengies_time > 0))
			{
				pengies_time = 0;
				fpengies = false;
			}
		}
	}

	/// <summary>
	/// Alpha follows fade_time from 1 down to 0, rising for fade-in and falling for fade-out. It is
	/// called on even frames only, so a 1-second fade_time takes about 2 seconds.
	/// </summary>
	public virtual void update_fade()
	{
		if (!(fade_time <= 0))
		{
			fade_time = fade_time - ELAPSED_TIME;
			fade_time = fade_time >= 0 ? fade_time : 0;
			if (fade_type == GameDefine.FADE_IN)
			{
				alpha = 1f - fade_time;
			}
			else
			{
				alpha = fade_time;
			}
		}
		else
		{
			if (!finvisible)
			{
				alpha = 1;
			}
		}
	}

	/// <summary>
	/// Fog clears after more than 20 updates of shaking.
	/// </summary>
	public virtual void update_fog_time()
	{
		if (ffog && GAME.isShaking)
		{
			shake_time = shake_time + 1;
			if (shake_time > 20)
			{
				ffog = false;
			}
		}
	}

	/// <summary>
	/// Scores the trick in progress. A change in held directions secures pending points and
	/// restarts timers. Up or down alone counts flips as round(flip speed * time / 360), capped at
	/// 6; left or right alone counts half spins as round(spin_amount / PI); diagonals count 3D
	/// spins like flips. Example: 360 degrees per second held 1.5 seconds gives 2 flips. The count
	/// picks a multiplier, and points grow with held time.
	/// </summary>
	public virtual void update_tric_point()
	{
		int _pnow = 0;
		int _pold = 0;
		int _count = 0;
		float _mgn = 0;
		_pnow = (pad.now & (GameDefine.PAD_RIGHT | GameDefine.PAD_LEFT | GameDefine.PAD_UP | GameDefine.PAD_DOWN));
		_pold = (pad.old & (GameDefine.PAD_RIGHT | GameDefine.PAD_LEFT | GameDefine.PAD_UP | GameDefine.PAD_DOWN));
		if (_pnow != _pold)
		{
			reset_glove_tricpt();
			rotate_tric_time = 0;
			rotate_tric_point = 0;
			glove_tric_time = 0;
			glove_tric_point = 0;
			protate_tric_count = rotate_tric_count = 0;
		}
		if (_pnow == 0)
		{
			_mgn = 1f;
		}
		else
		{
			if (_pnow == GameDefine.PAD_UP || _pnow == GameDefine.PAD_DOWN)
			{
				_count = (int)Mathf.Round((player_data.flip_speed + board_data.flip_speed) * rotate_tric_time / 360);
				_count = _count >= 7 ? 6 : _count;
				_mgn = point_data[0].flip_tric[_count];
				fflip_tric |= _count > 0;
				protate_tric_count = rotate_tric_count;
				rotate_tric_count = _count;
			}
			else
			{
				if (_pnow == GameDefine.PAD_LEFT || _pnow == GameDefine.PAD_RIGHT)
				{
					// 3.3 radians gives round(1.05) = 1 half spin.
					_count = (int)Mathf.Round(spin_amount / Mathf.PI);
					_count = _count < 0 ? 0 - _count : _count;
					_mgn = point_data[0].spin_tric[_count];
					protate_tric_count = rotate_tric_count;
					rotate_tric_count = _count;
				}
				else
				{
					_count = (int)Mathf.Round((player_data.spin3d_speed + board_data.spin3d_speed) * rotate_tric_time / 360);
					_count = _count >= 7 ? 6 : _count;
					_mgn = point_data[0].spin3d_tric[_count];
					protate_tric_count = rotate_tric_count;
					rotate_tric_count = _count;
				}
			}
		}
		if (_pnow != 0)
		{
			rotate_tric_time += ELAPSED_TIME;
			rotate_tric_point = rotate_tric_time * point_data[0].rotate_tric * _mgn;
		}
		// Holding a glove replaces rotation points with glove points.
		if (fglove_tric[0] || fglove_tric[1] || fglove_tric[2] || fglove_tric[3])
		{
			glove_tric_time += ELAPSED_TIME;
			glove_tric_point = glove_tric_time * point_data[0].glove_tric * _mgn;
			rotate_tric_point = 0;
		}
		// The offset from GLOVE_LEFT is used as the glove index, matching the fglove_tric slots
		// while the four glove states stay consecutive in that order.
		_count = status2 - PlayerDataClass.Status2.GLOVE_LEFT;
		if (fglove_tric[0] || fglove_tric[1] || fglove_tric[2] || fglove_tric[3])
		{
			tric_point_pending = (point_data[0].glove_tric_success + glove_tric_point) * point_data[0].glove_tric_correct[glove_tric_count[_count]];
			glove_tric_pending = _count;
		}
		else
		{
			tric_point_pending = rotate_tric_point;
		}
	}

	/// <summary>
	/// During play, outside the START..COMEBACK range, each call adds gauge: a flat amount in boss
	/// battle, slalom and free ride, otherwise by rank plus the shot-type bonus. A shot is ready
	/// from 3333 when this character has none alive; shot level is 1 below 6666, 2 below 10000,
	/// else 3 (7000 gives 2).
	/// </summary>
	public virtual void update_gauge()
	{
		if (status2 < PlayerDataClass.Status2.START || status2 > PlayerDataClass.Status2.COMEBACK)
		{
			if (GAME.status == GameDefine.STATUS_ONPLAY)
			{
				if (GAME.mode == GameDefine.MODE_BOSSBATTLE || GAME.mode == GameDefine.MODE_SLALOM || GAME.mode == GameDefine.MODE_FREERIDE)
				{
					GAME.GaugeAdd(control_no, player_data.gauge_add_boss);
				}
				else
				{
					int _hoge_3;
					_hoge_3 = !GAME.rule_shot ? 0 : _shot_gauge_add[GAME.shot[control_no]];
					GAME.GaugeAdd(control_no, player_data.gauge_add[GAME.cp_rankp[control_no]] + _hoge_3);
				}
				if (control_no == GAME.user)
				{
					// Help appears once when the gauge first hits 10000, or first passes 6666 with
					// shots on.
					if (dravatro_gauge_prev < 10000 && GAME.cp_gauge[control_no] == 10000)
					{
						GAME.ShowHelp(13);
					}
					else
					{
						if (dravatro_gauge_prev < 6666 && GAME.cp_gauge[control_no] >= 6666 && GAME.rule_shot)
						{
							GAME.ShowHelp(11);
						}
					}
				}
			}
		}
		bool _shot_alive;
		_shot_alive = GAME.shotAlive(char_id);
		if (_shot_alive == false && GAME.cp_gauge[control_no] >= 3333)
		{
			shot_count = 1;
		}
		else
		{
			shot_count = 0;
		}
		if (GAME.cp_gauge[control_no] < 6666)
		{
			GAME.cp_slvl[control_no] = GameDefine.SHOTLVL_1;
		}
		else
		{
			if (GAME.cp_gauge[control_no] < 10000)
			{
				GAME.cp_slvl[control_no] = GameDefine.SHOTLVL_2;
			}
			else
			{
				GAME.cp_slvl[control_no] = GameDefine.SHOTLVL_3;
			}
		}
	}

	/// <summary>
	/// Upgrades a usable item to the special level once; nitro then gets 3 charges.
	/// </summary>
	public virtual void special_item()
	{
		if (GAME.rule_item && GAME.cp_ilvl[control_no] != GameDefine.ITEMLVL_SPECIAL)
		{
			if (GAME.ItemUsable(control_no))
			{
				GAME.cp_ilvl[control_no] = GameDefine.ITEMLVL_SPECIAL;
				if (GAME.cp_item[control_no] == GameDefine.ITEM_NITRO)
				{
					GAME.cp_icnt[control_no] = 3;
				}
				if (control_no == GAME.user)
				{
					GAME.ShowHelp(12);
				}
			}
		}
	}

	/// <summary>
	/// Secures a landed jump. Points go to the score, and the local player's counters count jumps
	/// of 2250 or more, or 1500 or more without a special trick. Touch-trick bonuses empty the
	/// gauge, upgrade the item and are taken back out, so with 1800 points and a 1000 bonus only
	/// 800 times gauge_add_magni feeds the gauge. Each used glove's count rises, up to 5.
	/// </summary>
	public virtual void success_landing()
	{
		if (!(tric_point <= 0))
		{
			if (control_no == GAME.user)
			{
				if (!(tric_point < 2250))
				{
					GAME.cp_trick2000 = GAME.cp_trick2000 + 1;
				}
				else
				{
					if (!(tric_point < 1500) && !fspecial_tric)
					{
						GAME.cp_trick1000 = GAME.cp_trick1000 + 1;
					}
				}
			}
			GAME.PointAdd(control_no, (int)tric_point);
		}
		if (funique_tric)
		{
			if (GAME.ItemUsable(control_no))
			{
				GAME.GaugeAdd(control_no, 0 - GAME.cp_gauge[control_no]);
			}
			special_item();
			tric_point = tric_point - point_data[0].unique_tric;
		}
		if (fspecial_tric)
		{
			GAME.GaugeAdd(control_no, 0 - GAME.cp_gauge[control_no]);
			if (control_no == GAME.user)
			{
				GAME.cp_specialtrick = GAME.cp_specialtrick + 1;
			}
			special_item();
			// A special trick also starts the power-up tint.
			fpower_up = true;
			tric_point = tric_point - point_data[0].special_tric;
		}
		if (!(tric_point <= 0))
		{
			GAME.GaugeAdd(control_no, (int)(tric_point * player_data.gauge_add_magni));
		}
		for (int c = 0; c < 4; c = c + 1)
		{
			glove_tric_count[c] = glove_tric_count[c] + (!(fglove_tric2[c] && glove_tric_count[c] < 5) ? 0 : 1);
		}
	}

	/// <summary>
	/// Remembers the last contact with wall geometry, found by a parent named "colmodel_wall" or
	/// the tag "ext_wall"; colliders without a parent are ignored even when tagged.
	/// </summary>
	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.collider.gameObject.transform.parent != null)
		{
			if (hit.collider.gameObject.transform.parent.name == "colmodel_wall" || hit.collider.gameObject.tag == "ext_wall")
			{
				wall_hit = hit;
			}
		}
	}

	/// <summary>
	/// Reaction to being run into from direction _v. The sign of the cross product with the heading
	/// (flipped in goofy stance) picks the side. Riding above 0.7 speed, or pwr, crashes; above 0.3
	/// stumbles; slower does nothing but still returns true. Airborne riders tumble; false only
	/// when neither applies.
	/// </summary>
	public virtual bool RanOver(Vector3 _v, bool pwr)
	{
		Vector3 v;
		v = new Vector3();
		if (status == PlayerDataClass.Status.MOVE && status2 == PlayerDataClass.Status2.MOVE)
		{
			_v = -_v;
			v = Vector3.Cross(_v, dir0);
			if (stance == 1)
			{
				v = -v;
			}
			if (act_scale0 > 0.7f || pwr)
			{
				if (!(v.y >= 0))
				{
					setStatus2(PlayerDataClass.Status2.MOVE_CRASH_SLIDE_L);
				}
				else
				{
					setStatus2(PlayerDataClass.Status2.MOVE_CRASH_SLIDE_R);
				}
				if (control_no == GAME.user)
				{
					GAME.PlaySound2(GameDefine.SE_CRASH_ETC, false, true);
					GAME.Voice(GameDefine.VO_CHR32);
				}
			}
			else
			{
				if (!(act_scale0 <= 0.3f))
				{
					if (!(v.y >= 0))
					{
						setStatus2(PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_L);
					}
					else
					{
						setStatus2(PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_R);
					}
					if (control_no == GAME.user)
					{
						GAME.PlaySound2(GameDefine.SE_CRASH_ETC, false, true);
						GAME.Voice(GameDefine.VO_CHR32);
					}
				}
			}
		}
		else
		{
			if (status2 >= PlayerDataClass.Status2.SIT_JUMP)
			{
				setStatus2(PlayerDataClass.Status2.DAMAGE_FALL);
				if (control_no == GAME.user)
				{
					GAME.PlaySound2(GameDefine.SE_CRASH_ETC, false, true);
					GAME.Voice(GameDefine.VO_CHR32);
				}
			}
			else
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Floor and wall contact. A ray down from the rider (up to 9000) finds the floor; the stored
	/// wall hit decides wall reactions by wall type. The floor hit sets normal, slope pitch,
	/// attribute, rail state and course-out. No floor starts a fall at once and counts as
	/// course-out after 1.5 seconds, except in COMEBACK.
	/// </summary>
	public virtual void field_coli()
	{
		Vector3 _move;
		_move = new Vector3();
		foot_pos0 = coord[0].LOffset.y;
		RaycastHit _hit;
		_hit = new RaycastHit();
		RaycastHit _w_hit;
		_w_hit = new RaycastHit();
		bool _isCollied_wall;
		_isCollied_wall = false;
		float _coli_decay_height;
		_coli_decay_height = 100;
		int _nrml;
		_nrml = 1;
		Vector3 _wall_normal;
		_wall_normal = Vector3.up;
		bool _floor_found;
		// The local player uses a fixed floor mask; AI riders get one from GAME for their current
		// height.
		_floor_found = Physics.Raycast(pTf.position, -Vector3.up, out _w_hit, 9000, control_no != GAME.user ? GAME.GetFloorMask(foot_pos0) : GAME.floor_mask);
		if (_floor_found)
		{
			if (wall_hit != null)
			{
				wall_attb = getWallAttrib(wall_hit.collider);
				// Walls steeper than about 45.6 degrees (up dot normal below 0.7) count.
				_isCollied_wall = VEC_DotProduct(Vector3.up, wall_hit.normal) < 0.7f;
				_nrml = Vector3.Dot(pTf.right, wall_hit.normal) <= 0 ? -1 : 1;
				_wall_normal = wall_hit.normal;
				wall_hit = null;
			}
			walled = false;
			if (_isCollied_wall)
			{
				walled = true;
				// Push of 7 units to the side the wall normal faces, relative to the rider's
				// right.
				_move = _nrml != 1 ? -pTf.right * 7 : pTf.right * 7;
				if (wall_attb == PlayerDataClass.WallAttrib.NORM || wall_attb == PlayerDataClass.WallAttrib.REF)
				{
					if (!isPipe)
					{
						Vector3 v;
						v = new Vector3();
						float _an;
						_an = 0.0f;
						Vector3 _normal;
						_normal = new Vector3();
						float xf;
						float yf;
						float _nor_y;
						if (_floor_found)
						{
							v = new Vector3(_w_hit.normal.x, _w_hit.normal.y, 0);
							v.Normalize();
							_an = Vector3.Angle(v, yupVector) * Mathf.PI / 180;
							_normal = Vector3.Cross(v, yupVector);
							if (!(_normal.z >= 0))
							{
								_an = -_an;
							}
							if (!(Mathf.Abs(_an) >= 40))
							{
								xf = _move.x * Mathf.Cos(_an) + _move.y * Mathf.Sin(_an);
								yf = -_move.x * Mathf.Sin(_an) + _move.y * Mathf.Cos(_an);
								_move.x = xf;
								_move.y = yf;
							}
						}
						if (status2 <= PlayerDataClass.Status2.MOVE_SLEEP)
						{
							Vector3 _before;
							float _legnth;
							_before = speed0;
							_before.Normalize();
							_legnth = 1f - Mathf.Abs(VEC_DotProduct(_before, _wall_normal));
							// Grounded riders moving into the wall (|dot| above 0.1) lose up to 4
							// speed: 100 becomes 96, 52 stops at 50, 51 becomes 49.
							if (!(_legnth >= 0.9f))
							{
								_nor_y = speed0.magnitude;
								if (!(_nor_y <= 50))
								{
									_nor_y -= 2;
								}
								if (!(_nor_y <= 50))
								{
									_nor_y -= 2;
								}
								speed0.Normalize();
								speed0 *= _nor_y;
								speed1 = speed0;
							}
						}
						else
						{
							// Airborne riders are pushed off the wall instead.
							speed0 += _move;
						}
					}
				}
				else
				{
					if (wall_attb == PlayerDataClass.WallAttrib.ROT)
					{
						if (status2 >= PlayerDataClass.Status2.SIT_JUMP)
						{
							setStatus2(PlayerDataClass.Status2.DAMAGE_FALL);
							if (control_no == GAME.user)
							{
								GAME.PlaySound2(GameDefine.SE_CRASH_CHR, false, true);
								GAME.Voice(GameDefine.VO_CHR16);
							}
						}
						else
						{
							if (status == PlayerDataClass.Status.MOVE && status2 != PlayerDataClass.Status2.MOVE_CRASH_SLIDE_R && status2 <= PlayerDataClass.Status2.MOVE_SLEEP && !(act_scale0 <= 0.5f))
							{
								setStatus2(PlayerDataClass.Status2.MOVE_CRASH_SLIDE_R);
								if (control_no == GAME.user)
								{
									GAME.PlaySound2(GameDefine.SE_CRASH_CHR, false, true);
									GAME.Voice(GameDefine.VO_CHR16);
								}
							}
						}
						// Removing the velocity along the normal makes the rider slide along this
						// wall type.
						speed0 -= _wall_normal * VEC_DotProduct(speed0, _wall_normal);
					}
					else
					{
						if (wall_attb == PlayerDataClass.WallAttrib.HIT)
						{
							if (status == PlayerDataClass.Status.MOVE && status2 != PlayerDataClass.Status2.MOVE_WALL_HIT)
							{
								if (!(act_scale0 <= 0.5f))
								{
									setStatus2(PlayerDataClass.Status2.MOVE_WALL_HIT);
									// Hit walls turn the rider to face the wall, bounce it back
									// slowly and nudge the controller 3 units out.
									setDir(-_wall_normal);
									setSpeed(-_wall_normal * 2);
									controller.Move(_wall_normal * 3);
									if (control_no == GAME.user)
									{
										GAME.PlaySound2(GameDefine.SE_CRASH_OBJ, false, true);
										GAME.Voice(GameDefine.VO_CHR16);
									}
								}
							}
						}
					}
				}
			}
			foot_norm.x = _w_hit.normal.x;
			foot_norm.y = _w_hit.normal.y;
			foot_norm.z = _w_hit.normal.z;
			if (foot_coord != Vector3.zero)
			{
				float _rise;
				t__v.x = _w_hit.point.x - foot_coord.x;
				t__v.y = _w_hit.point.y - foot_coord.y;
				t__v.z = _w_hit.point.z - foot_coord.z;
				// Horizontal distance between this and the previous floor hit; over 0.5 the slope
				// pitch is the angle of (distance, rise) from horizontal, negated when rising: 10
				// across and 1 up gives about -5.7 degrees.
				_coli_decay_height = Mathf.Pow(t__v.x * t__v.x + t__v.z * t__v.z, 0.5f);
				if (!(_coli_decay_height <= 0.5f))
				{
					_rise = t__v.y;
					footNormalTrue = VEC_angle2d(_coli_decay_height, _rise, 1, 0, true);
					if (!(_rise <= 0))
					{
						footNormalTrue = -footNormalTrue;
					}
					notMovedCount = 0;
				}
				else
				{
					if (status2 <= PlayerDataClass.Status2.JUMP_RAIL_SLIDE)
					{
						// Barely moving in grounded states adds to the stuck timer.
						notMovedCount += ELAPSED_TIME;
					}
				}
			}
			foot_coord.x = _w_hit.point.x;
			foot_coord.y = _w_hit.point.y;
			foot_coord.z = _w_hit.point.z;
			foot_pos0 = _w_hit.point.y;
			_coli_decay_height = Vector3.Distance(pTf.position, _w_hit.point);
			// More than 10 units above the floor the pitch target returns to 0 and the stuck timer
			// restarts.
			if (!(_coli_decay_height <= 10))
			{
				footNormalTrue = 0;
				notMovedCount = 0;
			}
			foot_attb = getFootAttrib(_w_hit.collider);
			if (foot_attb == PlayerDataClass.FootAttrib.OB || foot_attb == PlayerDataClass.FootAttrib.TAKI)
			{
				isNoFloor = true;
				if (status2 <= PlayerDataClass.Status2.MOVE_PRESS_LOOP)
				{
					setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
				}
				// OB becomes course-out once within 5 units of the floor or after 2 seconds over
				// it; TAKI only once within 5 units.
				if (foot_attb != PlayerDataClass.FootAttrib.TAKI || !(_coli_decay_height > 5))
				{
					if (obtime > 2 || !(_coli_decay_height >= 5))
					{
						isCourseOut = true;
						foot_attb = PlayerDataClass.FootAttrib.OB;
						obtime = 0;
					}
					else
					{
						obtime += ELAPSED_TIME;
					}
				}
			}
			else
			{
				// Stuck more than 5 seconds on valid floor also counts as course-out.
				if (!(notMovedCount <= 5))
				{
					isCourseOut = true;
					foot_attb = PlayerDataClass.FootAttrib.OB;
					notMovedCount = 0;
				}
				else
				{
					isNoFloor = false;
					isCourseOut = false;
				}
				obtime = 0;
			}
			// A rail within 10 units starts a rail slide from ground or crouch states; the rail
			// object is the hit collider's parent, so rail colliders need one.
			if (_coli_decay_height < 10 && foot_attb == PlayerDataClass.FootAttrib.RAIL)
			{
				if (status2 <= PlayerDataClass.Status2.SIT_SLIDE)
				{
					setStatus2(PlayerDataClass.Status2.JUMP_RAIL_SLIDE);
					sit_time = 0;
				}
				on_rail_object = _w_hit.collider.gameObject.transform.parent.gameObject;
			}
			else
			{
				on_rail_object = null;
				if (foot_attb == PlayerDataClass.FootAttrib.OFFRAIL)
				{
					disableRail();
				}
			}
		}
		else
		{
			if (status2 != PlayerDataClass.Status2.COMEBACK)
			{
				isNoFloor = true;
				if (obtime == 0)
				{
					setStatus2(PlayerDataClass.Status2.JUMP_FALLING);
				}
				if (!(obtime <= 1.5f))
				{
					isCourseOut = true;
					foot_attb = PlayerDataClass.FootAttrib.OB;
					obtime = 0;
				}
				else
				{
					obtime += ELAPSED_TIME;
				}
			}
		}
	}

	/// <summary>
	/// Classifies a wall by its material name, first match wins; colliders under "colmodel_floor"
	/// are FLOOR, and anything unmatched is NORM. Reading renderer.material gives the renderer its
	/// own material instance.
	/// </summary>
	public virtual PlayerDataClass.WallAttrib getWallAttrib(Collider col)
	{
		if (col.renderer != null)
		{
			if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.name == "colmodel_floor")
			{
				return PlayerDataClass.WallAttrib.FLOOR;
			}
			Material _mtrl;
			_mtrl = col.renderer.material;
			if (_mtrl != null)
			{
				string _name;
				_name = _mtrl.name;
				if (_name.IndexOf("_NORM") != -1)
				{
					return PlayerDataClass.WallAttrib.NORM;
				}
				if (_name.IndexOf("_HIT") != -1)
				{
					return PlayerDataClass.WallAttrib.HIT;
				}
				if (_name.IndexOf("_ROT") != -1)
				{
					return PlayerDataClass.WallAttrib.ROT;
				}
				if (_name.IndexOf("ROCK") != -1)
				{
					return PlayerDataClass.WallAttrib.ROCK;
				}
				if (_name.IndexOf("REF") != -1)
				{
					return PlayerDataClass.WallAttrib.REF;
				}
			}
		}
		return PlayerDataClass.WallAttrib.NORM;
	}

	/// <summary>
	/// Classifies the floor by material name, first match wins, default SNOW. "_JUMP3" and "_JUMP2"
	/// are tested before "_JUMP" because "_JUMP" is part of both.
	/// </summary>
	public virtual PlayerDataClass.FootAttrib getFootAttrib(Collider col)
	{
		if (col.renderer != null)
		{
			Material _mtrl;
			_mtrl = col.renderer.material;
			if (_mtrl != null)
			{
				string _name;
				_name = _mtrl.name;
				if (_name.IndexOf("_SNOW") != -1)
				{
					return PlayerDataClass.FootAttrib.SNOW;
				}
				if (_name.IndexOf("_NEW") != -1)
				{
					return PlayerDataClass.FootAttrib.NEW;
				}
				if (_name.IndexOf("_ICE") != -1)
				{
					return PlayerDataClass.FootAttrib.ICE;
				}
				if (_name.IndexOf("_TARU") != -1)
				{
					return PlayerDataClass.FootAttrib.ROTATE;
				}
				if (_name.IndexOf("_METAL") != -1)
				{
					return PlayerDataClass.FootAttrib.METAL;
				}
				if (_name.IndexOf("_RAIL") != -1)
				{
					return PlayerDataClass.FootAttrib.RAIL;
				}
				if (_name.IndexOf("_OFFRL") != -1)
				{
					return PlayerDataClass.FootAttrib.OFFRAIL;
				}
				if (_name.IndexOf("_JUMP3") != -1)
				{
					return PlayerDataClass.FootAttrib.JUMP3;
				}
				if (_name.IndexOf("_JUMP2") != -1)
				{
					return PlayerDataClass.FootAttrib.JUMP2;
				}
				if (_name.IndexOf("_JUMP") != -1)
				{
					return PlayerDataClass.FootAttrib.JUMP;
				}
				if (_name.IndexOf("_ETC") != -1)
				{
					return PlayerDataClass.FootAttrib.ETC;
				}
				if (_name.IndexOf("_AXEL") != -1)
				{
					return PlayerDataClass.FootAttrib.AXEL;
				}
				if (_name.IndexOf("_GOAL") != -1)
				{
					return PlayerDataClass.FootAttrib.GOAL;
				}
				if (_name.IndexOf("_OB") != -1)
				{
					return PlayerDataClass.FootAttrib.OB;
				}
				if (_name.IndexOf("_TAKI") != -1)
				{
					return PlayerDataClass.FootAttrib.TAKI;
				}
				if (_name.IndexOf("_HERI") != -1)
				{
					return PlayerDataClass.FootAttrib.HERI;
				}
			}
		}
		return PlayerDataClass.FootAttrib.SNOW;
	}

	/// <summary>
	/// Regular stance turns the model -90 degrees about y; goofy turns it +90 and mirrors x scale.
	/// Commendation faces front unmirrored.
	/// </summary>
	public virtual void update_stance()
	{
		if (status2 == PlayerDataClass.Status2.COMMENDATION)
		{
			coord[0].LAxis.y = 0;
			coord[0].LScale.x = Mathf.Abs(coord[0].LScale.x);
		}
		else
		{
			if (stance == 0)
			{
				coord[0].LAxis.y = -Mathf.PI / 2;
				coord[0].LScale.x = Mathf.Abs(coord[0].LScale.x);
			}
			else
			{
				coord[0].LAxis.y = Mathf.PI / 2;
				coord[0].LScale.x = -Mathf.Abs(coord[0].LScale.x);
			}
		}
	}

	/// <summary>
	/// Swaps the visible model, flips stance and reverses the heading. A hidden AI skips the toggle
	/// so both models stay off; exec() then shows the new stance's model when it comes back into
	/// view. In grounded riding the pitch is mirrored and the slope sample dropped.
	/// </summary>
	public virtual void switch_stance()
	{
		if (!AiPlayerIsHidden)
		{
			ToggleVisibility(goofy_name);
			ToggleVisibility(reg_name);
		}
		stance = stance != 0 ? 0 : 1;
		dir0 = -dir0;
		rootChild = stance != 0 ? transform.Find(goofy_name).gameObject : transform.Find(reg_name).gameObject;
		rootControl = rootChild.transform.Find("ctrl_root");
		if (status2 == PlayerDataClass.Status2.MOVE || status2 == PlayerDataClass.Status2.SIT_SLIDE)
		{
			footNormalTrue = -footNormalTrue;
			foot_coord = Vector3.zero;
			currentBarrelAngle = -currentBarrelAngle;
		}
		player_motion.switch_stance();
	}

	/// <summary>
	/// Keeps the rider on the floor: in grounded board states and while walking, y is set 2.5 above
	/// the floor. On the board each step from last frame's position is limited to speed *
	/// ELAPSED_TIME (60 at 1/30 s allows 2 units), then the controller moves and its y is read
	/// back. A negative floor height, including the OB sentinel, skips all of this.
	/// </summary>
	public virtual void update_foot_pos()
	{
		float _foot_pos;
		_foot_pos = foot_attb != PlayerDataClass.FootAttrib.OB && foot_attb != PlayerDataClass.FootAttrib.TAKI ? foot_pos0 : -GameDefine.FX32_MAX;
		if (!(_foot_pos >= 0))
		{
			return;
		}
		if (status2 < PlayerDataClass.Status2.JUMP_BLOW_RISE && status2 != PlayerDataClass.Status2.COMMENDATION && status2 != PlayerDataClass.Status2.COMEBACK && foot_attb != PlayerDataClass.FootAttrib.OB && foot_attb != PlayerDataClass.FootAttrib.TAKI || status != PlayerDataClass.Status.MOVE)
		{
			if (fcoli)
			{
				Vector3 _dir_pos;
				coord[0].LOffset.y = _foot_pos + 2.5f;
				if (status == PlayerDataClass.Status.MOVE)
				{
					_dir_pos = coord[0].LOffset - coord[1].LOffset;
					float spd;
					spd = speed0.magnitude * ELAPSED_TIME;
					if (!(_dir_pos.magnitude <= spd))
					{
						if (!(spd <= 0))
						{
							_dir_pos.Normalize();
							coord[0].LOffset = coord[1].LOffset + _dir_pos * spd;
						}
					}
					controller.Move(coord[0].LOffset - pTf.position);
					coord[0].LOffset.y = pTf.position.y;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the motion request flags from state, input and speed. _hoge and _hoge2 are signed
	/// rotation counts for the trick messages, horizontal mirrored in goofy stance. Glove states
	/// also pay their one-time hold bonus after 1 second.
	/// </summary>
	public virtual void change_motion()
	{
		Vector3 _v;
		_v = new Vector3();
		int _hoge = _pad_down ? -rotate_tric_count : (_pad_up ? rotate_tric_count : 0);
		int _hoge2 = _pad_left ? -rotate_tric_count : (_pad_right ? rotate_tric_count : 0);
		if (stance == 1)
		{
			_hoge2 = -_hoge2;
		}
		clearMotionState();
		float _air_line;
		if (status == PlayerDataClass.Status.MOVE)
		{
			switch (status2)
			{
				case PlayerDataClass.Status2.MOVE_DASH:
				{
					motion_state[51] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_CONFUSION:
				case PlayerDataClass.Status2.MOVE:
				{
					if (!(shot_animate <= 0))
					{
						motion_state[47] = true;
					}
					else
					{
						_v = pad_dir[2];
						if (_v.x != 0)
						{
							motion_state[10] = true;
							motion_state[11] = true;
						}
						else
						{
							if (!(act_scale0 >= 0.9f))
							{
								motion_state[48] = true;
							}
							else
							{
								motion_state[16] = true;
							}
						}
					}
					break;
				}

				case PlayerDataClass.Status2.SIT_SLIDE:
				{
					motion_state[0] = true;
					if (!(sit_time <= 0.5f))
					{
						motion_state[56] = true;
					}
					if (fdodging != 0)
					{
						motion_state[42] = true;
					}
					break;
				}

				case PlayerDataClass.Status2.SIT_JUMP:
				{
					motion_state[41] = true;
					break;
				}

				case PlayerDataClass.Status2.JUMP_RISING:
				{
					motion_state[12] = true;
					break;
				}

				case PlayerDataClass.Status2.JUMP_FALLING:
				{
					_air_line = Mathf.Abs(act_dir0.y) * act_scale0 * 70;
					if (!(coord[0].LOffset.y - foot_pos0 >= _air_line) && !(_air_line <= 15))
					{
						motion_state[15] = true;
					}
					else
					{
						motion_state[12] = true;
					}
					break;
				}

				case PlayerDataClass.Status2.LANDING:
				{
					puff_land = true;
					if (!isLandingSwitch)
					{
						motion_state[9] = true;
					}
					else
					{
						motion_state[54] = true;
					}
					break;
				}

				case PlayerDataClass.Status2.JUMP_RAIL_SLIDE:
				{
					_v = pad_dir[2];
					if (!(_v.x <= 0))
					{
						motion_state[stance != 0 ? 72 : 71] = true;
					}
					else
					{
						if (!(_v.x >= 0))
						{
							motion_state[stance != 0 ? 71 : 72] = true;
						}
						else
						{
							motion_state[70] = true;
						}
					}
					break;
				}

				case PlayerDataClass.Status2.MOVE_EDGE_BACK_L:
				{
					// Snow puffs only between speeds 50 and 100.
					if (!(speed0.magnitude <= 50) && !(speed0.magnitude >= 100))
					{
						puff_land = true;
					}
					motion_state[18] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_EDGE_BACK_R:
				{
					if (!(speed0.magnitude <= 50) && !(speed0.magnitude >= 100))
					{
						puff_land = true;
					}
					motion_state[17] = true;
					break;
				}

				case PlayerDataClass.Status2.GLOVE_LEFT:
				{
					fglove_tric[0] = true;
					fglove_tric2[0] = true;
					if (!glove_tric_ended[0] && !(glove_tric_time <= 1f))
					{
						glove_tric_ended[0] = true;
						tric_point = tric_point + point_data[0].glove_tric_success * point_data[0].glove_tric_correct[glove_tric_count[0]];
						if (control_no == GAME.user)
						{
							gameGUI.Message(PLAYER_ID, 1, _hoge2, _hoge);
						}
					}
					motion_state[7] = true;
					break;
				}

				case PlayerDataClass.Status2.GLOVE_RIGHT:
				{
					fglove_tric[1] = true;
					fglove_tric2[1] = true;
					if (!glove_tric_ended[1] && !(glove_tric_time <= 1f))
					{
						glove_tric_ended[1] = true;
						tric_point = tric_point + point_data[0].glove_tric_success * point_data[0].glove_tric_correct[glove_tric_count[1]];
						if (control_no == GAME.user)
						{
							gameGUI.Message(PLAYER_ID, 2, _hoge2, _hoge);
						}
					}
					motion_state[8] = true;
					break;
				}

				case PlayerDataClass.Status2.GLOVE_SWITCH_UP:
				{
					fglove_tric[2] = true;
					fglove_tric2[2] = true;
					if (!glove_tric_ended[2] && !(glove_tric_time <= 1f))
					{
						glove_tric_ended[2] = true;
						tric_point = tric_point + point_data[0].glove_tric_success * point_data[0].glove_tric_correct[glove_tric_count[2]];
						if (control_no == GAME.user)
						{
							gameGUI.Message(PLAYER_ID, 3, _hoge2, _hoge);
						}
					}
					motion_state[5] = true;
					break;
				}

				case PlayerDataClass.Status2.GLOVE_SWITCH_DOWN:
				{
					fglove_tric[3] = true;
					fglove_tric2[3] = true;
					if (!glove_tric_ended[3] && !(glove_tric_time <= 1f))
					{
						glove_tric_ended[3] = true;
						tric_point = tric_point + point_data[0].glove_tric_success * point_data[0].glove_tric_correct[glove_tric_count[3]];
						if (control_no == GAME.user)
						{
							gameGUI.Message(PLAYER_ID, 0, _hoge2, _hoge);
						}
					}
					motion_state[6] = true;
					break;
				}

				case PlayerDataClass.Status2.JUMP_ROTATE:
				{
					if (_pad_left && !isInTouchSeq)
					{
						if (stance == 0)
						{
							motion_state[1] = true;
						}
						else
						{
							motion_state[2] = true;
						}
					}
					else
					{
						if (_pad_right && !isInTouchSeq)
						{
							if (stance == 0)
							{
								motion_state[2] = true;
							}
							else
							{
								motion_state[1] = true;
							}
						}
						else
						{
							if (_pad_up && !isInTouchSeq)
							{
								motion_state[3] = true;
							}
							else
							{
								if (_pad_down && !isInTouchSeq)
								{
									motion_state[4] = true;
								}
								else
								{
									if (!(koshi_dir_yz.y <= 0.9f) && !(Mathf.Abs(koshi_dir_xz.z) <= 0.9f))
									{
										motion_state[12] = true;
									}
								}
							}
						}
					}
					if (control_no == GAME.user)
					{
						gameGUI.Message(PLAYER_ID, 7, _hoge2, _hoge);
					}
					break;
				}

				case PlayerDataClass.Status2.MOVE_ROLL_R:
				{
					motion_state[13] = true;
					puff_land = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_ROLL_SLIDE_R:
				{
					motion_state[68] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_ROLL_L:
				{
					puff_land = true;
					motion_state[14] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_ROLL_SLIDE_L:
				{
					motion_state[69] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_WALL_HIT:
				{
					motion_state[19] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_WALL_HIT_SLIDE:
				{
					motion_state[55] = true;
					break;
				}

				case PlayerDataClass.Status2.JUMP_BLOW_RISE:
				{
					motion_state[20] = true;
					break;
				}

				case PlayerDataClass.Status2.JUMP_BLOW_PEAK:
				{
					motion_state[25] = true;
					break;
				}

				case PlayerDataClass.Status2.JUMP_BLOW_FALLING:
				{
					motion_state[26] = true;
					break;
				}

				case PlayerDataClass.Status2.JUMP_BLOW_LANDING:
				{
					motion_state[27] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_L:
				{
					motion_state[28] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_CRASH_SLIDE_L:
				{
					motion_state[30] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_CRASH_SLIDE_R:
				{
					motion_state[29] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_SLEEP:
				{
					motion_state[23] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_SLEEP_SLIDE:
				{
					motion_state[24] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_PRESS:
				{
					motion_state[31] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_PRESS_LOOP:
				{
					motion_state[32] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_ESHOCK:
				{
					motion_state[33] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_ESHOCK_SLIDE:
				{
					motion_state[34] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_FREEZE:
				{
					motion_state[35] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_FREEZE_SLIDE:
				{
					motion_state[36] = true;
					break;
				}

				case PlayerDataClass.Status2.DMG_FRONT_BACK_L:
				{
					puff_land = true;
					motion_state[37] = true;
					break;
				}

				case PlayerDataClass.Status2.DMG_FRONT_BACK_R:
				{
					puff_land = true;
					motion_state[38] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_R:
				{
					puff_land = true;
					motion_state[39] = true;
					break;
				}

				case PlayerDataClass.Status2.MOVE_TOKKAN_SLIDE_L:
				{
					puff_land = true;
					motion_state[40] = true;
					break;
				}

				case PlayerDataClass.Status2.DAMAGE_FALL:
				{
					motion_state[45] = true;
					break;
				}

				case PlayerDataClass.Status2.START:
				{
					motion_state[46] = true;
					break;
				}

				case PlayerDataClass.Status2.GOAL:
				{
					if (fpower_up)
					{
						// A very large power_up_time makes update_power_up_effect() compare it
						// against the rank's limit on its next call.
						power_up_time = 99999999;
					}
					if (!(act_scale0 <= 0))
					{
						if (!(speed0.magnitude <= 50) && !(speed0.magnitude >= 100))
						{
							puff_land = true;
						}
						motion_state[18] = true;
					}
					else
					{
						if (GAME.mode == GameDefine.MODE_TRICKMATCH)
						{
							motion_state[57] = true;
						}
						else
						{
							if (GAME.mode == GameDefine.MODE_SLALOM)
							{
								if (GAME.result == GameDefine.RESULT_FAILED)
								{
									motion_state[59] = true;
								}
								else
								{
									motion_state[57] = true;
								}
							}
							else
							{
								if (GAME.mode == GameDefine.MODE_BOSSBATTLE)
								{
									if (GAME.result == GameDefine.RESULT_FAILED)
									{
										motion_state[59] = true;
									}
									else
									{
										motion_state[57] = true;
									}
								}
								else
								{
									int _gp2;
									// Race finish motion by rank: 0 gets one, 1 and 2 share
									// another, 3 a third; other ranks request none.
									_gp2 = GAME.cp_rankp[control_no];
									if (_gp2 == 0)
									{
										motion_state[57] = true;
									}
									else
									{
										if (_gp2 == 1)
										{
											motion_state[58] = true;
										}
										else
										{
											if (_gp2 == 2)
											{
												motion_state[58] = true;
											}
											else
											{
												if (_gp2 == 3)
												{
													motion_state[59] = true;
												}
											}
										}
									}
								}
							}
						}
						motion_state[18] = true;
					}
					break;
				}

				case PlayerDataClass.Status2.COMMENDATION:
				{
					if (GAME.mode == GameDefine.MODE_SLALOM)
					{
						if (GAME.result == GameDefine.RESULT_FAILED)
						{
							motion_state[63] = true;
						}
						else
						{
							motion_state[60] = true;
						}
					}
					else
					{
						if (GAME.mode == GameDefine.MODE_BOSSBATTLE)
						{
							if (GAME.result == GameDefine.RESULT_FAILED)
							{
								motion_state[63] = true;
							}
							else
							{
								motion_state[60] = true;
							}
						}
						else
						{
							// Rank 0 to 3 selects flags 60 to 63.
							motion_state[60 + GAME.cp_rankp[control_no]] = true;
						}
					}
					break;
				}

				case PlayerDataClass.Status2.JUMP_UNIQUE_TRICK:
				{
					if (control_no == GAME.user)
					{
						// The local player's touch-trick motion is requested once, on the update
						// where touchTrickOK is consumed.
						if (GAME.touchTrickOK)
						{
							motion_state[50] = true;
							GAME.touchTrickOK = false;
							gameGUI.Message(PLAYER_ID, 4, _hoge2, _hoge);
						}
					}
					else
					{
						motion_state[50] = true;
					}
					break;
				}

				case PlayerDataClass.Status2.JUMP_SPECIAL_TRICK:
				{
					if (control_no == GAME.user)
					{
						if (GAME.touchTrickOK)
						{
							motion_state[49] = true;
							GAME.touchTrickOK = false;
							gameGUI.Message(PLAYER_ID, 5, _hoge2, _hoge);
						}
					}
					else
					{
						motion_state[49] = true;
					}
					break;
				}

				case PlayerDataClass.Status2.AROUND:
				{
					if (!(speed0.magnitude <= 50) && !(speed0.magnitude >= 100))
					{
						puff_land = true;
					}
					if (pstatus == PlayerDataClass.Status.MOVE)
					{
						motion_state[18] = true;
					}
					else
					{
						motion_state[48] = true;
					}
					break;
				}

				default:
				{
					break;
				}
			}
		}
		else
		{
			if (status == PlayerDataClass.Status.RUN)
			{
				motion_state[51] = true;
			}
		}
	}

	public virtual void CharMove_change_motion()
	{
	}

	public virtual void CharBase_update()
	{
	}

	/// <summary>
	/// Turns this rider into an AI: removes the snow particle child and controller and adds
	/// AIPlayer.
	/// </summary>
	public virtual void MakeAI()
	{
		isAI = true;
		Transform _shd;
		_shd = transform.Find("shredding");
		if (_shd)
		{
			UnityEngine.Object.Destroy(_shd.gameObject);
		}
		UnityEngine.Object.Destroy(GetComponent(typeof(ShredParticleController)));
		gameObject.AddComponent(typeof(AIPlayer));
	}

	private Vector3 VEC_CrossProduct(Vector3 v, Vector3 w)
	{
		Vector3 _u;
		_u = Vector3.zero;
		_u.x = v.y * w.z - v.z * w.y;
		_u.y = v.z * w.x - v.x * w.z;
		_u.z = v.x * w.y - v.y * w.x;
		return _u;
	}

	/// <summary>
	/// Plain 3D dot product; several callers use it for cosines between unit vectors.
	/// </summary>
	private float VEC_DotProduct(Vector3 v, Vector3 w)
	{
		return v.x * w.x + v.y * w.y + v.z * w.z;
	}

	/// <summary>
	/// Unsigned angle between two 2D vectors, in degrees when deg. Returns 0 for equal vectors, a
	/// zero length, or a cosine pushed outside -1..1 by rounding.
	/// </summary>
	private float VEC_angle2d(float x1, float y1, float x2, float y2, bool deg)
	{
		float len1;
		float len2;
		float cos_;
		if (x1 == x2 && y1 == y2)
		{
			return 0;
		}
		len1 = Mathf.Pow(x1 * x1 + y1 * y1, 0.5f);
		len2 = Mathf.Pow(x2 * x2 + y2 * y2, 0.5f);
		if (len1 == 0 || len2 == 0)
		{
			return 0;
		}
		cos_ = (x1 * x2 + y1 * y2) / (len1 * len2);
		if (cos_ < -1 || !(cos_ <= 1))
		{
			return 0;
		}
		if (deg)
		{
			return Mathf.Acos(cos_) * Mathf.Rad2Deg;
		}
		return Mathf.Acos(cos_);
	}

	/// <summary>
	/// Changes the top-level state, remembering the old one, and resets status2 to MOVE.
	/// </summary>
	public virtual void setCstatus(PlayerDataClass.Status _status)
	{
		pstatus = status;
		status = _status;
		status2 = PlayerDataClass.Status2.MOVE;
	}

	/// <summary>
	/// Enters a board state. pstatus2 is saved before setCstatus() resets status2. States waiting
	/// on animations set motion_play_pass. States from MOVE_ESHOCK to JUMP_BLOW_LANDING empty the
	/// gauge and count a fall for the local player. Per-state timers, trick accumulators, sound and
	/// shot state are always reset.
	/// </summary>
	public virtual void setStatus2(PlayerDataClass.Status2 _status)
	{
		pstatus2 = status2;
		setCstatus(PlayerDataClass.Status.MOVE);
		status2 = _status;
		if (status2 == PlayerDataClass.Status2.MOVE_WALL_HIT || status2 == PlayerDataClass.Status2.JUMP_BLOW_PEAK || status2 == PlayerDataClass.Status2.MOVE_SLEEP_SLIDE || status2 == PlayerDataClass.Status2.MOVE_DOWN_UP_SLIDE_L || status2 == PlayerDataClass.Status2.MOVE_PRESS || status2 == PlayerDataClass.Status2.MOVE_ROLL_R || status2 == PlayerDataClass.Status2.MOVE_ROLL_L || status2 == PlayerDataClass.Status2.DMG_FRONT_BACK_L || status2 == PlayerDataClass.Status2.DMG_FRONT_BACK_R || status2 == PlayerDataClass.Status2.DAMAGE_FALL || status2 == PlayerDataClass.Status2.SIT_JUMP || status2 == PlayerDataClass.Status2.MOVE_WALL_HIT_SLIDE || status2 == PlayerDataClass.Status2.JUMP_UNIQUE_TRICK || status2 == PlayerDataClass.Status2.JUMP_SPECIAL_TRICK)
		{
			motion_play_pass = true;
		}
		if (status2 >= PlayerDataClass.Status2.MOVE_ESHOCK && status2 <= PlayerDataClass.Status2.JUMP_BLOW_LANDING)
		{
			GAME.GaugeAdd(control_no, 0 - GAME.cp_gauge[control_no]);
			if (control_no == GAME.user)
			{
				GAME.cp_falls = GAME.cp_falls + 1;
			}
		}
		eshock_time = 0;
		freeze_time = 0;
		shake_time = 0;
		confusion_time = 0;
		status_time = 0;
		glove_tric_time = 0;
		rotate_tric_time = 0;
		glove_tric_point = 0;
		glove_tric_pending = -1;
		rotate_tric_point = 0;
		protate_tric_count = rotate_tric_count = 0;
		se_no = -1;
		_friction_slide = 0;
		fdodging = 0;
		isLandingSwitch = false;
		fshot_dodge = false;
		notMovedCount = 0;
		shot_animate = 0;
		shot_fire_delay = 0;
	}

	/// <summary>
	/// Results pose: shows a hidden AI, forces regular stance, stops motions, resets rotations and
	/// hides the regular model's board.
	/// </summary>
	public virtual void setCommendation()
	{
		if (AiPlayerIsHidden)
		{
			ToggleVisibility(stance != 0 ? goofy_name : reg_name);
			AiPlayerIsHidden = false;
		}
		if (stance == 1)
		{
			switch_stance();
		}
		player_motion.StopAll();
		setStatus2(PlayerDataClass.Status2.COMMENDATION);
		pTf.localRotation = Quaternion.Euler(0, 0, 0);
		rootControl.localRotation = Quaternion.Euler(0, 0, 0);
		Transform _bd;
		_bd = transform.Find(reg_name + "/model/board");
		if (_bd)
		{
			_bd.gameObject.SetActiveRecursively(false);
		}
	}

	public virtual void setMotion(int mn)
	{
		player_motion.SetMotion(mn);
	}

	public virtual void setStatus2Slide()
	{
		setStatus2(PlayerDataClass.Status2.MOVE);
	}

	public virtual void setDashCount(int _count)
	{
		dash_count = _count;
	}

	public virtual void setAlpha(int _al)
	{
		alpha = _al;
	}

	/// <summary>
	/// Sets the transform and coord[0] together so the step limit in update_foot_pos() starts from
	/// the new spot.
	/// </summary>
	public virtual void setPos(Vector3 _pos)
	{
		Vector3 _p;
		_p = pTf.position;
		_p.x = _pos.x;
		pTf.position = _p;
		_p = pTf.position;
		_p.y = _pos.y;
		pTf.position = _p;
		_p = pTf.position;
		_p.z = _pos.z;
		pTf.position = _p;
		coord[0].LOffset = pTf.position;
	}

	public virtual void seteshock_time(float _t)
	{
		eshock_time = _t;
	}

	public virtual void setfreeze_time(float _t)
	{
		freeze_time = _t;
	}

	public virtual void setpengies_time(float _t)
	{
		pengies_time = _t;
	}

	public virtual void setflag_pengies(bool _t)
	{
		fpengies = _t;
	}

	public virtual void setconfusion_time(float _t)
	{
		confusion_time = _t;
	}

	public virtual void setDodging(int d)
	{
		fdodging = d;
	}

	public virtual void movePlayer(Vector3 _pos)
	{
		controller.Move(_pos);
	}

	/// <summary>
	/// Sets heading, last heading and both motion directions alike so the next frame's blends start
	/// aligned.
	/// </summary>
	public virtual void setDir(Vector3 _dir)
	{
		dir0 = _dir;
		dir0.Normalize();
		act_dir1 = act_dir0 = dir1 = dir0;
	}

	public virtual void setNorm(Vector3 _norm)
	{
		norm0 = _norm;
		norm0.Normalize();
		norm1.x = norm0.x;
		norm1.y = norm0.y;
		norm1.z = norm0.z;
	}

	/// <summary>
	/// A positive height clears the course-out flags; zero or negative leaves them.
	/// </summary>
	public virtual void setFootPos(float v)
	{
		foot_pos0 = v;
		if (!(v <= 0))
		{
			isCourseOut = false;
			isNoFloor = false;
		}
	}

	/// <summary>
	/// Both fields are set so the next integration starts from this velocity.
	/// </summary>
	public virtual void setSpeed(Vector3 _speed)
	{
		speed0 = speed1 = _speed;
	}

	public virtual void setRotation(Quaternion rot)
	{
		pTf.localRotation = rot;
	}

	/// <summary>
	/// Turning power-up off restores the grey tint only if it was on; the timer and colour index
	/// always restart.
	/// </summary>
	public virtual void setFlag_power_up(bool _f)
	{
		if (!_f)
		{
			if (fpower_up)
			{
				power_up_time = 0;
				SetBodyColor(reg_name, 0.7f, 0.7f, 0.7f);
				SetBodyColor(goofy_name, 0.7f, 0.7f, 0.7f);
			}
		}
		fpower_up = _f;
		power_up_time = 0;
		power_up_col = 0;
	}

	public virtual void setflag_shot_target(bool s)
	{
		fshot_target = s;
	}

	/// <summary>
	/// Clears item effects; invisibility falls back to the stealth option and confusion ends.
	/// </summary>
	public virtual void reset_flag_all()
	{
		setFlag_power_up(false);
		fturbo = false;
		fnitro = false;
		fparachute = false;
		finvisible = fstealth;
		ffog = false;
		fsleep = false;
		fpengies = false;
		if (status2 == PlayerDataClass.Status2.MOVE_CONFUSION)
		{
			setStatus2(PlayerDataClass.Status2.MOVE);
		}
	}

	/// <summary>
	/// Camera pulls back during blow-offs (enum range JUMP_BLOW_RISE..JUMP_FBLOW_FALLING) or when
	/// airborne more than 100 units up.
	/// </summary>
	public virtual bool checkCameraPull()
	{
		float _height;
		_height = pTf.position.y - foot_pos0;
		return status2 >= PlayerDataClass.Status2.JUMP_BLOW_RISE && status2 <= PlayerDataClass.Status2.JUMP_FBLOW_FALLING || (status2 >= PlayerDataClass.Status2.JUMP_RISING && _height > 100);
	}

	public virtual bool checkCameraPush()
	{
		return status == PlayerDataClass.Status.MOVE && status2 == PlayerDataClass.Status2.MOVE_DASH || fnitro || fturbo;
	}

	public virtual void fade_in()
	{
		fade_time = 1f;
		fade_type = GameDefine.FADE_IN;
	}

	public virtual void fade_out()
	{
		fade_time = 1f;
		fade_type = GameDefine.FADE_OUT;
	}

	public virtual void TurboItemEffect(bool _f)
	{
		fturbo = _f;
	}

	public virtual void InvisibleItemEffect(bool _f)
	{
		finvisible = _f || fstealth;
	}

	public virtual void ParachuteItemEffect(bool _f)
	{
		fparachute = _f;
	}

	public virtual void TonItemEffect(bool _f)
	{
		f1000t = _f;
	}

	public virtual void NitroItemEffect(bool _f)
	{
		fnitro = _f;
	}

	public virtual void SleepItemEffect(bool _f)
	{
		fsleep = _f;
	}

	public virtual void FogItemEffect(bool _f)
	{
		ffog = _f;
	}

	public virtual bool isSpinning()
	{
		return (PlayerDataClass.Status2.JUMP_ROTATE == status2 && (_pad_left || _pad_right));
	}

	/// <summary>
	/// Sum of negated terms: floor friction, wall contact, pengies, handicap (which reuses the
	/// pengies values) and the base friction, with index 1 while crouching. calc_pos_slide_base()
	/// adds it times ELAPSED_TIME to speed.
	/// </summary>
	public virtual float getFriction()
	{
		int _jump = status2 == PlayerDataClass.Status2.SIT_SLIDE ? 1 : 0;
		return (foot_attb >= PlayerDataClass.FootAttrib.OB ? 0 : -field_data.friction[(int)foot_attb]) + (!fwall_hit ? 0 : -field_data.friction_wall) + (!fpengies ? 0 : -(player_data.friction_turn_pengies + board_data.friction_turn_pengies)) + (!fhandicap ? 0 : -(player_data.friction_turn_pengies + board_data.friction_turn_pengies)) + -(player_data.friction[_jump] + board_data.friction[_jump]);
	}

	/// <summary>
	/// Crouching uses the second table entry; turbo and power-up add on top.
	/// </summary>
	public virtual float getAcceleration()
	{
		int _jump = status2 == PlayerDataClass.Status2.SIT_SLIDE ? 1 : 0;
		return player_data.acceleration[_jump] + board_data.acceleration[_jump] + (!fturbo ? 0 : player_data.acceleration_turbo) + (!fpower_up ? 0 : player_data.acceleration_power_up);
	}

	/// <summary>
	/// Crouching uses the second table entry; power-up, turbo and nitro add, parachute, pengies and
	/// handicap subtract.
	/// </summary>
	public virtual float getMaxSpeed()
	{
		int _jump = status2 == PlayerDataClass.Status2.SIT_SLIDE ? 1 : 0;
		return player_data.max_speed[_jump] + board_data.max_speed[_jump] + (!fpower_up ? 0 : player_data.max_speed_power_up) + (!fturbo ? 0 : player_data.max_speed_turbo + board_data.max_speed_turbo) + (!fparachute ? 0 : -(player_data.max_speed_parachute + board_data.max_speed_parachute)) + (!fpengies ? 0 : -(player_data.max_speed_pengies + board_data.max_speed_pengies)) + (!fhandicap ? 0 : -(player_data.max_speed_pengies + board_data.max_speed_pengies)) + (!fnitro ? 0 : player_data.max_speed_nitro + board_data.max_speed_nitro);
	}

	public virtual PlayerDataClass.PlayerPersonality getPersonality()
	{
		return player_data.personality;
	}

	/// <summary>
	/// Airborne and falling faster than 100.
	/// </summary>
	public virtual bool getIsFalling()
	{
		return status2 >= PlayerDataClass.Status2.JUMP_RISING && speed0.y < -100;
	}

	/// <summary>
	/// Per-frame movement. Runs input and calc_pos, moves the controller and reads grounded and
	/// walled from its collision flags. The transform faces dir0, then pitch and roll follow the
	/// smoothed angles. The trick pivot, shadow and AI hiding are updated last. LookAt rewrites the
	/// whole rotation, so the Rotate calls apply to a fresh orientation each frame and don't pile
	/// up.
	/// </summary>
	public virtual void exec()
	{
		ELAPSED_TIME = Time.deltaTime;
		UpdateSmoothedMovementDirection();
		CollisionFlags collisionFlags;
		collisionFlags = controller.Move(slideDirection);
		grounded = (collisionFlags & CollisionFlags.Below) != 0;
		walled = (collisionFlags & CollisionFlags.Sides) != 0;
		LookAtVec = pTf.position + dir0;
		pTf.LookAt(LookAtVec);
		float _twistDamping;
		// Pitch steps 5 degrees per frame when the target is 1 or more, otherwise 10.
		_twistDamping = footNormalTrue >= 1 ? 5 : 10;
		if (status2 == PlayerDataClass.Status2.MOVE_WALL_HIT)
		{
			currentTwistAngle = 0;
			twistTrue = 0.0f;
			// On a wall hit both pitch values jump to 90 - |foot_norm.y| * 90 + 15: 15 on flat
			// floor, 60 when normal y is 0.5.
			footNormalTrue = currentBarrelAngle = 90 - Mathf.Abs(foot_norm.y) * 90 + 15;
		}
		if (currentBarrelAngle != footNormalTrue)
		{
			if (!(currentBarrelAngle >= footNormalTrue))
			{
				currentBarrelAngle += _twistDamping;
				if (!(currentBarrelAngle <= footNormalTrue))
				{
					currentBarrelAngle = footNormalTrue;
				}
			}
			else
			{
				currentBarrelAngle -= _twistDamping;
				if (!(currentBarrelAngle >= footNormalTrue))
				{
					currentBarrelAngle = footNormalTrue;
				}
			}
		}
		pTf.Rotate(Vector3.right * currentBarrelAngle);
		Quaternion _quat;
		if (status2 <= PlayerDataClass.Status2.SIT_SLIDE)
		{
			// Roll target from the z Euler angle of the rotation taking up onto the floor normal,
			// mirrored when heading toward -z and wrapped into -180..180; airborne states use 0.
			_quat = Quaternion.FromToRotation(pTf.up, foot_norm);
			twistTrue = dir0.z <= 0 ? -_quat.eulerAngles.z : _quat.eulerAngles.z;
			if (!(twistTrue <= 180))
			{
				twistTrue -= 360;
			}
			if (!(twistTrue >= -180))
			{
				twistTrue += 360;
			}
		}
		else
		{
			twistTrue = 0.0f;
		}
		if (currentTwistAngle != twistTrue)
		{
			if (!(currentTwistAngle >= twistTrue))
			{
				currentTwistAngle += 1;
				if (!(currentTwistAngle <= twistTrue))
				{
					currentTwistAngle = twistTrue;
				}
			}
			else
			{
				currentTwistAngle -= 1;
				if (!(currentTwistAngle >= twistTrue))
				{
					currentTwistAngle = twistTrue;
				}
			}
		}
		pTf.Rotate(Vector3.forward * currentTwistAngle);
		coord[0].LOffset = pTf.position;
		float _180;
		_180 = stance == 0 ? 0 : 180;
		float _cuber;
		_cuber = 0;
		float _cuberx;
		_cuberx = 0;
		if (status2 >= PlayerDataClass.Status2.JUMP_ROTATE)
		{
			// Trick pivot: yaw from koshi_dir_xz minus 90 degrees (mirrored in goofy), pitch from
			// koshi_dir_yz, on top of the stance's 0 or 180 roll. A 0.1 offset from the pitch
			// keeps the pivot centred.
			_cuberx = Mathf.Atan2(koshi_dir_xz.z, koshi_dir_xz.x) * Mathf.Rad2Deg - 90;
			_cuber = -Mathf.Atan2(koshi_dir_yz.z, koshi_dir_yz.y) * Mathf.Rad2Deg;
			if (stance != 0)
			{
				_cuberx = -_cuberx;
			}
			rootControl.localRotation = Quaternion.Euler(0, _cuber, _180 + _cuberx);
			float _ax;
			Vector3 _cubes;
			_ax = -(Mathf.Sin(_cuber * Mathf.Deg2Rad) * 0.1f);
			_cubes = rootControl.localPosition;
			_cubes.x = _ax;
			rootControl.localPosition = _cubes;
			float _az;
			_az = -(Mathf.Cos(_cuber * Mathf.Deg2Rad) * 0.1f - 0.1f);
			_cubes = rootControl.localPosition;
			_cubes.z = _az;
			rootControl.localPosition = _cubes;
			isChildTransformChanged = true;
		}
		else
		{
			rootControl.localRotation = Quaternion.Euler(0, 0, _180);
			Vector3 _local_pos;
			_local_pos = rootControl.localPosition;
			_local_pos.x = 0;
			rootControl.localPosition = _local_pos;
			_local_pos = rootControl.localPosition;
			_local_pos.z = 0;
			rootControl.localPosition = _local_pos;
			isChildTransformChanged = false;
		}
		if (pshadow)
		{
			float _cubeyf;
			_cubeyf = pTf.position.y - foot_pos0;
			// More than 5 units above the floor the shadow sits on the hit point, aligned to the
			// floor normal and lifted 0.5; otherwise it is moved to y -9999.
			if (!(_cubeyf <= 5))
			{
				pshadow.localRotation = Quaternion.Euler(0, pTf.localEulerAngles.y + _cuberx, 0);
				pshadow.position = foot_coord;
				pshadow.rotation = Quaternion.FromToRotation(pshadow.up, foot_norm) * pshadow.rotation;
				pshadow.position = pshadow.position + foot_norm * 0.5f;
			}
			else
			{
				Vector3 _shadow_pos;
				_shadow_pos = pshadow.position;
				_shadow_pos.y = -9999;
				pshadow.position = _shadow_pos;
			}
		}
		// AI riders behind the main camera (negative dot with its forward) have their model hidden
		// and shown again when in front; the results pose is never hidden.
		if (control_no != GAME.user)
		{
			float _theta;
			GameObject _cm;
			Vector3 _vv;
			_cm = GameObject.Find("Main Camera");
			_vv = pTf.position - _cm.transform.position;
			_vv.Normalize();
			_theta = VEC_DotProduct(_vv, _cm.transform.forward);
			if (!(_theta >= 0))
			{
				if (!AiPlayerIsHidden)
				{
					if (status2 != PlayerDataClass.Status2.COMMENDATION)
					{
						ToggleVisibility(stance != 0 ? goofy_name : reg_name);
						AiPlayerIsHidden = true;
					}
				}
			}
			else
			{
				if (AiPlayerIsHidden)
				{
					ToggleVisibility(stance != 0 ? goofy_name : reg_name);
					AiPlayerIsHidden = false;
				}
			}
		}
	}

	/// <summary>
	/// Hidden AI riders are hit with a chance set by ai_level: false when Range(0,1000) is a
	/// multiple of 2 * level, so level 1 misses 50 percent and level 3 about 16.7 percent; level 0
	/// or below counts as 1. Everyone else always returns true.
	/// </summary>
	public virtual bool getRandomHit()
	{
		if (control_no != GAME.user && AiPlayerIsHidden)
		{
			int _aik;
			_aik = ai_level;
			if (_aik <= 0)
			{
				_aik = 1;
			}
			return UnityEngine.Random.Range(0, 1000) % (_aik * 2) != 0;
		}
		return true;
	}

	/// <summary>
	/// Initial placement: finds the floor, snaps to it and sets pitch straight to the slope's angle
	/// without smoothing.
	/// </summary>
	public virtual void positionStart()
	{
		field_coli();
		update_foot_pos();
		footNormalTrue = 90 - Mathf.Abs(foot_norm.y) * 90 + 15;
		pTf.Rotate(Vector3.right * footNormalTrue);
		currentBarrelAngle = footNormalTrue;
	}

	public virtual void docoli()
	{
		field_coli();
	}

	public virtual void doupdate()
	{
		charUpdate();
		player_motion.exec();
	}

	public virtual Vector3 getSpeed()
	{
		return speed0;
	}

	public virtual float getSpeedMag()
	{
		return speed0.magnitude;
	}

	public virtual PlayerDataClass.Status2 getcstatus2()
	{
		return status2;
	}

	public virtual bool getflag1000t()
	{
		return f1000t;
	}

	public virtual bool getFlagFog()
	{
		return ffog;
	}

	public virtual bool getFlagParachute()
	{
		return fparachute;
	}

	public virtual bool getFlagInvisible()
	{
		return finvisible;
	}

	public virtual bool getFlagSleep()
	{
		return fsleep;
	}

	public virtual bool getFlag_nitro()
	{
		return fnitro;
	}

	public virtual bool getFlag_turbo()
	{
		return fturbo;
	}

	public virtual bool getFlag_power_up()
	{
		return fpower_up;
	}

	public virtual bool getFlag_shot_target()
	{
		return fshot_target;
	}

	public virtual Vector3 getActDir()
	{
		return act_dir0;
	}

	public virtual float getActScale()
	{
		return act_scale0;
	}

	public virtual Vector3 getScale()
	{
		return pTf.localScale;
	}

	public virtual PlayerDataClass.Status getcstatus()
	{
		return status;
	}

	public virtual PlayerDataClass.FootAttrib getFootAttb()
	{
		return foot_attb;
	}

	public virtual float getFootPos()
	{
		return foot_pos0;
	}

	public virtual int getCharId()
	{
		return char_id;
	}

	public virtual Vector3 getPos()
	{
		return pTf.position;
	}

	public virtual int getControlNo()
	{
		return control_no;
	}

	public virtual Quaternion getRotation()
	{
		return pTf.rotation;
	}

	public virtual Vector3 getDir()
	{
		return dir0;
	}

	public virtual int getShotCount()
	{
		return shot_count;
	}

	public virtual bool getFlagPengies()
	{
		return fpengies;
	}

	public virtual bool getshot_reflect()
	{
		return fshot_reflect;
	}

	public virtual bool getshot_dodge()
	{
		return fshot_dodge;
	}

	public virtual float getcoli_size()
	{
		return coli_size;
	}

	public virtual int getStance()
	{
		return stance;
	}

	public virtual int getDodging()
	{
		return fdodging;
	}

	public virtual bool getFlag_quick_turn()
	{
		return fquick_turn;
	}

	public virtual Vector3 getFootNorm()
	{
		return foot_norm;
	}

	public virtual int getRival()
	{
		return (int)player_data.rival;
	}

	public virtual float getStatusTime()
	{
		return status_time;
	}

	public virtual void setScale(Vector3 _v)
	{
		pTf.localScale = _v;
	}

	/// <summary>
	/// True on GOAL or HERI floor only with a positive lap rule and the final lap reached: rule_lap
	/// 3 needs cp_lap 2 or more; rule_lap 0 gives false.
	/// </summary>
	public virtual bool check_goal(int rule_lap, int cp_lap)
	{
		bool _calc_val;
		_calc_val = foot_attb == PlayerDataClass.FootAttrib.GOAL;
		if (!_calc_val)
		{
			_calc_val = foot_attb == PlayerDataClass.FootAttrib.HERI;
		}
		if (_calc_val)
		{
			_calc_val = rule_lap > 0;
			if (rule_lap > 0)
			{
				_calc_val = cp_lap >= rule_lap - 1;
			}
		}
		return _calc_val;
	}

	/// <summary>
	/// True on HERI floor, on GOAL floor when rule_auto is set, or while already in AROUND on the
	/// board.
	/// </summary>
	public virtual bool check_around(bool rule_auto)
	{
		bool _calc_val;
		_calc_val = foot_attb == PlayerDataClass.FootAttrib.HERI;
		if (!_calc_val)
		{
			_calc_val = foot_attb == PlayerDataClass.FootAttrib.GOAL;
			if (_calc_val)
			{
				_calc_val = rule_auto;
			}
		}
		if (!_calc_val)
		{
			_calc_val = status2 == PlayerDataClass.Status2.AROUND;
			if (_calc_val)
			{
				_calc_val = status == PlayerDataClass.Status.MOVE;
			}
		}
		return _calc_val;
	}

	public virtual bool check_comeback()
	{
		bool _calc_val;
		_calc_val = status2 == PlayerDataClass.Status2.COMEBACK;
		if (_calc_val)
		{
			_calc_val = status == PlayerDataClass.Status.MOVE;
		}
		return _calc_val;
	}

	public virtual bool check_around2()
	{
		bool _calc_val;
		_calc_val = status2 == PlayerDataClass.Status2.AROUND;
		if (_calc_val)
		{
			_calc_val = status == PlayerDataClass.Status.MOVE;
		}
		return _calc_val;
	}

	/// <summary>
	/// Items are accepted in board states up to JUMP_FBLOW_LANDING in enum order, or while walking.
	/// </summary>
	public virtual bool canRecieveItem()
	{
		bool _calc_val;
		_calc_val = status2 <= PlayerDataClass.Status2.JUMP_FBLOW_LANDING;
		if (!_calc_val)
		{
			_calc_val = !(status == PlayerDataClass.Status.MOVE);
		}
		return _calc_val;
	}

	/// <summary>
	/// True only over OB or TAKI floor after field_coli() has declared course-out.
	/// </summary>
	public virtual bool check_foot_obtaki()
	{
		bool _calc_val;
		_calc_val = foot_attb == PlayerDataClass.FootAttrib.OB;
		if (!_calc_val)
		{
			_calc_val = foot_attb == PlayerDataClass.FootAttrib.TAKI;
		}
		if (_calc_val)
		{
			_calc_val = isCourseOut;
		}
		return _calc_val;
	}
}

/*
 * Drives a rider's animation from the motion flags held by PlayerControl, using Unity's legacy
 * Animation component. Awake maps each motion index to a clip name. init then finds the two
 * character models and gives each clip its layer, wrap mode and speed. Each exec call reads the
 * controller's motion_state array and, index by index, runs a helper that compares the requested
 * flag with this component's own motion_playing flag to start, hold, rewind or end the clip on the
 * model mIx selects. isLooping and fallTime carry state between helpers across calls, while
 * SetKoshi and switch_stance supply the pad direction, status and model swap that exec uses.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Calls must go Awake, then init, then exec, because init fills the arrays Awake allocates and
/// exec reads the clips init registers.
/// </summary>
[Serializable]
public class PlayerMotion : MonoBehaviour
{
	/// <summary>
	/// Awake overwrites this with the PlayerControl on the same GameObject. It supplies the
	/// character id, the motion_state flags, the pad-buffer flush and the hidden flag read by
	/// IsMotion.
	/// </summary>
	public PlayerControl playerController;

	/// <summary>
	/// Records which motions this component has already started. Comparing it with motion_state is
	/// how each helper tells a new request (state true, playing false) from one in progress, or
	/// from one that has just ended (state false, playing true).
	/// </summary>
	private bool[] motion_playing;

	private bool[] motion_started;

	/// <summary>
	/// Clip name for each motion index, filled in Awake.
	/// </summary>
	private string[] motion_names;

	/// <summary>
	/// Refreshed from playerController at the start of each exec. Arrays are references, so this is
	/// the controller's own array, and exec's writes to indices 52 and 53 are seen by the
	/// controller too.
	/// </summary>
	private bool[] motion_state;

	public string stanceAnim;

	/// <summary>
	/// Index into pAni and pModel of the model being animated. It only takes the values 0 or 1 and
	/// is flipped by exec after switch_stance.
	/// </summary>
	public int mIx;

	public Vector3 koshi_dir_xz;

	public Vector3 koshi_dir_yz;

	public Vector3 padDir;

	/// <summary>
	/// Set by switch_stance and cleared by the next exec once it has swapped models.
	/// </summary>
	public bool landSwitch;

	private int char_id;

	/// <summary>
	/// Clip time jump_fall had reached when its flag dropped. checkCrossFadeLand reads it to choose
	/// a start time, then resets it to 0.
	/// </summary>
	private float fallTime;

	/// <summary>
	/// Motion index of the looping clip last started, or -1 for none. While it is 0 or more,
	/// several helpers stop the whole active animation before starting their own clip.
	/// </summary>
	private int isLooping;

	/// <summary>
	/// One Animation per model, filled by init. Both end up holding the same clip set, so a clip
	/// name works on either.
	/// </summary>
	private Animation[] pAni;

	private GameObject[] pModel;

	private PlayerDataClass.Status2 status2;

	private PlayerDataClass.Status2 pstatus2;

	/// <summary>
	/// Only raises the flag. The model swap itself is done at the start of the next exec.
	/// </summary>
	public virtual void  switch_stance()
	{
		landSwitch = true;
	}

	/// <summary>
	/// Stores inputs for the next exec. padDir and status2 decide the slide pose in FadeSlide, and
	/// status2 also picks which goofy transition exec requests on a stance switch.
	/// </summary>
	public virtual void  SetKoshi(Vector3 pad_dir, Vector3 _koshi_dir_xz, Vector3 _koshi_dir_yz, PlayerDataClass.Status2 _status2, PlayerDataClass.Status2 _pstatus2)
	{
		padDir = pad_dir;
		koshi_dir_xz = _koshi_dir_xz;
		koshi_dir_yz = _koshi_dir_yz;
		status2 = _status2;
		pstatus2 = _pstatus2;
	}

	public virtual void  SetPadDir()
	{
	}

	/// <summary>
	/// isLooping starts at -1 so no helper treats a loop as running before any clip has played.
	/// </summary>
	public PlayerMotion()
	{
		stanceAnim = "ride";
		isLooping = -1;
	}

	/// <summary>
	/// Allocates the 86-slot tables and the two model slots and links the controller. The same
	/// index selects an entry in motion_names, motion_playing and motion_state.
	/// </summary>
	public virtual void  Awake()
	{
		motion_playing = new bool[86];
		motion_started = new bool[86];
		motion_names = new string[86];
		playerController = (gameObject.GetComponent("PlayerControl") as PlayerControl);
		pAni = new Animation[2];
		pModel = new GameObject[2];
		checked
		{
			int i;
			for (i = 0; i < 86; ++i)
			{
				motion_playing[i] = false;
				motion_names[i] = string.Empty;
				motion_started[i] = false;
			}
		}
		koshi_dir_xz = Vector3.zero;
		koshi_dir_yz = Vector3.zero;
		fallTime = 0;
		// Index-to-name table. Indices 42 and 43 share the dodge clip, so either request plays the
		// same clip.
		motion_names[0] = "crouch";
		motion_names[1] = "spin_left_trick";
		motion_names[2] = "spin_right_trick";
		motion_names[3] = "front_flip";
		motion_names[4] = "back_flip";
		motion_names[5] = "glove_tric_3";
		motion_names[6] = "glove_tric_4";
		motion_names[7] = "glove_tric_1";
		motion_names[8] = "glove_tric_2";
		motion_names[9] = "landing";
		motion_names[11] = "toe_edge_slide";
		motion_names[10] = "heel_edge_slide";
		motion_names[12] = "jump_peak";
		motion_names[13] = "roll_front";
		motion_names[14] = "roll_back";
		motion_names[15] = "jump_fall";
		motion_names[16] = "ride";
		motion_names[17] = "heel_stop";
		motion_names[18] = "toe_stop";
		motion_names[19] = "hit_wall";
		motion_names[20] = "blow_off_rise";
		motion_names[22] = "toe_edge_slide_loop";
		motion_names[21] = "heel_edge_slide_loop";
		motion_names[23] = "sleep";
		motion_names[24] = "sleep_slide";
		motion_names[25] = "blow_off_peak";
		motion_names[26] = "blow_off_fall";
		motion_names[27] = "blow_off_land";
		motion_names[28] = "blow_off_up";
		motion_names[29] = "rotate_left";
		motion_names[30] = "rotate_right";
		motion_names[31] = "press";
		motion_names[32] = "press_slide";
		motion_names[33] = "eshock";
		motion_names[34] = "eshock_slide";
		motion_names[35] = "freeze";
		motion_names[36] = "freeze_slide";
		motion_names[37] = "damage_front";
		motion_names[38] = "damage_back";
		motion_names[39] = "damage_front2";
		motion_names[40] = "damage_back2";
		motion_names[41] = "sit_jump";
		motion_names[42] = "dodge";
		motion_names[43] = "dodge";
		motion_names[45] = "damage_fall";
		motion_names[46] = "start";
		motion_names[47] = "shoot";
		motion_names[48] = "ride_slow";
		motion_names[49] = "special_tric";
		motion_names[50] = "unique_tric";
		motion_names[51] = "dash";
		motion_names[52] = "sit_slide_goofy";
		motion_names[53] = "ride_goofy";
		motion_names[54] = "landing_goofy";
		motion_names[55] = "wall_hit_slide";
		motion_names[56] = "sit_slide";
		motion_names[57] = "win";
		motion_names[58] = "draw";
		motion_names[59] = "lose";
		motion_names[60] = "place1";
		motion_names[61] = "place2";
		motion_names[62] = "place3";
		motion_names[63] = "place4";
		motion_names[64] = "glove_triclp_3";
		motion_names[65] = "glove_triclp_4";
		motion_names[66] = "glove_triclp_1";
		motion_names[67] = "glove_triclp_2";
		motion_names[68] = "roll_front_slide";
		motion_names[69] = "roll_back_slide";
		motion_names[70] = "rail_front";
		motion_names[71] = "rail_heel";
		motion_names[72] = "rail_toe";
	}

	/// <summary>
	/// Finds the two child models by a name built from the character id; for example, id 3 gives
	/// "03a" and "03ar". It then fills both Animation slots and configures their clips.
	/// </summary>
	public virtual void  init()
	{
		char_id = playerController.getCharId();
		pModel[0] = transform.Find("0" + char_id + "a").gameObject;
		pModel[1] = transform.Find("0" + char_id + "ar").gameObject;
		pAni[0] = pModel[0].animation;
		pAni[1] = pModel[1].animation;
		// Once is the default for every clip; the per-clip settings below override it.
		pAni[0].wrapMode = WrapMode.Once;
		pAni[1].wrapMode = WrapMode.Once;
		GameDefine gameDefine = GameObject.Find("/level").GetComponent(typeof(GameDefine)) as GameDefine;
		checked
		{
			// Extra clips from the level's GameDefine are added to the first model only for ids
			// below CHR_MXX. The copy loop below then passes them on to the second model.
			if (char_id < GameDefine.CHR_MXX)
			{
				int _j = 0;
				AnimationClip[] animClipsHU = gameDefine.animClipsHU;
				int num = animClipsHU.Length;
				for (; _j < num; ++_j)
				{
					pAni[0].AddClip(animClipsHU[_j], animClipsHU[_j].name);
				}
			}
			// Copies each clip state of model 0 into model 1 under the same name, so a motion
			// index resolves to a clip on whichever model mIx selects.
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(pAni[0]);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				AnimationState animationState = current as AnimationState;
				UnityRuntimeServices.Update(enumerator, current);
				pAni[1].AddClip(animationState.clip, animationState.name);
			}
			AnimationState animationState2 = null;
			int j;
			// Configures each clip on both models. A name a model lacks gives null, and Unity's
			// object check skips it. In the legacy Animation blend, higher layers take weight
			// first, so roll, press and hit clips on layer 100 override landing on 10, tricks on
			// 2, and riding and edge slides on 1.
			for (j = 0; j < 2; ++j)
			{
				AnimationState animationState3 = pAni[j]["jump_peak"];
				if (animationState3)
				{
					animationState3.layer = 2;
					animationState3.wrapMode = WrapMode.Once;
				}
				AnimationState animationState4 = pAni[j]["jump_fall"];
				if (animationState4)
				{
					animationState4.layer = 2;
					animationState4.wrapMode = WrapMode.Once;
				}
				AnimationState animationState5 = pAni[j]["crouch"];
				if (animationState5)
				{
					// ClampForever holds crouch on its last frame for as long as its flag stays
					// set; speed 2 reaches that frame in half the clip's length.
					animationState5.wrapMode = WrapMode.ClampForever;
					animationState5.speed = 2;
					animationState5.layer = 2;
				}
				AnimationState animationState6 = pAni[j]["spin_right_trick"];
				if (animationState6)
				{
					// Tricks clamp on their last frame instead of ending, so KillFadeIn can later
					// reverse them from a known time.
					animationState6.wrapMode = WrapMode.ClampForever;
					animationState6.layer = 2;
				}
				AnimationState animationState7 = pAni[j]["spin_left_trick"];
				if (animationState7)
				{
					animationState7.wrapMode = WrapMode.ClampForever;
					animationState7.layer = 2;
				}
				AnimationState animationState8 = pAni[j]["back_flip"];
				if (animationState8)
				{
					animationState8.wrapMode = WrapMode.ClampForever;
					animationState8.layer = 2;
				}
				AnimationState animationState9 = pAni[j]["front_flip"];
				if (animationState9)
				{
					animationState9.wrapMode = WrapMode.ClampForever;
					animationState9.layer = 2;
				}
				AnimationState animationState10 = pAni[j]["glove_tric_1"];
				if (animationState10)
				{
					animationState10.wrapMode = WrapMode.ClampForever;
					animationState10.layer = 2;
				}
				AnimationState animationState11 = pAni[j]["glove_tric_2"];
				if (animationState11)
				{
					animationState11.wrapMode = WrapMode.ClampForever;
					animationState11.layer = 2;
				}
				animationState10 = pAni[j]["glove_tric_3"];
				if (animationState10)
				{
					animationState10.wrapMode = WrapMode.ClampForever;
					animationState10.layer = 2;
				}
				animationState10 = pAni[j]["glove_tric_4"];
				if (animationState10)
				{
					animationState10.wrapMode = WrapMode.ClampForever;
					animationState10.layer = 2;
				}
				// These loops are what FadeInToLoopAndOut switches to once the matching glove_tric
				// clip has reached its end.
				animationState2 = pAni[j]["glove_triclp_1"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["glove_triclp_2"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["glove_triclp_3"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["glove_triclp_4"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["roll_front_slide"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["shoot"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["roll_back_slide"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["sit_slide_goofy"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
					// A negative speed plays the clip from its end back to its start. checkToGoofy
					// starts it at its length and treats time 0 as done.
					animationState2.speed = -1.5f;
				}
				animationState2 = pAni[j]["wall_hit_slide"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 2;
					animationState2.speed = 1;
				}
				animationState2 = pAni[j]["sit_slide"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 2;
					animationState2.speed = 1;
				}
				animationState2 = pAni[j]["rail_front"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
					animationState2.speed = 1;
				}
				animationState2 = pAni[j]["rail_heel"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
					animationState2.speed = 1;
				}
				animationState2 = pAni[j]["place1"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
					animationState2.speed = 1;
				}
				animationState2 = pAni[j]["place2"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["place3"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["place4"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["rail_toe"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["ride_goofy"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
					// Same reversed playback as sit_slide_goofy; checkToGoofy handles both.
					animationState2.speed = -1.5f;
				}
				animationState2 = pAni[j]["win"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["draw"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["lose"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["landing_goofy"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 2;
				}
				AnimationState animationState12 = pAni[j]["landing"];
				if (animationState12)
				{
					animationState12.wrapMode = WrapMode.Once;
					// Landing sits on layer 10, above tricks and riding but below the layer-100
					// hit and roll clips.
					animationState12.layer = 10;
				}
				AnimationState animationState13 = pAni[j]["toe_edge_slide"];
				if (animationState13)
				{
					animationState13.wrapMode = WrapMode.Once;
					animationState13.layer = 1;
				}
				AnimationState animationState14 = pAni[j]["heel_edge_slide"];
				if (animationState14)
				{
					animationState14.wrapMode = WrapMode.Once;
					animationState14.layer = 1;
				}
				AnimationState animationState15 = pAni[j]["toe_stop"];
				if (animationState15)
				{
					animationState15.wrapMode = WrapMode.ClampForever;
					animationState15.layer = 1;
				}
				animationState15 = pAni[j]["heel_stop"];
				if (animationState15)
				{
					animationState15.wrapMode = WrapMode.ClampForever;
					animationState15.layer = 1;
				}
				AnimationState animationState16 = pAni[j]["roll_front"];
				if (animationState16)
				{
					animationState16.wrapMode = WrapMode.Once;
					// Layer 100 gives rolls priority over every lower-layer clip playing at the
					// same time.
					animationState16.layer = 100;
				}
				AnimationState animationState17 = pAni[j]["roll_back"];
				if (animationState17)
				{
					animationState17.wrapMode = WrapMode.Once;
					animationState17.layer = 100;
				}
				animationState2 = pAni[j]["dash"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 1;
				}
				animationState2 = pAni[j]["toe_edge_slide_loop"];
				if (animationState2)
				{
					// FadeSlide cross-fades to these edge-slide loops when the sideways input
					// passes 0.99 either way.
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 1;
				}
				animationState2 = pAni[j]["heel_edge_slide_loop"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 1;
				}
				animationState2 = pAni[j]["press"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["press_slide"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["hit_wall"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["hit_mine"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["hit_mine_peak"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["hit_mine_fall"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["hit_mine_land"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["hit_get_up"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["sleep"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["confusion"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 100;
				}
				animationState2 = pAni[j]["dodge"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["sit_jump"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["damage_fall"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["start"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.ClampForever;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["special_tric"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["unique_tric"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Once;
					animationState2.layer = 2;
				}
				animationState2 = pAni[j]["ride"];
				if (animationState2)
				{
					// checkCrossFade records loop clips such as ride in isLooping when they start,
					// and stops them outright when their flag clears.
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 1;
				}
				animationState2 = pAni[j]["ride_slow"];
				if (animationState2)
				{
					animationState2.wrapMode = WrapMode.Loop;
					animationState2.layer = 1;
				}
			}
		}
	}

	/// <summary>
	/// The helpers run in a fixed order. Most start clips with PlayMode.StopAll, which fades out
	/// the other clips, so a motion handled later in this sequence replaces one started earlier in
	/// the same call.
	/// </summary>
	public virtual void  exec()
	{
		motion_state = playerController.motion_state;
		checked
		{
			if (landSwitch)
			{
				// Stops the model that is about to become active, so it starts from a clear state.
				pAni[(mIx + 1) % 2].Stop();
				// Clearing the playing flag makes checkCrossFadeLand restart landing_goofy on the
				// new model if that landing is still requested.
				if (motion_state[54])
				{
					motion_playing[54] = false;
				}
				// Requests the goofy transition that matches the status (52 sit_slide_goofy, 53
				// ride_goofy) by writing into the controller's own array.
				if (status2 == PlayerDataClass.Status2.SIT_SLIDE)
				{
					motion_state[52] = true;
				}
				else if (status2 == PlayerDataClass.Status2.SLIDE)
				{
					motion_state[53] = true;
				}
				// 0 becomes 1 and 1 becomes 0.
				mIx = (mIx + 1) % 2;
				landSwitch = false;
			}
		}
		// Edge-slide posing and the ride clips are skipped while ride_goofy is requested or still
		// running, so FadeSlide's Stop and cross-fades are not applied during it.
		if (!motion_state[53] && !motion_playing[53])
		{
			this.FadeSlide();
			this.checkCrossFade(16, true);
			this.checkCrossFade(48, true);
		}
		this.checkCrossFade(23, true);
		// Likewise, crouch and sit_slide wait while sit_slide_goofy is requested or running.
		if (!motion_state[52] && !motion_playing[52])
		{
			this.checkCrossFade(0, false);
			this.checkCrossFade(56, true);
		}
		// KillFadeIn runs before FadeInAndOut and FadeInToLoopAndOut. Those start tricks 1 to 8
		// but never clear their playing flags, so KillFadeIn is what ends them. For example, index
		// 3 (front_flip) reverses at 1.5 times normal speed from at most 0.5 s.
		this.KillFadeIn(1, -2, 0.66666f);
		this.KillFadeIn(2, -2, 0.66666f);
		this.KillFadeIn(3, -1.5f, 0.4999999f);
		this.KillFadeIn(4, -1.5f, 0.3666666f);
		// A from of 0 makes KillFadeIn rewind the glove tricks from their full clip length.
		this.KillFadeIn(5, -1.5f, 0);
		this.KillFadeIn(6, -1.5f, 0);
		this.KillFadeIn(7, -1.5f, 0);
		this.KillFadeIn(8, -1.5f, 0);
		this.KillFadeIn(17, -2, 0.8333333f);
		this.KillFadeIn(18, -2, 0.8333333f);
		this.FadeInAndOut(1);
		this.FadeInAndOut(2);
		this.FadeInAndOut(3);
		this.FadeInAndOut(4);
		// Each glove trick hands over to its loop clip once the trick reaches its end: 5 to 64, 6
		// to 65, 7 to 66, 8 to 67.
		this.FadeInToLoopAndOut(5, 64);
		this.FadeInToLoopAndOut(6, 65);
		this.FadeInToLoopAndOut(7, 66);
		this.FadeInToLoopAndOut(8, 67);
		this.checkCrossFade(42, false);
		this.QuickPlay(41, 0.05f);
		this.checkToGoofy(53);
		this.checkToGoofy(52);
		this.checkCrossFade(45, false);
		this.ForcePlay(46);
		this.ForcePlay(47);
		this.QuickPlay(51, 0.05f);
		this.QuickPlay(12, 0.2f);
		this.QuickPlay(60, 0.05f);
		this.QuickPlay(61, 0.05f);
		this.QuickPlay(62, 0.05f);
		this.QuickPlay(63, 0.05f);
		this.checkCrossFade(13, false);
		this.checkCrossFade(14, false);
		this.checkCrossFade(68, false);
		this.checkCrossFade(69, false);
		this.checkCrossFade(20, false);
		this.checkCrossFade(26, false);
		this.checkCrossFade(17, false);
		this.checkCrossFade(18, false);
		// With suppressRide true, ride_slow is not played when these clips end; with false it is.
		this.WaitForEnd(49, false, true, 0.1f);
		this.WaitForEnd(50, false, true, 0.1f);
		this.WaitForEnd(19, false, false, 0.1f);
		this.WaitForEnd(25, false, true, 0.1f);
		this.WaitForEnd(27, false, true, 0.1f);
		this.WaitForEnd(28, false, false, 0.1f);
		this.WaitForEnd(24, false, false, 0.1f);
		this.WaitForEnd(29, false, false, 0.1f);
		this.WaitForEnd(30, false, false, 0.1f);
		this.WaitForEnd(31, false, false, 0.1f);
		this.checkCrossFade(32, false);
		this.checkCrossFade(33, false);
		this.checkCrossFade(34, false);
		this.checkCrossFade(35, false);
		this.checkCrossFade(36, false);
		this.WaitForEnd(55, false, false, 0);
		this.checkCrossFade(37, false);
		this.checkCrossFade(38, false);
		this.checkCrossFade(39, false);
		this.checkCrossFade(40, false);
		this.checkCrossFade(47, false);
		// Rail clips hold while requested and jump back to the given time whenever they reach
		// their end: 1 s for rail_front and 0.7 s for the heel and toe rails.
		this.checkCrossFadeLoopFrom(70, false, 1);
		this.checkCrossFadeLoopFrom(71, false, 0.7f);
		this.checkCrossFadeLoopFrom(72, false, 0.7f);
		// Fall is handled before the two landings, so a fallTime recorded when the fall ends is
		// seen by checkCrossFadeLand in the same call.
		this.checkCrossFadeFall(15);
		this.checkCrossFadeLand(9);
		this.checkCrossFadeLand(54);
		this.checkCrossFade(57, false);
		this.checkCrossFade(58, false);
		this.checkCrossFade(59, false);
	}

	/// <summary>
	/// Stops both models, not just the active one.
	/// </summary>
	public virtual void  StopAll()
	{
		pAni[0].Stop();
		pAni[1].Stop();
	}

	/// <summary>
	/// Plays a clip by index on the active model directly, without touching motion_playing or
	/// isLooping, so the next exec still judges that motion by its old flags.
	/// </summary>
	public virtual void  SetMotion(int mn)
	{
		pAni[mIx].Stop();
		pAni[mIx].Play(motion_names[mn]);
	}

	/// <summary>
	/// Plays the clip with Play, without a blend, once per rising edge of its flag. When the flag
	/// drops it only clears the playing record and leaves the clip running. A missing clip leaves
	/// motion_playing false, so the start is retried on each call.
	/// </summary>
	private void  ForcePlay(int _i)
	{
		string text = motion_names[_i];
		if (motion_state[_i])
		{
			if (!motion_playing[_i] && pAni[mIx][text])
			{
				pAni[mIx].Play(text);
				motion_playing[_i] = true;
			}
		}
		else if (motion_playing[_i])
		{
			motion_playing[_i] = false;
		}
	}

	/// <summary>
	/// Like checkCrossFade but with a 0.01 s blend. When the flag drops, it saves how far the clip
	/// got in fallTime instead of fading the clip out.
	/// </summary>
	private void  checkCrossFadeFall(int _i)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (motion_state[_i])
		{
			if (!motion_playing[_i])
			{
				animationState = pAni[mIx][text];
				if (animationState)
				{
					animationState.time = 0;
					animationState.weight = 1;
					animationState.speed = 1;
					animationState.enabled = true;
					pAni[mIx].CrossFade(text, 0.01f, PlayMode.StopAll);
					motion_playing[_i] = true;
				}
			}
			return;
		}
		if (motion_playing[_i])
		{
			animationState = pAni[mIx][text];
			motion_playing[_i] = false;
			fallTime = animationState.time;
		}
	}

	/// <summary>
	/// Starts a landing clip on its rising edge. If a fall was recorded (fallTime above 0) it plays
	/// from 0; otherwise it skips the first 0.17 s. fallTime is cleared on every call while the
	/// landing flag stays set, so a stored fall time is used by at most one landing start.
	/// </summary>
	private void  checkCrossFadeLand(int _i)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (motion_state[_i])
		{
			if (!motion_playing[_i])
			{
				animationState = pAni[mIx][text];
				if (animationState)
				{
					if (!(fallTime <= 0))
					{
						animationState.time = 0;
					}
					else
					{
						animationState.time = 0.17f;
					}
					animationState.weight = 1;
					animationState.speed = 1;
					animationState.enabled = true;
					pAni[mIx].CrossFade(text, 0.1f, PlayMode.StopAll);
					motion_playing[_i] = true;
				}
			}
			fallTime = 0;
		}
		else if (motion_playing[_i])
		{
			animationState = pAni[mIx][text];
			motion_playing[_i] = false;
		}
	}

	/// <summary>
	/// On the rising edge it restarts the clip from 0 at full weight with a 0.2 s cross-fade. When
	/// the flag drops, a looping clip is stopped and isLooping cleared; a non-looping one is faded
	/// to weight 0 over 0.2 s if _bout is true, and otherwise left as it is. A clip the model lacks
	/// keeps motion_playing false, so the start is retried on each call.
	/// </summary>
	private void  checkCrossFade(int _i, bool _bout)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (motion_state[_i])
		{
			if (!motion_playing[_i])
			{
				animationState = pAni[mIx][text];
				if (animationState)
				{
					animationState.time = 0;
					animationState.weight = 1;
					animationState.speed = 1;
					animationState.enabled = true;
					pAni[mIx].CrossFade(text, 0.2f, PlayMode.StopAll);
					if (animationState.wrapMode == WrapMode.Loop)
					{
						isLooping = _i;
					}
					motion_playing[_i] = true;
				}
			}
			return;
		}
		if (motion_playing[_i])
		{
			animationState = pAni[mIx][text];
			if (animationState.wrapMode == WrapMode.Loop)
			{
				isLooping = -1;
				pAni[mIx].Stop(text);
			}
			else if (_bout)
			{
				pAni[mIx].Blend(text, 0, 0.2f);
			}
			motion_playing[_i] = false;
		}
	}

	/// <summary>
	/// Handles the same edges as checkCrossFade. In addition, while the flag stays set it sets the
	/// clip back to lfrom whenever its time reaches its length. For example, a 2 s clip that hits
	/// 2.0 with lfrom 0.7 resumes at 0.7, so the span from 0.7 to 2.0 repeats.
	/// </summary>
	private void  checkCrossFadeLoopFrom(int _i, bool _bout, float lfrom)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (motion_state[_i])
		{
			animationState = pAni[mIx][text];
			if (!motion_playing[_i])
			{
				if (animationState)
				{
					animationState.time = 0;
					animationState.weight = 1;
					animationState.speed = 1;
					animationState.enabled = true;
					pAni[mIx].CrossFade(text, 0.2f, PlayMode.StopAll);
					if (animationState.wrapMode == WrapMode.Loop)
					{
						isLooping = _i;
					}
					motion_playing[_i] = true;
				}
			}
			else if (animationState && !(animationState.time < animationState.length))
			{
				animationState.time = lfrom;
			}
			return;
		}
		if (motion_playing[_i])
		{
			animationState = pAni[mIx][text];
			if (animationState.wrapMode == WrapMode.Loop)
			{
				isLooping = -1;
				pAni[mIx].Stop(text);
			}
			else if (_bout)
			{
				pAni[mIx].Blend(text, 0, 0.2f);
			}
			motion_playing[_i] = false;
		}
	}

	/// <summary>
	/// Poses edge slides from the sideways pad input rather than playing them over time. num is
	/// padDir.x, negated when model 1 is active and negated again for the riderGoofy status. A
	/// positive num selects the heel clips and a negative one the toe clips.
	/// </summary>
	private void  FadeSlide()
	{
		float num = ((mIx != 0) ? (-padDir.x) : padDir.x);
		if (status2 == PlayerDataClass.Status2.riderGoofy)
		{
			num = (0 - num);
		}
		if (motion_state[10] || motion_state[11])
		{
			if (!(num <= 0))
			{
				string text = motion_names[10];
				string text2 = motion_names[21];
				AnimationState animationState = null;
				animationState = pAni[mIx][text];
				// Past 0.99, the heel loop is cross-faded in once and remembered in isLooping, so
				// later calls don't restart it.
				if (!(num <= 0.99f))
				{
					if (isLooping != 21)
					{
						pAni[mIx].CrossFade(text2);
						isLooping = 21;
					}
				}
				else
				{
					// At or below 0.99 the heel clip is scrubbed: its time is set to num times its
					// length, sampled once, then disabled, leaving a static pose. For example, num
					// 0.4 on a 1.5 s clip shows the frame at 0.6 s.
					isLooping = -1;
					pAni[mIx].Stop();
					animationState.time = num * animationState.length;
					animationState.weight = 1;
					animationState.enabled = true;
					pAni[mIx].Sample();
					animationState.enabled = false;
				}
				motion_playing[10] = true;
			}
			else
			{
				if (!(num >= 0))
				{
					string text3 = motion_names[11];
					string text4 = motion_names[22];
					AnimationState animationState2 = null;
					animationState2 = pAni[mIx][text3];
					// The toe side mirrors the heel logic using -num, so -0.4 samples the same
					// fraction of the toe clip.
					if (!(num >= -0.99f))
					{
						if (isLooping != 22)
						{
							pAni[mIx].CrossFade(text4);
							isLooping = 22;
						}
					}
					else
					{
						isLooping = -1;
						pAni[mIx].Stop();
						animationState2.time = (0 - num) * animationState2.length;
						animationState2.weight = 1;
						animationState2.enabled = true;
						pAni[mIx].Sample();
						animationState2.enabled = false;
						motion_playing[11] = true;
					}
					return;
				}
				// With no sideways input (num 0), the ride clip is cross-faded back in.
				pAni[mIx].CrossFade("ride", 0.2f, PlayMode.StopAll);
			}
		}
	}

	/// <summary>
	/// Ends a trick when its flag drops by playing the clip backwards at speed spd. The speed check
	/// skips clips already reversed. The start time num is from, or the clip length when from is 0
	/// or less; for example, the spin tricks reverse from at most 0.667 s at twice normal speed.
	/// motion_playing is cleared even when the clip is missing.
	/// </summary>
	private void KillFadeIn(int _i, float spd, float from)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (motion_state[_i] || !motion_playing[_i])
		{
			return;
		}
		checked
		{
			animationState = pAni[mIx][text];
			if (animationState && !(animationState.speed <= 0))
			{
				animationState.speed = spd;
				animationState.enabled = true;
				float num = ((!(from <= 0)) ? from : animationState.length);
				// If isLooping records any loop, such as a glove loop started by
				// FadeInToLoopAndOut, the whole animation is stopped and the trick's pose at num
				// is sampled before replaying it, so the reversal starts from that frame.
				if (isLooping >= 0)
				{
					pAni[mIx].Stop();
					animationState.time = num;
					pAni[mIx].Sample();
					pAni[mIx].Play(text, PlayMode.StopAll);
					isLooping = -1;
				}
				else
				{
					// Otherwise the time is only pulled back to num when it is past it, then the
					// clip is cross-faded in over 0.1 s.
					if (!(animationState.time <= num))
					{
						animationState.time = num;
					}
					pAni[mIx].CrossFade(text, 0.1f, PlayMode.StopAll);
				}
			}
			motion_playing[_i] = false;
		}
	}

	/// <summary>
	/// Starts the clip once on the rising edge of its flag with a 0.2 s cross-fade. It never clears
	/// motion_playing; that is left to KillFadeIn.
	/// </summary>
	private void  FadeInAndOut(int _i)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (!motion_state[_i] || motion_playing[_i])
		{
			return;
		}
		animationState = pAni[mIx][text];
		if (animationState)
		{
			animationState.time = 0;
			animationState.speed = 1;
			animationState.enabled = true;
			pAni[mIx].CrossFade(text, 0.2f, PlayMode.StopAll);
			motion_playing[_i] = true;
		}
	}

	/// <summary>
	/// Plays the intro clip on the rising edge. While the flag stays set and the intro has reached
	/// its length, it plays loop clip lp and records lp in isLooping. Like FadeInAndOut, it leaves
	/// the falling edge to KillFadeIn, whose isLooping branch then stops the loop.
	/// </summary>
	private void  FadeInToLoopAndOut(int _i, int lp)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (motion_state[_i])
		{
			if (!motion_playing[_i])
			{
				animationState = pAni[mIx][text];
				if (animationState)
				{
					animationState.time = 0;
					animationState.speed = 1;
					animationState.enabled = true;
					pAni[mIx].CrossFade(text, 0.2f, PlayMode.StopAll);
					motion_playing[_i] = true;
				}
			}
			else
			{
				animationState = pAni[mIx][text];
				if (!(animationState.time < animationState.length))
				{
					pAni[mIx].Play(motion_names[lp]);
					isLooping = lp;
				}
			}
		}
	}

	/// <summary>
	/// Plays a goofy transition backwards: it starts at the clip's length and, with the negative
	/// speed set in init, counts down to 0. It stops any recorded loop first, and restarts on a
	/// rising edge or when a running clip has reached time 0. Once the time reaches 0 or the active
	/// model stops playing, it clears the playing flag and has the controller flush its pad buffer.
	/// </summary>
	private void  checkToGoofy(int _i)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (motion_state[_i])
		{
			if (isLooping >= 0)
			{
				pAni[mIx].Stop();
				isLooping = -1;
			}
			animationState = pAni[mIx][text];
			if (animationState && (!motion_playing[_i] || animationState.time == 0))
			{
				animationState.time = animationState.length;
				animationState.enabled = true;
				pAni[mIx].CrossFade(text, 0.05f, PlayMode.StopAll);
				motion_playing[_i] = true;
			}
		}
		if (!motion_playing[_i])
		{
			return;
		}
		animationState = pAni[mIx][text];
		if (animationState.time <= 0 || !pAni[mIx].isPlaying)
		{
			motion_playing[_i] = false;
			playerController.flush_pad_buf();
		}
	}

	/// <summary>
	/// While the flag is set, it stops any recorded loop on every call, not just on the rising
	/// edge, then starts the clip from 0 with blend time blnd. The clip counts as finished when its
	/// time reaches its length or the active model stops playing. A finished clip whose flag is
	/// still set starts again on the next call.
	/// </summary>
	private void  QuickPlay(int _i, float blnd)
	{
		string text = motion_names[_i];
		AnimationState animationState = null;
		if (motion_state[_i])
		{
			if (isLooping >= 0)
			{
				pAni[mIx].Stop();
				isLooping = -1;
			}
			animationState = pAni[mIx][text];
			if (animationState && (!motion_playing[_i] || animationState.time == 0))
			{
				animationState.time = 0;
				animationState.enabled = true;
				pAni[mIx].CrossFade(text, blnd, PlayMode.StopAll);
				motion_playing[_i] = true;
			}
		}
		if (!motion_playing[_i])
		{
			return;
		}
		animationState = pAni[mIx][text];
		if (animationState.time >= animationState.length || !pAni[mIx].isPlaying)
		{
			motion_playing[_i] = false;
		}
	}

    /// <summary>
    /// Plays a one-shot clip to its end, then decides what follows. A negative speed left by an
    /// earlier rewind is made positive before starting. The end check runs whether or not the flag
    /// is still set. Once the clip reaches its length or playback stops, rew plays it backwards
    /// from its end at speed -1; otherwise ride_slow is played unless suppressRide is set.
    /// </summary>
    private void WaitForEnd(int _i, bool rew, bool suppressRide, float blendt)
    {
        string clipName = motion_names[_i];
        const string goBackToThisAtTheEnd = "ride_slow";
        AnimationState animationState = null;
        if (motion_state[_i])
        {
            if (isLooping >= 0)
            {
                pAni[mIx].Stop();
                isLooping = -1;
            }
            if (!motion_playing[_i])
            {
                animationState = pAni[mIx][clipName];
                if (animationState)
                {
                    animationState.time = 0;
                    if (!(animationState.speed >= 0))
                    {
                        animationState.speed = 0 - animationState.speed;
                    }
                    animationState.enabled = true;
                    pAni[mIx].CrossFade(clipName, blendt, PlayMode.StopAll);
                    motion_playing[_i] = true;
                }
            }
        }
        if (!motion_playing[_i])
        {
            return;
        }
        animationState = pAni[mIx][clipName];
        if (!(animationState.time >= animationState.length || !pAni[mIx].isPlaying))
        {
            return;
        }
        motion_playing[_i] = false;
        if (rew)
        {
            animationState = pAni[mIx][clipName];
            if (animationState)
            {
                animationState.time = animationState.length;
                animationState.speed = -1f;
                animationState.enabled = true;
                pAni[mIx].Play(clipName);
            }
        }
        else if (!suppressRide)
        {
            pAni[mIx].Play(goBackToThisAtTheEnd);
        }
    }

    /// <summary>
    /// Returns true while the active model is playing any clip, but false whenever the controller
    /// reports AiPlayerIsHidden.
    /// </summary>
    public virtual bool  IsMotion()
	{
		bool result = pAni[mIx].isPlaying;
		if (result)
		{
			result = !playerController.AiPlayerIsHidden;
		}
		return result;
	}

    public virtual void  Main()
	{
	}
}

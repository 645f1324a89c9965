/*
 * Drives a camera that follows a player transform, and each call to exec picks one of three modes:
 * an intro fly-in, a commendation shot, or the normal chase in runupdate. init must run before
 * exec, because it caches the camera transform, binds the player component and resets the blends,
 * distances and intro state that the later steps read and update. The chase step reads the player
 * state, adjusts roll and distance in move, raycasts the floor under the camera in updateFootPos,
 * then blends the new view direction with the previous one. InitSound picks the background music,
 * which starts at the end of the intro or at commendation; ToggleSound stops or resumes it.
 */
using System;

using Boo.Lang;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using System.Text;

[Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float height;
	public GameObject sbox;
	private Vector3 raiseY;
	public bool isStartIntro;
	public bool isCommendation;
	public float startActualTime;
	public PlayerControl _player;
	public bool isJumpFadeBack;
	/// <summary>
	/// Offset along camera_dir that is subtracted from the chase position, so positive values bring
	/// the camera toward the look-at point and negative values move it away.
	/// </summary>
	private float fadeBack;
	private Transform cTf;
	private Vector3 padDir;
	private float actscl;
	private float ELAPSED_TIME;
	private float dist_scale;
	private float near;
	private float near2;
	private float correct_height;
	/// <summary>
	/// Weight given to the previous frame's direction when blending in the new one; 0 means the
	/// camera turns to the new direction at once.
	/// </summary>
	private float camera_blend_ratio;
	private float lookat_blend_ratio;
	private float lookat_blend_ratio_qt;
	private Vector3 camera_dir;
	private float zrot;
	private float foot_pos0;
	private Vector3 foot_norm;
	private PlayerDataClass.FootAttrib foot_attb;
	private PlayerDataClass.Status status;
	private PlayerDataClass.Status2 status2;
	private GameObject gameLevel;
	private GameDefine GAME;
	public float comPanX;
	public Vector3 pivot_pt;
	private float cspeed;
	private float rspeed;
	private float backDist;
	private float horzpos;
	private float lahorzpos;
	private float vertpos;
	private AudioSource audiosrc;
	private AudioClip gameBGM;
	public AudioClip commBGM;
	private bool enableBGM;
	/// <summary>
	/// Music state as used here: 0 after init, 2 once the game track is due or playing, and 3 after
	/// the commendation track starts. ToggleSound resumes only at 2, and introCam starts the track
	/// only below 2.
	/// </summary>
	private int bgmStarted;
	private float jump_blend;
	private bool initCommendation;
	public int introState;
	public float cdStart;
	/// <summary>
	/// Finds the "level" object's GameDefine and the AudioSource; InitSound, commendCam, introCam
	/// and ToggleSound all rely on these being set.
	/// </summary>
	public virtual void Awake()
	{
		gameLevel = GameObject.Find("level");
		GAME = (GameDefine)gameLevel.GetComponent("GameDefine");
		enableBGM = false;
		audiosrc = (AudioSource)GetComponent(typeof(AudioSource));
		isJumpFadeBack = true;
	}
	public virtual void InitSound()
	{
		enableBGM = false;
		if (PlayerPrefs.HasKey("BGM_ENABLE") && PlayerPrefs.GetString("BGM_ENABLE") == "ON")
		{
			enableBGM = true;
		}
		if (!(bool)gameBGM && enableBGM)
		{
			// The integer overload excludes the upper bound, so the track number is 13 to 17.
			int trackNo = UnityEngine.Random.Range(13, 18);
			gameBGM = Resources.Load("BGM/BGM" + trackNo) as AudioClip;
			if (!isStartIntro && !isCommendation)
			{
				// Outside the intro and commendation, the state is set to 2 without playing
				// anything, so introCam will not start the track later and ToggleSound can resume
				// it.
				bgmStarted = 2;
			}
		}
	}
	public virtual void setTarget(Transform tgt)
	{
		target = tgt;
		_player = (PlayerControl)target.gameObject.GetComponent("PlayerControl");
	}
	public virtual void init(Transform tgt)
	{
		setTarget(tgt);
		startActualTime = 0;
		isStartIntro = true;
		isCommendation = false;
		// runupdate, setPos, move and the intro code all write through this cached transform.
		cTf = transform;
		zrot = 0;
		near = 40;
		correct_height = 12f;
		camera_blend_ratio = 0;
		lookat_blend_ratio = 0;
		lookat_blend_ratio_qt = 1f;
		foot_norm.x = 0;
		foot_norm.y = 1;
		foot_norm.z = 0;
		jump_blend = 1;
		foot_pos0 = 0;
		camera_dir = Vector3.zero;
		pivot_pt = Vector3.zero;
		cspeed = 0;
		rspeed = 0;
		backDist = 200;
		horzpos = 0;
		lahorzpos = 0;
		comPanX = 0;
		vertpos = 0;
		initCommendation = true;
		bgmStarted = 0;
		InitSound();
		introState = -1;
		// The cover stays visible until RemoveCoverAndStart hides it.
		if ((bool)transform.Find("cover"))
		{
			GameObject coverObj = transform.Find("cover").gameObject;
			if ((bool)coverObj)
			{
				coverObj.SetActiveRecursively(true);
			}
		}
	}
	public virtual void runupdate()
	{
		Vector3 dpos;
		Vector3 pad_look;
		Vector3 to_pos;
		Vector3 bo;
		float footposn;
		float downstair_n;
		footposn = 0;
		downstair_n = 0;
		foot_attb = _player.getFootAttb();
		status = _player.getcstatus();
		status2 = _player.getcstatus2();
		padDir = _player.getPadDir(2);
		actscl = _player.getActScale();
		bool isQuickTurn = _player.getFlag_quick_turn();
		move();
		updateFootPos();
		// For foot attributes 11 and 12, footposn is pushed far below, so the floor clamp below
		// never lifts the camera. downstair_n then exceeds 100, which shrinks jump_blend in the
		// next branch.
		footposn = ((foot_attb == (PlayerDataClass.FootAttrib)11 || foot_attb == (PlayerDataClass.FootAttrib)12) ? -999999 : foot_pos0);
		dpos = _player.getPos();
		downstair_n = dpos.y - footposn;
		float vspeed;
		// Here jump_blend falls 5 per second to 0.4 while the player rises or is more than 100
		// above the floor, and recovers 1 per second to 1. It scales correct_height at the look-at
		// point, so a height of 12 drops to 4.8.
		if (status == (PlayerDataClass.Status)7 && (int)status2 >= 39)
		{
			camera_blend_ratio = 0.75f;
			vspeed = _player.getSpeed().y;
			if (vspeed > 0 || downstair_n > 100)
			{
				jump_blend -= ELAPSED_TIME * 5;
				if (!(jump_blend >= 0.4f))
				{
					jump_blend = 0.4f;
				}
			}
			else
			{
				jump_blend += ELAPSED_TIME;
				if (!(jump_blend <= 1))
				{
					jump_blend = 1;
				}
			}
		}
		else if ((int)status2 <= 3)
		{
			if (isQuickTurn)
			{
				if (!(camera_blend_ratio <= 0.2f))
				{
					camera_blend_ratio -= ELAPSED_TIME;
					if (!(camera_blend_ratio >= 0.2f))
					{
						camera_blend_ratio = 0.2f;
					}
				}
				else if (!(camera_blend_ratio >= 0.2f))
				{
					camera_blend_ratio += ELAPSED_TIME;
					if (!(camera_blend_ratio <= 0.2f))
					{
						camera_blend_ratio = 0.2f;
					}
				}
			}
			else if (!(camera_blend_ratio <= 0.5f))
			{
				camera_blend_ratio -= ELAPSED_TIME;
				if (!(camera_blend_ratio >= 0.5f))
				{
					camera_blend_ratio = 0.5f;
				}
			}
			else if (!(camera_blend_ratio >= 0.5f))
			{
				camera_blend_ratio += ELAPSED_TIME;
				if (!(camera_blend_ratio <= 0.5f))
				{
					camera_blend_ratio = 0.5f;
				}
			}
		}
		else
		{
			camera_blend_ratio -= ELAPSED_TIME * 1f / 3f;
			camera_blend_ratio = ((!(camera_blend_ratio >= 0)) ? 0 : camera_blend_ratio);
			jump_blend += ELAPSED_TIME;
			if (!(jump_blend <= 1))
			{
				jump_blend = 1;
			}
		}
		if (isJumpFadeBack)
		{
			if (_player.checkCameraPull())
			{
				if (!(fadeBack >= 10))
				{
					fadeBack += ELAPSED_TIME * 10;
				}
			}
			else if (_player.checkCameraPush())
			{
				if (!(fadeBack <= -20))
				{
					fadeBack -= ELAPSED_TIME * 30;
				}
			}
			else
			{
				if (!(fadeBack <= 0))
				{
					fadeBack -= ELAPSED_TIME * 30;
				}
				else if (!(fadeBack >= 0))
				{
					fadeBack += ELAPSED_TIME * 30;
				}
				// Snapping to zero inside ±1 keeps the 30-per-second steps from repeatedly
				// crossing zero.
				if (!(Mathf.Abs(fadeBack) >= 1))
				{
					fadeBack = 0;
				}
			}
		}
		// During this quick-turn case the look-at point moves fully onto the lead point at 10 per
		// second. Otherwise it returns to the player in about 0.7 seconds (1/0.7 per second).
		if (status == (PlayerDataClass.Status)7 && status2 == (PlayerDataClass.Status2)1 && !(Mathf.Abs(padDir.x) <= 0.2f) && isQuickTurn != false)
		{
			lookat_blend_ratio_qt -= 10f * ELAPSED_TIME;
			lookat_blend_ratio_qt = ((lookat_blend_ratio_qt >= 0) ? lookat_blend_ratio_qt : 0);
		}
		else
		{
			lookat_blend_ratio_qt += 1f / 0.7f * ELAPSED_TIME;
			lookat_blend_ratio_qt = ((lookat_blend_ratio_qt <= 1f) ? lookat_blend_ratio_qt : 1f);
		}
		// The lead point is the player position minus twice the scaled pad direction. For example,
		// with dpos.x 100 and pad_look.x 3, zpos is 94, and a ratio of 0.5 gives 97.
		pad_look = (_player.getPadDir(0) * actscl);
		float zpos = pad_look.x;
		float xpos = pad_look.z;
		dpos.y += correct_height * jump_blend;
		zpos = dpos.x - zpos * 2f;
		xpos = dpos.z - xpos * 2f;
		dpos.x = dpos.x * lookat_blend_ratio_qt + zpos * (1f - lookat_blend_ratio_qt);
		dpos.z = dpos.z * lookat_blend_ratio_qt + xpos * (1f - lookat_blend_ratio_qt);
		to_pos = cTf.position;
		// This is the lowest height the direction is computed from: floor + correct_height + 4,
		// plus up to 40 on slopes. A flat floor gives floor+16; a normal y of 0.5 gives floor+36.
		float floatok = (footposn + correct_height + 4) + 40f * (1f - Mathf.Abs(foot_norm.y));
		float coforfloat = ((floatok >= to_pos.y) ? floatok : to_pos.y);
		bo.x = cTf.position.x - dpos.x;
		bo.y = coforfloat - dpos.y;
		bo.z = cTf.position.z - dpos.z;
		bo.Normalize();
		bo = camera_dir * camera_blend_ratio + bo * (1 - camera_blend_ratio);
		bo.Normalize();
		camera_dir = bo;
		// Nudges the stored direction's y 5% toward 0.3 each frame (y 0.1 becomes 0.11 before
		// normalizing). bo keeps the untweaked blend, so the tweak only affects later frames.
		float wd = 0.3f - camera_dir.y;
		camera_dir.y = camera_dir.y + wd * 0.05f;
		camera_dir.Normalize();
		bo = dpos + bo * near;
		if (isJumpFadeBack)
		{
			cTf.position = bo - fadeBack * camera_dir;
		}
		else
		{
			cTf.position = bo;
		}
		// LookAt resets roll, so the z angle from move is written back afterwards.
		cTf.LookAt(dpos);
		Vector3 SkyP;
		float zOffset = zrot;
		Vector3 angletmp = cTf.localEulerAngles;
		angletmp.z = zOffset;
		cTf.localEulerAngles = angletmp;
		if ((bool)sbox)
		{
			SkyP = cTf.forward;
			SkyP.y = 0;
			SkyP.Normalize();
			// The sky box is placed 1000 units ahead of the camera and 450 below (skybdown).
			sbox.transform.position = cTf.position + cTf.forward * 1000 - skybdown;
		}
	}
	public virtual void updateFootPos()
	{
		RaycastHit hit = default(RaycastHit);
		// This casts from the camera, not the player. On a miss, the previous floor height and
		// normal are kept.
		if (Physics.Raycast(cTf.position, -Vector3.up, out hit, Mathf.Infinity, GAME.floor_mask))
		{
			foot_pos0 = hit.point.y;
			foot_norm = hit.normal;
		}
	}
	/// <summary>
	/// Places the camera, lifts it to the floor clamp, aims it at the player plus correct_height,
	/// and resets the blends so that the next runupdate starts from this direction.
	/// </summary>
	public virtual void setPos(Vector3 _pos)
	{
		Vector3 w;
		Vector3 aurl;
		cTf.position = _pos;
		aurl = _player.getPos();
		updateFootPos();
		w = _pos;
		float colh = foot_pos0 + correct_height + dist_scale * 40f * (1f - Mathf.Abs(foot_norm.y));
		w.y = ((colh >= w.y) ? colh : w.y);
		cTf.position = w;
		aurl.y += correct_height;
		cTf.LookAt(aurl);
		camera_blend_ratio = 0;
		lookat_blend_ratio = 0;
		lookat_blend_ratio_qt = 1f;
		camera_dir = w - aurl;
		camera_dir.Normalize();
	}
	public virtual void move()
	{
		if (status == (PlayerDataClass.Status)7 && (status2 == (PlayerDataClass.Status2)1 || status2 == (PlayerDataClass.Status2)2))
		{
			// Roll follows the pad directly, for example 0.5 × 1 × 7 = 3.5 degrees. Otherwise it
			// decays by 5% per call toward zero.
			zrot = padDir.x * actscl * 7f;
		}
		else
		{
			float zrot2 = zrot;
			zrot2 += (0 - zrot2) * 0.05f;
			zrot = zrot2;
		}
		if (!(actscl >= 0.2f) && status == (PlayerDataClass.Status)7 && (status2 == (PlayerDataClass.Status2)1 || status2 == (PlayerDataClass.Status2)34 || status2 == (PlayerDataClass.Status2)2 || status2 == (PlayerDataClass.Status2)18 || status2 == (PlayerDataClass.Status2)19 || status2 == (PlayerDataClass.Status2)4 || status2 == (PlayerDataClass.Status2)5))
		{
			// In these states at low action scale, the distance grows 0.2 per call up to 80.
			// Otherwise it shrinks to 50, and values below 50.2, such as the 40 set by init, jump
			// straight to 50.
			near = ((near <= 79.8f) ? (near + 0.2f) : 80f);
		}
		else
		{
			near = ((near >= 50.2f) ? (near - 0.2f) : 50f);
		}
	}
	public virtual void RemoveCoverAndStart(float atime, int istate)
	{
		// Both clocks restart at atime, so introCam's phases are timed from this value.
		startActualTime = cdStart = atime;
		introState = istate;
		GameObject coverObj;
		if ((bool)transform.Find("cover"))
		{
			coverObj = transform.Find("cover").gameObject;
			if ((bool)coverObj)
			{
				coverObj.SetActiveRecursively(false);
			}
		}
	}
	public virtual void exec()
	{
		ELAPSED_TIME = Time.deltaTime;
		startActualTime += ELAPSED_TIME;
		if (isStartIntro)
		{
			// Everything introCam does up to its yield runs within this call.
			StartCoroutine_Auto(introCam());
		}
		else if (isCommendation)
		{
			commendCam();
		}
		else
		{
			runupdate();
		}
	}
	public virtual void commendCam()
	{
		if (initCommendation)
		{
			initCommendation = false;
			// On the first call only, switches to the looping commendation track and aligns the
			// main camera's dlight with the camera's rotation.
			if (enableBGM)
			{
				bgmStarted = 3;
				audiosrc.Stop();
				audiosrc.loop = true;
				audiosrc.clip = commBGM;
				audiosrc.Play();
			}
			GameObject mainCam = GameObject.Find("Main Camera") as GameObject;
			GameObject dlight = mainCam.transform.Find("dlight").gameObject;
			dlight.transform.localRotation = mainCam.transform.localRotation;
		}
		// At or below -9999, d = -9999 - comPanX sets the shot: 80 - d forward and -10 + 0.3d
		// right. For example, -10009 gives d = 10, forward 70 and right -7. comPanX keeps falling
		// 5 per second until it passes -10030.
		if (!(comPanX > -9999))
		{
			cTf.position = target.position;
			cTf.position = cTf.position + target.forward * (80 - (-9999 - comPanX));
			cTf.position = cTf.position + target.right * (-10 + (-9999 - comPanX) * 0.3f);
			cTf.position = cTf.position + target.up * 35;
			raiseY.x = target.position.x;
			raiseY.y = target.position.y + 20;
			raiseY.z = target.position.z;
			cTf.LookAt(raiseY);
			if (!(comPanX <= -10030))
			{
				comPanX -= 5 * ELAPSED_TIME;
			}
		}
		else
		{
			// Slides the camera along the target's forward axis while comPanX rises 0.02 per call
			// up to 10.
			cTf.position = target.position;
			cTf.position = cTf.position + target.forward * comPanX;
			cTf.position = cTf.position + target.right * 20;
			cTf.position = cTf.position + target.up * 15;
			raiseY.x = target.position.x;
			raiseY.y = target.position.y + 8;
			raiseY.z = target.position.z;
			cTf.LookAt(raiseY);
			if (!(comPanX >= 10))
			{
				comPanX += 0.02f;
			}
		}
	}
	public virtual IEnumerator introCam()
	{
		float postime;
		// The pivot is chosen once, using a per-course x value with the target's y and z, and the
		// directional light is set to fixed angles.
		if (pivot_pt == Vector3.zero)
		{
			pivot_pt.x = GameDefine.COURSE_PIVOT_X[GAME.getFieldNo()];
			pivot_pt.y = target.position.y;
			pivot_pt.z = target.position.z;
			GameObject mainCam = GameObject.Find("Main Camera") as GameObject;
			GameObject dlight = mainCam.transform.Find("dlight").gameObject;
			Vector3 cd = new Vector3(70, 135, 125);
			Quaternion dlRot = dlight.transform.localRotation;
			dlRot.eulerAngles = cd;
			dlight.transform.localRotation = dlRot;
		}
		float zoomtime = 1;
		if (!(startActualTime > zoomtime) && introState < 3)
		{
			postime = startActualTime - 0;
			cTf.position = pivot_pt;
			// During the first second, the pull-back shrinks from about 240 to about 200.
			backDist = 40 - 40 * (postime / zoomtime) + 200 - Mathf.Sin((float)Math.PI) * 50;
			horzpos = -50;
			vertpos = 30;
			lahorzpos = -30;
			cTf.position = cTf.position + target.forward * backDist;
			cTf.position = cTf.position + Vector3.up * vertpos;
			cTf.position = cTf.position + Vector3.left * horzpos;
			cTf.LookAt(pivot_pt + cTf.up * 5 + cTf.right * lahorzpos);
			introState = 2;
		}
		else if (!(startActualTime > 5 + zoomtime) && introState < 3)
		{
			postime = startActualTime - zoomtime;
			cTf.position = pivot_pt;
			// Over five seconds, the distance dips from 200 to 50 at 2.5 s and back, horzpos
			// sweeps from -50 to 50, height goes 30, 15, 30, and the aim offset sweeps from -30 to
			// 30.
			backDist = 200 - Mathf.Sin((float)Math.PI * (postime / 5)) * 150;
			horzpos = -50 + postime / 5 * 100;
			if (!(postime >= 2.5f))
			{
				vertpos = 30 - postime / 2.5f * 15;
			}
			else
			{
				vertpos = 15 + (postime - 2.5f) / 2.5f * 15;
			}
			lahorzpos = -30 + postime / 5 * 60;
			cTf.position = cTf.position + target.forward * backDist;
			cTf.position = cTf.position + Vector3.up * vertpos;
			cTf.position = cTf.position + Vector3.left * horzpos;
			cTf.LookAt(pivot_pt + cTf.up * 5 + cTf.right * lahorzpos);
			introState = 2;
		}
		else if (introState == 2 || introState == 3)
		{
			// cdStart marks the start of a 3-second move behind the target, from 100 back and 18
			// up to 80 back and 8 up. After that, introState passes 3.
			if (introState == 2)
			{
				cdStart = startActualTime;
				introState = 3;
			}
			cTf.position = target.position;
			int startback = 100;
			int startup = 18;
			float revpos = startback - 20 * ((startActualTime - cdStart) / 3);
			float revup = startup - 10 * ((startActualTime - cdStart) / 3);
			cTf.position = cTf.position - target.forward * revpos;
			cTf.position = cTf.position + target.up * revup;
			raiseY.x = target.position.x;
			raiseY.y = target.position.y + correct_height;
			raiseY.z = target.position.z;
			cTf.LookAt(raiseY);
			if (!(startActualTime - cdStart <= 3))
			{
				introState = checked(introState + 1);
			}
		}
		else if (introState > 3)
		{
			// This matches the final pose of the previous phase, seeds camera_dir for runupdate,
			// and ends the intro. The game track starts two seconds later only if it has not
			// started yet.
			cTf.position = target.position;
			cTf.position = cTf.position - target.forward * 80;
			cTf.position = cTf.position + target.up * 8;
			raiseY.x = target.position.x;
			raiseY.y = target.position.y + correct_height;
			raiseY.z = target.position.z;
			cTf.LookAt(raiseY);
			camera_dir = cTf.position - pivot_pt;
			camera_dir.Normalize();
			isStartIntro = false;
			near = 80;
			if (enableBGM && bgmStarted < 2)
			{
				yield return new WaitForSeconds(2);
				audiosrc.Stop();
				audiosrc.loop = true;
				audiosrc.clip = gameBGM;
				audiosrc.Play();
				bgmStarted = 2;
			}
		}
		else
		{
			// Reached only when more than six seconds have passed and introState is below 2.
			cTf.position = target.position;
			cTf.position = cTf.position + target.forward * 100;
			cTf.LookAt(target.position);
		}
		if ((bool)sbox)
		{
			Vector3 _w;
			_w = cTf.forward;
			_w.y = 0;
			_w.Normalize();
			sbox.transform.position = cTf.position + cTf.forward * 1000 - skybdown;
		}
	}
	public virtual void ToggleSound(bool _focus)
	{
		if (_focus)
		{
			// Only the game track is resumed, and only once it has been started.
			if (enableBGM && bgmStarted == 2)
			{
				audiosrc.loop = true;
				audiosrc.clip = gameBGM;
				audiosrc.Play();
			}
		}
		else
		{
			if (enableBGM)
			{
				audiosrc.Stop();
			}
		}
	}
	public virtual void Main()
	{
	}
	/// <summary>
	/// These defaults apply before Awake; init resets most of them again.
	/// </summary>
	public SmoothFollow()
	{
		height = 5f;
		raiseY = new Vector3((float)0, (float)10, (float)0);
		backDist = 200;
		jump_blend = 1;
		initCommendation = true;
		introState = -1;
	}
	private static Vector3 skybdown = Vector3.up * 450;
}

/*
 * Plays a timed hit effect on a character or a boss. Each unpaused frame, Update places the effect
 * and animates the scale, alpha, colour and rotation of named child objects, then advances age.
 * Which animation runs depends on whether hit_char or hit_boss is set and, for characters, on
 * shot_stat. Awake caches the transform and target scale, and init must reset the counters before
 * each reuse. Child parts are looked up on the first frame (age exactly 0) and reused later.
 * SetTrans, SetTransCld and SetColor write material colour on renderers below an object.
 */
using UnityEngine;

[System.Serializable]
public class ShotHit : MonoBehaviour
{
	/// <summary>
	/// Seconds after which Update calls Kill. In the MIZUGI_GET and boss branches, the last second
	/// of this span is the fade-out window.
	/// </summary>
	public float	live_time;
	/// <summary>
	/// Seconds since init, added at the end of each unpaused Update, so it is exactly 0 only on the
	/// first frame, when the branches look up their child parts.
	/// </summary>
	public float	age;
	public Transform	hTf;
	/// <summary>
	/// Checked before hit_boss. If neither is set, Update only advances age and frmctr.
	/// </summary>
	public PlayerControl	hit_char;
	public BossCtrl	hit_boss;
	public PlayerDataClass.Status2 shot_stat;

	public float	scalingTime;

	/// <summary>
	/// Read from localScale.x in Awake, so the prefab's scale is the target that the grow phases
	/// scale up to from zero.
	/// </summary>
	private float	endScale;
	/// <summary>
	/// Accumulated spin in degrees, taken modulo 360 when applied.
	/// </summary>
	private float	zrot;
	/// <summary>
	/// First child in hierarchy order, chosen in init and spun in the MIZUGI_GET and boss branches.
	/// </summary>
	private Transform	rootChild;
	private Transform	subChild;
	/// <summary>
	/// Frame counter; every 20th frame reverses the spin step.
	/// </summary>
	private int		frmctr;

	/// <summary>
	/// MIZUGI_GET uses this as a once-only flag (0, then 1). FREEZE stores the age at which the
	/// character's status changed.
	/// </summary>
	private float	loopAge;
	private GameObject[]	goparts;
	private GameObject	_cam;

	private int		shot_type;

	/// <summary>
	/// Default durations: 4 seconds of life and a 0.5 second grow phase.
	/// </summary>
	public ShotHit(){
		live_time = 4;
		scalingTime = 0.5f;
	}
	public virtual void Awake ()
	{
		_cam = GameObject.Find("Main Camera");
		hTf = transform;

		endScale = hTf.localScale.x;
	}
	/// <summary>
	/// Kill only deactivates the object, so this must run before each reuse. If there are no
	/// children, rootChild keeps its previous value.
	/// </summary>
	public virtual void init(){
		age = 0;
		loopAge = 0;
		zrot = 0;
		frmctr = 0;
		shot_type = -1;
	
		foreach(Transform _c in hTf){
			rootChild = _c;
			break;
		}
	}
	public virtual void Update ()
	{
		// Returns before age advances, so every timed phase freezes while paused.
		if(GameDefine.IsPaused)
			return;

		float	_f;
		float	_tm=0,_wt=0.5f;
		float	_sx=1;
		int		i;

		// Kill deactivates the object, but the rest of this frame still runs.
		if(age > live_time)
			Kill();

		if(hit_char){
			if(shot_stat == PlayerDataClass.Status2.MIZUGI_GET){
				// First frame only: resets MissleHit and places the effect once. After that it no
				// longer follows the character.
				if(age == 0){
					MissleHit	_mhh = GetComponent("MissleHit") as MissleHit;
					if(_mhh)
						_mhh.reset();

					hTf.position = hit_char.transform.position;
				}else{
					// Runs once, after one second, because loopAge then stops being 0.
					if(age > 1 && loopAge == 0){
						loopAge = 1;
						MissleHit	_mh = GetComponent("MissleHit") as MissleHit;
						if(_mh)
							_mh.isAlive = false;
					}

					// Grows and fades in together. With scalingTime 0.5 at age 0.25, scale is half
					// of endScale and alpha is 0.5.
					if(age <= scalingTime){
						_f = endScale * (age/scalingTime);
						hTf.localScale = new Vector3(_f,_f,_f);
						SetTrans(age/scalingTime);
					}

					// Linear fade over the final second. With live_time 4 at age 3.5, alpha is
					// 0.5.
					if(age > (live_time - 1))
						SetTrans((live_time-age)/1);

					// A fixed 5 degrees per frame, so the spin speed follows the frame rate.
					zrot += 5;
					rootChild.localRotation = Quaternion.Euler(90,zrot%360,0);
				}
			}else{
				// Every other status follows the character each frame and faces the camera's
				// rotation.
				hTf.position = hit_char.transform.position;
				hTf.rotation = _cam.transform.rotation;

				if(shot_stat == PlayerDataClass.Status2.PH_FLY){
					if(age == 0){
						subChild = transform.Find("conf");
						subChild.gameObject.SetActiveRecursively(false);

						goparts = new GameObject[4];
						goparts[0] = transform.Find ("hit_pg/hit_pg_1").gameObject;
						goparts[1] = transform.Find ("hit_pg/hit_pg_2").gameObject;
						goparts[2] = transform.Find ("hit_pg/hit_pg_3").gameObject;
						goparts[3] = transform.Find ("hit_pg/hit_pg_4").gameObject;
					}
					// At the first frame past 1.2 seconds, the hit_pg burst is hidden and conf is
					// shown. Setting goparts to null marks that this swap is done.
					if(age > 1.2f){
						if(goparts != null){
							transform.Find ("hit_pg").gameObject.SetActiveRecursively(false);
							goparts = null;
							subChild.gameObject.SetActiveRecursively(true);
						}

						// Over 20 frames the net spin is 19×5−10 = 85 degrees.
						if(frmctr%20 == 0)
							zrot -= 10f;
						else
							zrot += 5f;

						int	_z = (int)(zrot%360);
						i = 0;
						subChild.localRotation = Quaternion.Euler(0,_z,0);
						// Children alternate by index between −_z and −_z+180, cancelling the
						// parent's yaw to a net 0 or 180. The pairing flips once _z passes 180.
						foreach(Transform _c in subChild){
							if(_z > 180){
								if(i%2 == 1)
									_c.localRotation = Quaternion.Euler(0,0-_z,0);
								else
									_c.localRotation = Quaternion.Euler(0,0-_z+180,0);
							}else{
								if(i%2 == 1)
									_c.localRotation = Quaternion.Euler(0,0-_z+180,0);
								else
									_c.localRotation = Quaternion.Euler(0,0-_z,0);
							}
							i ++;
						}
					}else{
						// Part i starts at 0.1·i seconds and grows over 0.5 seconds, then holds
						// alpha 0.1. At age 0.35 the parts' progress is 0.7, 0.5, 0.3 and 0.1.
						_tm = 0;
						_wt = 0.5f;
						i = 0;
						for(; i < 4; i ++){
							if(age < _tm){
								_tm += 0.1f;
							}else if(age > (_tm+_wt)){
								SetTransCld(goparts[i], 0.1f);
								_tm += 0.1f;
							}else{
								_f = (age-_tm)/_wt;
								goparts[i].transform.localScale = Vector3.one*_f;
								// Alpha rises with progress up to 0.7, then falls back: progress
								// 0.9 gives 0.5, and progress 1 gives 0.4.
								if(_f < 0.7f)
									SetTransCld(goparts[i], _f);
								else
									SetTransCld(goparts[i], 0.7f-(_f-0.7f));

								_tm += 0.1f;
							}
						}
					}
					if(!hit_char.getFlagPengies())
						Kill();
				}else if(shot_stat == PlayerDataClass.Status2.CONFUSION){
					// Offset from the character's position set above: 5 units behind and 2 units
					// up.
					hTf.position = hTf.position - hit_char.transform.forward*5 + hit_char.transform.up*2;

					if(age == 0){
						subChild = transform.Find("conf");
						subChild.gameObject.SetActiveRecursively(false);

						goparts = new GameObject[5];
						goparts[0] = transform.Find ("sw/hit_sw_0").gameObject;
						goparts[1] = transform.Find ("sw/hit_sw_1").gameObject;
						goparts[2] = transform.Find ("sw/hit_sw_2").gameObject;
						goparts[3] = transform.Find ("sw/hit_sw_3").gameObject;
						goparts[4] = transform.Find ("sw/hit_sw_4").gameObject;
					}
					if(age > 1.2f){
						if(goparts != null){
							transform.Find ("sw").gameObject.SetActiveRecursively(false);
							goparts = null;
							subChild.gameObject.SetActiveRecursively(true);
						}

						if(frmctr%20 == 0)
							zrot -= 10f;
						else
							zrot += 5f;

						int	_z = (int)(zrot%360);
						i = 0;
						subChild.localRotation = Quaternion.Euler(0,_z,0);
						foreach(Transform _c in subChild){
							// Same spin as PH_FLY, but the pairing test is reversed (_z < 180).
							if(_z < 180){
								if(i%2 == 1)
									_c.localRotation = Quaternion.Euler(0,0-_z,0);
								else
									_c.localRotation = Quaternion.Euler(0,0-_z+180,0);
							}else{
								if(i%2 == 1)
									_c.localRotation = Quaternion.Euler(0,0-_z+180,0);
								else
									_c.localRotation = Quaternion.Euler(0,0-_z,0);
							}
							i ++;
						}

					}else{
						_tm = 0;
						_wt = 0.5f;
						i = 0;
						for(; i < 5; i ++){
							if(age < _tm){
								_tm += 0.1f;
							}else if(age > (_tm+_wt)){
								SetTransCld(goparts[i], 0.1f);
								_tm += 0.1f;
							}else{
								_f = (age-_tm)/_wt;
								_sx = _f*1.5f;
								goparts[i].transform.localScale = new Vector3(_sx, _sx, _sx);
								if(_f < 0.7f)
									SetTransCld(goparts[i], _f);
								else
									SetTransCld(goparts[i], 0.7f-(_f-0.7f));

								// Parts slide outward along +y, +x, −y and −x by index modulo 4,
								// so part 4 moves like part 0.
								if(i%4==0)
									goparts[i].transform.localPosition = new Vector3(goparts[i].transform.localPosition.x, _f*15000, goparts[i].transform.localPosition.z);
								else if(i%4==1)
									goparts[i].transform.localPosition = new Vector3(_f*15000, goparts[i].transform.localPosition.y, goparts[i].transform.localPosition.z);
								else if(i%4==2)
									goparts[i].transform.localPosition = new Vector3(goparts[i].transform.localPosition.x, -(_f*15000), goparts[i].transform.localPosition.z);
								else if(i%4==3)
									goparts[i].transform.localPosition = new Vector3(-(_f*15000), goparts[i].transform.localPosition.y, goparts[i].transform.localPosition.z);

								_tm += 0.1f;
							}
						}
					}
					if(hit_char.getcstatus2() != shot_stat)
						Kill();
				}else if(shot_stat == PlayerDataClass.Status2.FREEZE){
					// First frame: hit_in1 is kept for the fade-in, and the four inbreak pieces
					// start invisible.
					if(age == 0){
						subChild = transform.Find("hit_in1");
						goparts = new GameObject[4];
						goparts[0] = transform.Find ("inbreak/inb_1").gameObject;
						goparts[1] = transform.Find ("inbreak/inb_2").gameObject;
						goparts[2] = transform.Find ("inbreak/inb_3").gameObject;
						goparts[3] = transform.Find ("inbreak/inb_4").gameObject;

						SetTransCld(goparts[0], 0);
						SetTransCld(goparts[1], 0);
						SetTransCld(goparts[2], 0);
						SetTransCld(goparts[3], 0);
					}

					// hit_in1 fades in to at most 0.6 alpha while the whole effect grows.
					if(age <= scalingTime){
						_f = endScale * (age/scalingTime);
						hTf.localScale = new Vector3(_f,_f,_f);
						if(subChild)
							SetTransCld(subChild.gameObject, (age/scalingTime)*0.6f);
					}
					if(hit_char.getcstatus2() != shot_stat){
						// subChild doubles as a once-only flag. On the first frame after the
						// status changes, hit_in1 is hidden, the pieces are shown, and that moment
						// is recorded.
						if(subChild){
							SetTransCld(subChild.gameObject, 0);
							subChild = null;

							SetTransCld(goparts[0], 1);
							SetTransCld(goparts[1], 1);
							SetTransCld(goparts[2], 1);
							SetTransCld(goparts[3], 1);
							loopAge = age;
						}
						// Seconds since the change. x is added onto the current position each
						// frame, so the sideways drift speeds up, while y bobs absolutely around
						// 6.5 or 3.5.
						_f = age - loopAge;
						float	_sp = Mathf.Sin(_f*4);
						goparts[0].transform.localPosition = new Vector3(goparts[0].transform.localPosition.x + (-_f*0.5f), 6.5f+_sp*8, goparts[0].transform.localPosition.z);
						goparts[1].transform.localPosition = new Vector3(goparts[1].transform.localPosition.x + (_f*0.5f), 6.5f+_sp*8, goparts[1].transform.localPosition.z);
						goparts[2].transform.localPosition = new Vector3(goparts[2].transform.localPosition.x + (-_f*0.5f), 3.5f+_sp*4, goparts[2].transform.localPosition.z);
						goparts[3].transform.localPosition = new Vector3(goparts[3].transform.localPosition.x + (_f*0.5f), 3.5f+_sp*4, goparts[3].transform.localPosition.z);

						// The broken pieces last 0.8 seconds after the status change.
						if(age > (loopAge+0.8f))
							Kill();
					}
				}else if(shot_stat == PlayerDataClass.Status2.DOWN_SLIDE){
					hTf.position = hTf.position - hit_char.transform.forward*5 + hit_char.transform.up*2;
					float	_cr,_cg,_cb,_ca;
					if(age == 0){
						goparts = new GameObject[10];
						goparts[0] = transform.Find ("hit_sh/ring_1").gameObject;
						goparts[1] = transform.Find ("hit_sh/ring_2").gameObject;
						goparts[2] = transform.Find ("hit_sh/star_1").gameObject;
						goparts[3] = transform.Find ("hit_sh/star_2").gameObject;
						goparts[4] = transform.Find ("hit_sh/star_3").gameObject;
						goparts[5] = transform.Find ("hit_sh/star_4").gameObject;
						goparts[6] = transform.Find ("hit_sh/star_5").gameObject;
						goparts[7] = transform.Find ("hit_sh/star_6").gameObject;
						goparts[8] = transform.Find ("hit_sh/star_7").gameObject;
						goparts[9] = transform.Find ("hit_sh/star_8").gameObject;
					}

					// Over the first half second the stars fade from colour (255,240,255)/255 to
					// (212,160,215)/255, alpha rises from 0.2 to 0.4, scale grows from 0.2 to 0.7,
					// and they drop: stars 2–5 to y 2, stars 6–9 to y −2.
					if(age <= 0.5f){
						_f = age/0.5f;
						_cr = (255-43*_f)/255;
						_cg = (240-80*_f)/255;
						_cb = (255-40*_f)/255;
						_ca = 0.2f+(_f*0.2f);
						for(i = 2; i <= 9; i ++){
							SetColor(goparts[i], _cr,_cg,_cb,_ca);
							_sx = 0.2f+(_f*0.5f);
							goparts[i].transform.localScale = new Vector3(_sx,_sx,_sx);
						}
						_ca = 5 - 3*_f;
						for(i = 2; i <= 5; i ++)
							goparts[i].transform.localPosition = new Vector3(goparts[i].transform.localPosition.x, _ca, goparts[i].transform.localPosition.z);

						_ca = 5 - 7*_f;
						for(i = 6; i <= 9; i ++)
							goparts[i].transform.localPosition = new Vector3(goparts[i].transform.localPosition.x, _ca, goparts[i].transform.localPosition.z);
					}else{
						// Over the next second the star colour returns to its start and alpha
						// falls from 0.4 to 0.
						_f = (age - 0.5f)/(1f);
						if(_f > 1)
							_f = 1;

						_cr = (255-43*(1f-_f))/255;
						_cg = (240-80*(1f-_f))/255;
						_cb = (255-40*(1f-_f))/255;
						_ca = 0.4f-(_f*0.4f);
						for(i = 2; i <= 9; i ++)
							SetColor(goparts[i], _cr,_cg,_cb,_ca);
					}
					// The rings fade in from 0.1 to 0.3 alpha between 0.5 and 1 second, then back
					// down to 0.1 by 1.5 seconds.
					if(age > 0.5f){
						if(age <= 1){
							_f = (age - 0.5f)/0.5f;
							_cr = (255-43*_f)/255;
							_cg = (240-80*_f)/255;
							_cb = (255-40*_f)/255;
							_ca = 0.1f+(_f*0.2f);
							SetColor(goparts[0], _cr,_cg,_cb,_ca);
							SetColor(goparts[1], _cr,_cg,_cb,_ca);
						}else{
							_f = (age - 1)/0.5f;
							if(_f > 1)
								_f = 1;
							_cr = (255-43*(1f-_f))/255;
							_cg = (240-80*(1f-_f))/255;
							_cb = (255-40*(1f-_f))/255;
							_ca = 0.3f-(_f*0.2f);
							SetColor(goparts[0], _cr,_cg,_cb,_ca);
							SetColor(goparts[1], _cr,_cg,_cb,_ca);
						}
					}

					// The ring 0 scale and drop are capped at 0.8. At age 0.75, _f is 0.5, giving
					// scale 1.3 and y −5.
					_f = (age - 0.5f)/0.5f;
					if(_f > 0.8f)
						_f = 0.8f;
					_sx = 0.8f+_f;
					goparts[0].transform.localScale = new Vector3(_sx,_sx,_sx);
					goparts[0].transform.localPosition = new Vector3(goparts[0].transform.localPosition.x, -(_f*10f),goparts[0].transform.localPosition.z);

					// Ring 1 starts at 1 second and reaches scale 2 and y −10 by 1.5 seconds.
					if(age >= 1){
						_f = (age - 1)/0.5f;
						if(_f > 1)
							_f = 1;
						_sx = 1+_f;
						goparts[1].transform.localScale = new Vector3(_sx,_sx,_sx);
						goparts[1].transform.localPosition = new Vector3(goparts[1].transform.localPosition.x, -(_f*10f),goparts[1].transform.localPosition.z);
					}

					if(age > 1.5f)
						Kill();
				}else if(shot_stat == PlayerDataClass.Status2.ESHOCK){
					// Pushed 3 units back along the character's forward direction.
					hTf.position -= hit_char.transform.forward*3;

					if(age == 0){
						goparts = new GameObject[1];
						goparts[0] = transform.Find ("hit_lb").gameObject;
					}
					// In the grow phase the whole object fades in and hit_lb scales from 0.0005 to
					// 0.001. After that, hit_lb's alpha is (2·scalingTime−age)/scalingTime: with
					// 0.5 at age 0.75, that is 0.5.
					if(age <= scalingTime){
						_f = age/scalingTime;
						SetTrans(_f);

						_f = 0.0005f+(_f*0.0005f);
						goparts[0].transform.localScale = new Vector3(_f,_f,_f);
					}else{
						SetTransCld(goparts[0], (scalingTime-(age-scalingTime))/scalingTime);
						if(age > scalingTime*2)
							goparts[0].SetActiveRecursively(false);
					}
					if(hit_char.getcstatus2() != shot_stat)
						Kill();
				}else if(shot_stat == PlayerDataClass.Status2.DAMAGE_FRONT || shot_stat == PlayerDataClass.Status2.DAMAGE_BACK){
					hTf.position = hTf.position - hit_char.transform.forward*5 + hit_char.transform.up*2;

					if(age == 0){
						goparts = new GameObject[4];
						goparts[0] = transform.Find ("hit_1").gameObject;
						goparts[1] = transform.Find ("hit_2").gameObject;
						goparts[2] = transform.Find ("hit_3").gameObject;
						goparts[3] = transform.Find ("hit_4").gameObject;
					}
					if(age > 1.2f){
						Kill();
					}else{
						// Parts are staggered by 0.2 seconds, each lasting 0.5 seconds. Scale and
						// alpha peak at progress 0.8 (scale 0.0016), while the z rotation grows to
						// −50·(i+1) degrees.
						_tm = 0;
						_wt = 0.5f;
						i = 0;
						for(; i < 4; i ++){
							if(age < _tm){
								_tm += 0.2f;
							}else if(age > (_tm+_wt)){
								SetTransCld(goparts[i], 0.1f);
								_tm += 0.2f;
							}else{
								_f = (age-_tm)/_wt;
								if(_f < 0.8f){
									_sx = (_f*0.002f);
									goparts[i].transform.localScale = new Vector3(_sx,_sx,_sx);
								}else{
									_sx = (0.8f-(_f-0.8f))*0.002f;
									goparts[i].transform.localScale = new Vector3(_sx,_sx,_sx);
								}
								goparts[i].transform.localRotation = Quaternion.Euler(0,0,(_f * -50 * (i+1)));

								if(_f < 0.8f)
									SetTransCld(goparts[i], _f);
								else
									SetTransCld(goparts[i], 0.8f-(_f-0.8f));

								_tm += 0.2f;
							}
						}
					}
				}else{
					// Other statuses grow and fade in over scalingTime, then Kill.
					if(age <= scalingTime){
						_f = endScale * (age/scalingTime);
						hTf.localScale = new Vector3(_f,_f,_f);
						SetTrans(age/scalingTime);
					}else{
						Kill();
					}
				}
			}
		}else if(hit_boss){
			// The boss effect follows the boss, grows, fades over its last second and spins. Only
			// live_time ends it.
			hTf.position = hit_boss.transform.position;

			if(age <= scalingTime){
				_f = endScale * (age/scalingTime);
				hTf.localScale = new Vector3(_f,_f,_f);
				SetTrans(age/scalingTime);
			}
			if(age > (live_time - 1))
				SetTrans((live_time-age)/1);

			zrot += 5f;
			rootChild.localRotation = Quaternion.Euler(90,zrot%360,0);
		}

		// Age advances after the branches, which is what makes the first frame see age exactly 0.
		age += Time.deltaTime;
		frmctr ++;
	}
	public virtual void Kill ()
	{
		gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Sets alpha on each renderer found under this object. Only active renderers are returned by
	/// default, and reading material gives each renderer its own material instance.
	/// </summary>
	public virtual void SetTrans (float _a)
	{
		UnityEngine.Component[]	_renArr = gameObject.GetComponentsInChildren( typeof(Renderer) ) as Component[];
		Renderer	_ren;

		foreach(Component _c in _renArr){
			_ren = _c as Renderer;
			if(_ren.material && _ren.material.HasProperty("_Color")) {
				Color	_col = _ren.material.color;

				_col.a = _a;
				_ren.material.color = _col;
			}
		}
	}
	/// <summary>
	/// Same as SetTrans, but for the renderers under go.
	/// </summary>
	public virtual void SetTransCld (GameObject go, float _a)
	{
		UnityEngine.Component[]	_renArr = go.GetComponentsInChildren( typeof(Renderer) ) as Component[];
		Renderer	_ren;

		foreach(Component _c in _renArr){
			_ren = _c as Renderer;
			if(_ren.material && _ren.material.HasProperty("_Color")) {
				Color	_col = _ren.material.color;

				_col.a = _a;
				_ren.material.color = _col;
			}
		}
	}
	/// <summary>
	/// Replaces the four channels one at a time, re-reading the colour between writes. The result
	/// is all four channels set.
	/// </summary>
	public virtual void SetColor (GameObject go, float _r, float _g, float _b, float _a)
	{
		UnityEngine.Component[]	_renArr = go.GetComponentsInChildren( typeof(Renderer) ) as Component[];
		Renderer	_ren;

		foreach(Component _c in _renArr){
			_ren = _c as Renderer;
			if(_ren.material && _ren.material.HasProperty("_Color")) {
				Color	_col = _ren.material.color;

				_col.r = _r;
				_ren.material.color = _col;

				_col = _ren.material.color;
				_col.g = _g;
				_ren.material.color = _col;

				_col = _ren.material.color;
				_col.b = _b;
				_ren.material.color = _col;

				_col = _ren.material.color;
				_col.a = _a;
				_ren.material.color = _col;
			}
		}
	}
	
	public virtual void Main () {
	
	}
}

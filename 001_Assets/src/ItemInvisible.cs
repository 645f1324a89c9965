/*
 * Runs an invisibility item that pulses a player character's transparency and plays a cloud burst
 * over them. Awake resolves ItemIFace, the camera and four cloud children, and hides the clouds.
 * Init resets the pulse, marks the character invisible, loads the duration table and shows the
 * clouds. Each frame, Run calls updatepos, which steps the character's alpha between 0.2 and 0.7
 * and runs three 0.3-second cloud phases. Run kills the item on expiry, a goal state or a cleared
 * invisibility flag. The visState flags make each cloud pair's hiding happen only once.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemInvisible : MonoBehaviour{
/*--------------------------------------------------------------------------------
                                        記述
--------------------------------------------------------------------------------*/
	int level;
	float age;
	/// <summary>
	/// Filled only by findFirstMaterial, with default_material as the fallback.
	/// </summary>
	Material orig_mat;
	public Material  default_material;
	/// <summary>
	/// Pulse state: time accumulates deltaTime until it exceeds speed. Each step then moves alpha
	/// by 0.03 toward alpha_max or alpha_min, as fadd directs, and reverses at either bound.
	/// </summary>
	public float time;
	public float speed;
	public float alpha;
	public float alpha_min;
	public float alpha_max;
	public bool fadd;

	PlayerControl Invisible_char;
	float[] item_data;

	GameObject gameLevel = null;
	GameObject _cam = null;
	Transform iTf;

	public ItemIFace itemIF;

	GameObject cld1 = null;
	GameObject cld2 = null;
	GameObject cld3 = null;
	GameObject cld4 = null;

	/// <summary>
	/// One flag per cloud, set in Init and cleared when that cloud is hidden, so SetVis is not
	/// repeated every frame.
	/// </summary>
	bool[] visState;

	public ItemInvisible(){
		// Allocated in the constructor so the flags exist before Awake and Init run.
		visState = new bool[4];
	}

/*--------------------------------------------------------------------------------
								透明度の設定
--------------------------------------------------------------------------------*/
	public virtual PlayerControl getChar(){
		return Invisible_char;
	}
	public virtual void SetTrans(float _a,GameObject go){
		foreach (Renderer renderer in go.GetComponentsInChildren(typeof(Renderer))) {
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, _a);
		}
	}

/*--------------------------------------------------------------------------------
								最初の一回目のみ
--------------------------------------------------------------------------------*/
	public virtual void Awake(){
		gameLevel = GameObject.Find("level");

		itemIF = this.gameObject.GetComponent("ItemIFace") as ItemIFace;

		itemIF.itype = GameDefine.ITEM_INVISIBLE;
		itemIF.itemInvisible = this;

		_cam = GameObject.Find("Main Camera");

		cld1 = transform.Find("inv_cld/sp1_1").gameObject;
		cld2 = transform.Find("inv_cld/sp1_2").gameObject;
		cld3 = transform.Find("inv_cld/sp1_3").gameObject;
		cld4 = transform.Find("inv_cld/sp1_4").gameObject;
		
		// Clouds stay hidden from spawn until Init enables them.
		SetVis(cld1,false);
		SetVis(cld2,false);
		SetVis(cld3,false);
		SetVis(cld4,false);

		iTf = transform;
	}
	
/*--------------------------------------------------------------------------------
								移動
--------------------------------------------------------------------------------*/
	public virtual void domove(){
		
	}

/*--------------------------------------------------------------------------------
								削除
--------------------------------------------------------------------------------*/
	public virtual void Kill(){
		// Switches the character's invisibility effect off before the interface kill.
		if(Invisible_char) Invisible_char.InvisibleItemEffect(false);
		
		itemIF.Kill();

		// Full opacity is restored on both model parts only when the character's invisibility flag
		// is false. Otherwise the last pulse alpha is left in place.
		if (!Invisible_char.getFlagInvisible ()) {
			Invisible_char.SetTrans (Invisible_char.reg_name, 1);
			Invisible_char.SetTrans (Invisible_char.goofy_name, 1);
		}
	}	

/*--------------------------------------------------------------------------------
								座標更新
--------------------------------------------------------------------------------*/
	public virtual void updatepos(){
		age += Time.deltaTime;	

		if(Invisible_char){
	
			// Pulse trace: alpha starts at 0.7 and falls by 0.03 per step, reaching the 0.2 floor
			// after 17 steps, then climbs back. A frame that fires a step resets time instead of
			// adding deltaTime, so each step spans at least one extra frame.
			if (time > speed){
				time = 0;
				if(fadd){
					alpha += 0.03f;
					if(alpha >= alpha_max){
						alpha = alpha_max;
						fadd = false;
					}
				}else{
					alpha -= 0.03f;
					if(alpha <= alpha_min){
						alpha = alpha_min;
						fadd = true;
					}
				}

				// The alpha is applied to both model parts so the whole character fades together.
				Invisible_char.SetTrans(Invisible_char.reg_name,alpha);
				Invisible_char.SetTrans(Invisible_char.goofy_name,alpha);

			}else time += Time.deltaTime;


			iTf.position = Invisible_char.transform.position + Invisible_char.transform.up;
			iTf.rotation = _cam.transform.rotation;

			// Phase one runs from 0 to 0.3 s: clouds 1 and 2 grow from scale 0.0001 to 0.0005 and
			// fade in from alpha 0.2 to 1.0. For example, age 0.15 gives a = 0.5 and alpha 0.6.
			if (age < 0.3f) { //出現エフェクト 
				float a = age / 0.3f;
				float sc = 0.0001f + 0.0004f * a;

				cld1.transform.localScale = new Vector3(sc, sc, sc);
				
				cld2.transform.localScale = new Vector3(sc, sc, sc);
				
				SetTrans(0.2f + a * 0.8f, cld1);
				SetTrans(0.2f + a * 0.8f, cld2);

				cld1.transform.localPosition += new Vector3(0, 0.1f, 0);
				cld2.transform.localPosition += new Vector3(0, 0.1f, 0);

			} else if (age < 0.6f) { //前の的と入れ替わる
				// Phase two runs from 0.3 to 0.6 s: the first pair fades out and drifts apart by
				// 0.05 per call, while the second pair fades in and grows.
				float a = (age - 0.3f) / 0.3f;

				SetTrans(1 - a, cld1);
				SetTrans(1 - a, cld2);
				
				cld1.transform.localPosition -= new Vector3(0.05f, 0, 0);
				cld2.transform.localPosition += new Vector3(0.05f, 0, 0);

				SetTrans(a, cld3);
				SetTrans(a, cld4);

				float sc = 0.0001f + 0.0004f * a;

				cld3.transform.localScale = new Vector3(sc, sc, sc);
				
				cld4.transform.localScale = new Vector3(sc, sc, sc);


				cld3.transform.localPosition += new Vector3(0, 0.1f, 0);
				cld4.transform.localPosition += new Vector3(0, 0.1f, 0);

			} else if (age < 0.9f) { //前の的と入れ替わる
				// At the start of phase three, clouds 1 and 2 are now fully transparent. Their
				// renderers are disabled once, and visState blocks further calls.
				if(visState[0]){
					SetVis(cld1,false);
					SetVis(cld2,false);

					visState[0] = visState[1] = false;
				}


				float a = (age - 0.6f) / 0.3f;

				SetTrans(1 - a, cld3);
				SetTrans(1 - a, cld4);
				
				cld3.transform.localPosition -= new Vector3(0.05f, 0, 0);
				cld4.transform.localPosition += new Vector3(0.05f, 0, 0);
				
			} else {
				// After 0.9 s the second pair is disabled the same way, leaving only the
				// character's alpha pulse until Run ends the item.
				if(visState[2]){
					SetVis(cld3,false);
					SetVis(cld4,false);

					visState[2] = visState[3] = false; 
				}
			}
		}

	}

/*--------------------------------------------------------------------------------
				表示・非表示
--------------------------------------------------------------------------------*/
	public virtual void SetVis (GameObject Target, bool visib) {
		// Toggles renderer.enabled rather than alpha, so each cloud's alpha values remain for when
		// it is shown again.
		if ( (Target)) {
			foreach (Renderer renderer in Target.gameObject.GetComponentsInChildren(typeof(Renderer)))
				renderer.enabled = visib;
		}
	}
	
/*--------------------------------------------------------------------------------
				そのフレームの更新
--------------------------------------------------------------------------------*/
	public virtual void Run(){
		updatepos();
		if (age >= item_data[level]) {
			Kill ();
		} else {
			PlayerDataClass.Status2 st2 = Invisible_char.getcstatus2();
			PlayerDataClass.Status st = Invisible_char.getcstatus();
			// The ending rules match the fog item: expiry, a goal state with a GOAL_1 to GOAL_5
			// substatus, or a cleared invisibility flag.
			if((st2 >= PlayerDataClass.Status2.GOAL_1 && st2 <= PlayerDataClass.Status2.GOAL_5 && st == PlayerDataClass.Status.GOAL) || !Invisible_char.getFlagInvisible()){
				Kill();
			}
		}
	}
	
/*--------------------------------------------------------------------------------
						最初のマテリアルを取得
--------------------------------------------------------------------------------*/
	public virtual void findFirstMaterial(string childname) {
		// Takes the material of the first renderer under the named child of the character. If no
		// renderer is found, it falls back to default_material.
		orig_mat = default_material;
		
		GameObject _male_01 = Invisible_char.transform.Find(childname).gameObject;
		
		if(_male_01){
			foreach (Renderer renderer in _male_01.GetComponentsInChildren(typeof(Renderer))){
				orig_mat = renderer.material;
				break;
			}
		}	
	}
	
/*--------------------------------------------------------------------------------
							出現と同時に呼ばれる初期化
--------------------------------------------------------------------------------*/
	public virtual void Init(PlayerControl _char,int _level){

		itemIF.control_no = _char.getControlNo();
		itemIF.isDestroy = false;

		level = _level;

		age = 0;
		// Resets the pulse each spawn: alpha starts at the 0.7 maximum with fadd false, so the
		// first steps fade the character down.
		time = 0;
		speed = 0.03f;
		alpha = 0.7f;
		alpha_min = 0.2f;
		alpha_max = 0.7f;
		fadd = false;

		Invisible_char = _char;
		
		Invisible_char.InvisibleItemEffect(true);

		item_data = ItemDataClass._pitem_data[GameDefine.ITEM_INVISIBLE];

		SetTrans(0.2f,cld1);
		SetTrans(0.2f,cld2);
		
		SetTrans(0,cld3);
		SetTrans(0,cld4);
		
		// Re-enables every cloud renderer hidden in Awake or in a previous run, and marks all four
		// as visible in visState.
		SetVis(cld1,true);
		SetVis(cld2,true);
		SetVis(cld3,true);
		SetVis(cld4,true);

		visState[0] = visState[1] = visState[2] = visState[3] = true; 
	}

	public virtual void Main(){

	}

	
}

/*
 * Runs a fog effect that follows a player character. Awake must run first: it finds the level's
 * GameDefine, the ItemIFace on this object, the main camera and four cloud children. Init records
 * the owner and level, turns the character's fog effect on and loads the per-level duration table.
 * Each frame, Run calls updatepos, which ages the item, keeps it over the character facing the
 * camera, and animates the clouds in three 0.3-second phases. Run then calls Kill when the item
 * expires or the character finishes or loses its fog flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemFog : MonoBehaviour{
/*--------------------------------------------------------------------------------
                                        記述
--------------------------------------------------------------------------------*/
	int level;
	float age;
	/// <summary>
	/// Per-level lifetimes in seconds, indexed by level in Run. It is only assigned in Init, so Run
	/// needs Init to have been called first.
	/// </summary>
	float[] item_data;

	GameObject gameLevel = null;

	public ItemIFace itemIF;

	PlayerControl Fog_char;


	GameDefine GAME;
	
	GameObject _cam = null;
	Transform iTf;

	GameObject cld1 = null;
	GameObject cld2 = null;
	GameObject cld3 = null;
	GameObject cld4 = null;


/*--------------------------------------------------------------------------------
								透明度の設定
--------------------------------------------------------------------------------*/
	public virtual void SetTrans(float _a,GameObject go){
		// Keeps each child renderer's RGB and replaces only alpha. Reading renderer.material gives
		// that renderer its own material instance, so other objects sharing the material keep
		// their colour.
		foreach (Renderer renderer in go.GetComponentsInChildren(typeof(Renderer))) {
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, _a);
		}
	}

	public virtual PlayerControl getChar(){
		return Fog_char;
	}

/*--------------------------------------------------------------------------------
								最初の一回目のみ
--------------------------------------------------------------------------------*/
	public virtual void Awake(){
		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;

		itemIF = this.gameObject.GetComponent("ItemIFace") as ItemIFace;

		// Tags the shared ItemIFace as a fog item and gives it a back-reference, so calls routed
		// through the interface reach this component.
		itemIF.itype = GameDefine.ITEM_FOG;
		itemIF.itemFog = this;
		
		_cam = GameObject.Find("Main Camera");
		
		// These paths must exist in the prefab, because the result of Find is dereferenced at
		// once.
		cld1 = transform.Find("fog_cld/sp1_1").gameObject;
		cld2 = transform.Find("fog_cld/sp1_2").gameObject;
		cld3 = transform.Find("fog_cld/sp1_3").gameObject;
		cld4 = transform.Find("fog_cld/sp1_4").gameObject;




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
		// Unity's object check skips the character cleanup when Init never set an owner; the
		// ItemIFace kill still runs.
		if(Fog_char){
			Fog_char.FogItemEffect(false);
			// Only the local user's screen fog is cleared, which mirrors updatepos, where only the
			// local user's screen fog is switched on.
			if(Fog_char.getControlNo() == GAME.user){
				GAME.showFogEffect = false;
			}
		}
		itemIF.Kill();
	}	

/*--------------------------------------------------------------------------------
								座標更新
--------------------------------------------------------------------------------*/
	public virtual void updatepos(){
		age += Time.deltaTime;		

		if (Fog_char) {
			// Places the effect one character-up unit above the character and copies the camera
			// rotation, so the clouds always face the viewer.
			iTf.position = Fog_char.transform.position + Fog_char.transform.up;
			iTf.rotation = _cam.transform.rotation;

			// Phase one runs from 0 to 0.3 s. The value a runs from 0 to 1, giving scale 0.0001 to
			// 0.0005 and alpha 0.2 to 1.0. For example, age 0.15 gives a = 0.5, scale 0.0003 and
			// alpha 0.6. The upward offsets are added per call rather than scaled by deltaTime.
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
				// Runs on every frame of this phase, so the local user's screen fog is on from 0.3
				// s until Kill clears it.
				if(itemIF.control_no == GAME.user){
					GAME.showFogEffect = true;
				}
				// Phase two runs from 0.3 to 0.6 s. Clouds 1 and 2 fade from 1 to 0 and drift
				// apart by 0.05 per call, while clouds 3 and 4 fade in and grow like the first
				// pair did.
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
				// Phase three runs from 0.6 to 0.9 s: clouds 3 and 4 fade out and drift apart.
				// After 0.9 s the clouds are no longer touched, though the position still follows
				// the character.
				float a = (age - 0.6f) / 0.3f;

				SetTrans(1 - a, cld3);
				SetTrans(1 - a, cld4);
				
				cld3.transform.localPosition -= new Vector3(0.05f, 0, 0);
				cld4.transform.localPosition += new Vector3(0.05f, 0, 0);
				
			}
		}

	}
	
/*--------------------------------------------------------------------------------
				そのフレームの更新
--------------------------------------------------------------------------------*/
	public virtual void Run(){
		updatepos();
		// Kill fires once age reaches the table entry for this level. For example, an entry of 5
		// ends the fog after 5 seconds of accumulated deltaTime.
		if (age >= item_data[level]) {
			Kill ();
		} else {
			PlayerDataClass.Status2 st2 = Fog_char.getcstatus2();
			PlayerDataClass.Status st = Fog_char.getcstatus();
			// The fog also ends early when the character is in GOAL status with a GOAL_1 to GOAL_5
			// substatus, or when its fog flag has been cleared.
			if((st2 >= PlayerDataClass.Status2.GOAL_1 && st2 <= PlayerDataClass.Status2.GOAL_5 && st == PlayerDataClass.Status.GOAL) || !Fog_char.getFlagFog()){
				Kill();
			}
		}
	}
	
/*--------------------------------------------------------------------------------
							出現と同時に呼ばれる初期化
--------------------------------------------------------------------------------*/
	public virtual void Init(PlayerControl _char,int _level){

		// Stores the owner's control number on the interface, so later local-user checks compare
		// it with GAME.user.
		itemIF.control_no = _char.getControlNo();
		itemIF.isDestroy = false;

		level = _level;


		age = 0;

		Fog_char = _char;

		if(itemIF.control_no == GAME.user){
			GAME.ShowHelp(14);
		}

		Fog_char.FogItemEffect(true);
		
		item_data = ItemDataClass._pitem_data[GameDefine.ITEM_FOG];


		// Sets the starting alphas that phase one expects: the first pair at 0.2 and the second
		// pair fully transparent.
		SetTrans(0.2f,cld1);
		SetTrans(0.2f,cld2);
		
		SetTrans(0,cld3);
		SetTrans(0,cld4);

	}


	public virtual void Main(){

	}

	
}

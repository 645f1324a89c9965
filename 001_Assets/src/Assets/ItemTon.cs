/*
 * Drops a weight onto its player. Init saves the player's y scale and starts the weight 30 units
 * up with zero speed. Each Run then applies gravity, plays a sound and sets status2 12 on the
 * first landing, fades the weight after 0.7 s and kills it at 1.5 s. If the status leaves the
 * allowed range or the player's flag clears first, the saved y scale is written back before Kill.
 */
using UnityEngine;

[System.Serializable]
public class ItemTon : MonoBehaviour {

	private int			level;
	private float		age;
	private PlayerControl ton_char;
	private float[]		item_data;
	private GameObject	gameLevel;
	private GameDefine	GAME;

	public ItemIFace	itemIF;
	private Transform mTf;

	
	public float 	scale_y;
	public float	pos_y;
	public float	speed;
	public bool		se_flag;
	
	public virtual void Awake(){

		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		
		itemIF = gameObject.GetComponent("ItemIFace") as ItemIFace;
		itemIF.itype = GameDefine.ITEM_1000T;
		itemIF.itemTon = this;
		SetTrans(0.5f);//1000T
	}
	
	public virtual void domove(){
		
	}
	
	public virtual PlayerControl getChar(){
		return ton_char;
	}
	
	public virtual void Kill(){
		if(ton_char) ton_char.TonItemEffect(false);
		itemIF.Kill();
	}
	
	public virtual void SetTrans (float _a){
		Component[] renderers = gameObject.GetComponentsInChildren(typeof(Renderer)) as Component[];
		foreach (Component comp in renderers) {
			Renderer renderer = comp as Renderer;
			Color col = renderer.material.color;
			col.a = _a;
			renderer.material.color = col;
		}
	}

	
	public virtual void updatepos(){
	
		// FtoFX32 returns its input, so gravity is 400 units per second squared. From height 30
		// and rest, the weight lands after about sqrt(60/400), roughly 0.39 s, and is then held at
		// 0 by the clamp.
		float D_60	= FtoFX32(400);
		float D_61;
	
		age+=Time.deltaTime;
	
		D_61		= D_60;
		speed		-= D_61*Time.deltaTime;
			pos_y	+= speed*Time.deltaTime;
	
			pos_y = (pos_y >= 0) ? pos_y : 0;//gteq
	
		if(ton_char != null) transform.position = ton_char.transform.position+ton_char.transform.up*pos_y;
			
			// The alpha is (1 - min(age, 1)) / 0.3. Age 0.85 gives 0.5, and from age 1 onward it
			// stays 0.
			if(age > FtoFX32(0.7f)){
				float _a = age;
				if(_a>1) _a = 1;
				float ac = (1-_a)/0.3f;
				SetTrans(ac);
			}
	}
	
	public virtual void Run(){
		updatepos();
		// se_flag makes the landing sound and the status change happen only once per Init. The
		// sound plays only for the local user.
		if(pos_y <= 0 && se_flag){
			se_flag = false;
			Vector3 sc = ton_char.getScale();
			sc.y = scale_y;
			if(itemIF.control_no == GAME.user) GAME.PlaySound(GameDefine.SE_1000T,false,true);
			ton_char.setStatus2((PlayerDataClass.Status2)12);
		}
		
		// The removal time is fixed at 1.5 seconds. The per-level value loaded into item_data is
		// not read here.
		if(age >= FtoFX32(1.5f)) Kill();
		else{
			PlayerDataClass.Status2 cs2 = ton_char.getcstatus2();
			PlayerDataClass.Status cs1 = ton_char.getcstatus();
			if((int)cs2 > 33 && (int)cs2 < 39  && cs1 == PlayerDataClass.Status.STADIUM || !ton_char.getflag1000t()){
 				Vector3 sc = ton_char.getScale();
				sc.y = scale_y;
				// Restores the y scale saved in Init before the item is removed on this path.
				ton_char.setScale(sc);
				
				Kill();
			}
		}
	}
	
	public virtual void Init(PlayerControl _char, int _level){//set initial state and parameters of item

		itemIF.control_no = _char.getControlNo();
		itemIF.isDestroy = false;
		level = _level;
		age = 0;
		ton_char = _char;
		ton_char.TonItemEffect(true);
		
		item_data  = ItemDataClass._pitem_data[GameDefine.ITEM_1000T];
		
		Vector3 sc = ton_char.getScale();
		scale_y = sc.y;
		pos_y 	= FtoFX32(30);
		speed 	= 0;
		
		se_flag = true;
	}
	
	public virtual float FtoFX32(float _f){
 		return _f;
	}

}

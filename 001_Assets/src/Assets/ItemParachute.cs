/*
 * Runs a parachute item held above its player. Init binds the player, reads the lifetime for the
 * level and makes the canopy half transparent. Each Run then repositions and sways the canopy and
 * ends the item on timeout, on a status range in STADIUM, or when the player's parachute flag is
 * cleared. Kill switches the player effect off and then delegates to ItemIFace.
 */
using UnityEngine;

[System.Serializable]
public class ItemParachute : MonoBehaviour {

	private int			level;
	private float		age;
	private PlayerControl parachute_char;
	private float[]		item_data;
	private GameObject	gameLevel;
	private GameDefine	GAME;
	public int up_down;
	public int left_rt;
	public int uddir;
	public int lrdir;

	public ItemIFace	itemIF;
	private Transform mTf;

	public ItemParachute(){
		up_down = 35;
		uddir   = 1;
		lrdir   = 1;
	}

	
	public virtual void Awake(){
		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		
		itemIF = gameObject.GetComponent("ItemIFace") as ItemIFace;
		itemIF.itype = GameDefine.ITEM_PARACHUTE;
		itemIF.itemParachute = this;
		mTf = transform;
	}
	
	public virtual void domove(){
		
	}
	
	public virtual PlayerControl getChar(){
		return parachute_char;
	}
	
	public virtual void Kill(){
		if(parachute_char) parachute_char.ParachuteItemEffect(false);
		itemIF.Kill();
	}
	
	public virtual void SetTrans(float _a){
		Component[] renderers = gameObject.GetComponentsInChildren(typeof(Renderer)) as Component[];
		foreach (Component comp in renderers) {
			Renderer renderer = comp as Renderer;
			if (renderer.material && renderer.material.HasProperty("_Color")) {
				Color col = renderer.material.color;
				col.a = _a;
				renderer.material.color = col;
			}
		}
	}
	
	public virtual void updatepos(){
		age+=Time.deltaTime;
		
		// The canopy sits 4 units along the player's up axis and copies its local rotation. It is
		// then tilted in world space about its own right and forward axes.
		if(parachute_char != null){
			mTf.position = 
				parachute_char.transform.position + parachute_char.transform.up*4;
			mTf.localRotation = parachute_char.transform.localRotation;
			
			mTf.Rotate(mTf.right*up_down, Space.World);
			mTf.Rotate(mTf.forward*left_rt, Space.World);
			
			// The tilt changes by one degree per frame. up_down swings between 30 and 40, starting
			// at 35, and left_rt swings between -3 and 3, starting at 0.
			up_down += uddir;
			left_rt += lrdir;
			
			if(up_down >= 40) uddir = -1;
			else if(up_down <= 30) uddir = 1;
			
			if(left_rt >= 3) lrdir = -1;
			else if(left_rt <= -3) lrdir = 1;
		}
	}
	
	public virtual void Run(){
		updatepos();
		if(age >= item_data[level]) Kill();
		else{
			PlayerDataClass.Status2 cs2 = parachute_char.getcstatus2();
			PlayerDataClass.Status cs1 = parachute_char.getcstatus();
			// Because && binds tighter than ||, this reads as (status2 34 to 38 and STADIUM) or
			// the parachute flag is off.
			if((int)cs2 > 33  && (int)cs2 < 39  && cs1 == PlayerDataClass.Status.STADIUM || !parachute_char.getFlagParachute()){
				Kill();
			}
		}
	}
					
	public virtual void Init(PlayerControl _char, int _level){
		itemIF.control_no = _char.getControlNo();
		itemIF.isDestroy = false;
		
		level = _level;
		age = 0;
		parachute_char = _char;
		
		parachute_char.ParachuteItemEffect(true);
		
		item_data  = ItemDataClass._pitem_data[GameDefine.ITEM_PARACHUTE];
		
		// The help prompt is shown only for the local user's own parachute.
		if(itemIF.control_no == GAME.user) GAME.ShowHelp(2);
		
		SetTrans(0.5f);
	}
}

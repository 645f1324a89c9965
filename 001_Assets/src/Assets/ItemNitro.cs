/*
 * Drives a nitro item that follows its player. Init binds the player and the lifetime table, and
 * Run is then called each frame to move the visual and kill the item on timeout or a status
 * change. The visual sits below and slightly to the side of the player, spins, pulses its z scale
 * and flickers its alpha. Kill turns off the player's effect and hands off to the shared
 * ItemIFace.
 */
using UnityEngine;

[System.Serializable]
public class ItemNitro : MonoBehaviour {


	private PlayerControl nitro_char;
	private int 		level;
	private float		age;
	private float[]		item_data;
	private GameObject	gameLevel;
	private GameDefine	GAME;
	public	bool		isEnabled;
	public	ItemIFace	itemIF;

	public float zscaler;
	public float zscaleadd ;
	public float trans ;
	public float transadd;
	public GameObject rootChild;
	public float zrot ;
	public float zrotadd;
	private Transform mTf;
	private Component[] renderers;

	public ItemNitro(){
		zscaler = 1;
		zscaleadd = 0.25f;
		trans = 0.8f;
		transadd = 0.08f;
		zrotadd = 40;
	}

	/// <summary>
	/// Registers this component with the ItemIFace on the same object so the shared item code can
	/// reach it by type. The renderers are cached only from the nitrocenter child, so SetTrans
	/// affects only that subtree.
	/// </summary>
	public virtual void Awake(){
		isEnabled = false;
		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		
		itemIF = gameObject.GetComponent("ItemIFace") as ItemIFace;
		itemIF.itype = GameDefine.ITEM_NITRO;
		itemIF.itemNitro = this;
		
		rootChild = transform.Find("nitrocenter").gameObject;
		mTf = transform;
		renderers = rootChild.GetComponentsInChildren(typeof(Renderer)) as Component[];
	}
	
				
	public virtual void domove(){

	}
	
	public virtual void exec(){
		
	}	
					
	public virtual PlayerControl getChar(){
		return nitro_char;
	}
	

	public virtual void updatepos(){
		age+=Time.deltaTime;
		
		if(nitro_char!=null){
			Vector3 vec	= nitro_char.getPadDir(2);
			float r		= nitro_char.getActScale();
			
			// The sideways offset is the pad x times the action scale, clamped to -1..1 and then
			// scaled by 5.5. For example, x 0.5 and scale 1 place the visual 2.75 units to the
			// right.
			float ofs = vec.x*r;
			if(ofs > 1) ofs = 1;
			if(ofs < (-1)) ofs = -1;

			mTf.position = nitro_char.transform.position 
						- nitro_char.transform.up*1.5f 
						+ nitro_char.transform.right*(ofs*5.5f);
			mTf.rotation = nitro_char.transform.rotation;
			
			zrot += zrotadd;
			rootChild.transform.localRotation = Quaternion.Euler(0, 0, zrot%360);
			
			mTf.Rotate(mTf.forward*3);//spiral effect
			
			// The direction flips only after the step, so the overshoot is still applied. Starting
			// from 1 with a step of 0.25, the z scale goes 1.25, 1.0 and down to 0.25, then turns
			// back, bouncing between 0.25 and 1.25.
			zscaler+=zscaleadd;
			if(zscaler>1)zscaleadd = -zscaleadd;
			if(zscaler<0.3f)zscaleadd = -zscaleadd;
			Vector3 ls = mTf.localScale;
			ls.z = zscaler;
			mTf.localScale = ls;
			
			// The alpha bounces the same way, from 0.8 upward by 0.08 until it passes 1, then down
			// to about 0.32.
			trans+=transadd;
			if(trans>1)transadd = -transadd;
			if(trans<0.35f)transadd = -transadd;
			
	SetTrans(trans);
		}
	}
	
	public virtual void Kill(){
		isEnabled = false;
		if(nitro_char){
			nitro_char.NitroItemEffect(false);
			// The global nitro effect flag is cleared only when the bound player is the local
			// user, or when no player is bound.
			if(nitro_char.getControlNo() == GAME.user) GAME.showNitroEffect = false;
		}
		else GAME.showNitroEffect = false;//just this line added for reset check
		
		itemIF.Kill();
	}
	
	public virtual void SetTrans(float _a){
		foreach (Component comp in renderers) {
			Renderer renderer = comp as Renderer;
			if (renderer.material && renderer.material.HasProperty("_Color")) {
				Color col = renderer.material.color;
				col.a = _a;
				renderer.material.color = col;
			}
		}
	}
	
	/// <summary>
	/// Needs Init first, since item_data and nitro_char are set there. The item ends when age
	/// reaches the lifetime for its level. Before that it stays alive only while status2 is 1, 2 or
	/// 3, the status is STADIUM and the player's nitro flag is set.
	/// </summary>
	public virtual void Run(){
			updatepos();
			if(age >= item_data[level]) Kill();
			else{
				PlayerDataClass.Status2 cs2 = nitro_char.getcstatus2();
				PlayerDataClass.Status cs1 = nitro_char.getcstatus();
				if(cs2 == (PlayerDataClass.Status2)1 || cs2 == (PlayerDataClass.Status2)2 || cs2 == (PlayerDataClass.Status2)3 ){
					if(cs1 == PlayerDataClass.Status.STADIUM && nitro_char.getFlag_nitro()){
						return;
					}
				}
				Kill();
			}
	}
					
	public virtual void Init(PlayerControl _char, int _level){
		itemIF.control_no = _char.getControlNo();
		itemIF.isDestroy = false;
		
		level = _level;
		age = 0;
		isEnabled = true;
		nitro_char = _char;
		
		// Status2 is forced to 1 only when the player is not already in STADIUM.
		if(nitro_char.getcstatus() != PlayerDataClass.Status.STADIUM) nitro_char.setStatus2((PlayerDataClass.Status2)1);
		
		nitro_char.NitroItemEffect(true);
		if(itemIF.control_no == GAME.user) GAME.ShowHelp(1);//req help
		
		item_data  = ItemDataClass._pitem_data[GameDefine.ITEM_NITRO];
	}

}

/*
 * Plays a short mine explosion: each unpaused frame it grows the object, spins it about its up
 * axis, and after numspins full turns fades the child renderers and destroys it. Until fading
 * starts, each player entering the trigger is struck at most once.
 */
using UnityEngine;

[System.Serializable]
public class ItemMineExpl : MonoBehaviour {
	private int		numspins;
	private int		spinT;
	private float 	scl;
	public 	float 	spin_speed;
	public 	float 	spin_ang;
	private bool[]	hit_flag;
	private bool	fadeaway;
	private float	fadea;
	private Transform mTf;

	public ItemMineExpl(){
		numspins = 2;
		scl = 0.2f;
		spin_speed = 5;
		fadea = 0.7f;
	}

	/// <summary>
	/// Awake resets spin_speed to 5 even if the inspector set another value, so one turn takes 72
	/// frames and the two default turns take 144.
	/// </summary>
	public virtual void Awake(){
		spinT = 0;
		scl = 0.2f;
		spin_speed = 5;
		spin_ang = 0;

		SetTrans(fadea);

		hit_flag = new bool[GameDefine.PLAYER_COUNT];
		for(int i=0;i<GameDefine.PLAYER_COUNT;i++) hit_flag[i] = false;
		mTf = transform;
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
					
	public virtual void Update(){
		if(GameDefine.IsPaused) return;
		mTf.localScale = new Vector3(scl, scl, scl);
		
		// The scale is applied before this step, so growth stops on the first frame after scl
		// passes 1.
		if(scl <= 1) scl+= 0.1f;
		
		mTf.Rotate(Vector3.up*spin_speed);
		spin_ang+=spin_speed;
		if(spin_ang >= 360){
			spin_ang = 0;
			spinT++;
			
			if(spinT==numspins) fadeaway = true;
		}
		
		// Alpha starts at 0.7 and drops 0.05 per frame, so the object is destroyed about 14 frames
		// after the last turn.
		if(fadeaway){
			fadea-=0.05f;
			SetTrans(fadea);
			if(fadea <=0) Destroy(gameObject);
		}
	}
					
	public virtual void OnTriggerEnter(Collider col){
		if(fadeaway) return;
		GameObject obj = col.gameObject;
		if(obj){
			PlayerControl pch = obj.GetComponent("PlayerControl") as PlayerControl;
			if(pch){
				int cno = pch.getControlNo();
				// hit_flag has PLAYER_COUNT entries indexed by control number, so getControlNo
				// must stay below PLAYER_COUNT.
				if(!hit_flag[cno]){
					hit_flag[cno] = true;
					if(!pch.getflag1000t()){
						PlayerDataClass.Status2 cs2 = pch.getcstatus2();
						PlayerDataClass.Status cs1 = pch.getcstatus();
						// A player in STADIUM with status2 from 34 to 44 is left alone; any other
						// player has all flags cleared and is launched straight up at speed 200.
						if((int)cs2 > 33  && (int)cs2 < 45  && cs1 == PlayerDataClass.Status.STADIUM){}
						else{
							pch.reset_flag_all();
							pch.setStatus2((PlayerDataClass.Status2)39);
							pch.setSpeed(Vector3.up*200);
							pch.setNorm(Vector3.up);
						}
					}
				}
			}
		}
	}
}

/*
 * Runs a sleep item over its player: three looping rising sprites plus a four-piece cloud puff
 * during the first 0.9 seconds. Init puts the player into status2 31 and resets the sprites and
 * clouds. Each Run then repositions everything, and ends the item on timeout, after 3 seconds if
 * the action scale drops below 0.1, or once the player leaves that state or loses the sleep flag.
 * The timeout and shrink exits set status2 30 first.
 */
using UnityEngine;

[System.Serializable]
public class ItemSleep : MonoBehaviour {

	private int			level;
	private float		age;
	private PlayerControl sleep_char;
	private float[]		item_data;
	private GameObject	gameLevel;
	private GameDefine	GAME;
	
	public int up_down;
	public int left_rt;
	public int uddir;
	public int lrdir;

	public ItemIFace	itemIF;
	private Transform mTf;
	
	private GameObject[] spo;
	private float[]	animTime;
	private float	animLen;//secs
	private float startScale;
	private float endScale;
	private float startY;
	private float endY;
	private float endX;
	
	private float	scaleRange;
	private float	yRange;
	/// <summary>
	/// These are per-sprite delays in seconds of item age before each sprite starts its first rise.
	/// They stagger the three sprites at 0, 0.7 and 1.5.
	/// </summary>
	private float[] startOffset;
	private int		NUMSP;
	
	private GameObject cld1;
	private GameObject cld2;
	private GameObject cld3;
	private GameObject cld4;

	public ItemSleep(){
		up_down = 35;
		uddir = 1;
		lrdir = 1;

		animLen = 2f;
		startScale = 0.0001f;
		endScale = 0.00045f;
		startY = 10.37394f;
		endY = 19.83609f;
		endX = 4f;

		NUMSP = 3;
	}
	
	public virtual void Awake(){
		age = 0;
		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		
		itemIF = gameObject.GetComponent("ItemIFace") as ItemIFace;
		itemIF.itype = GameDefine.ITEM_SLEEP;
		itemIF.itemSleep = this;
		
		spo		 	= new GameObject[NUMSP];
		animTime	= new float[NUMSP];
		startOffset = new float[NUMSP];
		
		spo[0] = transform.Find("sp1").gameObject;
		spo[1] = transform.Find("sp2").gameObject;
		spo[2] = transform.Find("sp3").gameObject;
		
		startOffset[0] = 0;
		startOffset[1] = 0.7f;
		startOffset[2] = 1.5f;
		
		scaleRange = endScale - startScale;
		yRange = endY - startY;

		mTf = transform;

		cld1 = transform.Find("sleep_cld/sp1_1").gameObject;
		cld2 = transform.Find("sleep_cld/sp1_2").gameObject;
		cld3 = transform.Find("sleep_cld/sp1_3").gameObject;
		cld4 = transform.Find("sleep_cld/sp1_4").gameObject;
	}
	
	/// <summary>
	/// Puts one sprite back at the bottom of its path: invisible, at startScale, at height startY
	/// with x 0, and with its timer cleared.
	/// </summary>
	public virtual void resetGOBJ(int i){
		Transform t;
		SetTrans(0.0f,spo[i]);
		t = spo[i].transform;
		t.localScale = new Vector3(startScale, startScale, startScale);
		
		t.localPosition = new Vector3(0, startY, 0);
		animTime[i] = 0;
	}
				
	/// <summary>
	/// Walks every renderer under the given object on each call and sets the alpha on its material
	/// color.
	/// </summary>
	public virtual void SetTrans(float _a, GameObject go){
		Component[] renderers = go.GetComponentsInChildren(typeof(Renderer)) as Component[];
		
		foreach (Component comp in renderers) {
			Renderer renderer = comp as Renderer;
			Color col = renderer.material.color;
			col.a = _a;
			renderer.material.color = col;
		}
	}
	
	public virtual void domove(){
		
	}
	
	public virtual PlayerControl getChar(){
		return sleep_char;
	}
	
	public virtual void Kill(){
		if(sleep_char) sleep_char.SleepItemEffect(false);
		itemIF.Kill();
	}
	
	public virtual void updatepos(){
		age+=Time.deltaTime;
		
		Transform t;
		if(sleep_char != null){
			mTf.position = sleep_char.transform.position+sleep_char.transform.up;
			mTf.rotation = sleep_char.transform.rotation;
			
			float s = 0;
			// Each started sprite uses its progress s, which is its own timer divided by animLen
			// (2 s). Alpha is s, and scale, height and x are interpolated from s. At s 0.5 the
			// sprite has scale 0.000275, y about 15.1 and x 2. When s passes 1 the sprite is reset
			// instead of drawn, so it loops.
			for(int i=0;i<NUMSP;i++){
				if(startOffset[i]>=age)continue;
			
				s = animTime[i]/animLen;
				t = spo[i].transform;
				if(s > 1){
					resetGOBJ(i);
					continue;
				}	
				SetTrans(s,spo[i]);
				float sc = startScale + scaleRange*s;
				t.localScale = new Vector3(sc, sc, sc);
				
				Vector3 lp = t.localPosition;
				lp.y = startY + yRange*s;
				lp.x = endX*s;
				t.localPosition = lp;
				
				animTime[i] += Time.deltaTime;
		}
			
			float ex = 0;
			Vector3 pos;
			// The puff uses three 0.3-second phases. First cld1 and cld2 grow and fade in from 0.2
			// to 1 while rising 0.1 per frame. Next they fade out and drift apart 0.05 per frame
			// while cld3 and cld4 grow in. Then cld3 and cld4 fade out and drift apart. After 0.9
			// s the clouds are left as they are.
			if(age < 0.3f){
				ex = age/0.3f;
				cld1.transform.localScale = Vector3.one*(0.0001f + 0.0004f*ex);
				
				cld2.transform.localScale = Vector3.one*(0.0001f + 0.0004f*ex);
				
				SetTrans(0.2f+ex*0.8f,cld1);
				SetTrans(0.2f+ex*0.8f,cld2);
				
				pos = cld1.transform.localPosition;
				pos.y += 0.1f;
				cld1.transform.localPosition = pos;
				pos = cld2.transform.localPosition;
				pos.y += 0.1f;
				cld2.transform.localPosition = pos;
			}
			else if(age < 0.6f){
				ex = (age-0.3f)/0.3f;
				SetTrans(1-ex,cld1);
				SetTrans(1-ex,cld2);
				
				pos = cld1.transform.localPosition;
				pos.x -= 0.05f;
				cld1.transform.localPosition = pos;
				pos = cld2.transform.localPosition;
				pos.x += 0.05f;
				cld2.transform.localPosition = pos;
				
				SetTrans(ex,cld3);
				SetTrans(ex,cld4);

				cld3.transform.localScale = Vector3.one*(0.0001f + 0.0004f*ex);
				
				cld4.transform.localScale = Vector3.one*(0.0001f + 0.0004f*ex);
				
				pos = cld3.transform.localPosition;
				pos.y += 0.1f;
				cld3.transform.localPosition = pos;
				pos = cld4.transform.localPosition;
				pos.y += 0.1f;
				cld4.transform.localPosition = pos;
			}
			else if(age < 0.9f){
				ex = (age-0.6f)/0.3f;
				SetTrans(1-ex,cld3);
				SetTrans(1-ex,cld4);
				
				pos = cld3.transform.localPosition;
				pos.x -= 0.05f;
				cld3.transform.localPosition = pos;
				pos = cld4.transform.localPosition;
				pos.x += 0.05f;
				cld4.transform.localPosition = pos;
			}
			
			up_down += uddir;
			left_rt += lrdir;
			
			if(up_down >= 40) uddir = -1;
			else if(up_down <= 30) uddir = 1;
		}
	}
	
	public virtual void Run(){
		updatepos();
		// The lifetime comes from item_data, indexed by the level passed to Init.
		if(age >= item_data[level]){
			sleep_char.setStatus2((PlayerDataClass.Status2)30);
			Kill();
		}
		else if(age > 3 && sleep_char.getActScale()<0.1f){
			sleep_char.setStatus2((PlayerDataClass.Status2)30);
			Kill();
		}
		else{
			PlayerDataClass.Status2 cs2 = sleep_char.getcstatus2();
			PlayerDataClass.Status cs1 = sleep_char.getcstatus();
			// Reaching the else-if means status2 is 31 and the status is STADIUM. The inner check
			// therefore always holds, so a cleared sleep flag always sets status2 30 before
			// killing.
			if(cs2!=(PlayerDataClass.Status2)31 || cs1!=PlayerDataClass.Status.STADIUM)Kill();
 			else if(!sleep_char.getFlagSleep()){
 				if(cs2 == (PlayerDataClass.Status2)31  && cs1 == PlayerDataClass.Status.STADIUM) sleep_char.setStatus2((PlayerDataClass.Status2)30);
 				Kill();
 			}
		}
	}
	
	/// <summary>
	/// Must run before the first Run, since sleep_char and item_data are only set here. cld1 and
	/// cld2 start at alpha 0.2 to match the first puff phase, and cld3 and cld4 start hidden.
	/// </summary>
	public virtual void Init(PlayerControl _char, int _level){//set initial state and parameters of item
		itemIF.control_no = _char.getControlNo();
		itemIF.isDestroy = false;
		
		level = _level;
		age = 0;
		sleep_char = _char;
		
		sleep_char.SleepItemEffect(true);
		sleep_char.setStatus2((PlayerDataClass.Status2)31);
		
		if(itemIF.control_no == GAME.user) GAME.ShowHelp(15);
		
		item_data  = ItemDataClass._pitem_data[GameDefine.ITEM_SLEEP];
		
		for(int i=0;i<NUMSP;i++) resetGOBJ(i);
		
		SetTrans(0.2f,cld1);
		SetTrans(0.2f,cld2);
		
		SetTrans(0.0f,cld3);
		SetTrans(0.0f,cld4);
	}
}

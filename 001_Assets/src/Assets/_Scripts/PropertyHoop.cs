/*
 * A hoop that cycles the colors of all its child renderers through six fixed colors, one step
 * every 0.1 seconds. The first collider carrying PlayerControl that enters its trigger stops the
 * cycling and reports hoop2IX and addTime to the level's GameDefine through hit_hoop. SetNorm
 * relies on Awake having cached the transform and found GameDefine.
 */
using UnityEngine;

[System.Serializable]
public class PropertyHoop : MonoBehaviour {

	bool isHit;
	GameDefine	GAME;
	Transform mTf;
	GameObject go;
	public int addTime = 5;

	int frm=0;
	public int hoop2IX = -1;
	Color[] hoopColors;
	float elapsed = 0;
	Component[] renderers;

	//======================================================================
	// Awake
	//======================================================================
	public void Awake()
	{
		isHit = false;
		GAME = GameObject.Find("level").GetComponent("GameDefine") as GameDefine;

		mTf = this.transform;
		go = this.gameObject;
		renderers = go.GetComponentsInChildren(typeof(Renderer));
		// Starting the timer at a random fraction of a second offsets each hoop's color changes
		// from the other hoops.
		elapsed = Random.value*10;
		elapsed=elapsed/10;
		hoopColors = new Color[6];
		int i=0;
		for(i=0;i<6;i++){
			switch(i){
				case 0: hoopColors[i] = new Color(0.2f, 1, 1); break;
				case 1: hoopColors[i] = new Color(0.2f, 0.2f, 1); break;
				case 2: hoopColors[i] = new Color(0.2f, 0.7f, 1); break;
				case 3: hoopColors[i] = new Color(1, 1, 0.2f); break;
				case 4: hoopColors[i] = new Color(1, 0.7f, 0.2f); break;
				case 5: hoopColors[i] = new Color(1, 1, 1); break;

			}
		}
	}
	//======================================================================
	// SetNorm
	//======================================================================
	public void SetNorm(){

		RaycastHit hit= new RaycastHit();
		// Casts straight down against the floor mask for this height; on a hit, the up axis is
		// turned to match the floor normal; with no hit the rotation stays as it is.
		if(Physics.Raycast (mTf.position, -Vector3.up, out hit,Mathf.Infinity,GAME.GetFloorMask(mTf.position.y)))	
			mTf.rotation = Quaternion.FromToRotation (transform.up, hit.normal)*mTf.rotation;
	}
	//======================================================================
	// Update
	//======================================================================
	public void Update()
	{
		if(GameDefine.IsPaused) return;
		elapsed+=Time.deltaTime;
		if(elapsed >= 0.1f){
			// Resetting to zero drops any leftover time, so the color advances at most once per
			// frame; for example, frm 7 gives color index 1.
			elapsed = 0;
			if(!isHit){
				frm++;
				int temp = frm%6;
				SetColor(temp);
			}
		}
	}
	//======================================================================
	// SetColor
	//======================================================================
	public void SetColor(int _i){
		foreach( Renderer rr in renderers ) {
			Material m = rr.material;
			// Materials without a _Color property are left untouched.
			if(m && m.HasProperty("_Color")) {
				m.color = hoopColors[_i];
			}
		}
	}
	//======================================================================
	// OnTriggerEnter
	//======================================================================
	public void OnTriggerEnter(Collider col)
	{
		// After the first hit, further triggers are ignored and Update stops changing the color.
		if(isHit) return;;

		GameObject go = col.gameObject;

		if(go)
		{
			PlayerControl pl = go.GetComponent("PlayerControl") as PlayerControl;
			if(pl)
			{
				isHit = true;
				GAME.hit_hoop(hoop2IX, addTime);
			}
		}
	}
}

/*
 * A pickup that spins about world up and, when a player enters it, reports the hit to GameDefine
 * with the player's controller number, this transform and the player's direction. It then hides
 * every renderer and stays in state 1 until hit_time seconds of unpaused time have passed, and
 * then reappears. A per-controller flag is set on entry and cleared on exit, so a player who stays
 * inside cannot collect it again. Awake must run first, because it caches GameDefine, the
 * transform and the renderers.
 */
using UnityEngine;

[System.Serializable]
public class PropertySymbol : MonoBehaviour {

	public int stat=0;	//0 normal, 1 dead;

	float spin_speed;
	public float _b=6.283184f;
	/// <summary>
	/// Indexed by the number from getControlNo, with four entries for controllers 0 to 3. Each
	/// entry is true while that player is inside the trigger.
	/// </summary>
	UnityScript.Lang.Array flag= new UnityScript.Lang.Array(new object[]{false, false, false, false});

	GameObject gameLevel;
	GameDefine	GAME;
	int numspins = 3;
	int spinT=0;
	float hit_spin_speed = 45;

	float spin_ang=0;
	float orig_y;
	float addy;
	float addtoy;
	Transform mTf;
	public float hit_age;
	public float hit_time = 2;

	int ticker=0;
	int tickR;

	Component[] renderers;

	//======================================================================
	// Awake
	//======================================================================
	public void Awake()
	{
		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		ticker=0;
		stat = 0;
		hit_age=0;
		spinT=0;
		hit_spin_speed = 20;
		spin_ang = 0;
		mTf = this.transform;
		// Gives each symbol a random starting heading from 0 to 359 degrees, because the integer
		// Random.Range excludes its upper bound.
		mTf.Rotate(Vector3.up*((float)Random.Range(0,360)), Space.World);

		renderers = (this.gameObject.GetComponentsInChildren(typeof(Renderer)));

		tickR = (int)(Random.value*100);
		// The spin phase is 0, 1 or 2, so symbols spread their rotation steps across different
		// frames.
		tickR %=3;
	}
	//======================================================================
	// Kill
	//======================================================================
 	public void Kill(){
	}
	//======================================================================
	// Update
	//======================================================================
	public void Update()
	{
		if(GameDefine.IsPaused) return;

		// Spinning is counted in frames, not time, so the turn rate follows the frame rate.
		if(ticker%3==tickR)
		{
			// Each spin frame closes 30% of the gap to _b. From 0, the speed goes to about 1.885,
			// then to about 3.204, and it approaches 6.28 degrees per step.
			spin_speed += (_b-spin_speed)*0.3f;
			mTf.Rotate(Vector3.up*spin_speed, Space.World);
		}
		ticker++;
		switch(stat){
			case 0:
				break;
			case 1:
				hit_age+=Time.deltaTime;
				// Once hit_time has elapsed (2 seconds by default), the symbol becomes visible
				// again and can be collected.
				if(hit_age>hit_time){
					ToggleVisibility(true);
					stat=0;
				}
				break;
		}
	}
	//======================================================================
	// OnTriggerEnter
	//======================================================================
	public void OnTriggerEnter(Collider col)
	{
		// While the symbol is hidden, entries are ignored entirely and no controller flag is set.
		if(stat!=0) return;
		addy=0;
		orig_y = mTf.position.y;
		addtoy = 3.0f;
		GameObject go = col.gameObject;

		if(go)
		{
			PlayerControl pl = go.GetComponent("PlayerControl") as PlayerControl;
			if(pl)
			{
				int cntNo = pl.getControlNo();
				// The flag is stored as a boxed object, so it is cast back to bool. Only the first
				// entry since that controller last left the trigger counts.
				if(!(bool)flag[cntNo]){
					hit_age=0;
					stat=1;
					GAME.hit_symbol(cntNo, mTf, pl.getDir());
					ToggleVisibility(false);
				}
				// The flag is set even when the entry did not count. It stays true until
				// OnTriggerExit clears it.
				flag[cntNo] = true;
			}
		}
	}
	//======================================================================
	// OnTriggerExit
	//======================================================================
	public void OnTriggerExit(Collider col)
	{
		GameObject go = col.gameObject;

		if(go)
		{
			PlayerControl pl = go.GetComponent("PlayerControl") as PlayerControl;
			if(pl)
			{
				int cntNo = pl.getControlNo();
				// Clearing the flag on exit lets the same player collect the symbol on their next
				// entry.
				flag[cntNo] = false;
			}
		}
	}
	//======================================================================
	// ToggleVisibility
	//======================================================================
	public void ToggleVisibility(bool show)
	{
			foreach( Renderer rr in renderers ) {
				Renderer r = rr as Renderer;
				r.enabled = show;
			}
	}
	
}

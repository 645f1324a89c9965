/*
 * Runs a pooled effect that grows in, follows the object it is attached to, and goes back to
 * GameDefine through returnEx. Nothing happens until init gives it a target and an index. init
 * also takes the current local scale as the final size.
 */
using UnityEngine;


[System.Serializable]
public class EffectCtrl : MonoBehaviour
{
	public 	float live_time = 3;
	public 	float age;
	public 	Transform hTf;
	public 	GameObject hit_char;

	public 	float scalingTime = 0.5f;
	public 	float endScale;
	public GameDefine GAME;
	public GameObject gameLevel;
	
	public int control_char;
	public bool isInit;
		
	public virtual void Awake ()
	{
       
        gameLevel = GameObject.Find("level");
        GAME = gameLevel.GetComponent("GameDefine") as GameDefine;   
        isInit = false;
	}
	
	public	 virtual void init ( GameObject ply ,int cn) 
	{
		age = 0;
		hTf = transform;
		endScale = hTf.localScale.x;
		hit_char = ply;
		control_char = cn;
		isInit = true;
	}

	
	public virtual void Update ()
	{
		if(GameDefine.IsPaused) return;
		
		// isInit is cleared before each returnEx call, so the object stays idle until init is
		// called again.
		if(!isInit)return;
		
		age += Time.deltaTime;
		
		float fvalue;
		// Scale and alpha rise together from 0 to full over scalingTime. Example: age 0.25 with
		// scalingTime 0.5 gives half scale and 0.5 alpha.
		if( age <= scalingTime ) 
		{
			fvalue = endScale * (age/scalingTime);

			Vector3 lscale = hTf.localScale;
			lscale.x = fvalue;
			lscale.y = fvalue;
			lscale.z = fvalue;
			hTf.localScale = lscale;
			
			SetTrans( (age/scalingTime) );
		}

		
		if( age > live_time )
		{
			isInit = false;
			GAME.returnEx(gameObject);
		}

		if( hit_char )
		{
			hTf.position = hit_char.transform.position;
			hTf.rotation = hit_char.transform.rotation;
			
			// After one second, the effect goes back early once GameDefine no longer reports
			// control_char as a target.
			if( age > 1 && !GAME.checkIsTarget(control_char) )
			{
				isInit = false;
				GAME.returnEx(gameObject);
			}
		
		}
	
	}
	
	
	public virtual void SetTrans (float _a ) 
	{
		Renderer r;
		
		Component[] all = gameObject.GetComponentsInChildren(typeof(Renderer)) as Component[];
		foreach(Component ua in all) 
		{
			r = ua as Renderer;
			if (r.material && r.material.HasProperty ("_Color") )
			{
				Color col = r.material.color;
				col.a = _a;
				r.material.color = col;
			}
		}

	}
}

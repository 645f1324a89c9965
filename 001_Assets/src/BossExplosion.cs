/*
 * Plays a one-shot spin-and-fade effect by counting frames, not time. The scale starts at 0.2 and
 * grows by 0.1 per frame until it passes 1. The object turns spin_speed degrees per frame, and
 * after numspins full turns its alpha drops 0.05 per frame from 0.7. When alpha reaches 0 the
 * object is switched off.
 */
using UnityEngine;

[System.Serializable]
public class BossExplosion : MonoBehaviour
{
	
	private int numspins = 2;
	private int spinT = 0;
	private float scl = 0.2f;
	public  float spin_speed = 5;
	public  float spin_ang = 0;
	private bool[] hit_flag;
	private bool fadeaway;
	private float fadea = 0.7f;
	private Transform mTf;
	
	public virtual void Awake ()
	{
		spinT = 0;
		scl = 0.2f;
		spin_speed = 5;
		spin_ang = 0;
		
		// Starts at 0.8 alpha; once the fade begins it drops to 0.7 and falls from there.
		SetTrans(0.8f);
		
		mTf = transform;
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
    public virtual void Update ()
    {
        if(GameDefine.IsPaused) return;

        Vector3 lscale = mTf.localScale;
        lscale.x = scl;
        lscale.y = scl;
        lscale.z = scl;
        mTf.localScale = lscale;
        if( scl <= 1 ) scl += 0.1f;

        mTf.Rotate( Vector3.up * spin_speed );
        spin_ang += spin_speed;
        if(spin_ang >= 360)
        {
			spin_ang = 0;
			spinT++;
			// With the defaults (5 degrees per frame, 2 spins) the fade starts after 144 frames
			// and lasts 14 more.
			if( spinT == numspins )
				fadeaway = true;
		}
		
		if( fadeaway )
		{
			fadea-= 0.05f;
			SetTrans(fadea);
			// 消す
			if(fadea <= 0)
				gameObject.SetActiveRecursively(false);
		}
    }
}

/*
 * An item pickup that spins in place and gives an item to each player who enters its trigger
 * during play. flag holds one bool per controller number, four in all, so numbers 0 to 3. Each
 * flag is set on entry and cleared on exit, so a player gets one item per visit however many enter
 * events arrive.
 */
using UnityEngine;
using System;

[Serializable]
public class PickupItem : MonoBehaviour
{
    
	public static int ITEM_TYPE_ITEM = 0;
	public static int ITEM_TYPE_MINE = 1;
	public static int ITEM_TYPE_FOG = 2;
	public static int ITEM_TYPE_WALL = 3;
	public static int ITEM_TYPE_SYMBOL = 4;
	private UnityScript.Lang.Array flag = new UnityScript.Lang.Array(new object[] {false, false, false, false});
	GameObject gameLevel;
	GameDefine GAME;
	int ItemType;
	float spin_speed;
	bool isHit;
    
	Transform mTf;
	
	public float _b = 6.283184f;

	Renderer[] render;
	int ticker;

    public virtual void Awake()
    {
		gameLevel = GameObject.Find("level");
		GAME = ((gameLevel.GetComponent<GameDefine>() as GameDefine));
		mTf = transform;
		ticker = 0;
		
		Init(0);
		render=GetComponentsInChildren<Renderer>();
	}
	
    public virtual void Init(int _type)
    {
		ItemType = _type;
		spin_speed = 0;
	}
	
    public virtual void Update()
    {
		// Spinning stops while the game is paused or while the first child renderer is hidden.
		if( GameDefine.IsPaused ) return;
		if (render[0].enabled == false) { return; }
		if(ticker%3==0) {
			// Every third frame it turns spin_speed degrees about world up, and spin_speed eases
			// 15% of the way toward _b: 0, then 0.94, then 1.74, and so on.
			mTf.Rotate(Vector3.up * spin_speed, Space.World);
			spin_speed += (_b - spin_speed) * 0.15f;
		}
		ticker++;
	}
	
    public virtual void Kill()
    {
	}
	
    public virtual void OnTriggerEnter(Collider col)
    {
		// ignore if game is not playing
		if( GAME.status != GameDefine.STATUS_ONPLAY ) return;
		
		isHit = true;
		GameObject gobj = col.gameObject;
		if (gobj)
		{
			PlayerControl pc = gobj.GetComponent<PlayerControl>() as PlayerControl;
			if (pc)
			{
				int con_no = pc.getControlNo();
				if (!((bool)flag[con_no]))
				{
					GAME.ItemRand(con_no);
					GAME.cp_ilvl[con_no] = GameDefine.ITEMLVL_NORMAL;
				}
				flag[con_no] = true;
			}
		}
	}
	
    public virtual void OnTriggerExit(Collider col)
    {
		GameObject gobj = col.gameObject;
		if (gobj)
		{
			PlayerControl pc = gobj.GetComponent<PlayerControl>() as PlayerControl;
			if (pc)
			{
				int con_no = pc.getControlNo();
				flag[con_no] = false;
			}
		}
	}
}

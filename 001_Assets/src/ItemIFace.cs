/*
 * Shared component that each item script finds on its own GameObject in Awake, storing its item
 * type code and itself here; Kill sets isDestroy.
 */
using UnityEngine;
using System;

[Serializable]
public class ItemIFace : MonoBehaviour
{
	public bool isDestroy;
	public int itype;
    public int control_no = -1;
    public ItemWall itemWall;
    public ItemMine itemMine;
    public ItemTurbo itemTurbo;
    public ItemTon itemTon;
    public ItemSleep itemSleep;
    public ItemParachute itemParachute;
    public ItemNitro itemNitro;
    public ItemInvisible itemInvisible;
    public ItemFog itemFog;

    public virtual void Kill()
    {
        isDestroy = true;
    }
}

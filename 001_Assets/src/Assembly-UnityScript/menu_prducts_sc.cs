/*
 * Builds a character-purchase menu on the menu_base_script of the same object: Start fetches that
 * script and InitResources fills it. The screen is scaled to a 480-wide design space. The BUY_TYPE
 * pref picks the background, the price and unit, and which characters are offered. Each
 * character's STORE_CHAR_0<n> pref picks its textures, whether it opens the shop decision menu or
 * beeps, and an optional decal. The base's own InitResources runs only after every item is set.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_prducts_sc : MonoBehaviour
{
	private menu_base_script _base;

	private string rsrcfolder = "charsel";

	private float targetWidth = 480;

	private float targetHt = 300;

	/// <summary>
	/// Design width over screen width; fixSize divides by it to turn 480-wide design units back
	/// into screen pixels.
	/// </summary>
	private float sdp = 1;

	private float ht;

	private float wt;

	private int menuN;

	public virtual Rect fixSize(float x, float y, float w, float h)
	{
		return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
	}

	public virtual void Start()
	{
		_base = GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}

	public virtual void InitResources()
	{
		_base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_CHARSETTING);
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ht = _base.getIPW();
			wt = _base.getIPH();
		}
		else
		{
			ht = Screen.height;
			wt = Screen.width;
		}
		// Example: a 960x640 screen gives sdp 0.5, so wt becomes 480 and ht 320.
		sdp = targetWidth / wt;
		ht = ht * sdp;
		wt = wt * sdp;
		int buytype = 0;
		if (PlayerPrefs.HasKey("BUY_TYPE"))
		{
			buytype = PlayerPrefs.GetInt("BUY_TYPE");
		}
		if (buytype == 0)
		{
			_base.bg_image = Resources.Load("menu/image/bi/bg/gree_bg") as Texture;
		}
		else
		{
			_base.bg_image = Resources.Load("menu/image/bi/bg/sps_bg") as Texture;
		}
		// fixSDP receives the three values in one array, so they are read back in the same order
		// afterwards.
		var fixsdports = new[]{wt, ht, sdp};
		_base.fixSDP(fixsdports);
		wt = fixsdports[0];
		ht = fixsdports[1];
		sdp = fixsdports[2];
		Texture selboxtmp = Resources.Load("menu/image/bi/sel/ser_wtm") as Texture;
		float x = wt / 2 - _base.bg_image.width / 2;
		_base.endY = ht / 2 - _base.bg_image.height / 2;
		_base.endY = _base.endY / sdp;
		// The background rect starts at y = ht, the bottom of the design screen.
		_base.bg_image_rect = fixSize(x, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		// SK points sell characters 0-1, coins sell characters 2-7 (as the jumps to this screen choose BUY_TYPE)
		int firstchar;
		int whatprice;
		if (buytype == 0)
		{
			firstchar = 2;
			menuN = 6;
			whatprice = 300;
		}
		else
		{
			firstchar = 0;
			menuN = 2;
			whatprice = 50000;
		}
		_base.menu_items = new DRAVATROMenuItem[menuN];
		_base.decal_items = new DRAVATRODecalItem[menuN];
		int i;
		i = 0;
		for (; i < menuN; i++)
		{
			_base.menu_items[i] = new DRAVATROMenuItem();
			_base.decal_items[i] = new DRAVATRODecalItem();
		}
		float selY = ht / 2 - _base.bg_image.height / 2 + 2;
		int charnum;
		int store;
		float itemX;
		float itemY;
		i = 0;
		for (; i < menuN; i++)
		{
			charnum = firstchar + i;
			// A missing key counts as 0, which shows the chr_9 textures; 1 makes the slot buyable;
			// 2 adds the sps_25 decal.
			store = PlayerPrefs.GetInt("STORE_CHAR_0" + charnum, 0);
			if (store == 0)
			{
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/chr_9") as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/chr_9_off") as Texture;
			}
			else
			{
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/chr_" + charnum) as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/chr_" + charnum + "_off") as Texture;
			}
			if (store == 1)
			{
				_base.menu_items[i].SetPrefKey = "SHOP_CORD";
				_base.menu_items[i].SetPrefType = menu_control_script.PREF_TYPE_STRING;
				// Example: character 3 at price 300 gives "3,300,103".
				_base.menu_items[i].SetPrefString = charnum + "," + whatprice + "," + (100 + charnum);
				_base.menu_items[i].price = whatprice;
				if (buytype == 0)
				{
					_base.menu_items[i].priceUnit = 0;
				}
				else
				{
					_base.menu_items[i].priceUnit = 1;
				}
				_base.menu_items[i].priceBottomPad = 10;
				_base.menu_items[i].priceLeftPad = -5;
				_base.menu_items[i].obj3d = Resources.Load("char/sel/chr0" + charnum) as GameObject;
				PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
				PlayerPrefs.SetInt("SHOP_RETURN_NO", 10);
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
			}
			else
			{
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
			}
			_base.menu_items[i].selBox = selboxtmp;
			// Three slots per row, each the size of the first item's texture plus a 2-unit gap, so
			// slot 4 sits in column 1 of row 1.
			itemX = x + 2 + i % 3 * (_base.menu_items[0].onTex.width + 2);
			itemY = selY + i / 3 * (_base.menu_items[0].onTex.height + 2);
			_base.menu_items[i].onTexRect = fixSize(itemX, itemY, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
			if (store == 2)
			{
				_base.decal_items[i].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
				_base.decal_items[i].rec = fixSize(itemX, itemY, _base.decal_items[i].tex.width, _base.decal_items[i].tex.height);
			}
		}
		_base.SetInfoForResWide(false, false);
		_base.InitResources();
		_base.isInit = true;
	}
}

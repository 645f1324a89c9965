/*
 * Builds the shop's top menu on the GameObject's menu_base_script, which does the drawing. Start
 * fetches that component and calls InitResources. InitResources sets the back target, forces some
 * saved board flags to 1, logs many saved values, and computes the scale factor sdp from the
 * screen width. It then loads the background by BUY_TYPE, builds one or two menu items and places
 * them. Last it calls _base.InitResources and sets isInit. fixSize and gcenter read state set
 * earlier in that pass, so they only work after sdp, bg_image and each item's onTex are set.
 */
using System;using Boo.Lang.Runtime;using UnityEngine;using UnityScript.Lang;
[Serializable]
public class menu_shoptop : MonoBehaviour
{
	private menu_base_script _base;

	private string rsrcfolder=@"itemsel";

	private float targetWidth=480;

	private float targetHt=300;

	/// <summary>
	/// Divisor used by fixSize; it stays 1.0, so rects are unscaled, until InitResources sets it
	/// from the screen width.
	/// </summary>
	private float sdp=1.0F;

	/// <summary>
	/// currentH and currentW keep the screen size before scaling, truncated to int.
	/// </summary>
	private int currentH;

	private int currentW;

	/// <summary>
	/// ht and wt hold the screen size, multiplied by sdp once InitResources has set it.
	/// </summary>
	private float ht;

	private float wt;

	/// <summary>
	/// Number of shop entries, 2 or 1, chosen in InitResources.
	/// </summary>
	private int menuN;

	public virtual Rect fixSize(float x, float y, float w, float h)
	{
		// Divides every component by sdp, turning layout units back into screen units: with sdp
		// 0.5, (10,20,100,50) becomes (20,40,200,100).
		return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
	}

	public virtual void Start()
	{
		_base = (menu_base_script)(GetComponent(typeof(menu_base_script)) as menu_base_script);
		InitResources();
	}

	public virtual void InitResources()
	{
		_base.SetBackMenu(menu_control_script.WHICH_MENU_MAIN);
		// GetInt returns 0 for a missing key, so each of these six checks sets a board key that
		// exists to 1 when its LIMIT key is absent or 0.
		if (0 == PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_01") && PlayerPrefs.HasKey("SHOP_BRD_00_01"))
		{
			PlayerPrefs.SetInt("SHOP_BRD_00_01", 1);
		}
		if (0 == PlayerPrefs.GetInt("SHOP_BRD_LIMIT_01_01") && PlayerPrefs.HasKey("SHOP_BRD_01_01"))
		{
			PlayerPrefs.SetInt("SHOP_BRD_01_01", 1);
		}
		if (0 == PlayerPrefs.GetInt("SHOP_BRD_LIMIT_02_01") && PlayerPrefs.HasKey("SHOP_BRD_02_01"))
		{
			PlayerPrefs.SetInt("SHOP_BRD_02_01", 1);
		}
		if (0 == PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_02") && PlayerPrefs.HasKey("SHOP_BRD_00_02"))
		{
			PlayerPrefs.SetInt("SHOP_BRD_00_02", 1);
		}
		if (0 == PlayerPrefs.GetInt("SHOP_BRD_LIMIT_01_02") && PlayerPrefs.HasKey("SHOP_BRD_01_02"))
		{
			PlayerPrefs.SetInt("SHOP_BRD_01_02", 1);
		}
		if (0 == PlayerPrefs.GetInt("SHOP_BRD_LIMIT_02_02") && PlayerPrefs.HasKey("SHOP_BRD_02_02"))
		{
			PlayerPrefs.SetInt("SHOP_BRD_02_02", 1);
		}
		int __PLAYER_INIT__ = 0;
		if (PlayerPrefs.HasKey("PLAYER_INIT"))
		{
			__PLAYER_INIT__ = PlayerPrefs.GetInt("PLAYER_INIT");
		}
		// These logs only read saved values and change nothing.
		Debug.Log(((string)(RuntimeServices.Coerce("PLAYER_INIT =" + __PLAYER_INIT__, typeof(string)))));
		Debug.Log(((string)(RuntimeServices.Coerce("CCOL_00_0*={" + PlayerPrefs.GetInt("STORE_CCOL_00_0b") + "," + PlayerPrefs.GetInt("STORE_CCOL_00_0c") + "," + PlayerPrefs.GetInt("STORE_CCOL_00_0d") + "," + PlayerPrefs.GetInt("STORE_CCOL_00_0e") + ",},01_0*={" + PlayerPrefs.GetInt("STORE_CCOL_01_0b") + "," + PlayerPrefs.GetInt("STORE_CCOL_01_0c") + "," + PlayerPrefs.GetInt("STORE_CCOL_01_0d") + "," + PlayerPrefs.GetInt("STORE_CCOL_01_0e") + ",},02_0*={" + PlayerPrefs.GetInt("STORE_CCOL_02_0b") + "," + PlayerPrefs.GetInt("STORE_CCOL_02_0c") + "," + PlayerPrefs.GetInt("STORE_CCOL_02_0d") + "," + PlayerPrefs.GetInt("STORE_CCOL_02_0e") + ",},03_0*={" + PlayerPrefs.GetInt("STORE_CCOL_03_0b") + "," + PlayerPrefs.GetInt("STORE_CCOL_03_0c") + "," + PlayerPrefs.GetInt("STORE_CCOL_03_0d") + "," + PlayerPrefs.GetInt("STORE_CCOL_03_0e") + ",},04_0*={" + PlayerPrefs.GetInt("STORE_CCOL_04_0b") + "," + PlayerPrefs.GetInt("STORE_CCOL_04_0c") + "," + PlayerPrefs.GetInt("STORE_CCOL_04_0d") + "," + PlayerPrefs.GetInt("STORE_CCOL_04_0e") + ",},05_0*={" + PlayerPrefs.GetInt("STORE_CCOL_05_0b") + "," + PlayerPrefs.GetInt("STORE_CCOL_05_0c") + "," + PlayerPrefs.GetInt("STORE_CCOL_05_0d") + "," + PlayerPrefs.GetInt("STORE_CCOL_05_0e") + ",},06_0*={" + PlayerPrefs.GetInt("STORE_CCOL_06_0b") + "," + PlayerPrefs.GetInt("STORE_CCOL_06_0c") + "," + PlayerPrefs.GetInt("STORE_CCOL_06_0d") + "," + PlayerPrefs.GetInt("STORE_CCOL_06_0e") + ",},07_0*={" + PlayerPrefs.GetInt("STORE_CCOL_07_0b") + "," + PlayerPrefs.GetInt("STORE_CCOL_07_0c") + "," + PlayerPrefs.GetInt("STORE_CCOL_07_0d") + "," + PlayerPrefs.GetInt("STORE_CCOL_07_0e") + "}", typeof(string)))));
		Debug.Log(((string)(RuntimeServices.Coerce("DESIGN_0*_0b={" + PlayerPrefs.GetInt("SHOP_DESIGN_00_0b") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_01_0b") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_02_0b") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_03_0b") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_04_0b") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_05_0b") + ",},0*_0c={" + PlayerPrefs.GetInt("SHOP_DESIGN_00_0c") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_01_0c") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_02_0c") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_03_0c") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_04_0c") + "," + PlayerPrefs.GetInt("SHOP_DESIGN_05_0c") + ",},CHAR_0*={" + PlayerPrefs.GetInt("STORE_CHAR_00") + "," + PlayerPrefs.GetInt("STORE_CHAR_01") + "," + PlayerPrefs.GetInt("STORE_CHAR_02") + "," + PlayerPrefs.GetInt("STORE_CHAR_03") + "," + PlayerPrefs.GetInt("STORE_CHAR_04") + "," + PlayerPrefs.GetInt("STORE_CHAR_05") + "," + PlayerPrefs.GetInt("STORE_CHAR_06") + "," + PlayerPrefs.GetInt("STORE_CHAR_07") + "," + PlayerPrefs.GetInt("STORE_CHAR_08") + ",},SHOT_0*={" + PlayerPrefs.GetInt("STORE_SHOT_01") + "," + PlayerPrefs.GetInt("STORE_SHOT_02") + ",},CHEAT_0*={" + PlayerPrefs.GetInt("SHOP_CHEAT_00") + "," + PlayerPrefs.GetInt("SHOP_CHEAT_01") + "," + PlayerPrefs.GetInt("SHOP_CHEAT_02") + "," + PlayerPrefs.GetInt("SHOP_CHEAT_03") + "," + PlayerPrefs.GetInt("SHOP_CHEAT_04") + "," + PlayerPrefs.GetInt("SHOP_CHEAT_05") + "," + PlayerPrefs.GetInt("SHOP_CHEAT_06") + "}", typeof(string)))));
		Debug.Log(((string)(RuntimeServices.Coerce("SHP:SXSS:SPP={" + PlayerPrefs.GetInt("SHOP_HELI_PASS") + "," + PlayerPrefs.GetInt("SHOP_XTRA_SAVE_SLOT") + "," + PlayerPrefs.GetInt("SHOP_SUPER_PACK") + ",},BRD_0*_01={" + PlayerPrefs.GetInt("SHOP_BRD_00_01") + "," + PlayerPrefs.GetInt("SHOP_BRD_01_01") + "," + PlayerPrefs.GetInt("SHOP_BRD_02_01") + ",},0*_02={" + PlayerPrefs.GetInt("SHOP_BRD_00_02") + "," + PlayerPrefs.GetInt("SHOP_BRD_01_02") + "," + PlayerPrefs.GetInt("SHOP_BRD_02_02") + "}" + "},_LIMIT_0*_01={" + PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_01") + "," + PlayerPrefs.GetInt("SHOP_BRD_LIMIT_01_01") + "," + PlayerPrefs.GetInt("SHOP_BRD_LIMIT_02_01") + ",},_LIMIT_0*_02={" + PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_02") + "," + PlayerPrefs.GetInt("SHOP_BRD_LIMIT_01_02") + "," + PlayerPrefs.GetInt("SHOP_BRD_LIMIT_02_02") + "}", typeof(string)))));
		// On iPhone the size comes from _base: ht takes getIPW and wt takes getIPH; elsewhere
		// Screen is used.
		if (RuntimePlatform.IPhonePlayer == Application.platform)
		{
			ht = _base.getIPW();
			wt = _base.getIPH();
		}
		else
		{
			ht = Screen.height;
			wt = Screen.width;
		}
		// Scale so the width becomes targetWidth: a 960x640 screen gives sdp 0.5, and ht and wt
		// become 320 and 480.
		sdp = targetWidth / wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht *= sdp;
		wt *= sdp;
		int __GC;
		int __PM;
		int __BT;
		__BT = default(int);
		__GC = default(int);
		__PM = default(int);
		if (PlayerPrefs.HasKey("BUY_TYPE"))
		{
			__BT = PlayerPrefs.GetInt("BUY_TYPE");
		}
		if (PlayerPrefs.HasKey("GREE_COIN"))
		{
			__GC = PlayerPrefs.GetInt("GREE_COIN");
		}
		if (PlayerPrefs.HasKey("PLAYER_MONEY"))
		{
			__PM = PlayerPrefs.GetInt("PLAYER_MONEY");
		}
		Debug.Log(((string)(RuntimeServices.Coerce("GC=" + __GC + ",PM=" + __PM, typeof(string)))));
		// Only BUY_TYPE 0, or a missing key, selects the first background; any other value selects
		// the second.
		if (__BT == 0)
		{
			_base.bg_image=Resources.Load(@"menu/image/bi/bg/gree_bg") as Texture;
		}
		else
		{
			_base.bg_image=Resources.Load(@"menu/image/bi/bg/sps_bg") as Texture;
		}
		// The values go in an array so fixSDP can change them; they must be read back in the same
		// order.
		float[] sizes = new float[] {wt,ht,sdp};
		_base.fixSDP(sizes);
		wt = sizes[0];
		ht = sizes[1];
		sdp = sizes[2];
		Texture selMenu=Resources.Load(@"menu/image/bi/sel/selmode_b1") as Texture;
		// Left edge that centres the background in the scaled width. Texture widths are ints, so
		// width/2 truncates: wt 480 and width 400 give xx 40.
		float xx = wt / 2 - _base.bg_image.width / 2;
		// Vertical centring offset in screen units: ht 320, height 280 and sdp 0.5 give
		// (160-140)/0.5 = 40.
		_base.endY = (ht / 2 - _base.bg_image.height / 2) / sdp;
		// The background rect starts at y = ht, the bottom of the scaled screen. moveUp is the gap
		// from targetHt down to endY.
		_base.bg_image_rect = fixSize(xx, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		string stageSet = default(string);
		int selectStage = default(int);
		// The stage is parsed only when the key exists and the string is non-empty; otherwise
		// selectStage stays 0.
		if (PlayerPrefs.HasKey("STAGE_SET"))
		{
			stageSet = PlayerPrefs.GetString("STAGE_SET");
			if (stageSet.Length > 0)
			{
				selectStage = UnityBuiltins.parseInt(stageSet);
			}
		}
		int i = default(int);
		bool bSocial = false;
		// Only the value 0x01 counts as social.
		if (0x01 == menu_control_script._SOCIAL_)
		{
			bSocial = true;
		}
		float yy = ht / 2 - _base.bg_image.height / 2 + 2;
		// Two entries only when BUY_TYPE is 0 and the menu is not social; in every other case
		// there is just one.
		if (0 == __BT && !bSocial)
		{
			menuN = 2;
		}
		else
		{
			menuN = 1;
		}
		// Each slot gets a new item before any texture is assigned.
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for (i = 0; i < menuN; i++)
		{
			_base.menu_items[i] = new DRAVATROMenuItem();
		}
		// This condition must match the one that set menuN. If it were true while only one item
		// exists, index 1 would be out of range.
		if (0 == __BT && !bSocial)
		{
			// Texture paths are built from MENU_LANG and rsrcfolder; the _off file is the other
			// texture of the same entry.
			_base.menu_items[0].onTex=Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/skcoin") as Texture;
			_base.menu_items[0].offTex=Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/skcoin_off") as Texture;
			_base.menu_items[0].isTextSelect = true;
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
			_base.menu_items[0].selBox = selMenu;
			_base.menu_items[1].onTex=Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/item") as Texture;
			_base.menu_items[1].offTex=Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/item_off") as Texture;
			_base.menu_items[1].isTextSelect = true;
			_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SHOPTYPE;
			_base.menu_items[1].selBox = selMenu;
		}
		else
		{
			_base.menu_items[0].onTex=Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/item") as Texture;
			_base.menu_items[0].offTex=Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/item_off") as Texture;
			_base.menu_items[0].isTextSelect = true;
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPTYPE;
			_base.menu_items[0].selBox = selMenu;
		}
		if (0 == __BT && !bSocial)
		{
			// yy is the background's top plus 2. The second entry sits directly below the first,
			// offset by the first texture's height.
			_base.menu_items[0].onTexRect = fixSize(xx + gcenter(0), yy + 10, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
			_base.menu_items[1].onTexRect = fixSize(xx + gcenter(1), yy + 10 + _base.menu_items[0].onTex.height, _base.menu_items[1].onTex.width, _base.menu_items[1].onTex.height);
		}
		else
		{
			// A single entry is placed 50 units below the background's top.
			_base.menu_items[0].onTexRect = fixSize(xx + gcenter(0), yy + 50, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		}
		// The flags are set around _base.InitResources: menuPositionSet is cleared before the
		// call, and isInit is set only after it has run.
		_base.menuPositionSet = false;
		_base.InitResources();
		_base.isInit = true;
	}

	public virtual int gcenter(int i)
	{
		// Offset that centres item i inside the background, using int division: a 400-wide
		// background and a 200-wide texture give 100. bg_image and menu_items[i].onTex must
		// already be loaded.
		return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
	}

	public menu_shoptop()
	{
		// Sets the same defaults as the field initialisers.
		rsrcfolder = @"itemsel";
		targetWidth = 480;
		targetHt = 300;
		sdp = 1.0F;
	}
}

/*
 * Builds a menu of four or three priced items and hands its layout to the sibling
 * menu_base_script. Start finds that component and runs InitResources, which scales the screen to
 * a 480-wide design space and picks the item set from SHOP_CHEAT_SET_TYPE. It then reads each
 * item's SHOP_CHEAT state and fills the base's menu items, scaled rects and decals before calling
 * the base's InitResources. A state of 2 gives a beep-only item with a decal; any other state
 * gives a 400-priced item that opens the shop decision menu.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class menu_prducts_ch : MonoBehaviour
{
	private menu_base_script _base;

	/// <summary>
	/// Folder under the per-language image folder that holds the item textures.
	/// </summary>
	private string rsrcfolder = "sellitem";

	private float targetWidth = 480;

	private float targetHt = 300;

	private float sdp = 1;

	private int currentH;

	private int currentW;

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
		_base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_GAMETYPE);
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
		// Same scaling as elsewhere: a screen 960 wide gives sdp 0.5 and a design width of 480.
		sdp = targetWidth / wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht = ht * sdp;
		wt = wt * sdp;
		int buytype = 0;
		if (PlayerPrefs.HasKey("BUY_TYPE"))
		{
			buytype = PlayerPrefs.GetInt("BUY_TYPE");
		}
		// 0 gives four items using states 0–3; 1 gives three items using states 4–6; any other
		// value leaves menuN at its previous value, which is 0 on the first run.
		int cheattype = 0;
		if (PlayerPrefs.HasKey("SHOP_CHEAT_SET_TYPE"))
		{
			cheattype = PlayerPrefs.GetInt("SHOP_CHEAT_SET_TYPE");
		}
		if (buytype == 0)
		{
			_base.bg_image = Resources.Load("menu/image/bi/bg/gree_bg") as Texture;
		}
		else
		{
			_base.bg_image = Resources.Load("menu/image/bi/bg/sps_bg") as Texture;
		}
		// fixSDP gets the array itself, so any values it writes into it are read back before any
		// layout is computed.
		var fixsdports = new[]{wt, ht, sdp};
		_base.fixSDP(fixsdports);
		wt = fixsdports[0];
		ht = fixsdports[1];
		sdp = fixsdports[2];
		Texture selboxtmp = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
		float x = wt / 2 - _base.bg_image.width / 2;
		_base.endY = ht / 2 - _base.bg_image.height / 2;
		_base.endY = _base.endY / sdp;
		_base.bg_image_rect = fixSize(x, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		string stageset = null;
		int stage = 0;
		if (PlayerPrefs.HasKey("STAGE_SET"))
		{
			stageset = PlayerPrefs.GetString("STAGE_SET");
			if (stageset.Length > 0)
			{
				stage = UnityBuiltins.parseInt(stageset);
			}
		}
		int i;
		int menunum;
		int lastnum;
		int itemgap;
		int whatslot_money = 0;
		if (PlayerPrefs.HasKey("GREE_COIN"))
		{
			whatslot_money = PlayerPrefs.GetInt("GREE_COIN");
		}
		// Default states before the SHOP_CHEAT_0n keys override them; only the value 2 makes an
		// item beep-only.
		int[] whichswitch = new[]{1, 0, 1, 1, 1, 1, 1};
		if (PlayerPrefs.HasKey("SHOP_CHEAT_00"))
		{
			whichswitch[0] = PlayerPrefs.GetInt("SHOP_CHEAT_00");
		}
		if (PlayerPrefs.HasKey("SHOP_CHEAT_01"))
		{
			whichswitch[1] = PlayerPrefs.GetInt("SHOP_CHEAT_01");
		}
		if (PlayerPrefs.HasKey("SHOP_CHEAT_02"))
		{
			whichswitch[2] = PlayerPrefs.GetInt("SHOP_CHEAT_02");
		}
		if (PlayerPrefs.HasKey("SHOP_CHEAT_03"))
		{
			whichswitch[3] = PlayerPrefs.GetInt("SHOP_CHEAT_03");
		}
		if (PlayerPrefs.HasKey("SHOP_CHEAT_04"))
		{
			whichswitch[4] = PlayerPrefs.GetInt("SHOP_CHEAT_04");
		}
		if (PlayerPrefs.HasKey("SHOP_CHEAT_05"))
		{
			whichswitch[5] = PlayerPrefs.GetInt("SHOP_CHEAT_05");
		}
		if (PlayerPrefs.HasKey("SHOP_CHEAT_06"))
		{
			whichswitch[6] = PlayerPrefs.GetInt("SHOP_CHEAT_06");
		}
		float selY = ht / 2 - _base.bg_image.height / 2 + 2;
		if (cheattype == 0)
		{
			menuN = 4;
		}
		else
		{
			if (cheattype == 1)
			{
				menuN = 3;
			}
		}
		_base.menu_items = new DRAVATROMenuItem[menuN];
		i = 0;
		for (; i < menuN; i++)
		{
			_base.menu_items[i] = new DRAVATROMenuItem();
		}
		// Item creation is a separate loop so the priceBottomPad writes below can reach items past
		// i.
		i = 0;
		for (; i < menuN; i++)
		{
			if (cheattype == 0)
			{
				menunum = i;
			}
			else
			{
				menunum = i + 4;
			}
			// Example: menunum 5 loads "menu/image/<MENU_LANG>/sellitem/chi_05_on" and "_off".
			_base.menu_items[i].onTex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/"), rsrcfolder), "/chi_0"), menunum), "_on")) as Texture;
			_base.menu_items[i].offTex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/"), rsrcfolder), "/chi_0"), menunum), "_off")) as Texture;
			_base.menu_items[i].isTextSelect = true;
			if (whichswitch[menunum] != 2)
			{
				_base.menu_items[i].SetPrefKey = "SHOP_CORD";
				_base.menu_items[i].SetPrefType = menu_control_script.PREF_TYPE_STRING;
				// Example: menunum 5 gives "95,400,305".
				_base.menu_items[i].SetPrefString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("9", menunum), ",400,30"), menunum);
				_base.menu_items[i].priceUnit = 0;
				_base.menu_items[i].price = 400;
				if (cheattype == 0)
				{
					// In the four-item set all four pads are written on each purchasable pass:
					// items 0–2 get 11 and item 3 gets 7.
					_base.menu_items[0].priceBottomPad = 11;
					_base.menu_items[1].priceBottomPad = 11;
					_base.menu_items[2].priceBottomPad = 11;
					_base.menu_items[3].priceBottomPad = 7;
				}
				else
				{
					_base.menu_items[i].priceBottomPad = 12;
				}
				_base.menu_items[i].priceLeftPad = -5;
				PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
				PlayerPrefs.SetInt("SHOP_RETURN_NO", 30);
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
			}
			else
			{
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
			}
			_base.menu_items[i].selBox = selboxtmp;
		}
		// Items are stacked 25 units apart at 0.6 scale, each centred by gcenter and moved 20
		// units right; item 3 exists only in the four-item set.
		_base.menu_items[0].onTexRect = fixSize(x + gcenter(0) + 20, selY, _base.menu_items[0].onTex.width * 0.6f, _base.menu_items[0].onTex.height * 0.6f);
		_base.menu_items[1].onTexRect = fixSize(x + gcenter(1) + 20, selY + 25, _base.menu_items[1].onTex.width * 0.6f, _base.menu_items[1].onTex.height * 0.6f);
		_base.menu_items[2].onTexRect = fixSize(x + gcenter(2) + 20, selY + 50, _base.menu_items[2].onTex.width * 0.6f, _base.menu_items[2].onTex.height * 0.6f);
		if (cheattype == 0)
		{
			_base.menu_items[3].onTexRect = fixSize(x + gcenter(3) + 20, selY + 75, _base.menu_items[3].onTex.width * 0.6f, _base.menu_items[3].onTex.height * 0.6f);
		}
		// Eight decals for the four-item set and six for the three-item set: the loop below fills
		// indexes 0 to menuN−1, and menu_function fills 4–7 or 3–5.
		if (cheattype == 0)
		{
			_base.decal_items = new DRAVATRODecalItem[8];
			i = 0;
			for (; i < 8; i++)
			{
				_base.decal_items[i] = new DRAVATRODecalItem();
			}
		}
		else
		{
			_base.decal_items = new DRAVATRODecalItem[6];
			i = 0;
			for (; i < 6; i++)
			{
				_base.decal_items[i] = new DRAVATRODecalItem();
			}
		}
		i = 0;
		for (; i < menuN; i++)
		{
			if (cheattype == 0)
			{
				menunum = i;
				itemgap = 8;
				lastnum = 50;
				_base.menuOverrideScale = 0.6f;
			}
			else
			{
				menunum = i + 4;
				itemgap = 16;
				lastnum = 67;
				_base.menuOverrideScale = 0.6f;
			}
			// All four index branches use the same formula: for example, the four-item set with i
			// = 2 gives y = selY + 2·50 + 8 = selY + 108.
			if (whichswitch[menunum] == 2)
			{
				_base.decal_items[i].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
				if (i == 0)
				{
					_base.decal_items[i].rec = fixSize(x + 80, selY + i * lastnum + itemgap, _base.decal_items[0].tex.width, _base.decal_items[0].tex.height);
				}
				else
				{
					if (i == 1)
					{
						_base.decal_items[i].rec = fixSize(x + 80, selY + i * lastnum + itemgap, _base.decal_items[0].tex.width, _base.decal_items[0].tex.height);
					}
					else
					{
						if (i == 2)
						{
							_base.decal_items[i].rec = fixSize(x + 80, selY + i * lastnum + itemgap, _base.decal_items[0].tex.width, _base.decal_items[0].tex.height);
						}
						else
						{
							if (i == 3)
							{
								_base.decal_items[i].rec = fixSize(x + 80, selY + i * lastnum + itemgap, _base.decal_items[0].tex.width, _base.decal_items[0].tex.height);
							}
						}
					}
				}
			}
			else
			{
				_base.decal_items[i].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
				// Items that are not beep-only keep the texture but get a zero-sized rect.
				_base.decal_items[i].rec = fixSize(0, 0, 0, 0);
			}
		}
		if (cheattype == 0)
		{
			if (whichswitch[0] == 2)
			{
				menu_function.data_bought_decal(_base, 4, selY, x, 0, 0, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 4);
			}
			if (whichswitch[1] == 2)
			{
				menu_function.data_bought_decal(_base, 5, selY, x, 0, 1, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 5);
			}
			if (whichswitch[2] == 2)
			{
				menu_function.data_bought_decal(_base, 6, selY, x, 0, 2, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 6);
			}
			if (whichswitch[3] == 2)
			{
				menu_function.data_bought_decal(_base, 7, selY, x, 0, 3, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 7);
			}
		}
		else
		{
			if (whichswitch[4] == 2)
			{
				menu_function.data_bought_decal(_base, 3, selY, x, 0, 0, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 3);
			}
			if (whichswitch[5] == 2)
			{
				menu_function.data_bought_decal(_base, 4, selY, x, 0, 1, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 4);
			}
			if (whichswitch[6] == 2)
			{
				menu_function.data_bought_decal(_base, 5, selY, x, 0, 2, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 5);
			}
		}
		// Cleared before the base's InitResources runs; isInit is set last.
		_base.menuPositionSet = false;
		_base.SetInfoForResWide(false, true);
		_base.InitResources();
		_base.isInit = true;
	}

	/// <summary>
	/// X offset that centres item i's texture in the background; integer division truncates, and
	/// gcenter is called only for items that exist.
	/// </summary>
	public virtual int gcenter(int i)
	{
		return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
	}
}

/*
 * Builds a shop menu of character colour items for the character set stored in PlayerPrefs and
 * hands the finished layout to the sibling menu_base_script. Start finds that component and runs
 * InitResources, which scales the screen to a 480-wide design space, reads the purchase states and
 * fills the base's menu items, their screen rects and the decal markers, then calls the base's own
 * InitResources. Items whose stored state is 2 only beep and get a decal; the others carry a price
 * and a preference string and open the shop decision menu. SetColTex then uses the charid saved by
 * InitResources to retexture a 3D character's body and hands.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class menu_prducts_cc : MonoBehaviour
{
	/// <summary>
	/// Sibling component that receives all layout and item data; Start must find it on the same
	/// GameObject, or InitResources throws at its first use.
	/// </summary>
	private menu_base_script _base;

	private string rsrcfolder = "charcol";

	private float targetWidth = 480;

	private float targetHt = 300;

	/// <summary>
	/// Ratio of design units to pixels; fixSize divides by it, and the starting value of 1 makes
	/// fixSize return its input unchanged until InitResources sets it.
	/// </summary>
	private float sdp = 1;

	private int currentH;

	private int currentW;

	/// <summary>
	/// Set to the charset number as text in every branch of the item loop; stays "0" until
	/// InitResources runs, and SetColTex builds its paths from it.
	/// </summary>
	private string charid = "0";

	private float ht;

	private float wt;

	private int menuN;

	/// <summary>
	/// Converts design units to pixels: with sdp 0.5, (100, 50, 40, 20) becomes (200, 100, 80, 40).
	/// </summary>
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
		_base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_CHARTYPE);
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
		// Example: a screen 960 wide gives sdp 0.5, so wt becomes 480 and ht is scaled by the same
		// ratio; currentH and currentW keep the unscaled pixel sizes.
		sdp = targetWidth / wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht = ht * sdp;
		wt = wt * sdp;
		// A missing BUY_TYPE counts as 0; buytype picks the background, the price, the price unit
		// and which money key is read.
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
		// fixSDP gets the array itself, so any values it writes into it are read back into wt, ht
		// and sdp; these must be final before any position below is computed.
		var fixsdports = new[]{wt, ht, sdp};
		_base.fixSDP(fixsdports);
		wt = fixsdports[0];
		ht = fixsdports[1];
		sdp = fixsdports[2];
		Texture selboxtmp = Resources.Load("menu/image/bi/sel/ser_wtm") as Texture;
		// Left edge of the centred background in design units; Texture.width is an int, so the
		// halving truncates.
		float x = wt / 2 - _base.bg_image.width / 2;
		_base.endY = ht / 2 - _base.bg_image.height / 2;
		// Top of the centred background, converted from design units to pixels.
		_base.endY = _base.endY / sdp;
		// The background rect starts at y = ht, the bottom of the scaled screen height, while endY
		// keeps its centred position.
		_base.bg_image_rect = fixSize(x, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		// STORE_CHAR_SET wins over the CHAR_SET string, and 0 is used when neither key exists; the
		// value must lie in 0–8 because it indexes the nine rows of rockstyle.
		int charset = 0;
		if (PlayerPrefs.HasKey("STORE_CHAR_SET"))
		{
			charset = PlayerPrefs.GetInt("STORE_CHAR_SET");
		}
		else if (PlayerPrefs.HasKey("CHAR_SET"))
		{
			charset = UnityBuiltins.parseInt(PlayerPrefs.GetString("CHAR_SET"));
		}
		int slot_money = 0;
		if (buytype == 0)
		{
			if (PlayerPrefs.HasKey("GREE_COIN"))
			{
				slot_money = PlayerPrefs.GetInt("GREE_COIN");
			}
		}
		else if (buytype == 1)
		{
			if (PlayerPrefs.HasKey("PLAYER_MONEY"))
			{
				slot_money = PlayerPrefs.GetInt("PLAYER_MONEY");
			}
		}
		// 100 for buytype 0, otherwise 5000; the same number goes into each item's price and its
		// preference string.
		int whatprice;
		if (buytype == 0)
		{
			whatprice = 100;
		}
		else
		{
			whatprice = 5000;
		}
		int menuNcopy;
		// Four slot states per charset row, read from PlayerPrefs for rows 0–7; row 8 is never
		// read and stays all zero. A state of 2 turns a slot into a beep-only item with a decal.
		int[][] rockstyle = new[]{new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}};
		if (PlayerPrefs.HasKey("STORE_CCOL_00_0b"))
		{
			rockstyle[0][0] = PlayerPrefs.GetInt("STORE_CCOL_00_0b");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_00_0c"))
		{
			rockstyle[0][1] = PlayerPrefs.GetInt("STORE_CCOL_00_0c");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_00_0d"))
		{
			rockstyle[0][2] = PlayerPrefs.GetInt("STORE_CCOL_00_0d");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_00_0e"))
		{
			rockstyle[0][3] = PlayerPrefs.GetInt("STORE_CCOL_00_0e");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_01_0b"))
		{
			rockstyle[1][0] = PlayerPrefs.GetInt("STORE_CCOL_01_0b");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_01_0c"))
		{
			rockstyle[1][1] = PlayerPrefs.GetInt("STORE_CCOL_01_0c");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_01_0d"))
		{
			rockstyle[1][2] = PlayerPrefs.GetInt("STORE_CCOL_01_0d");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_01_0e"))
		{
			rockstyle[1][3] = PlayerPrefs.GetInt("STORE_CCOL_01_0e");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_02_0b"))
		{
			rockstyle[2][0] = PlayerPrefs.GetInt("STORE_CCOL_02_0b");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_02_0c"))
		{
			rockstyle[2][1] = PlayerPrefs.GetInt("STORE_CCOL_02_0c");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_02_0d"))
		{
			rockstyle[2][2] = PlayerPrefs.GetInt("STORE_CCOL_02_0d");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_02_0e"))
		{
			rockstyle[2][3] = PlayerPrefs.GetInt("STORE_CCOL_02_0e");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_03_0b"))
		{
			rockstyle[3][0] = PlayerPrefs.GetInt("STORE_CCOL_03_0b");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_03_0c"))
		{
			rockstyle[3][1] = PlayerPrefs.GetInt("STORE_CCOL_03_0c");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_03_0d"))
		{
			rockstyle[3][2] = PlayerPrefs.GetInt("STORE_CCOL_03_0d");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_03_0e"))
		{
			rockstyle[3][3] = PlayerPrefs.GetInt("STORE_CCOL_03_0e");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_04_0b"))
		{
			rockstyle[4][0] = PlayerPrefs.GetInt("STORE_CCOL_04_0b");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_04_0c"))
		{
			rockstyle[4][1] = PlayerPrefs.GetInt("STORE_CCOL_04_0c");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_04_0d"))
		{
			rockstyle[4][2] = PlayerPrefs.GetInt("STORE_CCOL_04_0d");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_04_0e"))
		{
			rockstyle[4][3] = PlayerPrefs.GetInt("STORE_CCOL_04_0e");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_05_0b"))
		{
			rockstyle[5][0] = PlayerPrefs.GetInt("STORE_CCOL_05_0b");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_05_0c"))
		{
			rockstyle[5][1] = PlayerPrefs.GetInt("STORE_CCOL_05_0c");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_05_0d"))
		{
			rockstyle[5][2] = PlayerPrefs.GetInt("STORE_CCOL_05_0d");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_05_0e"))
		{
			rockstyle[5][3] = PlayerPrefs.GetInt("STORE_CCOL_05_0e");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_06_0b"))
		{
			rockstyle[6][0] = PlayerPrefs.GetInt("STORE_CCOL_06_0b");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_06_0c"))
		{
			rockstyle[6][1] = PlayerPrefs.GetInt("STORE_CCOL_06_0c");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_06_0d"))
		{
			rockstyle[6][2] = PlayerPrefs.GetInt("STORE_CCOL_06_0d");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_06_0e"))
		{
			rockstyle[6][3] = PlayerPrefs.GetInt("STORE_CCOL_06_0e");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_07_0b"))
		{
			rockstyle[7][0] = PlayerPrefs.GetInt("STORE_CCOL_07_0b");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_07_0c"))
		{
			rockstyle[7][1] = PlayerPrefs.GetInt("STORE_CCOL_07_0c");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_07_0d"))
		{
			rockstyle[7][2] = PlayerPrefs.GetInt("STORE_CCOL_07_0d");
		}
		if (PlayerPrefs.HasKey("STORE_CCOL_07_0e"))
		{
			rockstyle[7][3] = PlayerPrefs.GetInt("STORE_CCOL_07_0e");
		}
		if (charset == 7)
		{
			menuN = 3;
		}
		else
		{
			menuN = 4;
		}
		_base.menu_items = new DRAVATROMenuItem[menuN];
		int i;
		i = 0;
		// Every item is created before the next loop fills them.
		for (; i < menuN; i++)
		{
			_base.menu_items[i] = new DRAVATROMenuItem();
		}
		i = 0;
		for (; i < menuN; i++)
		{
			menuNcopy = i + 1;
			// Every item but the last loads "menu/image/bi/charcol/<charset>wtm_<n>", for example
			// charset 2 and i 0 give ".../charcol/2wtm_1"; the last item uses the same pattern
			// only for charset 7, and otherwise the shared all_wtm texture. The on and off
			// textures are the same image.
			if (i != menuN - 1)
			{
				_base.menu_items[i].onTex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/"), charset), "wtm_"), menuNcopy)) as Texture;
				_base.menu_items[i].offTex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/"), charset), "wtm_"), menuNcopy)) as Texture;
				charid = RuntimeServices.op_Addition(string.Empty, charset);
			}
			else
			{
				if (charset == 7)
				{
					_base.menu_items[i].onTex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/"), charset), "wtm_"), menuNcopy)) as Texture;
					_base.menu_items[i].offTex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/"), charset), "wtm_"), menuNcopy)) as Texture;
					charid = RuntimeServices.op_Addition(string.Empty, charset);
				}
				else
				{
					_base.menu_items[i].onTex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/all_wtm")) as Texture;
					_base.menu_items[i].offTex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/all_wtm")) as Texture;
					charid = RuntimeServices.op_Addition(string.Empty, charset);
				}
			}
			if (rockstyle[charset][i] != 2)
			{
				_base.menu_items[i].SetPrefKey = "SHOP_CORD";
				_base.menu_items[i].SetPrefType = menu_control_script.PREF_TYPE_STRING;
				// Example: charset 2, slot 1 and buytype 0 give k = 121, l = 421 and the string
				// "121,100,421".
				int k = 100 + charset * 10 + i;
				int l = 300 + k;
				_base.menu_items[i].SetPrefString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(k, ","), whatprice), ","), l);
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
				// Written again for each purchasable item, always with the same values.
				PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
				PlayerPrefs.SetInt("SHOP_RETURN_NO", 11);
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
			}
			else
			{
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
			}
			_base.menu_items[i].selBox = selboxtmp;
		}
		// One design unit below the background's top edge; the grid rows are offset from here.
		float selY = ht / 2 - _base.bg_image.height / 2 + 2;
		int wnum;
		wnum = 0;
		int yNum;
		yNum = 0;
		i = 0;
		for (; i < menuN; i++)
		{
			// Two-column grid sized from item 0's texture: item 3 sits in column 1 and row 1, at
			// 53 + x + (width + 30) across and 25 + selY + (height + 20) down.
			wnum = i % 2;
			yNum = i / 2;
			_base.menu_items[i].onTexRect = fixSize(53 + x + wnum * (_base.menu_items[0].onTex.width + 30), 25 + selY + yNum * (_base.menu_items[0].onTex.height + 20), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		}
		// Decals 0–3 sit over grid cells whose state is 2, shifted 4 units left and 0.4 of the
		// decal height down; slots whose state is not 2 keep a default rect. Decals 4–7 are filled
		// by menu_function according to slots 0–3.
		_base.decal_items = new DRAVATRODecalItem[8];
		i = 0;
		for (; i < 8; i++)
		{
			_base.decal_items[i] = new DRAVATRODecalItem();
		}
		i = 0;
		for (; i < 8; i++)
		{
			if (i < 4)
			{
				wnum = i % 2;
				yNum = i / 2;
				_base.decal_items[i].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
				if (rockstyle[charset][i] == 2)
				{
					_base.decal_items[i].rec = fixSize(53 + x + (wnum * (_base.menu_items[0].onTex.width + 30) - 4), 25 + selY + (yNum * (_base.menu_items[0].onTex.height + 20) + _base.decal_items[0].tex.height * 0.4f), _base.decal_items[0].tex.width, _base.decal_items[0].tex.height);
				}
			}
			if (rockstyle[charset][0] == 2)
			{
				menu_function.data_bought_decal(_base, 4, selY, x, 0, 0, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 4);
			}
			if (rockstyle[charset][1] == 2)
			{
				menu_function.data_bought_decal(_base, 5, selY, x, 0, 1, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 5);
			}
			if (rockstyle[charset][2] == 2)
			{
				menu_function.data_bought_decal(_base, 6, selY, x, 0, 2, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 6);
			}
			if (rockstyle[charset][3] == 2)
			{
				menu_function.data_bought_decal(_base, 7, selY, x, 0, 3, sdp);
			}
			else
			{
				menu_function.data_Dammy(_base, 7);
			}
		}
		// The base's InitResources runs only after the items and decals are filled, and isInit is
		// set last.
		_base.SetInfoForResWide(false, false);
		_base.InitResources();
		_base.isInit = true;
	}

	/// <summary>
	/// Maps 0–4 to "a"–"e"; any other value gives "a".
	/// </summary>
	private string getColLetter(int i)
	{
		int jsSwitchVar1 = i;
		if (jsSwitchVar1 == 0)
		{
			return "a";
		}
		else if (jsSwitchVar1 == 1)
		{
			return "b";
		}
		else if (jsSwitchVar1 == 2)
		{
			return "c";
		}
		else if (jsSwitchVar1 == 3)
		{
			return "d";
		}
		else if (jsSwitchVar1 == 4)
		{
			return "e";
		}
		else
		{
			return "a";
		}
	}

	/// <summary>
	/// Retextures the 3D object the base currently shows on top.
	/// </summary>
	public virtual void Object3dSelectChange(int i)
	{
		SetColTex(_base.getTop().obj3dcurrent, i);
	}

	/// <summary>
	/// Example: charid "3" with _col 0 loads "char/body/body_tex_03_b" onto "03a/model/body", and
	/// "char/body/hand/hand_cmp2_03b" onto both hands.
	/// </summary>
	public virtual void SetColTex(GameObject go, int _col)
	{
		menu_prducts_cc temp1;
		temp1 = this;
		string partname = RuntimeServices.op_Addition(RuntimeServices.op_Addition("0", temp1.charid), "a");
		// True only for _col ≥ 0, so −1 changes nothing.
		if (_col + 1 > 0)
		{
			string colStr = temp1.getColLetter(_col + 1);
			Texture tex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("char/body/body_tex_0", temp1.charid), "_"), colStr)) as Texture;
			temp1.SetBodyTexture(tex, RuntimeServices.op_Addition(partname, "/model/body"), go);
			// Hand textures are applied only for charid values up to 5.
			if (UnityBuiltins.parseInt(temp1.charid) <= 5)
			{
				tex = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("char/body/hand/hand_cmp2_0", temp1.charid), colStr)) as Texture;
				temp1.SetBodyTexture(tex, RuntimeServices.op_Addition(partname, "/model/body/hand_l"), go);
				temp1.SetBodyTexture(tex, RuntimeServices.op_Addition(partname, "/model/body/hand_r"), go);
			}
		}
	}

	/// <summary>
	/// Changes nothing when partname is not found under go; otherwise the loop exits after one
	/// pass, so only the first Renderer in the list gets tex as its _MainTex.
	/// </summary>
	private void SetBodyTexture(Texture tex, string partname, GameObject go)
	{
		Component[] rendererlist;
		rendererlist = null;
		Renderer render;
		render = null;
		Transform check;
		check = go.transform.Find(partname);
		if (check)
		{
			rendererlist = check.gameObject.GetComponentsInChildren(typeof(Renderer)) as Component[];
			int i;
			i = 0;
			Component[] tempList;
			tempList = rendererlist;
			int tempLen;
			tempLen = ((System.Array)tempList).Length;
			while (i < tempLen)
			{
				render = tempList[i] as Renderer;
				render.material.SetTexture("_MainTex", tex);
				break;
			}
		}
	}

	/// <summary>
	/// X offset that centres item i's texture in the background; integer division truncates.
	/// </summary>
	public virtual int gcenter(int i)
	{
		return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
	}
}

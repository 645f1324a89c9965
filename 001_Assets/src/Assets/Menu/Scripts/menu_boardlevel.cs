/*
 * Builds a board-level picker for the board type stored in BOARD_SET_TYPE, using the same
 * menu_base_script layout scheme as the design picker. Three level entries are created: level 1 is
 * always selectable, while levels 2 and 3 need a shop flag of 2 and a remaining limit above zero.
 * The limit is seeded to 20 the first time it is read. A running decalIndex hands out consecutive
 * slots of a 27-slot decal array: seven slots per unlocked level, filled by
 * menu_function.data_BRD_decal, then three per unlocked upper level for a label and the two limit
 * digits. ConfirmClosed stores the chosen type and level, and SetBoardTex textures the 3D preview
 * for the level.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menu_boardlevel : MonoBehaviour
{
	private menu_base_script _base;

	private float targetWidth = 480f;

	private float targetHt = 300f;

	private float sdp = 1f;

	private int currentH;

	private int currentW;

	private float ht;

	private float wt;

	/// <summary>
	/// Board type as a string taken straight from PlayerPrefs; it is concatenated into shop keys
	/// and texture paths, so "2" yields SHOP_BRD_02_01.
	/// </summary>
	private string bd_typ;

	/// <summary>
	/// Converts layout units to screen units by dividing by sdp; for example, sdp 0.5 doubles every
	/// value.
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
		// PlayerPrefs.GetString returns an empty string when the key is absent.
		bd_typ = PlayerPrefs.GetString("BOARD_SET_TYPE");
		_base.SetBackMenu(menu_control_script.WHICH_MENU_BOARDTYPE);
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
		sdp = targetWidth / wt;
		currentH = checked((int)ht);
		currentW = checked((int)wt);
		ht *= sdp;
		wt *= sdp;
		int selectedType = UnityBuiltins.parseInt(bd_typ);
		// The saved type and level default to 0 when their keys are missing. They are only used to
		// mark which item is current.
		int savedType = 0;
		if (PlayerPrefs.HasKey("BOARD_TYPE"))
		{
			savedType = UnityBuiltins.parseInt(PlayerPrefs.GetString("BOARD_TYPE"));
		}
		int savedLevel = 0;
		if (PlayerPrefs.HasKey("BDLVL_TYPE"))
		{
			savedLevel = UnityBuiltins.parseInt(PlayerPrefs.GetString("BDLVL_TYPE"));
		}
		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		var sdpValues = new float[3] { wt, ht, sdp };
		_base.fixSDP(sdpValues);
		wt = sdpValues[0];
		ht = sdpValues[1];
		sdp = sdpValues[2];
		float bgLeft = wt / 2f - _base.bg_image.width / 2;
		_base.endY = (ht / 2f - _base.bg_image.height / 2) / sdp;
		_base.bg_image_rect = fixSize(bgLeft, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		Texture selBox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
		if (bd_typ == null)
		{
			bd_typ = "0";
		}
		int i;
		_base.menu_items = new DRAVATROMenuItem[3];
		for (i = 0; i < 3; i = checked(i + 1))
		{
			_base.menu_items[i] = new DRAVATROMenuItem();
		}
		float itemTop = ht / 2f - _base.bg_image.height / 2 + 2f;
		// Bottom edge of the background; the limit labels are drawn 18 units above it.
		float bgBottom = ht / 2f + _base.bg_image.height / 2;
		// Capacity is exact at most: 7 for level 1, plus 7 and 3 for each unlocked upper level,
		// gives 7 + 10 + 10 = 27. Unused slots stay null.
		int decalCount = 27;
		int decalIndex = 0;
		_base.decal_items = new DRAVATRODecalItem[decalCount];
		for (i = 0; i < decalCount; i = checked(i + 1))
		{
			_base.decal_items[i] = null;
		}
		_base.menu_items[0].onTex = Resources.Load("menu/image/bi/boardlevel/l1b_on") as Texture;
		_base.menu_items[0].offTex = Resources.Load("menu/image/bi/boardlevel/l1b_off") as Texture;
		_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
		_base.menu_items[0].selBox = selBox;
		_base.menu_items[0].confirmString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/confirm/changeboard") as Texture;
		_base.menu_items[0].isTextSelect = true;
		SetBoard(0);
		// An item is current only when the viewed type matches the saved BOARD_TYPE and the saved
		// level equals this item's index.
		_base.menu_items[0].isCurrent = selectedType == savedType && savedLevel == 0;
		for (i = 0; i < 7; i = checked(i + 1))
		{
			_base.decal_items[i] = new DRAVATRODecalItem();
		}
		// Fills decal slots 0 through 6 for level 1; the arguments pass the item index and the
		// slot range, and decalIndex then advances past that range.
		menu_function.data_BRD_decal(_base, 0, selectedType, itemTop, bgLeft, 0, 7, 0, 0, sdp);
		decalIndex = checked(decalIndex + 7);
		int ownedLevel2 = PlayerPrefs.GetInt("SHOP_BRD_0" + bd_typ + "_01", 0);
		_base.menu_items[1].onTex = Resources.Load("menu/image/bi/boardlevel/l2b_on") as Texture;
		_base.menu_items[1].offTex = Resources.Load("menu/image/bi/boardlevel/l2b_off") as Texture;
		// The first visit seeds the limit to 20, so a newly owned level starts with 20 remaining.
		if (!PlayerPrefs.HasKey("SHOP_BRD_LIMIT_0" + bd_typ + "_01"))
		{
			PlayerPrefs.SetInt("SHOP_BRD_LIMIT_0" + bd_typ + "_01", 20);
		}
		int limitLevel2 = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_0" + bd_typ + "_01", 0);
		// There are three outcomes. Owned with limit above 0 opens the confirm dialog. Owned with
		// limit at 0 or below shows the broken info. Anything else is locked and asks the player
		// to buy first.
		if (ownedLevel2 == 2 && limitLevel2 > 0)
		{
			_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
			_base.menu_items[1].confirmString = _base.menu_items[0].confirmString;
			SetBoard(1);
			// Allocates this level's seven decal slots starting at the current decalIndex, so the
			// slots shift when level 2 is locked.
			for (i = decalIndex; i < checked(decalIndex + 7); i = checked(i + 1))
			{
				_base.decal_items[i] = new DRAVATRODecalItem();
			}
			menu_function.data_BRD_decal(_base, 1, selectedType, itemTop, bgLeft, decalIndex, checked(decalIndex + 7), 0, 1, sdp);
			decalIndex = checked(decalIndex + 7);
		}
		else
		{
			_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
			_base.menu_items[1].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_ARP;
			_base.menu_items[1].infoJumpShopBuyType = 1;
			if (ownedLevel2 == 2 && limitLevel2 <= 0)
			{
				_base.menu_items[1].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/board_broke") as Texture;
				_base.menu_items[1].isBroken = true;
			}
			else
			{
				_base.menu_items[1].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/buyfirst") as Texture;
				_base.menu_items[1].isLocked = true;
			}
		}
		_base.menu_items[1].selBox = selBox;
		_base.menu_items[1].isTextSelect = true;
		_base.menu_items[1].isCurrent = selectedType == savedType && savedLevel == 1;
		// Same unlock rules as level 2, using the _02 keys.
		int ownedLevel3 = PlayerPrefs.GetInt("SHOP_BRD_0" + bd_typ + "_02", 0);
		_base.menu_items[2].onTex = Resources.Load("menu/image/bi/boardlevel/l3b_on") as Texture;
		_base.menu_items[2].offTex = Resources.Load("menu/image/bi/boardlevel/l3b_off") as Texture;
		if (!PlayerPrefs.HasKey("SHOP_BRD_LIMIT_0" + bd_typ + "_02"))
		{
			PlayerPrefs.SetInt("SHOP_BRD_LIMIT_0" + bd_typ + "_02", 20);
		}
		int limitLevel3 = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_0" + bd_typ + "_02", 0);
		if (ownedLevel3 == 2 && limitLevel3 > 0)
		{
			_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
			_base.menu_items[2].confirmString = _base.menu_items[0].confirmString;
			SetBoard(2);
			for (i = decalIndex; i < checked(decalIndex + 7); i = checked(i + 1))
			{
				_base.decal_items[i] = new DRAVATRODecalItem();
			}
			menu_function.data_BRD_decal(_base, 2, selectedType, itemTop, bgLeft, decalIndex, checked(decalIndex + 7), 0, 2, sdp);
			decalIndex = checked(decalIndex + 7);
		}
		else
		{
			_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
			_base.menu_items[2].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_ARP;
			if (ownedLevel3 == 2 && limitLevel3 <= 0)
			{
				_base.menu_items[2].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/board_broke") as Texture;
				_base.menu_items[2].isBroken = true;
			}
			else
			{
				_base.menu_items[2].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/buyfirst") as Texture;
				_base.menu_items[2].isLocked = true;
			}
		}
		_base.menu_items[2].selBox = selBox;
		_base.menu_items[2].isTextSelect = true;
		_base.menu_items[2].isCurrent = selectedType == savedType && savedLevel == 2;
		int decalOffsetY = 18;
		// Scale and x offset for the label texture change with the HighRes flag, while the digits
		// use a fixed 0.75 scale at x 80 and 90.
		float labelScale = (menu_control_script.HighRes ? 0.35f : 0.5f);
		int labelOffsetX = (menu_control_script.HighRes ? 30 : 15);
		// Draws the remaining count for level 2 as two digit textures. A limit of 17 loads char_1
		// and char_7; a limit of 20 loads char_2 and char_0.
		if (ownedLevel2 == 2 && limitLevel2 > 0)
		{
			_base.decal_items[decalIndex] = new DRAVATRODecalItem();
			_base.decal_items[decalIndex].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/crashland") as Texture;
			_base.decal_items[decalIndex].rec = fixSize(bgLeft + (float)labelOffsetX, bgBottom - (float)decalOffsetY, (float)_base.decal_items[decalIndex].tex.width * labelScale, (float)_base.decal_items[decalIndex].tex.height * labelScale);
			// selIX records which menu item this decal belongs to (here item 1).
			_base.decal_items[decalIndex].selIX = 1;
			decalIndex = checked(decalIndex + 1);
			_base.decal_items[decalIndex] = new DRAVATRODecalItem();
			_base.decal_items[decalIndex].tex = Resources.Load("menu/image/bi/share/char_" + limitLevel2 / 10) as Texture;
			_base.decal_items[decalIndex].rec = fixSize(bgLeft + 80f, bgBottom - (float)decalOffsetY, (float)_base.decal_items[decalIndex].tex.width * 0.75f, (float)_base.decal_items[decalIndex].tex.height * 0.75f);
			_base.decal_items[decalIndex].selIX = 1;
			decalIndex = checked(decalIndex + 1);
			_base.decal_items[decalIndex] = new DRAVATRODecalItem();
			_base.decal_items[decalIndex].tex = Resources.Load("menu/image/bi/share/char_" + limitLevel2 % 10) as Texture;
			_base.decal_items[decalIndex].rec = fixSize(bgLeft + 90f, bgBottom - (float)decalOffsetY, (float)_base.decal_items[decalIndex].tex.width * 0.75f, (float)_base.decal_items[decalIndex].tex.height * 0.75f);
			_base.decal_items[decalIndex].selIX = 1;
			decalIndex = checked(decalIndex + 1);
		}
		// Same three decals for level 3, with selIX 2, written after any level-2 decals.
		if (ownedLevel3 == 2 && limitLevel3 > 0)
		{
			_base.decal_items[decalIndex] = new DRAVATRODecalItem();
			_base.decal_items[decalIndex].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/crashland") as Texture;
			_base.decal_items[decalIndex].rec = fixSize(bgLeft + (float)labelOffsetX, bgBottom - (float)decalOffsetY, (float)_base.decal_items[decalIndex].tex.width * labelScale, (float)_base.decal_items[decalIndex].tex.height * labelScale);
			_base.decal_items[decalIndex].selIX = 2;
			decalIndex = checked(decalIndex + 1);
			_base.decal_items[decalIndex] = new DRAVATRODecalItem();
			_base.decal_items[decalIndex].tex = Resources.Load("menu/image/bi/share/char_" + limitLevel3 / 10) as Texture;
			_base.decal_items[decalIndex].rec = fixSize(bgLeft + 80f, bgBottom - (float)decalOffsetY, (float)_base.decal_items[decalIndex].tex.width * 0.75f, (float)_base.decal_items[decalIndex].tex.height * 0.75f);
			_base.decal_items[decalIndex].selIX = 2;
			decalIndex = checked(decalIndex + 1);
			_base.decal_items[decalIndex] = new DRAVATRODecalItem();
			_base.decal_items[decalIndex].tex = Resources.Load("menu/image/bi/share/char_" + limitLevel3 % 10) as Texture;
			_base.decal_items[decalIndex].rec = fixSize(bgLeft + 90f, bgBottom - (float)decalOffsetY, (float)_base.decal_items[decalIndex].tex.width * 0.75f, (float)_base.decal_items[decalIndex].tex.height * 0.75f);
			_base.decal_items[decalIndex].selIX = 2;
			decalIndex = checked(decalIndex + 1);
		}
		_base.menuPositionSet = false;
		_base.startopenselect = 0;
		_base.SetInfoForRes(false, true);
		_base.showCharStatButton = true;
		_base.obj3dsize = 70;
		_base.InitResources();
		_base.isInit = true;
	}

	public virtual void ConfirmClosed(int ret)
	{
		// Only a result of 1 saves; other results leave both keys untouched.
		if (ret == 1)
		{
			PlayerPrefs.SetString("BOARD_TYPE", PlayerPrefs.GetString("BOARD_SET_TYPE"));
			// Stores the highlighted index as a string, for example "2" for level 3, matching how
			// BDLVL_TYPE is parsed above.
			PlayerPrefs.SetString("BDLVL_TYPE", string.Empty + _base.getCurTouchSelect());
			_base.curTouchSpeedBlink = true;
			_base.delayTime = 1;
			_base.goToLevel = menu_control_script.WHICH_MENU_GAME_ENTRY;
		}
	}

	/// <summary>
	/// All levels share one prefab; the level texture is chosen in SetBoardTex.
	/// </summary>
	public virtual void SetBoard(int i)
	{
		_base.menu_items[i].obj3d = Resources.Load("char/board/board_item") as GameObject;
		_base.menu_items[i].obj3dback = 15;
		_base.menu_items[i].obj3ddown = 0;
		_base.menu_items[i].obj3droty = 0;
		_base.menu_items[i].obj3dselchange = true;
	}

	public virtual void Object3dSelectChange(int i)
	{
		SetBoardTex(_base.getTop().obj3dcurrent, i);
	}

	public virtual void SetBoardTex(GameObject go, int i)
	{
		// Levels count from 1. With bd_typ "3" and i = 1, the path ends in brd_32.
		int level = checked(i + 1);
		Texture mainTexture = Resources.Load("char/board/boardlvltex/brd_" + bd_typ + level) as Texture;
		Component[] components = null;
		Renderer renderer = null;
		components = go.GetComponentsInChildren(typeof(Renderer)) as Component[];
		Component[] componentList = components;
		// Only the first Renderer found is retextured because of the break; a board with no
		// renderers is left unchanged.
		foreach (Component component in componentList)
		{
			renderer = component as Renderer;
			renderer.material.SetTexture("_MainTex", mainTexture);
			break;
		}
	}

	/// <summary>
	/// Horizontal offset that centers item i's onTex within the background, using integer halves.
	/// </summary>
	public virtual int gcenter(int i)
	{
		return checked(_base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2);
	}

	public virtual void Main()
	{
	}
}

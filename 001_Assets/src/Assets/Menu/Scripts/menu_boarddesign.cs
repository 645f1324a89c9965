/*
 * Builds a board-design picker on the menu_base_script attached to the same GameObject. Start
 * finds that base and InitResources fills it with one design entry, or three when the stored
 * character index is 5 or less, laying each out from a 480-unit-wide layout. Designs b and c are
 * selectable only when their shop flag in PlayerPrefs is 2; otherwise they beep and link to a shop
 * menu. ConfirmClosed saves the highlighted design as BOARD_DSET after a confirmed dialog, and
 * Object3dSelectChange retextures the current 3D board preview through SetBoardTex.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menu_boarddesign : MonoBehaviour
{
	private menu_base_script _base;

	/// <summary>
	/// Layout width in menu units; sdp maps it onto the real screen width.
	/// </summary>
	private float targetWidth = 480f;

	private float targetHt = 300f;

	private float sdp = 1f;

	/// <summary>
	/// Screen size in pixels before scaling; the checked casts throw OverflowException if a size
	/// falls outside int range.
	/// </summary>
	private int currentH;

	private int currentW;

	private float ht;

	private float wt;

	/// <summary>
	/// Character index parsed from the CHAR_SET string; it stays 0 when that key is missing.
	/// </summary>
	private int PLAYER_SELECT_CHAR;

	/// <summary>
	/// Converts layout units to screen units. With a 960-pixel-wide screen, sdp is 0.5, so x = 10
	/// becomes 20.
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
		_base.SetBackMenu(menu_control_script.WHICH_MENU_SHOTBOARDSEL);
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
		// Example: wt = 960 gives sdp = 0.5, so after the next two lines wt is 480 and ht is
		// scaled by the same factor. fixSDP may still change all three values.
		sdp = targetWidth / wt;
		currentH = checked((int)ht);
		currentW = checked((int)wt);
		ht *= sdp;
		wt *= sdp;
		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		var sdpValues = new float[3] { wt, ht, sdp };
		_base.fixSDP(sdpValues);
		wt = sdpValues[0];
		ht = sdpValues[1];
		sdp = sdpValues[2];
		// Left edge that centers the background horizontally in layout units; the integer division
		// drops half a unit on odd widths.
		float bgLeft = wt / 2f - _base.bg_image.width / 2;
		// endY is the centered top of the background, converted to screen units, while the rect
		// below starts at y = ht, the bottom of the layout.
		_base.endY = (ht / 2f - _base.bg_image.height / 2) / sdp;
		_base.bg_image_rect = fixSize(bgLeft, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		var selBox = Resources.Load("menu/image/bi/boarddesign/board_sel") as Texture;
		if (PlayerPrefs.HasKey("CHAR_SET"))
		{
			PLAYER_SELECT_CHAR = UnityBuiltins.parseInt(PlayerPrefs.GetString("CHAR_SET"));
		}
		int designSet = PlayerPrefs.GetInt("BOARD_DSET", 0);
		// Characters above index 5 get only design a, so only item 0 exists and the b/c block
		// below is skipped.
		int itemCount = ((PLAYER_SELECT_CHAR <= 5) ? 3 : 1);
		int i;
		_base.menu_items = new DRAVATROMenuItem[itemCount];
		for (i = 0; i < itemCount; i = checked(i + 1))
		{
			_base.menu_items[i] = new DRAVATROMenuItem();
			// The saved design is marked current; if BOARD_DSET is not below itemCount, no item is
			// marked.
			_base.menu_items[i].isCurrent = designSet == i;
		}
		float itemTop = ht / 2f - _base.bg_image.height / 2 + 5f;
		_base.menu_items[0].onTex = Resources.Load("menu/image/bi/boarddesign/board_ol") as Texture;
		_base.menu_items[0].offTex = Resources.Load("menu/image/bi/boarddesign/board_ol") as Texture;
		_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
		_base.menu_items[0].selBox = selBox;
		_base.menu_items[0].confirmString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/confirm/changedesign") as Texture;
		_base.menu_items[0].bgTex = (_base.menu_items[0].bgTex = Resources.Load("img/board/b0" + PLAYER_SELECT_CHAR + "a_0") as Texture);
		// Centers the board texture inside the background, nudged 2 units left and 15 below the
		// item top.
		_base.menu_items[0].bgRect = fixSize(bgLeft + (float)checked(_base.bg_image.width / 2 - _base.menu_items[0].bgTex.width / 2) - 2f, itemTop + 15f, _base.menu_items[0].bgTex.width, _base.menu_items[0].bgTex.height);
		_base.menu_items[0].onTexRect = fixSize(bgLeft + (float)gcenter(0), itemTop, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		// Design a is never locked, so it always gets a 3D preview.
		SetBoard(0);
		if (PLAYER_SELECT_CHAR <= 5)
		{
			// For character 3 the key is SHOP_DESIGN_03_0b; only the value 2 unlocks the design.
			int designB = PlayerPrefs.GetInt("SHOP_DESIGN_0" + PLAYER_SELECT_CHAR + "_0b", 0);
			_base.menu_items[1].onTex = Resources.Load("menu/image/bi/boarddesign/board_ol") as Texture;
			_base.menu_items[1].offTex = Resources.Load("menu/image/bi/boarddesign/board_ol") as Texture;
			_base.menu_items[1].bgTex = (_base.menu_items[1].bgTex = Resources.Load("img/board/b0" + PLAYER_SELECT_CHAR + "b_0") as Texture);
			if (designB == 2)
			{
				_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
				_base.menu_items[1].confirmString = _base.menu_items[0].confirmString;
				SetBoard(1);
			}
			else
			{
				_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
				_base.menu_items[1].isLocked = true;
				_base.menu_items[1].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_BD;
				_base.menu_items[1].infoJumpShopBuyType = 1;
				_base.menu_items[1].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/buyfirst") as Texture;
			}
			_base.menu_items[1].selBox = selBox;
			int designC = PlayerPrefs.GetInt("SHOP_DESIGN_0" + PLAYER_SELECT_CHAR + "_0c", 0);
			_base.menu_items[2].onTex = Resources.Load("menu/image/bi/boarddesign/board_ol") as Texture;
			_base.menu_items[2].offTex = Resources.Load("menu/image/bi/boarddesign/board_ol") as Texture;
			_base.menu_items[2].bgTex = (_base.menu_items[2].bgTex = Resources.Load("img/board/b0" + PLAYER_SELECT_CHAR + "c_0") as Texture);
			if (designC == 2)
			{
				_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
				_base.menu_items[2].confirmString = _base.menu_items[0].confirmString;
				SetBoard(2);
			}
			else
			{
				_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
				_base.menu_items[2].isLocked = true;
				_base.menu_items[2].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_BD;
				_base.menu_items[2].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/buyfirst") as Texture;
			}
			_base.menu_items[2].selBox = selBox;
			// Rows stack vertically: each item starts below the onTex heights of the items above
			// it.
			_base.menu_items[1].bgRect = fixSize(bgLeft + (float)checked(_base.bg_image.width / 2 - _base.menu_items[1].bgTex.width / 2) - 2f, itemTop + _base.menu_items[0].onTex.height + 15, _base.menu_items[1].bgTex.width, _base.menu_items[1].bgTex.height);
			_base.menu_items[2].bgRect = fixSize(bgLeft + (float)checked(_base.bg_image.width / 2 - _base.menu_items[2].bgTex.width / 2) - 2f, itemTop + _base.menu_items[0].onTex.height + _base.menu_items[1].onTex.height + 15, _base.menu_items[2].bgTex.width, _base.menu_items[2].bgTex.height);
			_base.menu_items[1].onTexRect = fixSize(bgLeft + (float)gcenter(1), itemTop + _base.menu_items[0].onTex.height, _base.menu_items[1].onTex.width, _base.menu_items[1].onTex.height);
			_base.menu_items[2].onTexRect = fixSize(bgLeft + (float)gcenter(2), itemTop + _base.menu_items[0].onTex.height + _base.menu_items[1].onTex.height, _base.menu_items[2].onTex.width, _base.menu_items[2].onTex.height);
		}
		_base.startopenselect = 0;
		_base.SetInfoForRes(false, true);
		_base.showCharStatButton = true;
		_base.obj3dsize = 70;
		_base.InitResources();
		_base.isInit = true;
	}

	public virtual void ConfirmClosed(int ret)
	{
		// Any result other than 1 leaves the saved design and menu state unchanged.
		if (ret == 1)
		{
			int currentSelect = _base.getCurTouchSelect();
			PlayerPrefs.SetInt("BOARD_DSET", currentSelect);
			_base.curTouchSpeedBlink = true;
			_base.delayTime = 1;
			_base.goToLevel = menu_control_script.WHICH_MENU_GAME_ENTRY;
		}
	}

	/// <summary>
	/// Every design uses the same board prefab; the design-specific texture is applied later by
	/// SetBoardTex.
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
		// Index 1 maps to b, 2 to c, and anything else to a. For character 3 and i = 2, the path
		// is img/board/b03c_0.
		string suffix = "a";
		int index = i;
		if (index == 1)
		{
			suffix = "b";
		}
		else if (index == 2)
		{
			suffix = "c";
		}
		Texture mainTexture = Resources.Load("img/board/b0" + PLAYER_SELECT_CHAR + suffix + "_0") as Texture;
		Component[] components = null;
		Renderer renderer = null;
		components = go.GetComponentsInChildren(typeof(Renderer)) as Component[];
		Component[] componentList = components;
		// The break means only the first Renderer found gets the texture; with no renderers,
		// nothing changes.
		foreach (Component component in componentList)
		{
			renderer = component as Renderer;
			renderer.material.SetTexture("_MainTex", mainTexture);
			break;
		}
	}

	/// <summary>
	/// Offset that centers item i's onTex inside the background. With a background 400 wide and
	/// onTex 300 wide, the offset is 200 - 150 = 50.
	/// </summary>
	public virtual int gcenter(int i)
	{
		return checked(_base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2);
	}

	public virtual void Main()
	{
	}
}

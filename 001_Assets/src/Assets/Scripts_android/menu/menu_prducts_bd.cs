/*
 * Builds a one-item shop screen that offers the selected character's board design for purchase,
 * and hands drawing and navigation to a sibling menu_base_script. Start gets that component and
 * runs InitResources. InitResources reads the purchase mode, the selected character and the owned
 * designs from PlayerPrefs, scales the layout to a 480-unit-wide space, and fills _base's menu
 * item and decal slots before calling _base.InitResources. The BUY_TYPE choice also sets bdesign,
 * so SetBoardTex later paints the 3D board preview in the matching variant.
 */
using System;
using UnityEngine;

[System.Serializable]
public class menu_prducts_bd : MonoBehaviour
{
	private menu_base_script _base;

	private string rsrcfolder = "sellitem";

	/// <summary>
	/// sdp is the 480-unit design width divided by the real screen width; it starts at 1, so
	/// fixSize changes nothing until InitResources sets it.
	/// </summary>
	private float targetWidth = 480,targetHt = 300, sdp = 1;
	private int currentH, currentW;
	private float ht,wt;
	private int menuN;
	private int PLAYER_SELECT_CHAR;
	/// <summary>
	/// Texture variant letter read by SetBoardTex; it stays "a" until InitResources sets "b" or
	/// "c".
	/// </summary>
	private string bdesign = "a";


	/// <summary>
	/// Converts a design-space rectangle to screen pixels by dividing by sdp; with sdp 0.5, x 100
	/// becomes 200.
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h)
	{
		return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);
	}
	
	public virtual void Start ()
	{
		_base = GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}

	public virtual void InitResources()
	{
		_base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_CHARTYPE);

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW();
			wt = _base.getIPH();
		}
		else{
			ht = Screen.height;
			wt = Screen.width;
		}
		
		// Scaling both sizes by sdp makes wt exactly 480 and keeps the aspect ratio, e.g. 960x540
		// gives sdp 0.5, wt 480 and ht 270.
		sdp = targetWidth/wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht = ht * sdp;
		wt = wt * sdp;

		int buy_type = 0;
        if( PlayerPrefs.HasKey("BUY_TYPE") ) buy_type = PlayerPrefs.GetInt("BUY_TYPE");
		if(buy_type == 0){
			_base.bg_image = Resources.Load("menu/image/bi/bg/gree_bg") as Texture;
		}else{
			_base.bg_image = Resources.Load("menu/image/bi/bg/sps_bg") as Texture;
		}
		
		// fixSDP takes the three values in an array and may rewrite them, so they are read back in
		// the same order.
		float[] scaleArray = { wt, ht, sdp };
		_base.fixSDP(scaleArray);
		wt = scaleArray[0];
		ht = scaleArray[1];
		sdp = scaleArray[2];
		
		Texture selBoxon= Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;

		// x centers the background horizontally; its rect starts at y = ht, the bottom edge of the
		// scaled screen, and moveUp is the 300-unit target height minus endY.
		float x = wt/2 - _base.bg_image.width/2;
		_base.endY = (ht/2 - _base.bg_image.height/2)/sdp;
		_base.bg_image_rect = this.fixSize( x, ht, _base.bg_image.width, _base.bg_image.height ); 
		_base.moveUp = targetHt - _base.endY;
		
		// Initilalize Pref
		string stage_set=null;
		int stage_set_i=0;
		int greeCoin=0;
		if( PlayerPrefs.HasKey("STAGE_SET") ){
			stage_set = PlayerPrefs.GetString("STAGE_SET");
			if( stage_set.Length > 0 )stage_set_i = int.Parse( stage_set );
		}
		
		if(buy_type == 0){
			if( PlayerPrefs.HasKey("GREE_COIN") ) greeCoin = PlayerPrefs.GetInt("GREE_COIN");
		}else if(buy_type == 1){
			if( PlayerPrefs.HasKey("PLAYER_MONEY") ) greeCoin = PlayerPrefs.GetInt("PLAYER_MONEY");
		}
		// STORE_CHAR_SET is read first, with the string CHAR_SET parsed as a fallback; the result
		// indexes the 8-row decalBought table, so a value outside 0..7 throws.
		int nowBought=0;
		if( PlayerPrefs.HasKey("STORE_CHAR_SET") ) nowBought = PlayerPrefs.GetInt("STORE_CHAR_SET");
		else if( PlayerPrefs.HasKey("CHAR_SET") ) nowBought = int.Parse(PlayerPrefs.GetString("CHAR_SET"));
		// Column 0 holds the "_0b" design state and column 1 the "_0c" state for characters 0 to
		// 7; the code below treats 2 as owned.
		int[][] decalBought = new int[][]{
				new int[]{0,0},new int[]{0,0},new int[]{0,0},
				new int[]{0,0},new int[]{0,0},new int[]{0,0},
				new int[]{0,0},new int[]{0,0}
			};
		if( PlayerPrefs.HasKey("SHOP_DESIGN_00_0b") ) decalBought[0][0] = PlayerPrefs.GetInt("SHOP_DESIGN_00_0b");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_00_0c") ) decalBought[0][1] = PlayerPrefs.GetInt("SHOP_DESIGN_00_0c");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_01_0b") ) decalBought[1][0] = PlayerPrefs.GetInt("SHOP_DESIGN_01_0b");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_01_0c") ) decalBought[1][1] = PlayerPrefs.GetInt("SHOP_DESIGN_01_0c");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_02_0b") ) decalBought[2][0] = PlayerPrefs.GetInt("SHOP_DESIGN_02_0b");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_02_0c") ) decalBought[2][1] = PlayerPrefs.GetInt("SHOP_DESIGN_02_0c");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_03_0b") ) decalBought[3][0] = PlayerPrefs.GetInt("SHOP_DESIGN_03_0b");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_03_0c") ) decalBought[3][1] = PlayerPrefs.GetInt("SHOP_DESIGN_03_0c");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_04_0b") ) decalBought[4][0] = PlayerPrefs.GetInt("SHOP_DESIGN_04_0b");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_04_0c") ) decalBought[4][1] = PlayerPrefs.GetInt("SHOP_DESIGN_04_0c");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_05_0b") ) decalBought[5][0] = PlayerPrefs.GetInt("SHOP_DESIGN_05_0b");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_05_0c") ) decalBought[5][1] = PlayerPrefs.GetInt("SHOP_DESIGN_05_0c");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_06_0b") ) decalBought[6][0] = PlayerPrefs.GetInt("SHOP_DESIGN_06_0b");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_06_0c") ) decalBought[6][1] = PlayerPrefs.GetInt("SHOP_DESIGN_06_0c");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_07_0b") ) decalBought[7][0] = PlayerPrefs.GetInt("SHOP_DESIGN_07_0b");
		if( PlayerPrefs.HasKey("SHOP_DESIGN_07_0c") ) decalBought[7][1] = PlayerPrefs.GetInt("SHOP_DESIGN_07_0c");

		float selPad = (ht/2 - _base.bg_image.height/2)+2;
		menuN = 1;

		_base.menu_items = new DRAVATROMenuItem[menuN];
		for(int j=0;j<menuN;j++)_base.menu_items[j] = new DRAVATROMenuItem();

		// BUY_TYPE 1 shows the "b" variant and any other value shows "c"; character 3 in mode 1
		// loads sellitem/b03b_0 and b03b_0_off.
		if( buy_type == 1 ){
			_base.menu_items[0].onTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/b0" + nowBought + "b_0") as Texture;
			_base.menu_items[0].offTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/b0" + nowBought + "b_0_off") as Texture;
			PLAYER_SELECT_CHAR = nowBought;
			int bdes = PlayerPrefs.GetInt("SHOP_DESIGN_0" + PLAYER_SELECT_CHAR +"_0b",0);
			bdesign = "b";
		}else{
			_base.menu_items[0].onTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/b0" + nowBought + "c_0") as Texture;
			_base.menu_items[0].offTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/b0" + nowBought + "c_0_off") as Texture;
			PLAYER_SELECT_CHAR = nowBought;
			int bdes = PlayerPrefs.GetInt("SHOP_DESIGN_0" + PLAYER_SELECT_CHAR +"_0c",0);
			bdesign = "c";
		}
		_base.menu_items[0].isTextSelect = true;
		//decal
		if( decalBought[nowBought][0] != 2 && buy_type == 1 ){
			_base.menu_items[0].SetPrefKey = "SHOP_CORD";
			_base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
			int char_decal_Index = 40 + nowBought;
			int char_body_Index = 200 + char_decal_Index;
			_base.menu_items[0].SetPrefString = char_decal_Index + ",10000," + char_body_Index;
			_base.menu_items[0].priceUnit = 1;
			_base.menu_items[0].price = 10000;
			_base.menu_items[0].priceBottomPad = 12;
			_base.menu_items[0].priceLeftPad = 5;
	        // These prefs are written as soon as the screen initializes, not when the item is
	        // picked.
	        PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
	        PlayerPrefs.SetInt("SHOP_RETURN_NO", 21);
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
		}else if( decalBought[nowBought][1] != 2 && buy_type == 0){
			_base.menu_items[0].SetPrefKey = "SHOP_CORD";
			_base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
			int char_decal_Index = 50 + nowBought;
			int char_body_Index = 200 + char_decal_Index;
			_base.menu_items[0].SetPrefString = char_decal_Index + ",200," + char_body_Index;
			_base.menu_items[0].priceUnit = 0;
			_base.menu_items[0].price = 200;
			_base.menu_items[0].priceBottomPad = 12;
			_base.menu_items[0].priceLeftPad = 5;
	        PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
	        PlayerPrefs.SetInt("SHOP_RETURN_NO", 21);
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
		}else {
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
		}
		_base.menu_items[0].selBox = selBoxon;
		// gcenter(0) centers the item inside the background, and its y sits 75 design units below
		// the background's top edge.
		_base.menu_items[0].onTexRect = this.fixSize(x + this.gcenter(0), selPad + 80-5, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);

		int d;
		int decalIndex=0;

		_base.decal_items = new DRAVATRODecalItem[4];
		for(int j=0;j<4;j++)_base.decal_items[j] = new DRAVATRODecalItem();
		
		for( d=0;d<2;d++ ){
			decalIndex = d % 2;
			int rat=0;
			// rat is 1 only for the column that matches the mode (column 0 for mode 1, column 1
			// for mode 0), so the other column gets a zero-sized rect; a rect is set only for an
			// owned design.
			if( buy_type == 1 && d == 0 || buy_type == 0 && d == 1 ){
				rat = 1;
			}else{
				rat = 0;
			}
			_base.decal_items[d].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
			if( decalBought[nowBought][d] == 2 ){
				_base.decal_items[d].rec = (fixSize(x + this.gcenter(0) + 15, selPad+80, _base.decal_items[0].tex.width * rat, _base.decal_items[0].tex.height * rat));
			}
		}
		
		// Slots 2 and 3 get data_bought_decal when the matching design is owned in the matching
		// mode, and data_Dammy otherwise.
		if(decalBought[nowBought][0] == 2 && buy_type == 1){
			menu_function.data_bought_decal(_base, 2, selPad, x, 0, 0, sdp);
		}else{
			menu_function.data_Dammy(_base, 2);
		}
		if(decalBought[nowBought][1] == 2 && buy_type == 0){
			menu_function.data_bought_decal(_base, 3, selPad, x, 0, 0, sdp);
		}else{
			menu_function.data_Dammy(_base, 3);
		}
		
		// These layout values are set before _base.InitResources runs, and isInit is raised last.
		_base.menuPositionSet = false;
		_base.infoWidth = 128;
		_base.infoHeight = 64;
		_base.obj3dsize = 70;
		_base.InitResources();
		_base.isInit = true;
	}
	
	/// <summary>
	/// Gives item i the board_item prefab as its 3D object with fixed offsets and obj3dselchange
	/// set.
	/// </summary>
	public virtual void SetBoard(int i)
	{
		_base.menu_items[i].obj3d = Resources.Load("char/board/board_item") as GameObject;
		_base.menu_items[i].obj3dback = 15;
		_base.menu_items[i].obj3ddown = 0;
		_base.menu_items[i].obj3droty = 0;
		_base.menu_items[i].obj3dselchange = true;
	}
	
	/// <summary>
	/// Repaints the 3D object currently held by _base's top entry.
	/// </summary>
	public virtual void Object3dSelectChange(int i)
	{
		SetBoardTex(_base.getTop().obj3dcurrent, i);
	}
	
	/// <summary>
	/// Loads img/board/b0{character}{bdesign}_0 and sets it as _MainTex on the first Renderer under
	/// go; the break stops after one, and if there is no renderer nothing changes.
	/// </summary>
	public virtual void SetBoardTex(GameObject go, int i)
	{
		Texture tex = Resources.Load("img/board/b0" + PLAYER_SELECT_CHAR +bdesign + "_0") as Texture;
		Component[] compArray = null;
		Renderer renderer = null;
		compArray = go.GetComponentsInChildren(typeof(Renderer)) as Component[];
		foreach(Component comp in compArray){
			renderer = comp as Renderer;
			renderer.material.SetTexture("_MainTex", tex);
			break;
		}
	}
	
	/// <summary>
	/// Integer offset that centers item i's texture in the background; a 400-wide background and a
	/// 200-wide texture give 100.
	/// </summary>
	public virtual int gcenter(int i)
	{
		return _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2;
	}
}

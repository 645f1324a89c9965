/*
 * Shows a purchase-confirmation screen for one shop item by filling fields of the menu_base_script
 * on the same GameObject. On Start, InitResources reads PlayerPrefs for the back destination, the
 * currency type, a comma-separated purchase record and the player's balance. It then lays out the
 * balance, cost and remaining amount as one texture per digit, in a layout space 480 units wide
 * that fixSize converts to pixels. A display code from that record selects the banner, name,
 * picture and description decals. When the item is affordable, or the currency type is 1, that
 * code also selects a single 3D preview item built by make3dobj. The preview's kind and numbers
 * are kept in model_type, model_num and model_num2, so Object3dSelectChange can later retexture
 * the shown instance through SetColTex, SetBoardTex or SetBoardLevelTex.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Holds almost no drawing state of its own: decals, menu items, the background and flags all live
/// on _base, and this component only computes and assigns them.
/// </summary>
[System.Serializable]
public class menu_shopdecision : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start before InitResources runs. InitResources, make3dobj, Object3dSelectChange
    /// and gcenter all dereference it, so none of them can run before Start.
    /// </summary>
    private menu_base_script _base;
    
	private string rsrcfolder = "sys";
	/// <summary>
	/// Reference width of the layout space: InitResources sets sdp so that the screen width maps to
	/// exactly this many units.
	/// </summary>
	private float targetWidth = 480;
	/// <summary>
	/// Only used to derive _base.moveUp from _base.endY.
	/// </summary>
	private float targetHt = 300;
	/// <summary>
	/// Layout units per pixel, divided out by fixSize. It starts at 1, which makes fixSize an
	/// identity until InitResources replaces it with targetWidth / screen width and whatever
	/// _base.fixSDP hands back. Example: a 960-pixel-wide screen gives 480 / 960 = 0.5.
	/// </summary>
	private float sdp = 1f;

	/// <summary>
	/// Screen size in whole pixels, captured before scaling.
	/// </summary>
	private int currentH;
	private int currentW;
	/// <summary>
	/// Screen height and width, first in pixels and then, once InitResources scales them, in layout
	/// units.
	/// </summary>
	private float ht;
	private float wt;
	private int menuN;
	/// <summary>
	/// Store item ids. GetItemKeyById compares against these fields to turn the first field of the
	/// saved purchase record into a key string.
	/// </summary>
	public static int SC_STORE_CHAR_01 = 1;
	public static int SC_STORE_CHAR_02 = 2;
	public static int SC_STORE_CHAR_03 = 3;
	public static int SC_STORE_CHAR_04 = 4;
	public static int SC_STORE_CHAR_05 = 5;
	public static int SC_STORE_CHAR_06 = 6;
	public static int SC_STORE_CHAR_07 = 7;
	public static int SC_STORE_CHAR_08 = 8;
	public static int SC_STORE_SHOT_01 = 11;
	public static int SC_STORE_SHOT_02 = 12;
	public static int SC_SHOP_BRD_00_01 = 20;
	public static int SC_SHOP_BRD_01_01 = 21;
	public static int SC_SHOP_BRD_02_01 = 22;
	public static int SC_SHOP_BRD_00_02 = 30;
	public static int SC_SHOP_BRD_01_02 = 31;
	public static int SC_SHOP_BRD_02_02 = 32;
	public static int SC_SHOP_DESIGN_00_0b = 40;
	public static int SC_SHOP_DESIGN_01_0b = 41;
	public static int SC_SHOP_DESIGN_02_0b = 42;
	public static int SC_SHOP_DESIGN_03_0b = 43;
	public static int SC_SHOP_DESIGN_04_0b = 44;
	public static int SC_SHOP_DESIGN_05_0b = 45;
	public static int SC_SHOP_DESIGN_06_0b = 46;
	public static int SC_SHOP_DESIGN_07_0b = 47;
	public static int SC_SHOP_DESIGN_00_0c = 50;
	public static int SC_SHOP_DESIGN_01_0c = 51;
	public static int SC_SHOP_DESIGN_02_0c = 52;
	public static int SC_SHOP_DESIGN_03_0c = 53;
	public static int SC_SHOP_DESIGN_04_0c = 54;
	public static int SC_SHOP_DESIGN_05_0c = 55;
	public static int SC_SHOP_DESIGN_06_0c = 56;
	public static int SC_SHOP_DESIGN_07_0c = 57;
	public static int SC_SHOP_CHEAT_00 = 90;
	public static int SC_SHOP_CHEAT_01 = 91;
	public static int SC_SHOP_CHEAT_02 = 92;
	public static int SC_SHOP_CHEAT_03 = 93;
	public static int SC_SHOP_CHEAT_04 = 94;
	public static int SC_SHOP_CHEAT_05 = 95;
	public static int SC_SHOP_CHEAT_06 = 96;
	public static int SC_SHOP_HELI_PASS = 80;
	public static int SC_SHOP_XTRA_SAVE_SLOT = 81;
	public static int SC_SHOP_SUPER_PACK = 82;
	/// <summary>
	/// Colour ids follow 100 + 10 × the two-digit number in the name, plus 0-3 for the suffixes
	/// 0b-0e; for example SC_STORE_CCOL_03_0c is 131.
	/// </summary>
	public static int SC_STORE_CCOL_00_0b = 100;
	public static int SC_STORE_CCOL_00_0c = 101;
	public static int SC_STORE_CCOL_00_0d = 102;
	public static int SC_STORE_CCOL_00_0e = 103;
	public static int SC_STORE_CCOL_01_0b = 110;
	public static int SC_STORE_CCOL_01_0c = 111;
	public static int SC_STORE_CCOL_01_0d = 112;
	public static int SC_STORE_CCOL_01_0e = 113;
	public static int SC_STORE_CCOL_02_0b = 120;
	public static int SC_STORE_CCOL_02_0c = 121;
	public static int SC_STORE_CCOL_02_0d = 122;
	public static int SC_STORE_CCOL_02_0e = 123;
	public static int SC_STORE_CCOL_03_0b = 130;
	public static int SC_STORE_CCOL_03_0c = 131;
	public static int SC_STORE_CCOL_03_0d = 132;
	public static int SC_STORE_CCOL_03_0e = 133;
	public static int SC_STORE_CCOL_04_0b = 140;
	public static int SC_STORE_CCOL_04_0c = 141;
	public static int SC_STORE_CCOL_04_0d = 142;
	public static int SC_STORE_CCOL_04_0e = 143;
	public static int SC_STORE_CCOL_05_0b = 150;
	public static int SC_STORE_CCOL_05_0c = 151;
	public static int SC_STORE_CCOL_05_0d = 152;
	public static int SC_STORE_CCOL_05_0e = 153;
	public static int SC_STORE_CCOL_06_0b = 160;
	public static int SC_STORE_CCOL_06_0c = 161;
	public static int SC_STORE_CCOL_06_0d = 162;
	public static int SC_STORE_CCOL_06_0e = 163;
	public static int SC_STORE_CCOL_07_0b = 170;
	public static int SC_STORE_CCOL_07_0c = 171;
	public static int SC_STORE_CCOL_07_0d = 172;
	public static int SC_STORE_CCOL_07_0e = 173;
	public static int SC_STORE_CCOL_08_0b = 180;
	public static int SC_STORE_CCOL_08_0c = 181;
	public static int SC_STORE_CCOL_08_0d = 182;
	public static int SC_STORE_CCOL_08_0e = 183;
	/// <summary>
	/// Tags stored in model_type that tell Object3dSelectChange which retexture method to call.
	/// </summary>
	private int CHAR_COL = 1;
	private int BOARD_DESIGN = 2;
	private int BOARD_LEVEL = 3;
	/// <summary>
	/// -1 matches none of the three tags, so Object3dSelectChange does nothing until InitResources
	/// creates a character-colour, board-design or board-level preview.
	/// </summary>
	private int model_type = -1;
	/// <summary>
	/// Passed in this order as the second and third arguments of the chosen retexture method. For
	/// CHAR_COL they are the colour number and the character; for BOARD_DESIGN, the character and 1
	/// or 2; for BOARD_LEVEL, (code-200)%3 and 2 or 3.
	/// </summary>
	private int model_num;
	private int model_num2;

/// <summary>
/// Converts a rectangle from layout units to pixels by dividing every component by sdp. Example:
/// with sdp 0.5, fixSize(10, 20, 16, 16) gives Rect(20, 40, 32, 32).
/// </summary>
public virtual  Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }
    
public virtual  void Start()
    {
        // GetComponent returns null if no menu_base_script is attached, and InitResources then
        // throws a NullReferenceException at its first use of _base.
        _base = GetComponent(typeof(menu_base_script)) as menu_base_script;
        InitResources();
    }
    
    /// <summary>
    /// Builds the whole screen in one pass: back destination, scale factors, background, digit
    /// decals for balance, cost and remainder, the item-specific decals in slots 23-29, the
    /// optional 3D preview, and finally the hand-off to _base.InitResources. It expects the return
    /// number, BUY_TYPE, SHOP_CORD, SHOP_CORD_flag and the balance to be in PlayerPrefs already;
    /// missing keys fall back to 0 or leave the related field untouched.
    /// </summary>
    public virtual void  InitResources() 
    {
		int SHOP_RETURN_NO;			// 戻り先の番号

		// Values other than the seven listed leave the back menu as _base already had it.
		if(PlayerPrefs.HasKey("SHOP_RETURN_NO"))
		{
			SHOP_RETURN_NO = PlayerPrefs.GetInt("SHOP_RETURN_NO");

			if (SHOP_RETURN_NO == 10) _base.SetBackMenu(menu_control_script.WHICH_MENU_PRDUCTS_SC);
			else if (SHOP_RETURN_NO == 11) _base.SetBackMenu(menu_control_script.WHICH_MENU_PRDUCTS_CC);
			else if (SHOP_RETURN_NO == 12) _base.SetBackMenu(menu_control_script.WHICH_MENU_PRDUCTS_ST);
			else if (SHOP_RETURN_NO == 20) _base.SetBackMenu(menu_control_script.WHICH_MENU_PRDUCTS_ARP);
			else if (SHOP_RETURN_NO == 21) _base.SetBackMenu(menu_control_script.WHICH_MENU_PRDUCTS_BD);
			else if (SHOP_RETURN_NO == 30) _base.SetBackMenu(menu_control_script.WHICH_MENU_PRDUCTS_CH);
			else if (SHOP_RETURN_NO == 31) _base.SetBackMenu(menu_control_script.WHICH_MENU_PRDUCTS_SP);
		}
    	
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ht = _base.getIPW();
			wt = _base.getIPH();
		} else {
	    	ht = Screen.height;
	    	wt = Screen.width;
		}
		
        // After scaling, wt becomes exactly targetWidth and ht keeps the screen's aspect ratio.
        // Example: 1136 × 640 pixels gives sdp = 480 / 1136 ≈ 0.4225, wt = 480 and ht ≈ 270.4.
        // currentW and currentH keep 1136 and 640 because they are taken before the
        // multiplication.
        sdp = targetWidth/wt;
        currentH = (int)ht;
        currentW = (int)wt;
        ht = ht * sdp;
        wt = wt * sdp;

		int NOW_BUY_TYPE;

		NOW_BUY_TYPE = 0;

		// BUY_TYPE 0 is the default. Any value other than 0 or 1 still picks the second background
		// and the second digit set below, but leaves the balance at 0.
		if (PlayerPrefs.HasKey("BUY_TYPE")) NOW_BUY_TYPE = PlayerPrefs.GetInt("BUY_TYPE");

		if (NOW_BUY_TYPE == 0) _base.bg_image = Resources.Load ("menu/image/bi/bg/gree_0abg") as Texture;
		else                   _base.bg_image = Resources.Load ("menu/image/bi/bg/sps_0abg") as Texture;

		// The array lets _base.fixSDP change all three values in place; they are copied back so
		// every position below uses the adjusted figures.
		float[] hostilies = {wt, ht, sdp};
        _base.fixSDP(hostilies);
        wt = hostilies[0];
        ht = hostilies[1];
        sdp = hostilies[2];

		Texture select_mode;
		select_mode = Resources.Load ("menu/image/bi/sel/selmode_b1") as Texture;
		// Left edge of the horizontally centred background in layout units. Example: wt 480 and a
		// 400-wide background give 240 - 200 = 40.
		float p_lf = ((float) wt/2 - _base.bg_image.width/2);
		// endY is the centred top edge converted to pixels, while the background rect itself
		// starts at y = ht, the bottom of the layout area; _base receives both, plus moveUp =
		// targetHt - endY.
		_base.endY = (ht/2 - _base.bg_image.height/2)/sdp;
		_base.bg_image_rect = fixSize(p_lf, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;

		int i;										// たんなるループ変数
		
		// Top of the centred background plus 2; every decal y position below is an offset from
		// this.
		float p_down = (float) ht/2 - _base.bg_image.height/2 + 2;
		// Assumed affordable until the balance check below clears it.
		_base.isBuy = true;
		
		// Stays null unless make3dobj runs, which is why every write to menu_items[0] below sits
		// right after a make3dobj call.
		_base.menu_items = null;

		int SHOP_CORD;
		int SHOP_COST;
		string[] SHOP_CORD_SPLIT = null;
		string TEMP_SORD;

		// The record is "id,cost,code"; for example "21,500,201" gives store id 21, cost 500 and
		// display code 201. It is used only when SHOP_CORD_flag is 1, and GetInt returns 0 for a
		// missing key. int.Parse throws on a non-numeric field, and fewer than three fields throw
		// IndexOutOfRangeException.
		if(PlayerPrefs.HasKey("SHOP_CORD") && PlayerPrefs.GetInt("SHOP_CORD_flag") == 1)
		{
			TEMP_SORD = PlayerPrefs.GetString("SHOP_CORD");
			SHOP_CORD_SPLIT = null;
			// ","[0] is the char ',' that this Split overload takes.
			SHOP_CORD_SPLIT = TEMP_SORD.Split (","[0]);
			int SC_STORE_IDENT;
			SC_STORE_IDENT = int.Parse(SHOP_CORD_SPLIT[0]);
			SHOP_CORD = int.Parse(SHOP_CORD_SPLIT[2]);
			PlayerPrefs.SetInt("SC_STORE_IDENT",SC_STORE_IDENT);
			// Stores PURCHASE_ITEM and PURCHASE_COST; an id unknown to GetItemKeyById stores an
			// empty key.
			makedata (GetItemKeyById (SC_STORE_IDENT), "2", int.Parse(SHOP_CORD_SPLIT[1]));
		} else {
			// Code 0 matches none of the item branches below, so slots 23-27 keep their blank
			// defaults.
			SHOP_CORD = 0;
		}

		int mon;
		
		mon = 0;

		// Types 0 and 1 read different balance keys; any other type leaves the balance at 0.
		if (NOW_BUY_TYPE == 0)
		{
			if ( PlayerPrefs.HasKey("GREE_COIN") ) mon = PlayerPrefs.GetInt("GREE_COIN");
		}
		else if (NOW_BUY_TYPE == 1)
		{
			if ( PlayerPrefs.HasKey("PLAYER_MONEY") ) mon = PlayerPrefs.GetInt("PLAYER_MONEY");
		}

		// Splits the balance into up to six decimal digits, least significant first, with -1
		// marking positions past the number's length. Example: 1234 gives {4, 3, 2, 1, -1, -1};
		// digits beyond the sixth are not kept.
		string m = mon.ToString();
		int[] hi = new int[6];
		for(i=0; i<6; i++) {
			if((m.Length - (i+1) ) < 0) hi[i] = -1;
			else hi[i] = int.Parse(m.Substring(m.Length - (i+1),1) );
		}

		SHOP_COST = 0;

		// Same condition as the parse above, so SHOP_CORD_SPLIT is non-null whenever it is indexed
		// here.
		if ( PlayerPrefs.HasKey("SHOP_CORD")
				&& PlayerPrefs.GetInt("SHOP_CORD_flag") == 1)
			SHOP_COST = int.Parse(SHOP_CORD_SPLIT[1]);
			
		// Same six-digit split as for the balance, applied to the cost.
		string s = SHOP_COST.ToString();
		int[] mi = new int[6];
		for(i=0; i<6; i++) {
			if((s.Length - (i+1) ) < 0) mi[i] = -1;
			else mi[i] = int.Parse(s.Substring(s.Length - (i+1),1) );
		}

		// The absolute value keeps a minus sign out of the digit split below; when the balance is
		// short, the remainder digits are hidden anyway.
		int ma = Math.Abs(mon - SHOP_COST);
		
		// When the player is short of money, the OK button is hidden and isBuy is cleared.
		// Clearing isBuy also suppresses the type-0 3D preview and sets isBuyCoin at the end.
		if(mon - SHOP_COST < 0)
		{
			_base.hideOkButton = true;
			_base.isBuy = false;
		}
		
		// Same six-digit split, applied to the remaining amount.
		string k = ma.ToString();
		int[] mk = new int[6];
		for(i=0; i<6; i++) {
			if((k.Length - (i+1) ) < 0) mk[i] = -1;
			else mk[i] = int.Parse(k.Substring(k.Length - (i+1),1) );
		}

		int name_x = 0;
		
		// Slot layout: 0-5 balance digits, 6 its unit, 7-12 cost digits, 13 its unit, 14 a symbol
		// on the cost row, 15-20 remainder digits, 21 its unit, 22 the balance label or shortage
		// message. Then 23 is the banner, 24-27 hold item-specific decals, 28 a fixed strip, and
		// 29 onward the board decal. Slots never assigned keep a fresh default item.
		_base.decal_items = new DRAVATRODecalItem[36];
		for(i=0; i<36; i++) {
			_base.decal_items[i] = new DRAVATRODecalItem();
		}

		if (NOW_BUY_TYPE == 0)
		{

			// Slot i shows digit hi[5-i], so the slots run from the hundred-thousands digit on the
			// left to the ones digit on the right, 13 units apart starting at p_lf*75/100 + 78.
			// Missing leading digits become dummies, which right-aligns the number: 1234 fills
			// slots 2-5 with 1, 2, 3, 4.
			for(i=0; i<6; i++){
				if(hi[5-i] != -1) {
					_base.decal_items[i].tex = Resources.Load ("menu/image/bi/share/char_rb_"+hi[5-i]+"") as Texture;
					_base.decal_items[i].rec = fixSize(p_lf*75/100+((6+i)*13),p_down + 120+48+ 28.8f,16,16);
				} else {
					menu_function.data_Dammy(_base, i);
				}
			}
			// Unit mark after the sixth digit, at x offset (6+6)*13 = 156.
			_base.decal_items[6].tex = Resources.Load ("menu/image/bi/share/char_sk") as Texture;
			_base.decal_items[6].rec = fixSize(p_lf*75/100+((6+6)*13),p_down + 120+48 + 28.8f,32,16);

			// Cost row, 16 units below the balance row.
			for(i=0; i<6; i++){
				if(mi[5-i] != -1) {
					_base.decal_items[i+7].tex = Resources.Load ("menu/image/bi/share/char_rb_"+mi[5-i]+"") as Texture;
					_base.decal_items[i+7].rec = fixSize(p_lf*75/100+((6+i)*13),p_down + 120+48+ 28.8f + 16,16,16);
				} else {
					menu_function.data_Dammy(_base, i+7);
				}
			}
			_base.decal_items[13].tex = Resources.Load ("menu/image/bi/share/char_sk") as Texture;
			_base.decal_items[13].rec = fixSize(p_lf*75/100+((6+6)*13),p_down + 120+48 + 28.8f + 16,32,16);
			
			// Symbol at the start of the cost row; this digit set places it at p_lf + 52, the
			// other set at p_lf + 26.
			_base.decal_items[14].tex = Resources.Load ("menu/image/bi/share/char_rb_11") as Texture;
			_base.decal_items[14].rec = fixSize(p_lf + 52,p_down + 120+48 + 28.8f + 16,16,16);

			for(i=0; i<6; i++){
				// Remainder digits appear only when the balance covers the cost.
				if(mk[5-i] != -1 && mon - SHOP_COST >= 0) {

					_base.decal_items[i+15].tex = Resources.Load ("menu/image/bi/share/char_rb_"+mk[5-i]+"") as Texture;
					_base.decal_items[i+15].rec = fixSize(p_lf*75/100+((6+i)*13),p_down + 232,16,16);
				} else {
					menu_function.data_Dammy(_base, i+15);
				}
			}
			if (mon - SHOP_COST >= 0)
			{
				_base.decal_items[21].tex = Resources.Load ("menu/image/bi/share/char_sk") as Texture;
				_base.decal_items[21].rec = fixSize(p_lf*75/100+((6+6)*13),p_down + 232,32,16);
			}
			else
			{
				menu_function.data_Dammy(_base, 21);
			}

		}
		else
		{
			// Second digit set, used for every BUY_TYPE other than 0; its unit mark is 16 units
			// wide instead of 32.
			for(i=0; i<6; i++){
				if(hi[5-i] != -1) {
					_base.decal_items[i].tex = Resources.Load ("menu/image/bi/share/char_"+hi[5-i]) as Texture;
					_base.decal_items[i].rec = fixSize(p_lf*75/100+((6+i)*13),p_down + 120+48+ 28.8f,16,16);
				} else {
					menu_function.data_Dammy(_base, i);
				}
			}
			_base.decal_items[6].tex = Resources.Load ("menu/image/bi/share/char_10") as Texture;
			_base.decal_items[6].rec = fixSize(p_lf*75/100+((6+6)*13),p_down  + 120+48 + 28.8f,16,16);

			for(i=0; i<6; i++){
				if(mi[5-i] != -1) {
					_base.decal_items[i+7].tex = Resources.Load ("menu/image/bi/share/char_"+mi[5-i]) as Texture;
					_base.decal_items[i+7].rec = fixSize(p_lf*75/100+((6+i)*13),p_down  + 120+48+ 28.8f + 16,16,16);
				} else {
					menu_function.data_Dammy(_base, i+7);
				}
			}
			_base.decal_items[13].tex = Resources.Load ("menu/image/bi/share/char_10") as Texture;
			_base.decal_items[13].rec = fixSize(p_lf*75/100+((6+6)*13),p_down  + 120+48 + 28.8f + 16,16,16);
			
			_base.decal_items[14].tex = Resources.Load ("menu/image/bi/share/char_11") as Texture;
			_base.decal_items[14].rec = fixSize(p_lf + 26,p_down  + 120+48 + 28.8f + 16,16,16);

			for(i=0; i<6; i++){
				if(mk[5-i] != -1 && mon - SHOP_COST >= 0) {

					_base.decal_items[i+15].tex = Resources.Load ("menu/image/bi/share/char_"+mk[5-i]) as Texture;
					_base.decal_items[i+15].rec = fixSize(p_lf*75/100+((6+i)*13),p_down  + 232,16,16);
				} else {
					menu_function.data_Dammy(_base, i+15);
				}
			}
			if (mon - SHOP_COST >= 0)
			{
				_base.decal_items[21].tex = Resources.Load ("menu/image/bi/share/char_10") as Texture;
				_base.decal_items[21].rec = fixSize(p_lf*75/100+((6+6)*13),p_down  + 232,16,16);
			}
			else
			{
				menu_function.data_Dammy(_base, 21);
			}
			
		}

		// Slot 22 holds a label beside the remainder row when the item is affordable. Otherwise it
		// holds a 153.6 × 19.2 message that differs by currency type.
		if(mon - SHOP_COST >= 0)
		{
			_base.decal_items[22].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/balance") as Texture;
			_base.decal_items[22].rec = fixSize(p_lf + 10,p_down + 232 + 4,20,10);
		}
		else
		{
			if (NOW_BUY_TYPE == 0)
			{
				_base.decal_items[22].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/no_coin") as Texture;
				_base.decal_items[22].rec = fixSize(p_lf + 50,p_down + 228.8f,153.6f,19.2f);
			}
			else
			{
				_base.decal_items[22].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/no_point") as Texture;
				_base.decal_items[22].rec = fixSize(p_lf + 50,p_down + 228.8f,153.6f,19.2f);
			}
		}
    	
		// The display code picks the item category: 100-108 characters, 400-483 character colours,
		// 120 and 121 shots, 200-205 board levels, 240-245 and 250-255 board designs, 300-306
		// cheats, and 500-502 special items. Any other code leaves slots 23-27 blank.
		if (SHOP_CORD >= 100 && SHOP_CORD <= 108)
		{
			// Character number used in both the message path and the prefab path; for example, 103
			// gives "char/sel/chr03".
			int temp1 = SHOP_CORD - 100;

			if (NOW_BUY_TYPE == 0)
				_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_sc") as Texture;
			else
				_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/sk_sc") as Texture;

			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			menu_function.data_Dammy(_base, 24);

			menu_function.data_Dammy(_base, 25);

			menu_function.data_chi_decal(_base, 26, p_down, p_lf, 0, -1, sdp, temp1);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/char/char_mesb0" + temp1) as Texture;
			// Character 7's description starts 6 units further left than the others.
			if(temp1 == 7)
				_base.decal_items[27].rec = fixSize(p_lf + 7,p_down + 140,360,22.5f);
			else
				_base.decal_items[27].rec = fixSize(p_lf + 13,p_down + 140,360,22.5f);

			// With currency type 1 the preview is built whatever the balance; with type 0 only
			// when affordable. Otherwise menu_items stays null and no 3D object is set up.
			if(_base.isBuy||NOW_BUY_TYPE == 1) make3dobj("char/sel/chr0" + temp1);
		}
		else if (SHOP_CORD >= 400 && SHOP_CORD <= 483)
		{
			// The tens digit gives the character and the ones digit plus one gives the colour
			// number. Example: 432 gives col_char 3 and col_num 3, so the swatch is "3wtm_3" and
			// SetColTex later applies letter "d".
			int col_char = (SHOP_CORD - 400) / 10;
			int col_num = (SHOP_CORD - 400) % 10 + 1;

			if (NOW_BUY_TYPE == 0)
				_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_cc") as Texture;
			else
				_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/sk_cc") as Texture;

			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			menu_function.data_Dammy(_base, 24);

			menu_function.data_Dammy(_base, 25);

			// Colour 4 uses one swatch shared by every character.
			if (col_num == 4)
			{
				_base.decal_items[26].tex = Resources.Load("menu/image/bi/charcol/all_wtm") as Texture;
				_base.decal_items[26].rec = fixSize(p_lf + 100,p_down + 75,64,64);
			}
			else
			{
				_base.decal_items[26].tex = Resources.Load("menu/image/bi/charcol/" + col_char + "wtm_" + col_num) as Texture;
				_base.decal_items[26].rec = fixSize(p_lf + 100,p_down + 75,64,64);
			}

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/ch0" + col_char + "/ch0" + col_char + "_clo" + col_num + "_mesb") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 5,p_down + 140,336,21);

			if(_base.isBuy||NOW_BUY_TYPE == 1)
			{
				make3dobj("char/sel/chr0" + col_char);
				// menu_items[0] exists here because make3dobj has just created it. The model
				// fields set next are what Object3dSelectChange passes to SetColTex.
				_base.menu_items[0].obj3dselchange = true;
				model_type = CHAR_COL;
				model_num = col_num;
				model_num2 = col_char;
			}
		}
		else if (SHOP_CORD == 120)
		{
			// Codes 120 and 121 differ in banner, icon helper, description, prefab and preview
			// offsets.
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/sk_st") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			menu_function.data_Dammy(_base, 24);

			menu_function.data_Dammy(_base, 25);

			menu_function.data_bz_decal(_base, 26, p_down - 10, p_lf - 10, 0, -1, sdp);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/shot/shot_bz_mesb") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 7,p_down + 150,360,45);

			if(_base.isBuy||NOW_BUY_TYPE == 1)
			{
				make3dobj("char/shot/bazooka");
				// Only the offsets set here change; the other fields keep the values of the new
				// DRAVATROMenuItem made in make3dobj.
				_base.menu_items[0].obj3dback = 70;
				_base.menu_items[0].obj3dleft = -10;
				_base.menu_items[0].obj3ddown = -10;
			}
		}
		else if (SHOP_CORD == 121)
		{
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_st") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			menu_function.data_Dammy(_base, 24);

			menu_function.data_Dammy(_base, 25);

			menu_function.data_ra_decal(_base, 26, p_down - 10, p_lf - 10, 0, -1, sdp);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/shot/shot_ra_mesb") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 7,p_down + 150,360,45);

			if(_base.isBuy||NOW_BUY_TYPE == 1)
			{
				make3dobj("char/shot/rifle");
				_base.menu_items[0].obj3dback = 60;
				_base.menu_items[0].obj3dleft = -10;
				_base.menu_items[0].obj3droty = 50;
			}
		}
		else if (SHOP_CORD == 200)
		{
			// Codes 200-202 pass 2 to data_BRD_level and codes 203-205 pass 3, matching model_num2
			// computed further down. The three codes in each group differ only in their
			// description texture.
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/sk_bl") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);
			menu_function.data_BRD_level(_base, 2, p_down, p_lf, 24, sdp);
			menu_function.data_Dammy(_base, 25);
			menu_function.data_Dammy(_base, 26);
			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/boardlv/board_mesbALP2") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 8,p_down + 130,376,48);
		}
		else if (SHOP_CORD == 201)
		{
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/sk_bl") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);
			menu_function.data_BRD_level(_base, 2, p_down, p_lf, 24, sdp);
			menu_function.data_Dammy(_base, 25);
			menu_function.data_Dammy(_base, 26);
			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/boardlv/board_mesbALL2") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 8,p_down + 130,376,48);
		}
		else if (SHOP_CORD == 202)
		{
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/sk_bl") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);
			menu_function.data_BRD_level(_base, 2, p_down, p_lf, 24, sdp);
			menu_function.data_Dammy(_base, 25);
			menu_function.data_Dammy(_base, 26);
			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/boardlv/board_mesbFRE2") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 8,p_down + 130,376,48);
		}
		else if (SHOP_CORD == 203)
		{
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_bl") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);
			menu_function.data_BRD_level(_base, 3, p_down, p_lf, 24, sdp);
			menu_function.data_Dammy(_base, 25);
			menu_function.data_Dammy(_base, 26);
			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/boardlv/board_mesbALP3") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 8,p_down + 130,376,48);
		}
		else if (SHOP_CORD == 204)
		{
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_bl") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);
			menu_function.data_BRD_level(_base, 3, p_down, p_lf, 24, sdp);
			menu_function.data_Dammy(_base, 25);
			menu_function.data_Dammy(_base, 26);
			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/boardlv/board_mesbALL3") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 8,p_down + 130,376,48);
		}
		else if (SHOP_CORD == 205)
		{
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_bl") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);
			menu_function.data_BRD_level(_base, 3, p_down, p_lf, 24, sdp);
			menu_function.data_Dammy(_base, 25);
			menu_function.data_Dammy(_base, 26);
			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/boardlv/board_mesbFRE3") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 8,p_down + 130,376,48);
		}
		else if (SHOP_CORD >= 240 && SHOP_CORD <= 245)
		{
			// Design index 0-5. The "b" artwork here pairs with model_num2 = 1, which SetBoardTex
			// turns into letter "b".
			int brd_char = SHOP_CORD - 240;

			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/sk_bd") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			menu_function.data_Dammy(_base, 24);

			menu_function.data_Dammy(_base, 25);

			_base.decal_items[26].tex = Resources.Load("menu/image/bi/sellitem/b0" + brd_char + "b_0") as Texture;
			_base.decal_items[26].rec = fixSize(p_lf + 60,p_down + 80,128,64);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/boardA/char0" + brd_char + "_boardA_mes") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 12,p_down + 163,192,24);

			if(_base.isBuy||NOW_BUY_TYPE == 1)
			{
				make3dobj("char/board/board_item");
				_base.menu_items[0].obj3dback = 15;
				_base.menu_items[0].obj3ddown = 0;
				_base.menu_items[0].obj3droty = 0;
				_base.menu_items[0].obj3dselchange = true;
				_base.obj3dsize = 70;
				model_type = BOARD_DESIGN;
				model_num = brd_char;
				model_num2 = 1;
			}
		}
		else if (SHOP_CORD >= 250 && SHOP_CORD <= 255)
		{
			// Same layout as the 240 block, but with "c" artwork and model_num2 = 2.
			int brd_char = SHOP_CORD - 250;

			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_bd") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			menu_function.data_Dammy(_base, 24);

			menu_function.data_Dammy(_base, 25);

			_base.decal_items[26].tex = Resources.Load("menu/image/bi/sellitem/b0" + brd_char + "c_0") as Texture;
			_base.decal_items[26].rec = fixSize(p_lf + 60,p_down + 80,128,64);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/boardB/char0" + brd_char + "_boardB_mes") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 12,p_down + 163,192,24);

			if(_base.isBuy||NOW_BUY_TYPE == 1)
			{
				make3dobj("char/board/board_item");
				_base.menu_items[0].obj3dback = 15;
				_base.menu_items[0].obj3ddown = 0;
				_base.menu_items[0].obj3droty = 0;
				_base.menu_items[0].obj3dselchange = true;
				_base.obj3dsize = 70;
				model_type = BOARD_DESIGN;
				model_num = brd_char;
				model_num2 = 2;
			}
		}
		else if (SHOP_CORD >= 300 && SHOP_CORD <= 306)
		{
			// Cheat number 0-6 selects the name, icon and description textures; this branch builds
			// no 3D preview.
			int cheat_no = SHOP_CORD - 300;
			bool is_en = menu_control_script.MENU_LANG == "en";

			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_ch") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			_base.decal_items[24].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/chi_0" + cheat_no + "_name") as Texture;
			// Per-cheat x offset for the name, with separate values for English and every other
			// language; it is added to p_lf + 70.
			if (cheat_no == 0) name_x = is_en ? 35 : 15;
			else if (cheat_no == 1) name_x = is_en ? 39 : 0;
			else if (cheat_no == 2) name_x = is_en ? 19 : 15;
			else if (cheat_no == 3) name_x = is_en ? 12 : 0;
			else if (cheat_no == 4) name_x = is_en ? 40 : 15;
			else if (cheat_no == 5) name_x = is_en ? 30 : 15;
			else if (cheat_no == 6) name_x = is_en ? 28 : 25;
			_base.decal_items[24].rec = fixSize(p_lf + 70 + name_x,p_down + 62,179.2f,22.4f);

			menu_function.data_Dammy(_base, 25);

			_base.decal_items[26].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/cheat/cheat_mesa0" + cheat_no) as Texture;
			_base.decal_items[26].rec = fixSize(p_lf + 75,p_down + 81,77.3f,77.3f);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/cheat/cheat_mesb0" + cheat_no) as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 7,p_down + 163,360,45);
		}
		else if (SHOP_CORD == 500)
		{
			// Special items 500-502 share the cheat layout and differ only in name texture, name
			// offset and message textures.
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_sp") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			_base.decal_items[24].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/heli_name") as Texture;
			if (menu_control_script.MENU_LANG == "en") name_x = -5; else name_x = 5;
			_base.decal_items[24].rec = fixSize(p_lf + 70 + name_x,p_down + 62,179.2f,22.4f);

			menu_function.data_Dammy(_base, 25);

			_base.decal_items[26].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/special/sp_mesa00") as Texture;
			_base.decal_items[26].rec = fixSize(p_lf + 75,p_down + 81,77.3f,77.3f);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/special/sp_mesb00") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 7,p_down + 163,360,45);
		}
		else if (SHOP_CORD == 501)
		{
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_sp") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			_base.decal_items[24].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/xt_save_name") as Texture;
			if (menu_control_script.MENU_LANG == "en") name_x = 27; else name_x = 20;
			_base.decal_items[24].rec = fixSize(p_lf + 70 + name_x,p_down + 62,179.2f,22.4f);

			menu_function.data_Dammy(_base, 25);

			_base.decal_items[26].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/special/sp_mesa01") as Texture;
			_base.decal_items[26].rec = fixSize(p_lf + 75,p_down + 81,77.3f,77.3f);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/special/sp_mesb01") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 7,p_down + 163,360,45);
		}
		else if (SHOP_CORD == 502)
		{
			_base.decal_items[23].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/g_sp") as Texture;
			_base.decal_items[23].rec = fixSize(p_lf + 35,p_down + 20,128,32);

			_base.decal_items[24].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/sp_name") as Texture;
			if (menu_control_script.MENU_LANG == "en") name_x = 22; else name_x = 10;
			_base.decal_items[24].rec = fixSize(p_lf + 70 + name_x,p_down + 62,179.2f,22.4f);

			menu_function.data_Dammy(_base, 25);

			_base.decal_items[26].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/special/sp_mesa02") as Texture;
			_base.decal_items[26].rec = fixSize(p_lf + 75,p_down + 81,77.3f,77.3f);

			_base.decal_items[27].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/shopmes/special/sp_mesb02") as Texture;
			_base.decal_items[27].rec = fixSize(p_lf + 7,p_down + 163,360,45);
		}

		// The board-level preview is built here rather than inside the 200-205 branches. Here
		// model_num2 = 2 + (code-200)/3 and model_num = (code-200)%3. Example: 204 gives 3 and 1,
		// so SetBoardLevelTex later loads "brd_13".
		if (SHOP_CORD >= 200 && SHOP_CORD < 210)
		{
			if(_base.isBuy||NOW_BUY_TYPE == 1)
			{
				make3dobj("char/board/board_item");
				_base.menu_items[0].obj3dback = 15;
				_base.menu_items[0].obj3ddown = 0;
				_base.menu_items[0].obj3droty = 0;
				_base.menu_items[0].obj3dselchange = true;
				_base.obj3dsize = 70;
				model_type = BOARD_LEVEL;
				model_num2 = 2 + (SHOP_CORD - 200) / 3;
				model_num = (SHOP_CORD - 200) % 3;
			}
		}

		_base.decal_items[28].tex = Resources.Load ("menu/image/bi/share/num_ber") as Texture;
		_base.decal_items[28].rec = fixSize(p_lf + 13,p_down + 225.6f,153.6f,9.6f);

		// 2 for currency type 0, 1 otherwise; passed to data_BRD_decal.
		int brd_type;
		if (NOW_BUY_TYPE == 0) brd_type = 2;
		else                   brd_type = 1;

		// Board-level codes get a board decal starting at slot 29, with level (code-200)%3; every
		// other code gets a dummy decal at 29.
		if (SHOP_CORD >= 200 && SHOP_CORD <= 205)
		{
			int brd_lvl = (SHOP_CORD - 200) % 3;
			Debug.Log("test2=" + brd_lvl);
			menu_function.data_BRD_decal(_base, brd_type, brd_lvl, p_down - 120, p_lf + 20, 29, 36, 0, -1, sdp);
		}
		else
		{
			Debug.Log("test1=" + SHOP_CORD);
			menu_function.data_Dammy_decal(_base, 29);
		}

		// isBuyCoin is set only for a type-0 shortage; a type-1 shortage only hides the OK button.
		if (!_base.isBuy && NOW_BUY_TYPE == 0) _base.isBuyCoin = true;

		// These calls come after every field above is set, and isInit is raised only once
		// _base.InitResources has returned.
		_base.SetInfoForResWide(false, true);
		_base.InitResources();
		_base.isInit = true;
    }

/// <summary>
/// Maps a store id to its key by comparing it against each static id in turn; the first match wins,
/// and an unknown id returns "". Example: 131 returns "STORE_CCOL_03_0c".
/// </summary>
public static  string GetItemKeyById(int itemid)    
	{
		if (itemid == SC_STORE_CHAR_01) return "STORE_CHAR_01";
		if (itemid == SC_STORE_CHAR_02) return "STORE_CHAR_02";
		if (itemid == SC_STORE_CHAR_03) return "STORE_CHAR_03";
		if (itemid == SC_STORE_CHAR_04) return "STORE_CHAR_04";
		if (itemid == SC_STORE_CHAR_05) return "STORE_CHAR_05";
		if (itemid == SC_STORE_CHAR_06) return "STORE_CHAR_06";
		if (itemid == SC_STORE_CHAR_07) return "STORE_CHAR_07";
		if (itemid == SC_STORE_CHAR_08) return "STORE_CHAR_08";
		if (itemid == SC_STORE_SHOT_01) return "STORE_SHOT_01";
		if (itemid == SC_STORE_SHOT_02) return "STORE_SHOT_02";
		if (itemid == SC_SHOP_BRD_00_01) return "SHOP_BRD_00_01";
		if (itemid == SC_SHOP_BRD_01_01) return "SHOP_BRD_01_01";
		if (itemid == SC_SHOP_BRD_02_01) return "SHOP_BRD_02_01";
		if (itemid == SC_SHOP_BRD_00_02) return "SHOP_BRD_00_02";
		if (itemid == SC_SHOP_BRD_01_02) return "SHOP_BRD_01_02";
		if (itemid == SC_SHOP_BRD_02_02) return "SHOP_BRD_02_02";
		if (itemid == SC_SHOP_DESIGN_00_0b) return "SHOP_DESIGN_00_0b";
		if (itemid == SC_SHOP_DESIGN_01_0b) return "SHOP_DESIGN_01_0b";
		if (itemid == SC_SHOP_DESIGN_02_0b) return "SHOP_DESIGN_02_0b";
		if (itemid == SC_SHOP_DESIGN_03_0b) return "SHOP_DESIGN_03_0b";
		if (itemid == SC_SHOP_DESIGN_04_0b) return "SHOP_DESIGN_04_0b";
		if (itemid == SC_SHOP_DESIGN_05_0b) return "SHOP_DESIGN_05_0b";
		if (itemid == SC_SHOP_DESIGN_06_0b) return "SHOP_DESIGN_06_0b";
		if (itemid == SC_SHOP_DESIGN_07_0b) return "SHOP_DESIGN_07_0b";
		if (itemid == SC_SHOP_DESIGN_00_0c) return "SHOP_DESIGN_00_0c";
		if (itemid == SC_SHOP_DESIGN_01_0c) return "SHOP_DESIGN_01_0c";
		if (itemid == SC_SHOP_DESIGN_02_0c) return "SHOP_DESIGN_02_0c";
		if (itemid == SC_SHOP_DESIGN_03_0c) return "SHOP_DESIGN_03_0c";
		if (itemid == SC_SHOP_DESIGN_04_0c) return "SHOP_DESIGN_04_0c";
		if (itemid == SC_SHOP_DESIGN_05_0c) return "SHOP_DESIGN_05_0c";
		if (itemid == SC_SHOP_DESIGN_06_0c) return "SHOP_DESIGN_06_0c";
		if (itemid == SC_SHOP_DESIGN_07_0c) return "SHOP_DESIGN_07_0c";
		if (itemid == SC_SHOP_CHEAT_00) return "SHOP_CHEAT_00";
		if (itemid == SC_SHOP_CHEAT_01) return "SHOP_CHEAT_01";
		if (itemid == SC_SHOP_CHEAT_02) return "SHOP_CHEAT_02";
		if (itemid == SC_SHOP_CHEAT_03) return "SHOP_CHEAT_03";
		if (itemid == SC_SHOP_CHEAT_04) return "SHOP_CHEAT_04";
		if (itemid == SC_SHOP_CHEAT_05) return "SHOP_CHEAT_05";
		if (itemid == SC_SHOP_CHEAT_06) return "SHOP_CHEAT_06";
		if (itemid == SC_SHOP_HELI_PASS) return "SHOP_HELI_PASS";
		if (itemid == SC_SHOP_XTRA_SAVE_SLOT) return "SHOP_XTRA_SAVE_SLOT";
		if (itemid == SC_SHOP_SUPER_PACK) return "SHOP_SUPER_PACK";
		if (itemid == SC_STORE_CCOL_00_0b) return "STORE_CCOL_00_0b";
		if (itemid == SC_STORE_CCOL_00_0c) return "STORE_CCOL_00_0c";
		if (itemid == SC_STORE_CCOL_00_0d) return "STORE_CCOL_00_0d";
		if (itemid == SC_STORE_CCOL_00_0e) return "STORE_CCOL_00_0e";
		if (itemid == SC_STORE_CCOL_01_0b) return "STORE_CCOL_01_0b";
		if (itemid == SC_STORE_CCOL_01_0c) return "STORE_CCOL_01_0c";
		if (itemid == SC_STORE_CCOL_01_0d) return "STORE_CCOL_01_0d";
		if (itemid == SC_STORE_CCOL_01_0e) return "STORE_CCOL_01_0e";
		if (itemid == SC_STORE_CCOL_02_0b) return "STORE_CCOL_02_0b";
		if (itemid == SC_STORE_CCOL_02_0c) return "STORE_CCOL_02_0c";
		if (itemid == SC_STORE_CCOL_02_0d) return "STORE_CCOL_02_0d";
		if (itemid == SC_STORE_CCOL_02_0e) return "STORE_CCOL_02_0e";
		if (itemid == SC_STORE_CCOL_03_0b) return "STORE_CCOL_03_0b";
		if (itemid == SC_STORE_CCOL_03_0c) return "STORE_CCOL_03_0c";
		if (itemid == SC_STORE_CCOL_03_0d) return "STORE_CCOL_03_0d";
		if (itemid == SC_STORE_CCOL_03_0e) return "STORE_CCOL_03_0e";
		if (itemid == SC_STORE_CCOL_04_0b) return "STORE_CCOL_04_0b";
		if (itemid == SC_STORE_CCOL_04_0c) return "STORE_CCOL_04_0c";
		if (itemid == SC_STORE_CCOL_04_0d) return "STORE_CCOL_04_0d";
		if (itemid == SC_STORE_CCOL_04_0e) return "STORE_CCOL_04_0e";
		if (itemid == SC_STORE_CCOL_05_0b) return "STORE_CCOL_05_0b";
		if (itemid == SC_STORE_CCOL_05_0c) return "STORE_CCOL_05_0c";
		if (itemid == SC_STORE_CCOL_05_0d) return "STORE_CCOL_05_0d";
		if (itemid == SC_STORE_CCOL_05_0e) return "STORE_CCOL_05_0e";
		if (itemid == SC_STORE_CCOL_06_0b) return "STORE_CCOL_06_0b";
		if (itemid == SC_STORE_CCOL_06_0c) return "STORE_CCOL_06_0c";
		if (itemid == SC_STORE_CCOL_06_0d) return "STORE_CCOL_06_0d";
		if (itemid == SC_STORE_CCOL_06_0e) return "STORE_CCOL_06_0e";
		if (itemid == SC_STORE_CCOL_07_0b) return "STORE_CCOL_07_0b";
		if (itemid == SC_STORE_CCOL_07_0c) return "STORE_CCOL_07_0c";
		if (itemid == SC_STORE_CCOL_07_0d) return "STORE_CCOL_07_0d";
		if (itemid == SC_STORE_CCOL_07_0e) return "STORE_CCOL_07_0e";
		if (itemid == SC_STORE_CCOL_08_0b) return "STORE_CCOL_08_0b";
		if (itemid == SC_STORE_CCOL_08_0c) return "STORE_CCOL_08_0c";
		if (itemid == SC_STORE_CCOL_08_0d) return "STORE_CCOL_08_0d";
		if (itemid == SC_STORE_CCOL_08_0e) return "STORE_CCOL_08_0e";
		return "";
	}
	
/// <summary>
/// Replaces menu_items with one item and discards any earlier array, so callers adjust
/// menu_items[0] only after this call. The item's textures are the dummy decal, and its rect sits
/// at x = -100 with size 1 × 1 in layout units. Resources.Load returns null for an unknown path,
/// which leaves obj3d null.
/// </summary>
public virtual  void make3dobj(string objfile)
    {
		Texture dummy = Resources.Load ("menu/image/bi/dummy_decal") as Texture;
    
        _base.menu_items = new DRAVATROMenuItem[1];
        
		_base.menu_items[0] = new DRAVATROMenuItem();
    
        _base.menu_items[0].onTex = dummy;
        _base.menu_items[0].selBox = dummy;
        _base.menu_items[0].offTex = dummy;
        _base.menu_items[0].onTexRect = fixSize (-100,0,1,1);
        
        _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_INFO;
        _base.menu_items[0].obj3d = Resources.Load(objfile) as GameObject;
        // Index 0 is the only item in the new array.
        _base.startopenmenu = 0;

    }

/// <summary>
/// The argument is not used. The target is _base.getTop().obj3dcurrent, and model_type picks the
/// retexture method, with the numbers stored by InitResources.
/// </summary>
public virtual  void Object3dSelectChange(int i)
	{
		if (model_type == CHAR_COL) SetColTex(_base.getTop().obj3dcurrent, model_num, model_num2);
		else if (model_type == BOARD_DESIGN) SetBoardTex(_base.getTop().obj3dcurrent, model_num, model_num2);
		else if (model_type == BOARD_LEVEL) SetBoardLevelTex(_base.getTop().obj3dcurrent, model_num, model_num2);
	}

    /// <summary>
    /// st2 only goes to the log. The item key and cost are stored without a call to
    /// PlayerPrefs.Save.
    /// </summary>
    public virtual void  makedata(string st1, string st2, int i)
    {
		Debug.Log("makedata,SC_" + st1);
		Debug.Log("makedata,SC2_" + st2);
		PlayerPrefs.SetString("PURCHASE_ITEM" , st1);
        PlayerPrefs.SetInt("PURCHASE_COST" , i);
    }
    
/// <summary>
/// Loads "brd_" followed by both numbers with no separator; for example, 1 and 3 give "brd_13". The
/// texture becomes _MainTex on the first Renderer in go or its children only, because the loop
/// breaks after one pass, and with no renderer the loop body never runs. Reading Renderer.material
/// gives that renderer its own material instance, so other objects sharing the material keep their
/// texture.
/// </summary>
public virtual  void SetBoardLevelTex( GameObject go, int bd_typ, int bd_lvl)
	{
		Texture chartex = Resources.Load("char/board/boardlvltex/brd_" + bd_typ + bd_lvl) as Texture;
		Component[] component;
		Renderer my;
		component = null;
		component = go.GetComponentsInChildren(typeof(Renderer)) as Component[];
		IEnumerator enumerator = component.GetEnumerator();
		while (enumerator.MoveNext()) {
			my = enumerator.Current as Renderer;
			my.material.SetTexture("_MainTex", chartex);
			break;
		}
	}
	
/// <summary>
/// i = 1 selects letter "b", 2 selects "c", and anything else "a"; for example, _char 3 and i 2
/// load "img/board/b03c_0". The texture is applied the same way as in SetBoardLevelTex, to the
/// first renderer only.
/// </summary>
public virtual  void SetBoardTex( GameObject go, int _char, int i)
	{
		string bdname = "a";
		if(i == 1) bdname = "b";
		if(i == 2) bdname = "c";
		
		Texture partstex = Resources.Load("img/board/b0" + _char + bdname + "_0") as Texture;
		Component[] component;
		Renderer my;
		component = null;
		component = go.GetComponentsInChildren(typeof(Renderer)) as Component[]; 
		IEnumerator enumerator = component.GetEnumerator();
		while (enumerator.MoveNext()) {
			my = enumerator.Current as Renderer;
			my.material.SetTexture("_MainTex", partstex);
			break;
		}
	}

/// <summary>
/// Only colours above 0 change anything. The body texture goes on the part at
/// "0&lt;char&gt;a/model/body", and for characters 5 and below a hand texture is also set on both
/// hands. Example: _col 3 and _char 2 load "char/body/body_tex_02_d" and
/// "char/body/hand/hand_cmp2_02d".
/// </summary>
public virtual  void SetColTex(GameObject go, int _col, int _char)
	{
		string v = "0"+_char+"a";
		Debug.Log("_col "+_col+" "+v);
		if(_col > 0)
		{
			String chii = getColLetter(_col);
			Texture partstex;
			partstex = Resources.Load("char/body/body_tex_0" + _char + "_" + chii) as Texture;
			SetBodyTexture(partstex,v + "/model/body", go);
			if(_char <= 5)
			{
				partstex = Resources.Load("char/body/hand/hand_cmp2_0" + _char + chii) as Texture;
				SetBodyTexture(partstex,v + "/model/body/hand_l",go);
				SetBodyTexture(partstex,v + "/model/body/hand_r",go);
			}
		}
	}

/// <summary>
/// Transform.Find takes a slash-separated path relative to go. If the part is missing nothing
/// happens; otherwise only the first renderer under it is retextured.
/// </summary>
private  void SetBodyTexture( Texture tex, String partname, GameObject go){
	Component[] component;
	Renderer my;
	component = null;
	Transform body = go.transform.Find(partname);
	if(body)
	{
		component = body.gameObject.GetComponentsInChildren(typeof(Renderer)) as Component[]; 
		IEnumerator enumerator = component.GetEnumerator();
		while (enumerator.MoveNext()) {
			my = enumerator.Current as Renderer;
			my.material.SetTexture("_MainTex", tex);
			break;
		}
	}
}

/// <summary>
/// Colours 1-4 map to "b" through "e"; 0 and any other value give "a".
/// </summary>
private String getColLetter(int i){
	switch(i)
	{
		case 0:return "a";
		case 1:return "b";
		case 2:return "c";
		case 3:return "d";
		case 4:return "e";
	}
	return "a";
}

/// <summary>
/// Left offset that centres menu item i's on-texture on the background, truncated to int; for
/// example, widths 400 and 100 give 150. It needs menu_items to hold at least i+1 items.
/// </summary>
public virtual  int gcenter(int i)
	{
		return (int)(_base.bg_image.width/2 - _base.menu_items[i].onTex.width/2);
	}


public virtual void Main ()
	{
	}
}

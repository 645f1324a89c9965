/*
 * Static helpers that fill a menu_base_script's decal_items with textures and screen rects for
 * board, shot, character and purchase badges, plus one that copies stored purchase values from
 * PlayerPrefs into greesave. Board stats flow from datapickup to setMetaDataBRD to data_BRD_decal:
 * raw board data becomes three ratings in pdata, then ones and tens digits in setMetaData_BRD,
 * then digit textures. Every layout helper first stores its sdpp in the shared static sdp, because
 * fixSize divides by it. With arrayFlag 1 a helper replaces decal_items with a fresh array before
 * filling it, so callers pass another value to write into an existing array.
 */
using UnityEngine;

[System.Serializable]
public class menu_function : MonoBehaviour
{
	private static menu_base_script _base;

	/// <summary>
	/// Ratings from datapickup: [0] power, [1] turn, [2] flip; overwritten on each call.
	/// </summary>
	public static int[] pdata = {0,0,0};
	/// <summary>
	/// Digits from setMetaDataBRD, in pairs of ones then tens for power, turn and flip.
	/// </summary>
	public static int[] setMetaData_BRD = {0, 0, 0, 0, 0, 0};
	public static int[] sale = {0, 0, 0, 0, 0, 0};
	/// <summary>
	/// Slots 0 to 54 are written by gree_save_data; the rest are not written here.
	/// </summary>
	public static int[] greesave = new int[60];

	/// <summary>
	/// Shared divisor for fixSize; each layout helper sets it from its sdpp argument, so it holds
	/// the last caller's value.
	/// </summary>
	private static float sdp = 1;
	/// <summary>
	/// Default badge size in design units, a 2:1 box.
	/// </summary>
	private static float decWT = 153.6f;
	private static float decHT = 76.8f;

	public static void datapickup(int bd_level, int num11)
	{	
		// Three board levels per num11, so num11 1 with bd_level 2 reads board_data[5].
		int bdlv = num11 *3 + bd_level;
		float op = (CharacterDataClass.board_data[bdlv].max_speed[0] +CharacterDataClass.board_data[bdlv].max_speed[1] ) /2;
		float turn = CharacterDataClass.board_data[bdlv].turn_add[0];
		// Ratings come from the averaged top speed, the first turn_add, and spin plus landing
		// stability; an average speed of 60 gives (60+20)/8 = 10. Mathf.Round sends exact halves
		// to the even integer.
		int powerE = (int)Mathf.Round((op + 20) / 8);
		int turnE = (int)Mathf.Round((turn + 20) / 4);
		float flip = CharacterDataClass.board_data[bdlv].spin_speed;
		float stability = CharacterDataClass.board_data[bdlv].landing_stability_x[0] * 100;

		int flipE = (int)Mathf.Round((flip + stability + 20) / 7);
		pdata[0] = powerE;
		pdata[1] = turnE;
		pdata[2] = flipE;
    }
    
    /// <summary>
    /// Divides by the shared sdp; a zero rect stays zero, which is how hidden slots get no area.
    /// </summary>
    public static Rect fixSize(float x, float y, float w, float h){
		return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);
	}

    public static void setMetaDataBRD(int bd_level, int num11)
    {
    	datapickup(bd_level, num11);
    
    	int p = pdata[0];
    	int t = pdata[1];
    	int f = pdata[2];
    
    	// Ones digit goes in f1, tens in f0. A ones digit of 0 becomes 1 unless the tens digit is
    	// 1: 20 gives ones 1 and tens 2, 10 stays ones 0 and tens 1, and 0 becomes ones 1.
    	int f1 = p%10;
    	int f0 = p/10;
    	
    	if (f0 != 1 && f1 == 0)  f1 = 1;
    	
    	int t1 = t%10;
    	int t0 = t/10;
    	if (t0 != 1 && t1 == 0)  t1 = 1;
    	
    	int s1 = f%10;
    	int s0 = f/10;
    	if (s0 != 1 && s1 == 0)  s1 = 1;
    
    	setMetaData_BRD[0] = f1;
    	setMetaData_BRD[1] = f0;
    	setMetaData_BRD[2] = t1;
    	setMetaData_BRD[3] = t0;
    	setMetaData_BRD[4] = s1;
    	setMetaData_BRD[5] = s0;
    }
	
	public static void data_BRD_level(menu_base_script _base, int lvl, float gtop, float menu_left, int offsetNum, float sdpp)
	{
		sdp = sdpp;
		if (sdp > 0.75) {
			_base.decal_items[offsetNum].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/bl" + lvl) as Texture;			
			_base.decal_items[offsetNum].rec = fixSize(menu_left+48, gtop + 100, 28, 14);
		} else {
			_base.decal_items[offsetNum].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/bl" + lvl) as Texture;			
			_base.decal_items[offsetNum].rec = fixSize(menu_left+70, gtop + 100, 22, 11);
		}
	}
	
	public static void data_BRD_decal(menu_base_script _base, int bd_level, int num11, float gtop, float menu_left, int offsetNum, int maxNum, int arrayFlag, int viewTriggerNum, float sdpp)
	{
		setMetaDataBRD(bd_level, num11);
		
		int offset = offsetNum;
		sdp = sdpp;
		// Local names do not match the slots read: p, t and f are the ones digits of power, turn
		// and flip, while t0, f0 and f1 are their tens digits.
		int p = setMetaData_BRD[0];
		int t = setMetaData_BRD[2];
		int f = setMetaData_BRD[4];
		int t0 = setMetaData_BRD[1];
		int f0 = setMetaData_BRD[3];
		int f1 = setMetaData_BRD[5];

		float xx = 5;
		float yy = 10;
		// Rebuilding the array discards every earlier item; with arrayFlag 1 and a nonzero offset,
		// slots below offset are left as blank new items.
		if (arrayFlag == 1) {
			_base.decal_items = new DRAVATRODecalItem[maxNum];
			for (offsetNum = 0; offsetNum < maxNum; offsetNum++)  _base.decal_items[offsetNum] = new DRAVATRODecalItem();
		}

		// Slots offset to offset+6 form one block: the header texture, then for each of power,
		// turn and flip a ones digit at x+140 and a tens digit 3 units to its left, rows about 7
		// units apart. A tens digit of 0 is hidden with the dummy texture and a zero rect, so
		// single digits show alone. Slots from offset+7 up to maxNum are visited but not changed.
		for (offsetNum = offset; offsetNum < maxNum; offsetNum++) {
			if (offsetNum == offset+1) {
				_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/decal/bo_no"+p) as Texture;			
				_base.decal_items[offsetNum].rec = fixSize(menu_left+140, gtop + 209-1.5f, xx, yy);
				// A negative viewTriggerNum leaves selIX as it was, here and in every helper
				// below.
				if (viewTriggerNum >= 0) _base.decal_items[offsetNum].selIX = viewTriggerNum;
			} else if (offsetNum == offset+2) {
				if (t0 >= 1) {
					_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/decal/bo_no"+t0) as Texture;			
					_base.decal_items[offsetNum].rec = fixSize(menu_left+137, gtop + 209-1.5f, xx, yy);
					if (viewTriggerNum >= 0) _base.decal_items[offsetNum].selIX = viewTriggerNum;
				} else {
					_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/dummy_decal") as Texture;			
					_base.decal_items[offsetNum].rec = fixSize(0,0,0,0);				
				}
			}else if (offsetNum == offset+3) {
				_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/decal/bo_no"+t) as Texture;			
				_base.decal_items[offsetNum].rec = fixSize(menu_left+140, gtop + 216-1.3f, xx, yy);
				if (viewTriggerNum >= 0) _base.decal_items[offsetNum].selIX = viewTriggerNum;
			} else if (offsetNum == offset+4) {
				if (f0 >= 1) {
					_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/decal/bo_no"+f0) as Texture;			
					_base.decal_items[offsetNum].rec = fixSize(menu_left+137, gtop + 216-1.3f, xx, yy);
					if (viewTriggerNum >= 0) _base.decal_items[offsetNum].selIX = viewTriggerNum;
				} else {
					_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/dummy_decal") as Texture;			
					_base.decal_items[offsetNum].rec = fixSize(0,0,0,0);				
				}
			} else if (offsetNum == offset+5) {
				_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/decal/bo_no"+f) as Texture;			
				_base.decal_items[offsetNum].rec = fixSize(menu_left+140, gtop + 223-1, xx, yy);
				if (viewTriggerNum >= 0) _base.decal_items[offsetNum].selIX = viewTriggerNum;
			} else if (offsetNum == offset+6) {
				if (f1 >= 1) {
					_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/decal/bo_no"+f1) as Texture;			
					_base.decal_items[offsetNum].rec = fixSize(menu_left+137, gtop + 223-1, xx, yy);
					if (viewTriggerNum >= 0) _base.decal_items[offsetNum].selIX = viewTriggerNum;
				} else {
					_base.decal_items[offsetNum].tex = Resources.Load("menu/image/bi/dummy_decal") as Texture;			
					_base.decal_items[offsetNum].rec = fixSize(0,0,0,0);				
				}
			} else if (offsetNum == offset) {
				// The header is picked by num11 0, 1 or 2; any other value keeps whatever texture
				// the slot had, though its rect is still set.
				if (num11 == 0) _base.decal_items[offsetNum].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/alp_lv_data") as Texture;
				else if (num11 == 1) _base.decal_items[offsetNum].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/allr_lv_data") as Texture;
				else if (num11 == 2) _base.decal_items[offsetNum].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/frees_lv_data") as Texture;
				_base.decal_items[offsetNum].rec = fixSize(menu_left+30, gtop + 206, decWT, decHT);
				if (viewTriggerNum >= 0) _base.decal_items[offsetNum].selIX = viewTriggerNum;
			}
		}

		// For sdpp above 0.75 the block moves 24 pixels left and 5 up and grows by 1.4; each digit
		// is also pushed away from the header's corner by 1.4, so the layout scales as a whole. A
		// header at x 100 and a digit at x 210 after the shift put the digit at 100 + 110×1.4 =
		// 254. The header is handled first so the digits measure from its moved position;
		// decal_items must hold at least offset+7 items.
		if (sdp > 0.75) {
			float mag1 = 1.4f;
			for (offsetNum = offset; offsetNum < offset+7; offsetNum++) {
				_base.decal_items[offsetNum].rec.x -= 24;
				_base.decal_items[offsetNum].rec.y -= 5;
				_base.decal_items[offsetNum].rec.width *= mag1;
				_base.decal_items[offsetNum].rec.height *= mag1;
				if (offsetNum != offset) {
					_base.decal_items[offsetNum].rec.x = _base.decal_items[offset].rec.x + ((_base.decal_items[offsetNum].rec.x - _base.decal_items[offset].rec.x) * mag1);
					_base.decal_items[offsetNum].rec.y = _base.decal_items[offset].rec.y + ((_base.decal_items[offsetNum].rec.y - _base.decal_items[offset].rec.y) * mag1);
				}
			}
		}
	}
	
	public static void data_BRD_bought_decal(menu_base_script _base, int bd_level, int num11, float gtop, float menu_left, int offsetNum, int maxNum, int arrayFlag, int viewTriggerNum, float sdpp)
	{
		int offset = offsetNum;
		sdp = sdpp;
		
		if (arrayFlag == 1) {
			_base.decal_items = new DRAVATRODecalItem[maxNum];
			for (offsetNum = 0; offsetNum < maxNum; offsetNum++)  _base.decal_items[offsetNum] = new DRAVATRODecalItem();
		}

		// Hides the six stat slots of a board block and puts the bought badge in the seventh,
		// reusing data_BRD_decal's block indices; only the badge gets selIX.
		for (offsetNum = offset; offsetNum < maxNum; offsetNum++) {
			if (offsetNum == offset) {
					data_Dammy(_base, offsetNum);
			} else if (offsetNum == offset+1) {
					data_Dammy(_base, offsetNum);
			} else if (offsetNum == offset+2) {
					data_Dammy(_base, offsetNum);
			}else if (offsetNum == offset+3) {
					data_Dammy(_base, offsetNum);
			} else if (offsetNum == offset+4) {
					data_Dammy(_base, offsetNum);
			} else if (offsetNum == offset+5) {
					data_Dammy(_base, offsetNum);
			} else if (offsetNum == offset+6) {
					_base.decal_items[offsetNum].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/bought") as Texture;			
					_base.decal_items[offsetNum].rec = fixSize(menu_left+15, gtop + 190, decWT, decHT);				
				if (viewTriggerNum >= 0) _base.decal_items[offsetNum].selIX = viewTriggerNum;
			}
		}
	}

	/// <summary>
	/// Hides all seven slots of a board block starting at offsetNum.
	/// </summary>
	public static void data_Dammy_decal(menu_base_script _base, int offsetNum)
	{	
		int offset = offsetNum;
		data_Dammy(_base, offset+0);
		data_Dammy(_base, offset+1);
		data_Dammy(_base, offset+2);
		data_Dammy(_base, offset+3);
		data_Dammy(_base, offset+4);
		data_Dammy(_base, offset+5);
		data_Dammy(_base, offset+6);
	}
	public static void data_Dammy(menu_base_script _base, int offsetNum)
	{	
		int offset = offsetNum;
		_base.decal_items[offset].tex = Resources.Load("menu/image/bi/dummy_decal") as Texture;			
		_base.decal_items[offset].rec = fixSize(0, 0, 0, 0);
	}
	
	/// <summary>
	/// With arrayFlag 1 the array has one item, so offsetNum must then be 0. Above sdpp 0.75 the
	/// badge grows to 233.6 by 116.8 units, still 2:1, and sits 30 units further left.
	/// </summary>
	public static void data_bz_decal(menu_base_script _base, int offsetNum, float gtop, float menu_left, int arrayFlag, int viewTriggerNum, float sdpp)
	{
		int offset = offsetNum;
		sdp = sdpp;

		
		if (arrayFlag == 1) {
			_base.decal_items = new DRAVATRODecalItem[1];
			for (offsetNum = 0; offsetNum < 1; offsetNum++)  _base.decal_items[offsetNum] = new DRAVATRODecalItem();
		}
		
		_base.decal_items[offset].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/bz_shot_data") as Texture;
		if (sdp > 0.75) _base.decal_items[offset].rec = fixSize(menu_left+40, gtop + 90, decWT +80, (decWT+80)/2);
		else	_base.decal_items[offset].rec = fixSize(menu_left + 70, gtop + 90, decWT, decHT);
		if (viewTriggerNum >= 0) _base.decal_items[offset].selIX = viewTriggerNum;
	}
		
	/// <summary>
	/// Same layout as data_bz_decal with a different texture.
	/// </summary>
	public static void data_ra_decal(menu_base_script _base, int offsetNum, float gtop, float menu_left, int arrayFlag, int viewTriggerNum, float sdpp)
	{
		int offset = offsetNum;
		sdp = sdpp;

		if (arrayFlag == 1) {
			_base.decal_items = new DRAVATRODecalItem[1];
			for (offsetNum = 0; offsetNum < 1; offsetNum++)  _base.decal_items[offsetNum] = new DRAVATRODecalItem();
		}
		
		_base.decal_items[offset].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/ri_shot_data") as Texture;
		if (sdp > 0.75) _base.decal_items[offset].rec = fixSize(menu_left+40, gtop + 90, decWT +80, (decWT+80)/2);
		else	_base.decal_items[offset].rec = fixSize(menu_left + 70, gtop + 90, decWT, decHT);
		if (viewTriggerNum >= 0) _base.decal_items[offset].selIX = viewTriggerNum;
	}

	/// <summary>
	/// Unlike the other shot helpers, this one keeps one size whatever sdpp is.
	/// </summary>
	public static void data_no_decal(menu_base_script _base, int offsetNum, float gtop, float menu_left, int arrayFlag, int viewTriggerNum, float sdpp)
	{
		int offset = offsetNum;
		sdp = sdpp;

		if (arrayFlag == 1) {
			_base.decal_items = new DRAVATRODecalItem[1];
			for (offsetNum = 0; offsetNum < 1; offsetNum++)  _base.decal_items[offsetNum] = new DRAVATRODecalItem();
		}

		_base.decal_items[offset].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/no_shot_data") as Texture;
		_base.decal_items[offset].rec = fixSize(menu_left + 70, gtop + 90, decWT, decHT);
		if (viewTriggerNum >= 0) _base.decal_items[offset].selIX = viewTriggerNum;
	}

	/// <summary>
	/// chnum picks the texture by name; the large variant sits 20 units higher than the other shot
	/// badges.
	/// </summary>
	public static void data_chi_decal(menu_base_script _base, int offsetNum, float gtop, float menu_left, int arrayFlag, int viewTriggerNum, float sdpp, int chnum)
	{
		int offset = offsetNum;
		sdp = sdpp;

		if (arrayFlag == 1) {
			_base.decal_items = new DRAVATRODecalItem[1];
			for (offsetNum = 0; offsetNum < 1; offsetNum++)  _base.decal_items[offsetNum] = new DRAVATRODecalItem();
		}
		
		_base.decal_items[offset].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/charsel/chi_0" + chnum) as Texture;
		if (sdp > 0.75) _base.decal_items[offset].rec = fixSize(menu_left+40, gtop + 70, decWT +80, (decWT+80)/2);
		else	_base.decal_items[offset].rec = fixSize(menu_left + 70, gtop + 90, decWT, decHT);
		if (viewTriggerNum >= 0) _base.decal_items[offset].selIX = viewTriggerNum;
	}

	/// <summary>
	/// Single-slot bought badge, placed 7 units lower than the one from data_BRD_bought_decal.
	/// </summary>
	public static void data_bought_decal(menu_base_script _base, int offsetNum, float gtop, float menu_left, int arrayFlag, int viewTriggerNum, float sdpp)
	{
		int offset = offsetNum;
		sdp = sdpp;

		if (arrayFlag == 1) {
			_base.decal_items = new DRAVATRODecalItem[1];
			for (offsetNum = 0; offsetNum < 1; offsetNum++)  _base.decal_items[offsetNum] = new DRAVATRODecalItem();
		}

		_base.decal_items[offset].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/decal/bought") as Texture;
		_base.decal_items[offset].rec = fixSize(menu_left+15, gtop + 197, decWT, decHT);
		if (viewTriggerNum >= 0) _base.decal_items[offset].selIX = viewTriggerNum;
	}
	

	/// <summary>
	/// Hides the slot but still sets selIX when viewTriggerNum is not negative, so the hidden slot
	/// still carries a selection index.
	/// </summary>
	public static void data_secret_decal(menu_base_script _base, int offsetNum, float gtop, float menu_left, int arrayFlag, int viewTriggerNum, float sdpp)
	{
		int offset = offsetNum;
		sdp = sdpp;

		if (arrayFlag == 1) {
			_base.decal_items = new DRAVATRODecalItem[1];
			for (offsetNum = 0; offsetNum < 1; offsetNum++)  _base.decal_items[offsetNum] = new DRAVATRODecalItem();
		}

		_base.decal_items[offset].tex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.decal_items[offset].rec = fixSize(0, 0, 0, 0);			
		
		if (viewTriggerNum >= 0) _base.decal_items[offset].selIX = viewTriggerNum;
	}
	
	/// <summary>
	/// Copies stored purchase values into fixed greesave slots. 0 to 5 hold the six STORE_CHAR keys
	/// for i 2 to 7, and 6 to 29 hold four colour keys per character in blocks of six. Then come 30
	/// to 35 designs, 36 to 38 boards, 39 to 41 their limits and 42 to 48 cheats. 49 to 52 are
	/// single items, 53 is set to 1 and 54 is the coin count, which defaults to 0. A missing key
	/// leaves the slot's previous value, since greesave is static and not cleared here.
	/// </summary>
	public static void gree_save_data()
	{
		greesave[53] = 1;
		int i;
		for (i = 2; i < 8; i++)
		{
			// (i-2) maps keys 2 to 7 onto 0 to 5, and each colour suffix adds another 6, so the
			// _0e key for i 7 lands in slot 29.
			if (PlayerPrefs.HasKey("STORE_CHAR_0" + i)) greesave[(i-2)+0] = PlayerPrefs.GetInt("STORE_CHAR_0" + i);
			if (PlayerPrefs.HasKey("STORE_CCOL_0" + i + "_0b")) greesave[(i-2)+6] = PlayerPrefs.GetInt("STORE_CCOL_0" + i +"_0b");
			if (PlayerPrefs.HasKey("STORE_CCOL_0" + i + "_0c")) greesave[(i-2)+12] = PlayerPrefs.GetInt("STORE_CCOL_0" + i +"_0c");
			if (PlayerPrefs.HasKey("STORE_CCOL_0" + i + "_0d")) greesave[(i-2)+18] = PlayerPrefs.GetInt("STORE_CCOL_0" + i +"_0d");
			if (PlayerPrefs.HasKey("STORE_CCOL_0" + i + "_0e")) greesave[(i-2)+24] = PlayerPrefs.GetInt("STORE_CCOL_0" + i +"_0e");
		}
		
		for (i = 0; i < 6; i++)
		{
			if (PlayerPrefs.HasKey("SHOP_DESIGN_0" + i + "_0c")) greesave[i+30] = PlayerPrefs.GetInt("SHOP_DESIGN_0" + i + "_0c");
		}
		
		for (i = 0; i < 3; i++)
		{
			if (PlayerPrefs.HasKey("SHOP_BRD_0" + i + "_02")) greesave[i+36] = PlayerPrefs.GetInt("SHOP_BRD_0" + i + "_02");
			// Limits sit three slots after their boards, so board i and its limit are slots i+36
			// and i+39.
			if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_0" + i + "_02")) greesave[i+3+36] = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_0" + i + "_02");
		}
		
		for (i = 0; i < 7; i++)
		{
			if (PlayerPrefs.HasKey("SHOP_CHEAT_0" + i)) greesave[i+42] = PlayerPrefs.GetInt("SHOP_CHEAT_0" + i);
		}
		
		if (PlayerPrefs.HasKey("STORE_SHOT_02")) greesave[49] = PlayerPrefs.GetInt("STORE_SHOT_02");
		if (PlayerPrefs.HasKey("SHOP_HELI_PASS")) greesave[50] = PlayerPrefs.GetInt("SHOP_HELI_PASS");
		if (PlayerPrefs.HasKey("SHOP_XTRA_SAVE_SLOT")) greesave[51] = PlayerPrefs.GetInt("SHOP_XTRA_SAVE_SLOT");
		if (PlayerPrefs.HasKey("SHOP_SUPER_PACK")) greesave[52] = PlayerPrefs.GetInt("SHOP_SUPER_PACK");

		greesave[54] = PlayerPrefs.GetInt("GREE_COIN",0);
	}

    public virtual void Main() {
    }
}

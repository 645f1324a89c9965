/*
 * Builds a grid of seven cheat entries on the shared menu_base_script, using the same sdp screen
 * scaling as the other option screens. Each entry reads its purchase value from PlayerPrefs: a
 * value of 2 makes it a toggle whose prefs write CHEAT_n as 1 or 0, and anything else makes it a
 * locked placeholder pointing at the shop menu. The entries are then laid out three per row, after
 * which the base's InitResources runs and isInit is set.
 */
using UnityEngine;

[System.Serializable]
public class menu_optcheat : MonoBehaviour {
	private menu_base_script _base;
	
	/// <summary>
	/// Subfolder under menu/image/bi that holds the unlocked cheat textures.
	/// </summary>
	private string rsrcfolder = "optcheat";
	private float targetWidth = 480;
	private float targetHt = 300;
	private float sdp = 1f;
	
	private int currentH;
	private int currentW;
	private float ht;
	private float wt;
	private int menuN;
	
	// non-ui centric size function.
	public virtual Rect fixSize( float x, float y, float w, float h ) {
	  return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }
	
	
	public virtual void Start () {
		_base = GetComponent(typeof(menu_base_script)) as menu_base_script;	
		InitResources();
	}
	
	public virtual void InitResources() {
		_base.SetBackMenu(menu_control_script.WHICH_MENU_OPT);
		if (UnityEngine.Application.platform==( RuntimePlatform.IPhonePlayer)) {
			ht = _base.getIPW();
			wt = _base.getIPH();
	    } else {
		   ht = Screen.height;
		   wt = Screen.width;
		}
		
		sdp = targetWidth / wt;
		currentH = (int) ht;
		currentW = (int) wt;
		ht = ht * sdp;
		wt = wt * sdp;
		
		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		
		float[] tPass = new float[] { wt, ht, sdp };
		_base.fixSDP(tPass);
		wt = tPass[0];
		ht = tPass[1];
		sdp = tPass[2];
		
		Texture selTex = Resources.Load("menu/image/bi/sel/ser_wtm") as Texture;
		float xBG = wt / 2 - _base.bg_image.width / 2;
		_base.endY = (ht / 2 - _base.bg_image.height / 2) / sdp;
		_base.bg_image_rect = fixSize(xBG, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		
		int iX;
		iX = default(int);
		
		menuN = 7;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for (iX = 0; iX < (int) menuN; iX++)
			_base.menu_items[iX] = new DRAVATROMenuItem();
		
		int cloid = 0;
		int clout = 0;
		for (iX = 0; iX < (int) menuN; iX++) {
			cloid = iX;
			// The literal 0 in the key gives SHOP_CHEAT_00 through SHOP_CHEAT_06 for the seven
			// entries, and a missing key reads as 0, so that entry stays locked.
			clout = PlayerPrefs.GetInt("SHOP_CHEAT_0" + cloid, 0);
			if (clout == 2) {
				// Texture names are one-based, so entry 0 loads c1_on_e and c1_off_e.
				_base.menu_items[iX].onTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/c" + (iX + 1) + "_on_e") as Texture;
				_base.menu_items[iX].offTex = Resources.Load("menu/image/bi/" + rsrcfolder + "/c" + (iX + 1) + "_off_e") as Texture;
				_base.menu_items[iX].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
				
				_base.menu_items[iX].SetPrefKey = "CHEAT_" + iX;
				_base.menu_items[iX].SetPrefType = menu_control_script.PREF_TYPE_INT;
				_base.menu_items[iX].SetPrefInt = 1;
				_base.menu_items[iX].SetPrefKeyOff = "CHEAT_" + iX;
				_base.menu_items[iX].SetPrefTypeOff = menu_control_script.PREF_TYPE_INT;
				_base.menu_items[iX].SetPrefIntOff = 0;
				
				// The toggle is off unless CHEAT_n exists and holds exactly 1.
				_base.menu_items[iX].toggleState = PlayerPrefs.HasKey("CHEAT_" + iX) ? PlayerPrefs.GetInt("CHEAT_" + iX) == 1 : false;
				_base.menu_items[iX].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/cheat/chi_0" + iX) as Texture;
			} else {
				_base.menu_items[iX].onTex = Resources.Load("menu/image/bi/charsel/chr_9") as Texture;
				_base.menu_items[iX].offTex = Resources.Load("menu/image/bi/charsel/chr_9_off") as Texture;
				_base.menu_items[iX].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/buyfirst") as Texture;
				_base.menu_items[iX].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
				_base.menu_items[iX].infoJumpShop = menu_control_script.WHICH_MENU_ITEM_GAMETYPE;
				// Locked entries get no toggle prefs; they share one placeholder image and a
				// buy-first info image.
				_base.menu_items[iX].isLocked = true;
			}
			
			_base.menu_items[iX].selBox = selTex;
			
		}
			
		
		float yBG = ht / 2 - _base.bg_image.height / 2 + 2;
		int gx1;
		int gx2;
		gx1 = default(int);
		gx2 = default(int);
		for (iX = 0; iX < (int) menuN; iX++) {
			// The column is iX % 3 and the row is iX / 3, so entry 5 lands in column 2, row 1;
			// with 100-wide cells its x is xBG + 2 + 2 * 102.
			gx1 = iX % 3;
			gx2 = iX / 3;
			// Every cell takes entry 0's on-texture size, so the grid stays even only while all on
			// textures share that size.
			_base.menu_items[iX].onTexRect = fixSize(xBG + 2 + gx1 * (_base.menu_items[0].onTex.width + 2), yBG + gx2 * (_base.menu_items[0].onTex.height + 2), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		}
			
		_base.SetInfoForRes2(true);
		
		_base.InitResources();
		
		_base.isInit = true;
		
	}
	
	public virtual int gcenter(int i) {
		return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
	}
	
	public virtual void Main () {
	}
}

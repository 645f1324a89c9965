/*
 * Sets up a shared menu_base_script as a five-slot save menu and moves game progress between
 * PlayerPrefs keys and per-slot strings. Start calls InitResources. That first writes the current
 * progress into a slot through SaveGameData, then reads each slot with FetchSavedGame into the
 * single sslot buffer and turns it into a menu item with up to four decals. ConfirmClosed later
 * acts on the chosen slot according to SAVED_GAME_MODE: 1 starts a new game in that slot, and 2
 * loads it through FetchSavedGame followed by LoadSavedGame.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class menu_savedgame : MonoBehaviour{
	private menu_base_script _base;
	private float targetWidth = 480;
	private float targetHt = 300;
	private float sdp = 1;
	
	private int currentH;
	private int currentW;
	
	private float	ht;
	private float	wt;
	
	/// <summary>
	/// Scratch record that every successful FetchSavedGame overwrites, so whatever reads it (the
	/// decal setup, LoadSavedGame) must run right after the fetch for the slot it means.
	/// </summary>
	private SavedSlot sslot = new SavedSlot();
	
	/// <summary>
	/// 1 means new game and 2 means load; any other value leaves ConfirmClosed without a target
	/// menu.
	/// </summary>
	private int		SAVED_GAME_MODE = 1;	
	/// <summary>
	/// Converts a rectangle from the 480-wide design space to screen units by dividing every part
	/// by sdp, so it is only meaningful once InitResources has set sdp.
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h){
		return new Rect(x/sdp,y/sdp, w/sdp, h/sdp);		
	}

	public virtual void Start () {
		this._base = GetComponent(typeof(menu_base_script)) as menu_base_script;
		SAVED_GAME_MODE = 1;
		InitResources();
	}
		
	public virtual void InitResources() {
				
		this._base.SetBackMenu(menu_control_script.WHICH_MENU_SINGLESTART);
		// On iPhone the base script's getIPW value goes into ht and getIPH into wt; elsewhere the
		// screen size is used directly.
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			ht	= this._base.getIPW();
			wt	= this._base.getIPH();
		} else {
			ht = Screen.height;
			wt = Screen.width;
		}
		// Scales so the width becomes 480: a 960x640 screen gives sdp 0.5, wt 480 and ht 320,
		// while currentW and currentH keep the unscaled 960 and 640.
		sdp = targetWidth/wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht *= sdp;
		wt *= sdp;
		
		// The mode is passed in once through PlayerPrefs; deleting the key makes a later visit
		// without it fall back to the default 1.
		if(PlayerPrefs.HasKey("SAVED_GAME_MODE"))
		{
			SAVED_GAME_MODE = PlayerPrefs.GetInt("SAVED_GAME_MODE", 1);
			PlayerPrefs.DeleteKey("SAVED_GAME_MODE");
		}
		
		int i = 0;
				
		// Saving before the slot loop makes the slot currently in use show its latest progress.
		SaveGameData();
				
		// Five slots with four decals each; slot i owns entries i*4 to i*4+3, holding face, grade,
		// and one or two stage digits.
		int DECAL_MAX	= 4 * 5;
		int ITEM_DEC	= 4;
		this._base.decal_items = new DRAVATRODecalItem[DECAL_MAX];
		for(i=0; i<DECAL_MAX; i++) this._base.decal_items[i] = new DRAVATRODecalItem();
		
		this._base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		float[] shparam = new float[3]{wt, ht, sdp};
		// fixSDP may rewrite width, height and scale through the array, so all three are copied
		// back before any position is computed.
		_base.fixSDP(shparam);
		wt = shparam[0];
		ht = shparam[1];
		sdp = shparam[2];
		// bx is the left edge and by the bottom edge of the background when centred; endY is its
		// top edge in screen units, the rect is placed at y = ht, and moveUp holds the distance
		// from targetHt to endY.
		float by	= (ht / 2) + (_base.bg_image.height / 2);
		float bx	= (wt / 2) - (_base.bg_image.width / 2);
		this._base.endY 				= ((ht / 2 - _base.bg_image.height / 2)) / sdp;
		this._base.bg_image_rect 		= this.fixSize(bx,ht,_base.bg_image.width, _base.bg_image.height);		
		this._base.moveUp				= targetHt - this._base.endY;
		Texture selBox					= Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
		
		var	menuItemNum = 5;
		
		this._base.menu_items = new DRAVATROMenuItem[menuItemNum];
		for(i=0; i<menuItemNum; i++) {
			this._base.menu_items[i] = new DRAVATROMenuItem();
			this._base.menu_items[i].onTex	 = Resources.Load("menu/image/bi/saved/tour_" + (i+1)) as Texture;
			this._base.menu_items[i].offTex	 = Resources.Load("menu/image/bi/saved/tour_" + (i+1) + "_off") as Texture;
			this._base.menu_items[i].selBox	 = selBox;
			
			// A filled slot leads to the confirm dialog and takes its decals from sslot, which
			// this call has just filled.
			if(this.FetchSavedGame(i+1)) {
				int decy = 38;
				
				this._base.menu_items[i].gotomenu	 = menu_control_script.WHICH_MENU_CONFIRM;
				this._base.menu_items[i].confirmString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/confirm/setsaved") as Texture;
				
				this._base.decal_items[ i * ITEM_DEC ].tex= Resources.Load("img/face/rface_" + this.sslot.CHAR_SET) as Texture;				
				this._base.decal_items[ i * ITEM_DEC].rec = this.fixSize(bx + 50, by - decy, this._base.decal_items[ i * ITEM_DEC].tex.width*0.8f, this._base.decal_items[ i * ITEM_DEC].tex.height*0.8f);
				this._base.decal_items[ i * ITEM_DEC].selIX= i;
				
				this._base.decal_items[ i * ITEM_DEC + 1].tex= Resources.Load("menu/image/bi/share/grade_" + this.getGrade(sslot.CLASS_TYPE)) as Texture;				
				this._base.decal_items[ i * ITEM_DEC + 1].rec = this.fixSize(bx + 85, by - decy, this._base.decal_items[ i * ITEM_DEC + 1].tex.width, this._base.decal_items[ i * ITEM_DEC + 1].tex.height);
				this._base.decal_items[ i * ITEM_DEC + 1].selIX= i;
				
				// The stored stage is zero-based, so one is added for display. STAGE_SET "11"
				// gives 12, shown as char_1 with char_2 one digit-width to its right. "4" gives
				// the single digit 5 and leaves the fourth decal null.
				int stnx = UnityBuiltins.parseInt(this.sslot.STAGE_SET) + 1;
				if(stnx >= 10) {
					int t10 = stnx	/ 10;
					this._base.decal_items[ i * ITEM_DEC + 2].tex= Resources.Load("menu/image/bi/share/char_" + t10) as Texture;
					this._base.decal_items[ i * ITEM_DEC + 3].tex= Resources.Load("menu/image/bi/share/char_" + (stnx % 10)) as Texture;
					this._base.decal_items[ i * ITEM_DEC + 2].rec = this.fixSize(bx + 110, by - decy, this._base.decal_items[ i * ITEM_DEC + 2].tex.width, this._base.decal_items[ i * ITEM_DEC + 2].tex.height);
					this._base.decal_items[ i * ITEM_DEC + 3].rec = this.fixSize(bx + 110 + this._base.decal_items[ i * ITEM_DEC + 2].tex.width, by - decy, this._base.decal_items[ i * ITEM_DEC + 2].tex.width, this._base.decal_items[ i * ITEM_DEC + 2].tex.height);
					this._base.decal_items[ i * ITEM_DEC + 2].selIX= i;
					
					this._base.decal_items[ i * ITEM_DEC + 3].selIX= i;
				} else {
					this._base.decal_items[ i * ITEM_DEC + 2].tex= Resources.Load("menu/image/bi/share/char_" + stnx) as Texture;				
					this._base.decal_items[ i * ITEM_DEC + 2].rec = this.fixSize(bx + 110, by - decy, this._base.decal_items[ i * ITEM_DEC + 2].tex.width, this._base.decal_items[ i * ITEM_DEC + 2].tex.height);
					this._base.decal_items[ i * ITEM_DEC + 2].selIX= i;
					
					this._base.decal_items[ i * ITEM_DEC + 3] = null;
				}
				
				this._base.menu_items[i].infoString= Resources.Load("menu/image/bi/saved/inf_saved") as Texture;				
			} else {
				// An empty slot can still be picked when starting a new game but beeps in load
				// mode; all four of its decals are cleared.
				if(SAVED_GAME_MODE == 1) {
					this._base.menu_items[i].gotomenu	 = menu_control_script.WHICH_MENU_CONFIRM;
					this._base.menu_items[i].confirmString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/confirm/setsaved") as Texture;
				} else this._base.menu_items[i].gotomenu	 = menu_control_script.WHICH_MENU_NULLBEEP;
				this._base.decal_items[ i * ITEM_DEC ] = null;
				this._base.decal_items[ i * ITEM_DEC + 1] = null;
				this._base.decal_items[ i * ITEM_DEC + 2] = null;
				this._base.decal_items[ i * ITEM_DEC + 3] = null;
					
				this._base.menu_items[i].infoString= Resources.Load("menu/image/bi/saved/inf_nodata") as Texture;
			}
			
		}
		this._base.startopenselect = 0;
		this._base.menuPositionSet = false;
		this._base.menuOverrideScale = 0.85f;
		this._base.infoWidth  = 150;
		this._base.infoHeight = 75;
		this._base.InitResources();
		this._base.isInit = true;
	}
	
	/// <summary>
	/// Runs when the confirm dialog closes, and only ret 1 acts. The selected 0-based item becomes
	/// the 1-based SAVE_SLOT_NOW that SaveGameData writes to.
	/// </summary>
	public virtual void ConfirmClosed( int ret ) {
		if(ret == 1) {
			int whichslot = this._base.getCurTouchSelect();
			PlayerPrefs.SetInt("SAVE_SLOT_NOW", whichslot + 1);
			this._base.curTouchSpeedBlink = true;
			this._base.delayTime = 1;
			
			switch(this.SAVED_GAME_MODE) {
			case 1://new
				this._base.goToLevel = menu_control_script.WHICH_MENU_SINGLECHARSEL;
				// A new game empties the slot, so the menu lists it as having no data until
				// progress is saved into it again.
				PlayerPrefs.SetString("SAVE_SLOT_" + (whichslot + 1), "");
				break;
			case 2://load
				// Loading goes ahead only when the slot still holds data; otherwise control
				// returns to the main menu.
				if(this.FetchSavedGame(whichslot + 1)) {
					LoadSavedGame();
					this._base.goToLevel = menu_control_script.WHICH_MENU_GAME_ENTRY;
				} else this._base.goToLevel = menu_control_script.WHICH_MENU_MAIN;
				break;
			}

		}
	}	
	
	/// <summary>
	/// Writes current progress into the slot named by SAVE_SLOT_NOW. If no slot is set yet and
	/// STAGE_SET holds a value, the first missing or empty slot from 1 to 5 is taken and recorded.
	/// If all five are filled, nothing is saved.
	/// </summary>
	public static void SaveGameData() {
		int saveslot = PlayerPrefs.GetInt("SAVE_SLOT_NOW", -1);
		string curstageset = GetSafeString("STAGE_SET", "0");
		int i=0;
		if(saveslot == -1) {
			if(PlayerPrefs.HasKey("STAGE_SET")) {
				if(PlayerPrefs.GetString("STAGE_SET") != string.Empty) {
					for(i=1; i<=5; i++) {
						if((!PlayerPrefs.HasKey("SAVE_SLOT_" + i)) || (PlayerPrefs.GetString("SAVE_SLOT_" + i) == string.Empty)) {
							saveslot = i;
							PlayerPrefs.SetInt("SAVE_SLOT_NOW", saveslot);
							break;
						}
					}
				}
			}
		}
		// A STAGE_SET of "-1" skips saving. Otherwise the higher of STAGE_SET and PASS_STAGE is
		// stored: STAGE_SET "3" with PASS_STAGE 5 stores "5".
		if((saveslot >= 1 && saveslot <= 5) && curstageset != "-1") {
			int progstage = UnityBuiltins.parseInt(curstageset);
			int pass = PlayerPrefs.GetInt("PASS_STAGE", 0);
			if(pass > progstage) curstageset = "" + pass;
			
			// Thirteen comma-separated fields, whose order must match the indexes FetchSavedGame
			// reads back.
			string saveit	= curstageset + "," +	//stage set
							GetSafeString("WHICH_WT", "0") + "," + 	//weight flag
							GetSafeString("CLASS_TYPE", "2") + "," + 	//weight class
							GetSafeString("CLASS_PASSED", "0") + "," + 	//current passed class
							PlayerPrefs.GetInt("WT_RESULT", 0) + "," +
							PlayerPrefs.GetInt("PLAYER_MONEY", 0) + "," +
							GetSafeString("CHAR_SET", "0") + "," + 	//character selection
							GetSafeString("SHOT_TYPE", "0") + "," + 	//shot type
							GetSafeString("BOARD_TYPE", "0") + "," + 	//board type
							GetSafeString("BDLVL_TYPE", "0") + "," + 	//board level
							PlayerPrefs.GetInt("BOARD_DSET", 0) + "," +
							PlayerPrefs.GetInt("BOARD_DESIGN", 0) + "," +
							GetSafeString("CHAR_COLOR", "0");	//character color
			PlayerPrefs.SetString("SAVE_SLOT_" + saveslot, saveit);
		}
	}
	/// <summary>
	/// Fills sslot from slot sdn (1 to 5) and returns true; a missing or empty slot returns false
	/// and leaves sslot unchanged.
	/// </summary>
	public virtual bool FetchSavedGame( int sdn ) {
		if(PlayerPrefs.HasKey("SAVE_SLOT_" + sdn)) {
			string getit = PlayerPrefs.GetString("SAVE_SLOT_" + sdn);
			if(getit != string.Empty) {
				string[] txarr 			= getit.Split(","[0]);
				this.sslot.STAGE_SET	= txarr[0];
				this.sslot.WHICH_WT		= txarr[1];
				this.sslot.CLASS_TYPE	= txarr[2];
				this.sslot.CLASS_PASSED = txarr[3];
				this.sslot.WT_RESULT	= UnityBuiltins.parseInt( txarr[4] );
				this.sslot.PLAYER_MONEY = UnityBuiltins.parseInt( txarr[5] );
				this.sslot.CHAR_SET		= txarr[6];
				this.sslot.SHOT_TYPE	= txarr[7];
				this.sslot.BOARD_TYPE	= txarr[8];
				this.sslot.BDLVL_TYPE	= txarr[9];
				this.sslot.BOARD_DSET	= UnityBuiltins.parseInt( txarr[10] );
				this.sslot.BOARD_DESIGN	= UnityBuiltins.parseInt( txarr[11] );
				this.sslot.CHAR_COLOR	= txarr[12];
				return true;
			}
		} 
		return false;
	}
	
	/// <summary>
	/// Copies sslot back into the live PlayerPrefs keys, so it must follow a successful
	/// FetchSavedGame for the chosen slot; PASS_STAGE is set to the slot's stage number.
	/// </summary>
	public virtual void LoadSavedGame() {
		PlayerPrefs.SetString("STAGE_SET",	sslot.STAGE_SET);
		PlayerPrefs.SetInt("PASS_STAGE",	UnityBuiltins.parseInt(sslot.STAGE_SET));
		PlayerPrefs.SetString("WHICH_WT",	sslot.WHICH_WT);
		PlayerPrefs.SetString("CLASS_TYPE",	sslot.CLASS_TYPE);
		PlayerPrefs.SetString("CLASS_PASSED",sslot.CLASS_PASSED);
		PlayerPrefs.SetInt("WT_RESULT",		sslot.WT_RESULT);
		PlayerPrefs.SetString("CHAR_SET", 	sslot.CHAR_SET);
		PlayerPrefs.SetString("SHOT_TYPE", 	sslot.SHOT_TYPE);
		PlayerPrefs.SetString("BOARD_TYPE", 	sslot.BOARD_TYPE);
		PlayerPrefs.SetString("BDLVL_TYPE", 	sslot.BDLVL_TYPE);
		PlayerPrefs.SetInt("BOARD_DSET",	sslot.BOARD_DSET);
		PlayerPrefs.SetInt("BOARD_DESIGN",	sslot.BOARD_DESIGN);
		PlayerPrefs.SetString("CHAR_COLOR", 	sslot.CHAR_COLOR);
	}
	/// <summary>
	/// Returns def both when the key is absent and when it holds an empty string; for example, an
	/// empty stored CLASS_TYPE read with default "2" yields "2".
	/// </summary>
	public static string GetSafeString(string key, string def) {
		if(PlayerPrefs.HasKey(key)) {
			string ret = PlayerPrefs.GetString(key);
			return (ret != string.Empty) ? ret : def;
		} else return def;
		
	}
	
	/// <summary>
	/// "0" maps to grade a and "1" to b; anything else, including the default class "2", maps to c.
	/// </summary>
	public virtual string getGrade(string ctype) {
		
		string classnm = "c";
		if(ctype == "0") 		{ classnm = "a"; }
		if(ctype == "1") 		{ classnm = "b"; }	
		return classnm;
	}
	
	/// <summary>
	/// Left offset that centres item i's texture inside the background width, using integer
	/// division.
	/// </summary>
	public virtual int gcenter(int i) {
		return this._base.bg_image.width / 2 - this._base.menu_items[i].onTex.width / 2;
	}

	public virtual void Main() {
	}
	
}

/*
 * Builds a shop menu with two or three choices and hands the layout to the menu_base_script on the
 * same GameObject. The menu's size depends on the saved BUY_TYPE value. Start fetches the base
 * script and runs InitResources. InitResources sets a scale factor so the screen width maps to a
 * 480-wide design space, and picks the background and back target. It then fills the base's
 * menu_items with textures, destinations and screen rectangles. Last, it calls the base's own
 * InitResources and marks it initialised.
 */
using System;
using System.Text;
using UnityEngine;

[System.Serializable]
public class menu_shoptype : MonoBehaviour
{
    private menu_base_script _base;
    
    /// <summary>
    /// Subfolder under the per-language menu image path that holds the item textures.
    /// </summary>
    private string rsrcfolder = "itemsel";

    /// <summary>
    /// Design width; the scale factor maps the screen width onto it, so the layout below works in a
    /// space 480 units wide.
    /// </summary>
    private float targetWidth = 480;
    /// <summary>
    /// Design height; it is used only to derive the base's moveUp distance.
    /// </summary>
    private float targetHt = 300;

    /// <summary>
    /// Stays 1 until InitResources runs, so fixSize called earlier returns its inputs unchanged.
    /// </summary>
    private float sdp = 1;     // 画面調整値
    
    private int currentH;       // 端末fixサイズ
    private int currentW;       // 端末fixサイズ
    
    /// <summary>
    /// Screen height and width, first in raw pixels, then multiplied by sdp and possibly changed by
    /// the base's fixSDP.
    /// </summary>
    private float ht;
    private float wt;

    private int menuN;          // このメニューにあるメニュー項目数
    
    #region 関数
    /// <summary>
    /// Converts design-space values back to screen pixels by dividing by sdp; with sdp 0.5, x=100
    /// becomes 200.
    /// </summary>
    public virtual Rect fixSize(float x, float y, float w, float h) => new Rect(
        x / this.sdp, 
        y / this.sdp, 
        w / this.sdp, 
        h / this.sdp);
    #endregion
    
    #region MAIN FLOW

    public virtual void Start() {
        // The base script must sit on the same GameObject, because InitResources uses it without a
        // null check.
        this._base = GetComponent(typeof(menu_base_script)) as menu_base_script;
        InitResources();
    }
    
    #endregion
    
    public virtual void InitResources() {
        // GetInt returns 0 for a missing key, so an absent limit key counts as zero; the board key
        // is set to 1 only if it already exists.
        if ((PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_01") == 0) && PlayerPrefs.HasKey("SHOP_BRD_00_01")) PlayerPrefs.SetInt("SHOP_BRD_00_01", 1);
        if ((PlayerPrefs.GetInt("SHOP_BRD_LIMIT_01_01") == 0) && PlayerPrefs.HasKey("SHOP_BRD_01_01")) PlayerPrefs.SetInt("SHOP_BRD_01_01", 1);
        if ((PlayerPrefs.GetInt("SHOP_BRD_LIMIT_02_01") == 0) && PlayerPrefs.HasKey("SHOP_BRD_02_01")) PlayerPrefs.SetInt("SHOP_BRD_02_01", 1);
        if ((PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_02") == 0) && PlayerPrefs.HasKey("SHOP_BRD_00_02")) PlayerPrefs.SetInt("SHOP_BRD_00_02", 1);
        if ((PlayerPrefs.GetInt("SHOP_BRD_LIMIT_01_02") == 0) && PlayerPrefs.HasKey("SHOP_BRD_01_02")) PlayerPrefs.SetInt("SHOP_BRD_01_02", 1);
        if ((PlayerPrefs.GetInt("SHOP_BRD_LIMIT_02_02") == 0) && PlayerPrefs.HasKey("SHOP_BRD_02_02")) PlayerPrefs.SetInt("SHOP_BRD_02_02", 1);

        int initVal = 0;
        if (PlayerPrefs.HasKey("PLAYER_INIT")) initVal = PlayerPrefs.GetInt("PLAYER_INIT");
        
        // On iPhone the base script's width getter feeds ht and its height getter feeds wt; on
        // other platforms Screen supplies both.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            this.ht = this._base.getIPW();
            this.wt = this._base.getIPH();
        } else {
            this.ht = Screen.height;
            this.wt = Screen.width;
        }

        // For a 960x640 screen, sdp = 480/960 = 0.5, so wt becomes 480 and ht becomes 320.
        this.sdp = targetWidth / this.wt;    // 基本サイズからの比率
        this.currentH = (int)this.ht;
        this.currentW = (int)this.wt;
        this.ht = this.ht * this.sdp;
        this.wt = this.wt * this.sdp;
        
        int gcoin = 0;
        int money = 0;
        int type = 0;

        // Each value stays 0 when its key is absent, so a missing BUY_TYPE selects the three-item
        // layout.
        if (PlayerPrefs.HasKey("BUY_TYPE")) type = PlayerPrefs.GetInt("BUY_TYPE");
        if (PlayerPrefs.HasKey("GREE_COIN")) gcoin = PlayerPrefs.GetInt("GREE_COIN");
        if (PlayerPrefs.HasKey("PLAYER_MONEY")) money = PlayerPrefs.GetInt("PLAYER_MONEY");
        
        bool is_gree = false;
        if (menu_control_script._SOCIAL_ == 1) {
			is_gree = true;
		}
		
		// Type 0 uses one background and picks its back target from the social mode; every other
		// type uses another background and always goes back to the main menu.
		if (type == 0) {
            this._base.bg_image = Resources.Load("menu/image/bi/bg/gree_bg") as Texture;
            
            // 戻り
            if (is_gree) {
                _base.SetBackMenu(menu_control_script.WHICH_MENU_MAIN);
            } else {
               _base.SetBackMenu(menu_control_script.WHICH_MENU_SHOPTOP);
            }
        } else {
            this._base.bg_image = Resources.Load("menu/image/bi/bg/sps_bg") as Texture;
            _base.SetBackMenu(menu_control_script.WHICH_MENU_MAIN);
         }   
        
        // fixSDP receives the values through an array, and the copies below take in any changes it
        // made.
        float[] vv = { this.wt, this.ht, this.sdp };
        this._base.fixSDP(vv);
        this.wt = vv[0];
        this.ht = vv[1];
        this.sdp = vv[2];

        Texture itemsel = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
        // Horizontal offset that centres the background in the design width.
        float wtt = this.wt / 2 - this._base.bg_image.width / 2;
        // Vertical offset of the centred background, converted to screen pixels by dividing by
        // sdp.
        this._base.endY = this.ht / 2 - this._base.bg_image.height / 2;
        this._base.endY /= this.sdp;
        // The rectangle starts at y = ht, the bottom edge of the scaled screen.
        this._base.bg_image_rect = fixSize(wtt, ht, this._base.bg_image.width, this._base.bg_image.height);
            
        this._base.moveUp = targetHt - this._base.endY;
        
        string stgSetStr = null;
        int stgSet = 0;
        // An empty string leaves stgSet at 0 instead of being parsed.
        if (PlayerPrefs.HasKey("STAGE_SET")) {
			stgSetStr = PlayerPrefs.GetString("STAGE_SET");
            if (stgSetStr.Length > 0) {
				stgSet = UnityScript.Lang.UnityBuiltins.parseInt(stgSetStr);
			}
		}
       
        int loop;
        
        // Top edge of the centred background in design units, plus 2.
        float zzty = this.ht / 2 - this._base.bg_image.height / 2 + 2;
        
        if (type == 0) 
            this.menuN = 3;
        else
            this.menuN = 2;
            
        // Every slot must be filled before the texture assignments below, which write into the
        // existing entries.
        this._base.menu_items = new DRAVATROMenuItem[this.menuN];
        loop = 0;
        while (loop<this.menuN) {
            this._base.menu_items[loop] = new DRAVATROMenuItem();
            loop++;
        }

        this._base.menu_items[0].onTex = Resources.Load(String.Concat("menu/image/", menu_control_script.MENU_LANG, "/", this.rsrcfolder, "/ck_on")) as Texture;
        this._base.menu_items[0].offTex = Resources.Load(String.Concat("menu/image/", menu_control_script.MENU_LANG, "/", this.rsrcfolder, "/ck_off")) as Texture;
        this._base.menu_items[0].isTextSelect = true;
        this._base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_ITEM_CHARSETTING;
        this._base.menu_items[0].selBox = itemsel;
        
        this._base.menu_items[1].onTex = Resources.Load(String.Concat("menu/image/", menu_control_script.MENU_LANG, "/", this.rsrcfolder, "/bk_on")) as Texture;
        this._base.menu_items[1].offTex = Resources.Load(String.Concat("menu/image/", menu_control_script.MENU_LANG, "/", this.rsrcfolder, "/bk_off")) as Texture;
        this._base.menu_items[1].isTextSelect = true;
        this._base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_ITEM_BOADSETTING;
        this._base.menu_items[1].selBox = itemsel;
        
        if (type == 0) {
            this._base.menu_items[2].onTex = Resources.Load(String.Concat("menu/image/", menu_control_script.MENU_LANG, "/", this.rsrcfolder, "/gk")) as Texture;
            this._base.menu_items[2].offTex = Resources.Load(String.Concat("menu/image/", menu_control_script.MENU_LANG, "/", this.rsrcfolder, "/gk_off")) as Texture;
            this._base.menu_items[2].isTextSelect = true;
       
            // Social mode 2 sends the third item to the game-type menu; any other mode sends it to
            // game settings.
            if (menu_control_script._SOCIAL_ != 2)
                this._base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_ITEM_GAMESETTING;
            else
                this._base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_ITEM_GAMETYPE;
            this._base.menu_items[2].selBox = itemsel;
        }

        if (type == 0) {
            // Items stack downward, each placed below the heights of the items above it, and each
            // is centred within the background by gcenter.
            this._base.menu_items[0].onTexRect = fixSize(wtt + this.gcenter(0), zzty + 10, this._base.menu_items[0].onTex.width, this._base.menu_items[0].onTex.height);
            this._base.menu_items[1].onTexRect = fixSize(wtt + this.gcenter(1), zzty + 10 + this._base.menu_items[0].onTex.height, this._base.menu_items[1].onTex.width, this._base.menu_items[1].onTex.height);
            // The third item uses 8 instead of 10, so it sits 2 units higher than a plain stack.
            this._base.menu_items[2].onTexRect = fixSize(wtt + this.gcenter(2), zzty + 8 + this._base.menu_items[0].onTex.height + this._base.menu_items[1].onTex.height, this._base.menu_items[2].onTex.width, this._base.menu_items[2].onTex.height);
        } else {
            // The two-item layout starts 50 units below the background top.
            this._base.menu_items[0].onTexRect = fixSize(wtt + this.gcenter(0), zzty + 50, this._base.menu_items[0].onTex.width, this._base.menu_items[0].onTex.height);
            this._base.menu_items[1].onTexRect = fixSize(wtt + this.gcenter(1), zzty + 50 + this._base.menu_items[0].onTex.height, this._base.menu_items[1].onTex.width, this._base.menu_items[1].onTex.height);
        }
        
        // This runs after menu_items is fully set up, and isInit is raised only after the base's
        // InitResources returns.
        this._base.menuPositionSet = false;
        this._base.InitResources();
        this._base.isInit = true;

    
	}
    
    /// <summary>
    /// Integer division: a 400-wide background and a 201-wide texture give 200 - 100 = 100.
    /// </summary>
    public virtual int gcenter(int i) => this._base.bg_image.width / 2 - this._base.menu_items[i].onTex.width / 2;
       
    /// <summary>
    /// Has no body; all setup happens through Start.
    /// </summary>
    public virtual void Main() {
    }

    
    
    
    
}

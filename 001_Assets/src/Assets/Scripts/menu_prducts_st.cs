/*
 * Builds a one-item shop screen for a shot type on the sibling menu_base_script, using the same
 * sdp scaling and fixSize conversion. BUY_TYPE picks the product and the purchase key that is
 * checked. With 1, it offers the bazooka, checked against STORE_SHOT_01 and priced in unit 1; with
 * 0, it offers the rifle, checked against STORE_SHOT_02 and priced in unit 0. A stored value of 2
 * marks the product bought: the item then only beeps and shows bought decals, and otherwise it
 * routes to the shop decision menu. The layout must come after fixSDP, both arrays must be filled
 * before _base.InitResources, and isInit is set last.
 */
using UnityEngine;

// プロダクトの種類を変更

[System.Serializable]
public class menu_prducts_st : MonoBehaviour
{

    /// <summary>
    /// Set in Start from the same GameObject, and required by InitResources and gcenter.
    /// </summary>
    private menu_base_script _base;
    private string rsrcfolder = "sellitem";

    private float targetWidth = 480;
    private float targetHt = 300;
    private float sdp = 1;

    private int currentH;
    private int currentW;

    private float ht, wt;

    private int menuN;

    /// <summary>
    /// Divides every value by sdp to turn logical units into pixels; with sdp 0.5, a logical width
    /// of 100 becomes 200 pixels.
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
        // The back action of this screen returns to the character-settings menu.
        _base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_CHARSETTING);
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

        // Example: on a screen 1440 wide, sdp = 480/1440 ≈ 0.333, and the logical width becomes
        // 480.
        sdp = targetWidth / wt;
        currentH = (int)ht;
        currentW = (int)wt;
        ht *= sdp;
        wt *= sdp;

        int buyType = 0;
        if (PlayerPrefs.HasKey("BUY_TYPE"))
            buyType = PlayerPrefs.GetInt("BUY_TYPE");

        if (buyType == 0)
            _base.bg_image = Resources.Load("menu/image/bi/bg/gree_bg") as Texture;
        else
            _base.bg_image = Resources.Load("menu/image/bi/bg/sps_bg") as Texture;

        float[] tparm = { wt, ht, sdp };

        // The values are read back from the array after fixSDP, so its adjustments carry into
        // every rect below.
        _base.fixSDP(tparm);

        wt = tparm[0];
        ht = tparm[1];
        sdp = tparm[2];

        Texture selBox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
        float startx = (wt / 2) - _base.bg_image.width / 2;
        _base.endY = ((ht / 2) - (_base.bg_image.height / 2)) / sdp;
        _base.bg_image_rect = fixSize(startx, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - _base.endY;

        int stage = 0;
        string str = null;
        if (PlayerPrefs.HasKey("STAGE_SET"))
        {
            str = PlayerPrefs.GetString("STAGE_SET");
            if (str.Length > 0)
            {
                // Throws if the stored string is not numeric; an empty string keeps 0.
                stage = int.Parse(str);
            }
        }

        int i = 0;
        int greeMoney = 0;

        // Index 0 follows STORE_SHOT_01 and index 1 follows STORE_SHOT_02. Only the value 2 means
        // bought.
        int[] buy_flag = { 1, 0 };

        if (PlayerPrefs.HasKey("STORE_SHOT_01"))
            buy_flag[0] = PlayerPrefs.GetInt("STORE_SHOT_01");
        if (PlayerPrefs.HasKey("STORE_SHOT_02"))
            buy_flag[1] = PlayerPrefs.GetInt("STORE_SHOT_02");

        if (buyType == 0)
        {
            if (PlayerPrefs.HasKey("GREE_COIN"))
                greeMoney = PlayerPrefs.GetInt("GREE_COIN");
        }
        
        else if (buyType == 1)
        {
            if (PlayerPrefs.HasKey("PLAYER_MONEY"))
                greeMoney = PlayerPrefs.GetInt("PLAYER_MONEY");
        }

        // アイテムはここで設置
        float buyItemY = ((ht / 2) - (_base.bg_image.height / 2)) + 2;
        // One menu item, filled in by whichever BUY_TYPE branch matches.
        menuN = 1;
        _base.menu_items = new DRAVATROMenuItem[menuN];
        for (i = 0; i < menuN; i++)
            _base.menu_items[i] = new DRAVATROMenuItem();

        if (buyType == 1)
        {
            _base.menu_items[0].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_bazooka") as Texture;
            _base.menu_items[0].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_bazooka_off") as Texture;
            _base.menu_items[0].isTextSelect = true;
            _base.menu_items[0].SetPrefKey = "SHOP_CORD";
            _base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
            _base.menu_items[0].SetPrefString = "11,50000,120";
            // The price fields and the info texture are set only while the product is unbought, so
            // a bought item shows no price.
            if (buy_flag[0] != 2)
            {
                _base.menu_items[0].priceUnit = 1;
                _base.menu_items[0].price = 50000;
                _base.menu_items[0].priceBottomPad = 10;
                _base.menu_items[0].priceLeftPad = 5;
            }

            if (buyType == 1 && buy_flag[0] != 2)
            	_base.menu_items[0].infoString =Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/bz_mes") as Texture;
        }
        else if (buyType == 0)
        {
            _base.menu_items[0].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_rifle") as Texture;
            _base.menu_items[0].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_rifle_off") as Texture;
            _base.menu_items[0].isTextSelect = true;
            _base.menu_items[0].SetPrefKey = "SHOP_CORD";
            _base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
            _base.menu_items[0].SetPrefString = "12,200,121";
            // Same as the bazooka branch, but for the rifle: it uses a different SHOP_CORD string
            // and checks index 1 of buy_flag.
            if (buy_flag[1] != 2)
            {
                _base.menu_items[0].priceUnit = 0;
                _base.menu_items[0].price = 200;
                _base.menu_items[0].priceBottomPad = 10;
                _base.menu_items[0].priceLeftPad = 5;
            }

            if (buyType == 0 && buy_flag[1] != 2)
            	_base.menu_items[0].infoString =Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/ra_mes") as Texture;

        }
        
        // Written unconditionally, even when the product is already bought.
        PlayerPrefs.SetInt("SHOP_CORD_flag", 1);

        // The flag checked depends on BUY_TYPE. Any other BUY_TYPE, or a bought product, falls
        // through to the beep-only route.
        if (buy_flag[1] != 2 && buyType == 0)
        {
            PlayerPrefs.SetInt("SHOP_RETURN_NO", 12);
            _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
        }
        else if (buy_flag[0] != 2 && buyType == 1)
        {
            PlayerPrefs.SetInt("SHOP_RETURN_NO", 12);
            _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
        }
        else
        {
            _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
        }
        
        _base.menu_items[0].selBox = selBox;

        // Drawn at full texture size, centred on the background, 80 logical units below buyItemY.
        _base.menu_items[0].onTexRect = fixSize(startx + gcenter(0), buyItemY + 80, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);

        // -------- Dummy
        int mdN = 2;

        _base.decal_items = new DRAVATRODecalItem[mdN];

        for (i = 0; i < mdN; i++)
            _base.decal_items[i] = new DRAVATRODecalItem();

        _base.decal_items[0].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
        
        // The mark's rect is set only when the product for the current BUY_TYPE is bought. It is
        // shifted right by 20 and scaled to 0.9.
        if(buyType==0)
        {
        	if(buy_flag[1]==2)
        	{
        		_base.decal_items[0].rec = fixSize(startx + gcenter(0) + 20, buyItemY + 80, _base.decal_items[0].tex.width * 0.9f, _base.decal_items[0].tex.height * 0.9f);
        	}
        	
        }else if(buyType==1)
        {
        	if(buy_flag[0]==2)
        	{
        		_base.decal_items[0].rec = fixSize(startx + gcenter(0) + 20, buyItemY + 80, _base.decal_items[0].tex.width * 0.9f, _base.decal_items[0].tex.height * 0.9f);
        	}
        }
        
        Debug.Log("sdp:p=" + sdp);

        // This uses the same bought test as the mark above, so slot 1 shows bought data exactly
        // when slot 0 gets a rect.
        if((buyType==0 && buy_flag[1]==2) || (buyType==1 && buy_flag[0]==2))
        {  
            // -データ設定
            menu_function.data_bought_decal(_base, 1, buyItemY, startx, 0, 0, sdp);
        }
        else
        {
            menu_function.data_Dammy(_base, 1);
        }

        
        _base.menuPositionSet = false; // menu_base_scriptで今後初期化
        _base.SetInfoForRes(false, true);
        _base.InitResources();

        _base.isInit = true;
    }

    public virtual int gcenter(int i)
    {
        // Returns the offset that centres item i's texture in the background, using integer
        // division; widths of 400 and 150 give 125.
        return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
    }

    public virtual void Main()
    {

    }
}

/*
 * Builds a three-product shop screen on the sibling menu_base_script and then hands it back to
 * that script to draw. Start caches the base script and runs InitResources, which reads the screen
 * size and derives the scale factor sdp. It then loads the background, reads each product's
 * purchase state from PlayerPrefs, and fills _base.menu_items and _base.decal_items. A product
 * whose state is 2 becomes a beep-only item with a bought decal; any other state leaves it for
 * sale with a price and a route to the shop decision menu. Every rect goes through fixSize, so sdp
 * must hold its value from fixSDP before any layout is computed.
 */
using UnityEngine;


// プロダクトの種類を変更

[System.Serializable]
public class menu_prducts_sp : MonoBehaviour
{

    /// <summary>
    /// Fetched in Start from the same GameObject; every other method dereferences it, so
    /// InitResources can only run after Start has set it.
    /// </summary>
    private menu_base_script _base;
    private string rsrcfolder = "sellitem";

    /// <summary>
    /// Logical layout width; positions below are written in units of this width and then converted
    /// to pixels.
    /// </summary>
    private float targetWidth = 480;
    private float targetHt = 300;
    /// <summary>
    /// Ratio of logical units to pixels; fixSize divides by it. It starts at 1, so fixSize returns
    /// rects unchanged until InitResources sets it.
    /// </summary>
    private float sdp = 1;

    private int currentH;
    private int currentW;

    private float ht, wt;

    private int menuN;

    private int[] greecost = { 100 };
    private int[] of_cost = { 99 };

    /// <summary>
    /// Converts a logical rect to pixels by dividing all four values by sdp. With sdp 0.5, a
    /// logical x of 240 becomes pixel 480.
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
        // The back action of this screen returns to the game-settings menu.
        _base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_GAMESETTING);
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

        // Example: on a 960x640 screen, sdp = 480/960 = 0.5, so wt becomes 480 and ht becomes 320
        // logical units, while currentW and currentH keep 960 and 640.
        sdp = targetWidth / wt;
        currentH = (int)ht;
        currentW = (int)wt;
        ht *= sdp;
        wt *= sdp;

        int[] cost = (menu_control_script._SOCIAL_ != 2) ? greecost : of_cost;

        int buyType = 0;
        if (PlayerPrefs.HasKey("BUY_TYPE"))
            buyType = PlayerPrefs.GetInt("BUY_TYPE");

        // A missing BUY_TYPE key counts as 0 and loads gree_bg; any nonzero value loads sps_bg.
        if (buyType == 0)
        {
            _base.bg_image = Resources.Load("menu/image/bi/bg/gree_bg") as Texture;
        }
        else
        {
            _base.bg_image = Resources.Load("menu/image/bi/bg/sps_bg") as Texture;
        }

        float[] tparm = { wt, ht, sdp };

        // fixSDP gets the array and its values are read back, so any adjustment it makes replaces
        // wt, ht and sdp for all the layout below.
        _base.fixSDP(tparm);

        wt = tparm[0];
        ht = tparm[1];
        sdp = tparm[2];

        _base.menuOverrideScale = 0.6f;

        Texture selBox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
        // startx centres the background horizontally in logical units. endY is stored in pixels
        // because it is divided by sdp. The background rect starts at y = ht, the bottom edge of
        // the logical screen.
        float startx = (wt / 2) - _base.bg_image.width / 2;
        _base.endY = ((ht / 2) - (_base.bg_image.height / 2)) / sdp;
        _base.bg_image_rect = fixSize(startx, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - _base.endY;

        string str = null;
        int stage = 0;
        if (PlayerPrefs.HasKey("STAGE_SET"))
        {
            str = PlayerPrefs.GetString("STAGE_SET");
            if (str.Length > 0)
            {
                // int.Parse throws on a non-numeric string; an empty string leaves stage at 0.
                stage = int.Parse(str);
            }
        }

        int i = 0;
        
        // These are the defaults when a key is absent: 1 for the heli pass and 0 for the others.
        // Only the value 2 counts as bought below.
        int[] buy_flag = { 1, 0, 0 };

        if (PlayerPrefs.HasKey("SHOP_HELI_PASS"))
            buy_flag[0] = PlayerPrefs.GetInt("SHOP_HELI_PASS");
        if (PlayerPrefs.HasKey("SHOP_XTRA_SAVE_SLOT"))
            buy_flag[1] = PlayerPrefs.GetInt("SHOP_XTRA_SAVE_SLOT");
        if (PlayerPrefs.HasKey("SHOP_SUPER_PACK"))
            buy_flag[2] = PlayerPrefs.GetInt("SHOP_SUPER_PACK");

        // アイテムはここで設置
        float buyItemY = ((ht / 2) - (_base.bg_image.height / 2)) + 2;
        // One menu item per product. Item indexes 0 to 2 match buy_flag and the info or bought
        // decals in slots 3 to 5.
        menuN = 3;
        _base.menu_items = new DRAVATROMenuItem[menuN];
        for (i = 0; i < menuN; i++)
            _base.menu_items[i] = new DRAVATROMenuItem();

        int gCoinMoney = 0;
        if (PlayerPrefs.HasKey("GREE_COIN"))
            gCoinMoney = PlayerPrefs.GetInt("GREE_COIN");


        _base.menu_items[0].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/heli_on") as Texture;
        _base.menu_items[0].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/heli_off") as Texture;
        _base.menu_items[0].isTextSelect = true;
        // ヘリパス(予備弾倉)
        if (buy_flag[0] != 2)
        {
            // For an unbought heli pass, _SOCIAL_ 2 routes through the shop decision menu with a
            // SHOP_CORD string, and _SOCIAL_ 1 calls purchase_pass instead. Any other value sets
            // neither, but the price fields are still set.
            if (menu_control_script._SOCIAL_ == 2)
            {
                _base.menu_items[0].SetPrefKey = "SHOP_CORD";
                _base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
                _base.menu_items[0].SetPrefString = "80,100,500";
                // SHOP_RETURN_NO is written while the screen is being built, not when an item is
                // chosen, and all three products write the same value 31.
                PlayerPrefs.SetInt("SHOP_RETURN_NO", 31);
                _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
            }
            else if (menu_control_script._SOCIAL_ == 1)
            {
                _base.menu_items[0].doFunction = "purchase_pass";
            }
          
            _base.menu_items[0].priceUnit = 0;
            _base.menu_items[0].price = 100; 
            _base.menu_items[0].priceBottomPad = 4;
            _base.menu_items[0].priceLeftPad = -5;
        }
        else
        {
            _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
        }

        _base.menu_items[0].selBox = selBox;

        // 追加セーブスロット
        _base.menu_items[1].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/xt_save_on") as Texture;
        _base.menu_items[1].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/xt_save_off") as Texture;
        _base.menu_items[1].isTextSelect = true;
        // Unlike the heli pass, this item goes through the shop decision menu whatever the value
        // of _SOCIAL_.
        if (buy_flag[1] != 2)
        {
            _base.menu_items[1].SetPrefKey = "SHOP_CORD";
            _base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_STRING;
            _base.menu_items[1].SetPrefString = "81,400,501";

            _base.menu_items[1].priceUnit = 0;
            _base.menu_items[1].price = 400;
            _base.menu_items[1].priceBottomPad = 12;
            _base.menu_items[1].priceLeftPad = -5;
            
            // SHOP_CORD_flag is set when the save slot or the super pack is for sale, but not for
            // the heli pass alone.
            PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
            PlayerPrefs.SetInt("SHOP_RETURN_NO", 31);
            _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
        }
        else
        {
            _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
        }

        _base.menu_items[1].selBox = selBox;

        // スーパーパック
        _base.menu_items[2].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/sp_pack_on") as Texture;
        _base.menu_items[2].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/sp_pack_off") as Texture;
        _base.menu_items[2].isTextSelect = true;
        if (buy_flag[2] != 2)
        {
            _base.menu_items[2].SetPrefKey = "SHOP_CORD";
            _base.menu_items[2].SetPrefType = menu_control_script.PREF_TYPE_STRING;
            _base.menu_items[2].SetPrefString = "82,1200,502";
            _base.menu_items[2].priceUnit = 0;
            _base.menu_items[2].price = 1200;
            _base.menu_items[2].priceBottomPad = 10;
            _base.menu_items[2].priceLeftPad = -5;
                    
            PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
            PlayerPrefs.SetInt("SHOP_RETURN_NO", 31);
            _base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
        }
        else
        {
            _base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
        }

        _base.menu_items[2].selBox = selBox;

        // All three items share one column, and that column is centred on item 0's width. Their
        // rows are spaced by item 0's texture height, and each size is scaled by 0.6. Example:
        // with an onTex height of 40, the rows sit 38, 158 and 278 logical units below buyItemY.
        _base.menu_items[0].onTexRect = fixSize(startx + gcenter(0) + 20, buyItemY + 38, _base.menu_items[0].onTex.width * 0.6f, _base.menu_items[0].onTex.height * 0.6f);
        _base.menu_items[1].onTexRect = fixSize(startx + gcenter(0) + 20, buyItemY + 38 + (_base.menu_items[0].onTex.height * 3), _base.menu_items[1].onTex.width * 0.6f, _base.menu_items[1].onTex.height * 0.6f);
        _base.menu_items[2].onTexRect = fixSize(startx + gcenter(0) + 20, buyItemY + 38 + (_base.menu_items[0].onTex.height * 6), _base.menu_items[2].onTex.width * 0.6f, _base.menu_items[2].onTex.height * 0.6f);
        
        // ------ ビーコン
        _base.decal_items = new DRAVATRODecalItem[6];

        for (i = 0; i < 6; i++)
            _base.decal_items[i] = new DRAVATRODecalItem();

        for (i = 0; i < 3; i++)
        {
            if (i >= 3)
            {
                break;
            }
            _base.decal_items[i].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
            // Every mark gets the texture, but only bought products get a rect. Rows step by twice
            // the texture height, so a height of 30 gives offsets of 15, 75 and 135.
            if (buy_flag[i] == 2)
            {
                _base.decal_items[i].rec = fixSize(startx + 80, buyItemY + 15 + (i * _base.decal_items[0].tex.height * 2), (float)(_base.decal_items[0].tex.width), (float)_base.decal_items[0].tex.height);
            }
        }

        // ヘリパス(予備弾倉)
        if (buy_flag[0] == 2)
        {
            // -データ設定
            menu_function.data_bought_decal(_base, 3, buyItemY, startx, 0, 0, sdp);
                                    
        }
        else
        {
            _base.decal_items[3].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shopmes/special/sp_info00") as Texture;
            _base.decal_items[3].rec = fixSize(startx + 10, buyItemY + 200, 170, 85);
            _base.decal_items[3].selIX = 0;
        }

        // 追加セーブスロット
        if (buy_flag[1] == 2)
        {
            // -データ設定
            menu_function.data_bought_decal(_base, 4, buyItemY, startx, 0, 1, sdp);
            
        }
        else
        {
            _base.decal_items[4].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shopmes/special/sp_info01") as Texture;
            _base.decal_items[4].rec = fixSize(startx + 10, buyItemY + 200, 170, 85);
            _base.decal_items[4].selIX = 1;
        }

        // スーパーパック
        if (buy_flag[2] == 2)
        {
            // -データ設定
            menu_function.data_bought_decal(_base, 5, buyItemY, startx, 0, 2, sdp);
        }
        else
        {
            _base.decal_items[5].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shopmes/special/sp_info02") as Texture;
            _base.decal_items[5].rec = fixSize(startx + 10, buyItemY + 200, 170, 85);
            _base.decal_items[5].selIX = 2;
        }

        // Sizes and arrays must all be set before _base.InitResources runs, and isInit is raised
        // only after that call.
        _base.menuPositionSet = false; // menu_base_scriptで今後初期化
        _base.infoWidth = 256;
        _base.infoHeight = 128;

        _base.InitResources();

        _base.isInit = true;
    }

    /// <summary>
    /// Returns the x offset that centres item i's texture inside the background, using integer
    /// division. Example: a background 400 wide and a texture 150 wide give 200 - 75 = 125. It uses
    /// the unscaled width even though the items are drawn at 0.6.
    /// </summary>
    public virtual int gcenter(int i)
    {
        return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
    }


    public virtual void Main()
    {

    }
}

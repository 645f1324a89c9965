/*
 * Builds the character-selection grid on the shared menu_base_script, using saved player
 * preferences to decide which characters are selectable, locked or shown as placeholders. Start
 * looks up the base component and then calls InitResources once. InitResources reads CHAR_SHOP_SEL
 * and BUY_TYPE, scales the screen to a 480-wide design space and loads the background. It then
 * fills eight menu items with textures, actions and lock flags, places them in a row or grid
 * layout, and finally hands control to the base's own InitResources. ConfirmClosed reacts to a
 * dialog result by scheduling a jump to the single-character-select menu.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menu_item_chartype : MonoBehaviour
{
    /// <summary>
    /// Shared menu component on the same GameObject; every layout value, item and flag this class
    /// produces is written onto it rather than kept here.
    /// </summary>
    private menu_base_script _base;

    [NonSerialized]
    private string rsrcfolder = "charsel";

    [NonSerialized]
    private float targetWidth = 480f;

    [NonSerialized]
    private float targetHt = 300f;

    /// <summary>
    /// Ratio of the 480-unit design width to the screen width; positions are computed in design
    /// units and divided by this to get pixels.
    /// </summary>
    [NonSerialized]
    private float sdp = 1f;

    [NonSerialized]
    private int currentH;

    [NonSerialized]
    private int currentW;

    [NonSerialized]
    private float ht;

    [NonSerialized]
    private float wt;

    [NonSerialized]
    private int menuN;

    /// <summary>
    /// Converts a design-space rectangle to screen pixels by dividing every component by sdp, for
    /// example with sdp 0.5 (a 960-pixel-wide screen) x 100 and width 64 become 200 and 128.
    /// </summary>
    public virtual Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }

    public virtual void Start()
    {
        // Must run before InitResources, because every step there reads or writes through _base.
        _base = ((MonoBehaviour)GetComponent(typeof(menu_base_script))) as menu_base_script;
        InitResources();
    }

    public virtual void InitResources()
    {
        // Defaults to 0 when the key is absent; 0 and 1 each pick a back menu, and any other value
        // leaves the back menu unset.
        int shopSel = default(int);
        if (PlayerPrefs.HasKey("CHAR_SHOP_SEL"))
            shopSel = PlayerPrefs.GetInt("CHAR_SHOP_SEL");
        if (shopSel == 0)
            _base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_CHARSETTING);
        else if (shopSel == 1)
            _base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_BOADSETTING);
        // On iPhone the dimensions come from the base component instead of Screen.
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
        // For a 960x640 screen sdp is 480/960 = 0.5, so ht and wt become 320 and 480 design units
        // below; currentH and currentW keep the unscaled pixel values.
        sdp = targetWidth / wt;
        currentH = (int)ht;
        currentW = (int)wt;
        ht *= sdp;
        wt *= sdp;
        int buyType = default(int);
        if (PlayerPrefs.HasKey("BUY_TYPE"))
            buyType = PlayerPrefs.GetInt("BUY_TYPE");
        // Only 0 selects gree_bg; every other stored value, including unexpected ones, falls
        // through to sps_bg.
        if (buyType == 0)
            _base.bg_image = ((Texture)Resources.Load("menu/image/bi/bg/gree_bg"));
        else
            _base.bg_image = ((Texture)Resources.Load("menu/image/bi/bg/sps_bg"));
        // The three values go out in an array so fixSDP can adjust them in place; they are read
        // back before any position is computed, so everything after uses the adjusted values.
        float[] sizes = new float[3] { wt, ht, sdp };
        _base.fixSDP(sizes);
        wt = sizes[0];
        ht = sizes[1];
        sdp = sizes[2];
        Texture selBox = ((Texture)Resources.Load("menu/image/bi/sel/ser_wtm"));
        // Left edge that centres the background horizontally in design units.
        float x = wt / 2f - (float)_base.bg_image.width / 2f;
        // endY is the centred top of the background converted to pixels, while the rect below
        // starts at y = ht instead; moveUp is the gap between the 300-unit target height and endY.
        _base.endY = (ht / 2f - (float)_base.bg_image.height / 2f) / sdp;
        _base.bg_image_rect = fixSize(x, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - _base.endY;
        int i = default(int);
        // Top of the centred background plus a 2-unit margin; every item's y is measured from
        // here.
        float topY = ht / 2f - (float)_base.bg_image.height / 2f + 2f;
        // Default state per character when its STORE_CHAR_nn key is missing; the reads and loops
        // below use indices 0 to 7 only.
        int[] charStates = new int[9] { 0, 1, 0, 1, 0, 1, 1, 1, 1 };
        if (PlayerPrefs.HasKey("STORE_CHAR_00"))
            charStates[0] = PlayerPrefs.GetInt("STORE_CHAR_00");
        if (PlayerPrefs.HasKey("STORE_CHAR_01"))
            charStates[1] = PlayerPrefs.GetInt("STORE_CHAR_01");
        if (PlayerPrefs.HasKey("STORE_CHAR_02"))
            charStates[2] = PlayerPrefs.GetInt("STORE_CHAR_02");
        if (PlayerPrefs.HasKey("STORE_CHAR_03"))
            charStates[3] = PlayerPrefs.GetInt("STORE_CHAR_03");
        if (PlayerPrefs.HasKey("STORE_CHAR_04"))
            charStates[4] = PlayerPrefs.GetInt("STORE_CHAR_04");
        if (PlayerPrefs.HasKey("STORE_CHAR_05"))
            charStates[5] = PlayerPrefs.GetInt("STORE_CHAR_05");
        if (PlayerPrefs.HasKey("STORE_CHAR_06"))
            charStates[6] = PlayerPrefs.GetInt("STORE_CHAR_06");
        if (PlayerPrefs.HasKey("STORE_CHAR_07"))
            charStates[7] = PlayerPrefs.GetInt("STORE_CHAR_07");
        // The array is filled with fresh items first because the next loop assigns fields on each
        // element by index.
        menuN = 8;
        _base.menu_items = new DRAVATROMenuItem[menuN];
        i = 0;
        while (i < menuN)
        {
            _base.menu_items[i] = new DRAVATROMenuItem();
            i = checked(i + 1);
        }
        i = 0;
        while (i < menuN)
        {
            // State 2: the character's own textures, and choosing it writes its index to
            // STORE_CHAR_SET and opens a product menu picked by shopSel.
            if (charStates[i] == 2)
            {
                // Paths are built from the index, so i = 3 loads menu/image/bi/charsel/chr_3 and
                // chr_3_off.
                _base.menu_items[i].onTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/chr_"), (object)i)));
                _base.menu_items[i].offTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/chr_"), (object)i), "_off")));
                _base.menu_items[i].SetPrefKey = "STORE_CHAR_SET";
                _base.menu_items[i].SetPrefType = menu_control_script.PREF_TYPE_INT;
                _base.menu_items[i].SetPrefInt = i;
                if (shopSel == 0)
                    _base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_PRDUCTS_CC;
                else if (shopSel == 1)
                    _base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_PRDUCTS_BD;
                _base.menu_items[i].selBox = selBox;
            }
            else if (charStates[i] == 1)
            {
                // State 1: the character's textures are shown but choosing it only beeps; isLocked
                // and the info fields below decide how the item presents itself.
                _base.menu_items[i].onTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/chr_"), (object)i)));
                _base.menu_items[i].offTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/chr_"), (object)i), "_off")));
                // With shopSel 0 and buyType 1 only index 1 is locked; with buyType 0 indices 2 to
                // 7 are locked; other buyType values leave isLocked untouched.
                if (shopSel == 0)
                {
                    if (buyType == 1)
                    {
                        if (i == 1)
                            _base.menu_items[i].isLocked = true;
                        else
                            _base.menu_items[i].isLocked = false;
                    }
                    else if (buyType == 0)
                    {
                        if (i > 1)
                            _base.menu_items[i].isLocked = true;
                        else
                            _base.menu_items[i].isLocked = false;
                    }
                }
                else if (shopSel == 1)
                {
                    // With shopSel 1, indices 1 to 5 are locked and 0, 6 and 7 are not.
                    if (i != 0 && i < 6)
                        _base.menu_items[i].isLocked = true;
                    else
                        _base.menu_items[i].isLocked = false;
                }
                _base.menu_items[i].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_SC;
                // Only the first two characters get infoJumpShopBuyType 1; the rest keep the
                // item's default.
                if (i <= 1)
                    _base.menu_items[i].infoJumpShopBuyType = 1;
                // The info texture path depends on the language folder, e.g.
                // menu/image/<MENU_LANG>/share/buyfirst.
                _base.menu_items[i].infoString = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/share/buyfirst")));
                _base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
                _base.menu_items[i].selBox = selBox;
            }
            else if (charStates[i] == 0)
            {
                // State 0: every such slot shares the chr_9 placeholder textures and only beeps
                // when chosen.
                _base.menu_items[i].onTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/chr_9")));
                _base.menu_items[i].offTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/", rsrcfolder), "/chr_9_off")));
                _base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
                _base.menu_items[i].selBox = selBox;
            }
            i = checked(i + 1);
        }
        // Layout factors are multiples of item 0's texture width (X) and height (Y), added to an
        // origin 130 units right of the background's left edge; the row pair serves two items, the
        // grid set serves six.
        float row0X = -0.5f;
        float row0Y = 0.5f;
        float row1X = -0.5f;
        float row1Y = 0.8f;
        float grid0X = -2f;
        float grid0Y = 1.35f;
        float grid1X = -1f;
        float grid1Y = 0.5f;
        float grid2X = 0f;
        float grid2Y = 0.5f;
        float grid3X = 1.05f;
        float grid3Y = 1.35f;
        float grid4X = -1f;
        float grid4Y = 2.2f;
        float grid5X = 0f;
        float grid5Y = 2.2f;
        if (shopSel == 0)
        {
            if (buyType == 1)
            {
                // With shopSel 0 and buyType 1 only items 0 and 1 get rects, stacked with a 2-unit
                // gap; e.g. for a 100-unit-high texture item 1's y is topY + 102 + 80.
                _base.menu_items[0].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * row0X, topY + (float)checked((_base.menu_items[0].onTex.height + 2) * 0) + (float)_base.menu_items[0].onTex.height * row0Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
                _base.menu_items[1].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * row1X, topY + (float)checked((_base.menu_items[0].onTex.height + 2) * 1) + (float)_base.menu_items[0].onTex.height * row1Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
            }
            else if (buyType == 0)
            {
                // With buyType 0 items 2 to 7 take the six grid slots, all raised 25 units; e.g.
                // for an 80-unit-wide texture grid0X = -2 puts item 2's x at x + 130 - 160 = x -
                // 30.
                _base.menu_items[2].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid0X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid0Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
                _base.menu_items[3].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid1X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid1Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
                _base.menu_items[4].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid2X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid2Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
                _base.menu_items[5].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid3X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid3Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
                _base.menu_items[6].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid4X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid4Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
                _base.menu_items[7].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid5X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid5Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
            }
        }
        else if (shopSel == 1)
        {
            _base.menu_items[0].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid0X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid0Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
            _base.menu_items[1].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid1X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid1Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
            _base.menu_items[2].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid2X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid2Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
            _base.menu_items[3].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid3X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid3Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
            _base.menu_items[4].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid4X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid4Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
            _base.menu_items[5].onTexRect = fixSize(x + 2f + 128f + (float)_base.menu_items[0].onTex.width * grid5X, topY - 25f + (float)_base.menu_items[0].onTex.height * grid5Y, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
            // With shopSel 1 items 0 to 5 fill the grid and items 6 and 7 get zero-size rects.
            _base.menu_items[6].onTexRect = fixSize(0f, 0f, 0f, 0f);
            _base.menu_items[7].onTexRect = fixSize(0f, 0f, 0f, 0f);
        }
        // These base calls run only after every item has its textures, actions and rects, and
        // isInit is set last.
        _base.SetInfoForRes(false, true);
        _base.InitResources();
        _base.isInit = true;
    }

    /// <summary>
    /// Only a result of 1 acts: it triggers the blink flag, a one-step delay and a move to the
    /// single-character-select menu.
    /// </summary>
    public virtual void ConfirmClosed(int ret)
    {
        if (ret == 1)
        {
            _base.curTouchSpeedBlink = true;
            _base.delayTime = 1;
            _base.goToLevel = menu_control_script.WHICH_MENU_SINGLECHARSEL;
        }
    }

    /// <summary>
    /// Integer x offset that centres item i's texture inside the background, e.g. background 400
    /// and texture 120 give 200 - 60 = 140.
    /// </summary>
    public virtual int gcenter(int i)
    {
        return checked(_base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2);
    }
}

/*
 * Builds the main menu on the shared menu_base_script: Start fetches the base component, and
 * InitResources scales the screen into a 480-wide design space, loads the background, then fills
 * and lays out five or six entries before calling the base's own InitResources. Build flags shape
 * the entries: _SOCIAL_ decides which shop menu entry 1 opens, a trial build locks that entry when
 * not social and adds a full-version button, and _SOCIAL_ equal to 2 turns on the SSN icon.
 */
using System;
using Boo.Lang.PatternMatching;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable()]
public class menu_main_script : MonoBehaviour
{
    /// <summary>
    /// Base component on the same object that receives every entry and layout value; set in Start.
    /// </summary>
    private menu_base_script _base;
    /// <summary>
    /// Divides every value by sdp to go from design units to pixels; with sdp 0.5, a 100-unit width
    /// becomes 200 pixels.
    /// </summary>
    public virtual UnityEngine.Rect fixSize(float x, float y, float w, float h)
    {
        return new UnityEngine.Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }

    public menu_main_script() : base()
    {
        targetWidth = 480;
        targetHt = 300;
        sdp = 1;
    }

    private float targetWidth;
    private float targetHt;
    private float sdp;
    private int currentH;
    private int currentW;
    private float ht;
    private float wt;
    public virtual void Start()
    {
        _base = (menu_base_script)GetComponent(typeof(menu_base_script));
        InitResources();
    }

    public virtual void InitResources()
    {
        // The back target is -1 rather than one of the WHICH_MENU ids, and temporary state is
        // cleaned up before the menu is built.
        _base.SetBackMenu(-1);
        _base.CleanupTemps();
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ht = _base.getIPW();
            wt = _base.getIPH();
            Debug.Log("IPhonePlayer");
        }
        else
        {
            ht = Screen.height;
            wt = Screen.width;
        }

        // Example: a 960x640 screen gives sdp = 0.5, so wt becomes 480 and ht 320 in design units.
        sdp = targetWidth / wt;
        currentH = (int)ht;
        currentW = (int)wt;
        ht *= sdp;
        wt *= sdp;
        _base.bg_image = (Texture)Resources.Load("menu/image/bi/mss_bg_0");
        bool isTrial = GameDefine._TRIAL_ == 1;
        // fixSDP may change all three values through the array, so they are read back before the
        // layout uses them.
        var arguments = new float[] { wt, ht, sdp };
        _base.fixSDP(arguments);
        wt = arguments[0];
        ht = arguments[1];
        sdp = arguments[2];
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" fix ", wt), " "), ht), " "), sdp));
        Texture texture = (Texture)Resources.Load("menu/image/bi/sel/selmode_b2");
        Texture texture2 = (Texture)Resources.Load("menu/image/bi/sel/selmode_b1");
        bool isSocial = false;
        if (menu_control_script._SOCIAL_ == 1)
        {
            isSocial = true;
        }

        int i;
        float x = (wt / 2) - (_base.bg_image.width / 2);
        float y = (ht / 2) - (_base.bg_image.height / 2);
        float y2 = (ht / 2) + (_base.bg_image.height / 2);
        // A sixth slot is allocated whenever _TRIAL_ is non-zero, for the full-version button.
        int _items = GameDefine._TRIAL_ != 0 ? 6 : 5;
        _base.menu_items = new DRAVATROMenuItem[_items];
        for (i = 0; i < _items; i = i + 1) _base.menu_items[i] = new DRAVATROMenuItem();
        _base.menu_items[0].onTex = (Texture)Resources.Load("menu/image/bi/mainmenu/singlegame");
        _base.menu_items[0].offTex = (Texture)Resources.Load("menu/image/bi/mainmenu/singlegame_off");
        _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SINGLESTART;
        _base.menu_items[0].selBox = texture;
        // Entry 1 sets BUY_TYPE to 0 in both branches; with social enabled it opens the shop-type
        // menu, otherwise the shop top menu.
        if (isSocial)
        {
            _base.menu_items[1].onTex = (Texture)Resources.Load("menu/image/bi/mainmenu/sk_shop");
            _base.menu_items[1].offTex = (Texture)Resources.Load("menu/image/bi/mainmenu/sk_shop_off");
            _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SHOPTYPE;
            _base.menu_items[1].SetPrefKey = "BUY_TYPE";
            _base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_INT;
            _base.menu_items[1].SetPrefInt = 0;
            _base.menu_items[1].selBox = texture2;
        }
        else
        {
            _base.menu_items[1].onTex = (Texture)Resources.Load("menu/image/bi/mainmenu/sk_shop");
            _base.menu_items[1].offTex = (Texture)Resources.Load("menu/image/bi/mainmenu/sk_shop_off");
            _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SHOPTOP;
            _base.menu_items[1].SetPrefKey = "BUY_TYPE";
            _base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_INT;
            _base.menu_items[1].SetPrefInt = 0;
            _base.menu_items[1].selBox = texture2;
            // In a trial build the non-social shop entry is drawn locked, with the lock offset by
            // -10,-10, and leads to the disabled menu.
            if (isTrial)
            {
                _base.menu_items[1].isLocked = true;
                _base.menu_items[1].lockedOffX = -10;
                _base.menu_items[1].lockedOffY = -10;
                _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_DISABLED;
            }
        }

        // Entry 2 opens the same shop-type menu as the social entry 1, but stores BUY_TYPE 1
        // instead of 0.
        _base.menu_items[2].onTex = (Texture)Resources.Load("menu/image/bi/mainmenu/shop");
        _base.menu_items[2].offTex = (Texture)Resources.Load("menu/image/bi/mainmenu/shop_off");
        _base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_SHOPTYPE;
        _base.menu_items[2].SetPrefKey = "BUY_TYPE";
        _base.menu_items[2].SetPrefType = menu_control_script.PREF_TYPE_INT;
        _base.menu_items[2].SetPrefInt = 1;
        _base.menu_items[2].selBox = texture2;
        _base.menu_items[3].onTex = (Texture)Resources.Load("menu/image/bi/mainmenu/training");
        _base.menu_items[3].offTex = (Texture)Resources.Load("menu/image/bi/mainmenu/training_off");
        _base.menu_items[3].gotomenu = menu_control_script.WHICH_MENU_TRAINING;
        _base.menu_items[3].selBox = texture2;
        _base.menu_items[4].onTex = (Texture)Resources.Load("menu/image/bi/mainmenu/option");
        _base.menu_items[4].offTex = (Texture)Resources.Load("menu/image/bi/mainmenu/option_off");
        _base.menu_items[4].gotomenu = menu_control_script.WHICH_MENU_OPT;
        _base.menu_items[4].selBox = texture2;
        if (GameDefine._TRIAL_ == 1)
        {
            _base.menu_items[5].onTex = (Texture)Resources.Load("menu/image/bi/sys/bfull");
            _base.menu_items[5].offTex = (Texture)Resources.Load("menu/image/bi/sys/bfull");
            _base.menu_items[5].gotomenu = menu_control_script.WHICH_MENU_FULLVERSION;
            _base.menu_items[5].selBox = texture2;
            // The full-version button is drawn at 80% size, 10 units left of the background, with
            // its top two scaled heights below the background top minus 5; it is the only entry
            // with tapExecute set.
            _base.menu_items[5].onTexRect = fixSize(x - _base.menu_items[5].onTex.width * 0.8f - 10, (y + _base.menu_items[5].onTex.height * 0.8f * 2) - 5, _base.menu_items[5].onTex.width * 0.8f, _base.menu_items[5].onTex.height * 0.8f);
            _base.menu_items[5].tapExecute = true;
        }

        _base.endY = (ht / 2 - _base.bg_image.height / 2) / sdp;
        _base.bg_image_rect = fixSize(x, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - (ht / 2 - _base.bg_image.height);
        // Item 0 sits at the background's top left at 80% size and item 3 sits 20 units below it;
        // items 1, 2 and 4 form a column to the right of item 0, each placed below the heights of
        // the entries above it.
        _base.menu_items[0].onTexRect = fixSize(x + 5, y, _base.menu_items[0].onTex.width * 0.8f, _base.menu_items[0].onTex.height * 0.8f);
        _base.menu_items[3].onTexRect = fixSize(x + 5, (y + 20) + _base.menu_items[0].onTex.height * 0.8f, _base.menu_items[1].onTex.width * 0.8f, _base.menu_items[1].onTex.height * 0.8f);
        _base.menu_items[1].onTexRect = fixSize((x + 5) + _base.menu_items[0].onTex.width * 0.8f, y, (float)_base.menu_items[2].onTex.width, (float)_base.menu_items[2].onTex.height);
        _base.menu_items[2].onTexRect = fixSize((x + 5) + _base.menu_items[0].onTex.width * 0.8f, y + _base.menu_items[2].onTex.height, (float)_base.menu_items[3].onTex.width, (float)_base.menu_items[3].onTex.height);
        _base.menu_items[4].onTexRect = fixSize((x + 5) + _base.menu_items[0].onTex.width * 0.8f, (y + _base.menu_items[3].onTex.height) + _base.menu_items[2].onTex.height, (float)_base.menu_items[4].onTex.width, (float)_base.menu_items[4].onTex.height);
        // The SSN icon is shown only for _SOCIAL_ value 2.
        if (menu_control_script._SOCIAL_ == 2)
        {
            _base.showSSNIcon = true;
        }

        // The base's setup runs after every entry and rect exists, and isInit is set only once it
        // returns.
        _base.startopenselect = 0;
        _base.InitResources();
        _base.isInit = true;
    }

    public virtual void Main()
    {
    }
}

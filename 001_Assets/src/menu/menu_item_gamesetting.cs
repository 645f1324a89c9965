/*
 * Builds a two-entry text menu on the shared menu_base_script. Start finds the base component and
 * calls InitResources once. That method scales the screen to a 480-wide design space, picks a
 * background from BUY_TYPE, and creates two stacked, horizontally centred items. The first item
 * opens the game-type menu and the second opens a product menu. It then resets the base's
 * positioning flag and runs the base's own initialisation.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menu_item_gamesetting : MonoBehaviour
{
    private menu_base_script _base;

    [NonSerialized]
    private string rsrcfolder = "itemsel";

    [NonSerialized]
    private float targetWidth = 480f;

    [NonSerialized]
    private float targetHt = 300f;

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

    public virtual Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }

    public virtual void Start()
    {
        _base = ((MonoBehaviour)GetComponent(typeof(menu_base_script))) as menu_base_script;
        InitResources();
    }

    public virtual void InitResources()
    {
        // Back always returns to the shop-type menu here, regardless of preferences.
        _base.SetBackMenu(menu_control_script.WHICH_MENU_SHOPTYPE);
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
        // Same scaling as the other menus: for a 960-pixel-wide screen sdp is 0.5, and ht and wt
        // become design units.
        sdp = targetWidth / wt;
        currentH = (int)ht;
        currentW = (int)wt;
        ht *= sdp;
        wt *= sdp;
        int buyType = default(int);
        if (PlayerPrefs.HasKey("BUY_TYPE"))
            buyType = PlayerPrefs.GetInt("BUY_TYPE");
        // BUY_TYPE affects only the background here: 0 or a missing key gives gree_bg, anything
        // else sps_bg.
        if (buyType == 0)
            _base.bg_image = ((Texture)Resources.Load("menu/image/bi/bg/gree_bg"));
        else
            _base.bg_image = ((Texture)Resources.Load("menu/image/bi/bg/sps_bg"));
        // fixSDP may adjust width, height and ratio in place; the adjusted values drive every
        // position below.
        float[] sizes = new float[3] { wt, ht, sdp };
        _base.fixSDP(sizes);
        wt = sizes[0];
        ht = sizes[1];
        sdp = sizes[2];
        // Both items share this one selection box texture.
        Texture selBox = ((Texture)Resources.Load("menu/image/bi/sel/selmode_b1"));
        float x = wt / 2f - (float)_base.bg_image.width / 2f;
        _base.endY = (ht / 2f - (float)_base.bg_image.height / 2f) / sdp;
        _base.bg_image_rect = fixSize(x, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - _base.endY;
        int i = default(int);
        float topY = ht / 2f - (float)_base.bg_image.height / 2f + 2f;
        // Exactly two items; both are allocated before any field is set on them.
        menuN = 2;
        _base.menu_items = new DRAVATROMenuItem[menuN];
        i = 0;
        while (i < menuN)
        {
            _base.menu_items[i] = new DRAVATROMenuItem();
            i = checked(i + 1);
        }
        // Textures are language-specific, e.g. menu/image/<MENU_LANG>/itemsel/ch_on.
        _base.menu_items[0].onTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/"), rsrcfolder), "/ch_on")));
        _base.menu_items[0].offTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/"), rsrcfolder), "/ch_off")));
        _base.menu_items[0].isTextSelect = true;
        _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_ITEM_GAMETYPE;
        _base.menu_items[0].selBox = selBox;
        // Centred with gcenter(0) and placed 40 units below the background's top margin.
        _base.menu_items[0].onTexRect = fixSize(x + (float)gcenter(0), topY + 40f, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
        _base.menu_items[1].onTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/"), rsrcfolder), "/sp_on")));
        _base.menu_items[1].offTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/"), rsrcfolder), "/sp_off")));
        _base.menu_items[1].isTextSelect = true;
        _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_PRDUCTS_SP;
        _base.menu_items[1].selBox = selBox;
        // Placed exactly one item-0 height below the first; it reuses item 0's size and centring,
        // so both textures are assumed to be the same size.
        _base.menu_items[1].onTexRect = fixSize(x + (float)gcenter(0), topY + 40f + (float)_base.menu_items[0].onTex.height, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
        // Cleared before the base's InitResources, which runs after both items are complete;
        // isInit is set last.
        _base.menuPositionSet = false;
        _base.InitResources();
        _base.isInit = true;
    }

    /// <summary>
    /// Integer offset that centres item i inside the background: (background width / 2) - (texture
    /// width / 2).
    /// </summary>
    public virtual int gcenter(int i)
    {
        return checked(_base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2);
    }
}

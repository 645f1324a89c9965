/*
 * Builds the character info screen by writing layout data into the menu_base_script on the same
 * GameObject. It loads a background, works out a scale from the screen width, and fills
 * decal_items with images for the character, board, board level, win count and shot type. All
 * positions are written in a virtual space about 480 units wide, and fixSize turns each one into
 * screen pixels, so sdp must be set before any rectangle is built. Start calls InitResources,
 * which picks prepareHighRes or prepareLowRes by pixel width and adds two currency items read from
 * PlayerPrefs. It then calls the base script's InitResources and marks it initialised.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Only writes data into _base and draws nothing itself.
/// </summary>
[Serializable]
public class menu_chrinfo : MonoBehaviour
{
    /// <summary>
    /// Set in Start; InitResources and both layout methods write all their output through it.
    /// </summary>
    private menu_base_script _base;
    /// <summary>
    /// Virtual layout width; sdp maps the real screen width onto it.
    /// </summary>
    private float targetWidth = 480;
    /// <summary>
    /// Virtual height, used only to compute _base.moveUp.
    /// </summary>
    private float targetHt = 300;
    /// <summary>
    /// Virtual units per screen pixel; starts at 1, so fixSize changes nothing until InitResources
    /// sets it.
    /// </summary>
    private float sdp = 1;
    /// <summary>
    /// Pixel sizes saved before ht and wt are scaled; currentW picks the layout branch.
    /// </summary>
    private int currentH;
    private int currentW;
    /// <summary>
    /// Screen size in virtual units once InitResources has scaled it and passed it through fixSDP.
    /// </summary>
    private float ht;
    private float wt;

    /// <summary>
    /// Divides every value by sdp to turn virtual units into pixels; with sdp 0.5 (a 960-pixel-wide
    /// screen), (100, 20, 50, 10) becomes (200, 40, 100, 20).
    /// </summary>
    public virtual Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }

    /// <summary>
    /// Same conversion, but width and height are also halved while the position is not; with sdp
    /// 0.5, (100, 20, 50, 10) becomes (200, 40, 50, 10).
    /// </summary>
    public virtual Rect fixSizeSm(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp / 2, h / sdp / 2);
    }

    public virtual void Start()
    {
        // InitResources uses this component at once, so it must be on the same GameObject.
        _base = GetComponent(typeof(menu_base_script)) as menu_base_script;
        InitResources();
    }

    public virtual void InitResources()
    {
        // On iPhone the size comes from the base script instead of Screen.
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

        // Example: a 960-pixel-wide screen gives sdp 0.5, so wt becomes 480 and a 640-pixel height
        // becomes 320.
        sdp = targetWidth / wt;
        currentH = (int)ht;
        currentW = (int)wt;
        ht *= sdp;
        wt *= sdp;
        _base.bg_image = Resources.Load("menu/image/bi/bg/player") as Texture;
        // fixSDP gets the values in an array so it can rewrite them; they are read back as width,
        // height and scale, and all later code uses the results.
        float[] sizes = { wt, ht, sdp };
        _base.fixSDP(sizes);
        wt = sizes[0];
        ht = sizes[1];
        sdp = sizes[2];

        // Centres the background in virtual space; the texture size is halved with integer
        // division first. With wt 480 and a 400-wide background, center is 40.
        int top = (int)(ht / 2 - _base.bg_image.height / 2);
        float center = wt / 2 - _base.bg_image.width / 2;
        // endY is the centred top edge of the background, converted back to pixels.
        _base.endY = (ht / 2 - _base.bg_image.height / 2) / sdp;
        // The background rectangle starts with its top at y = ht, the bottom edge of the virtual
        // screen, not at the centred top.
        _base.bg_image_rect = fixSize(center, ht, _base.bg_image.width, _base.bg_image.height);
        // Example: with targetHt 300 and endY 100, moveUp is 200.
        _base.moveUp = targetHt - _base.endY;
        int i = 0;
        // Room for 27 decals; each layout method fills at most indices 0 to 12 and leaves the rest
        // null.
        int decalCount = 27;
        _base.decal_items = new DRAVATRODecalItem[decalCount];

        for (i = 0; i < decalCount; i++)
            _base.decal_items[i] = null;

        // Widths above LOW_RES_WIDTH get the layout scaled by 0.6; all others get the one scaled
        // by 0.85.
        if (currentW > menu_control_script.LOW_RES_WIDTH)
            prepareHighRes();
        else
            prepareLowRes();

        _base.menu_items = new DRAVATROMenuItem[2];
        // A missing key reads as 0, and any balance of zero or less is stored as the price -9999
        // instead of the real value.
        int moneyValue = PlayerPrefs.GetInt("PLAYER_MONEY", 0);
        _base.menu_items[0] = new DRAVATROMenuItem();
        _base.menu_items[0].price = moneyValue <= 0 ? -9999 : moneyValue;
        _base.menu_items[0].onTex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
        _base.menu_items[0].offTex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
        // Both currency items sit 140 units right of the background's left edge, 18 units apart
        // vertically.
        _base.menu_items[0].onTexRect = fixSize(center + 140, top + 2, 100, 10);
        _base.menu_items[0].priceLeftPad = 0;
        _base.menu_items[0].priceBottomPad = 10;
        // priceUnit tells the two items apart: 1 here and 0 for the coin item below.
        _base.menu_items[0].priceUnit = 1;
        _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
        _base.menu_items[0].tapExecute = true;
        int greeMoneyValue = PlayerPrefs.GetInt("GREE_COIN", 0);
        _base.menu_items[1] = new DRAVATROMenuItem();
        _base.menu_items[1].price = greeMoneyValue <= 0 ? -9999 : greeMoneyValue;
        _base.menu_items[1].onTex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
        _base.menu_items[1].offTex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
        _base.menu_items[1].onTexRect = fixSize(center + 140, top + 20, 100, 10);
        _base.menu_items[1].priceLeftPad = 0;
        _base.menu_items[1].priceBottomPad = 10;
        _base.menu_items[1].priceUnit = 0;
        _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
        _base.menu_items[1].tapExecute = true;
        // All flags and positions are set before _base.InitResources is called, and isInit is set
        // only after that call returns.
        _base.hideOkButton = true;
        _base.SetInfoForRes(true, true);
        _base.menuPositionSet = true;
        _base.InitResources();
        _base.isInit = true;
    }

    public virtual void prepareHighRes()
    {
        int i;
        i = default;
        int count = 0;
        // Recomputes the same top and center as InitResources from the already scaled wt and ht.
        int top = (int)(ht / 2 - _base.bg_image.height / 2);
        float center = wt / 2 - _base.bg_image.width / 2;
        string charSet = PlayerPrefs.GetString("CHAR_SET");
        _base.decal_items[count] = new DRAVATRODecalItem();
        // Slot 0 is the character image chosen by CHAR_SET, drawn at 60% size; if the key is
        // missing, GetString returns an empty suffix.
        _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/charsel/chi_0" + charSet + string.Empty) as Texture;
        _base.decal_items[count].rec = fixSize(center + 50, top + 45, _base.decal_items[count].tex.width * 0.6f, _base.decal_items[count].tex.height * 0.6f);
        count++;
        int BRD_type = 0;

        // Board type and level are stored as strings and parsed; each defaults to 0 when its key
        // is missing.
        if (PlayerPrefs.HasKey("BOARD_TYPE"))
            BRD_type = UnityBuiltins.parseInt(PlayerPrefs.GetString("BOARD_TYPE"));

        int BDLvl = 0;

        if (PlayerPrefs.HasKey("BDLVL_TYPE"))
            BDLvl = UnityBuiltins.parseInt(PlayerPrefs.GetString("BDLVL_TYPE"));

        // data_BRD_decal gets the index range count to count + 7, so the objects in slots 1 to 7
        // are created before the call.
        i = count;

        for (; i < count + 7; i++)
            _base.decal_items[i] = new DRAVATRODecalItem();

        {
            menu_function.data_BRD_decal(_base, BDLvl, BRD_type, top - 90, center + 20, count, count + 7, 0, -1, sdp);
        }
        count += 7;
        _base.decal_items[count] = new DRAVATRODecalItem();
        // Slot 8 is the board level image with file number BDLvl + 1, so level 0 loads bl1.
        _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/bl" + (BDLvl + 1) + string.Empty) as Texture;
        _base.decal_items[count].rec = fixSize(center + 50, top + 130, _base.decal_items[count].tex.width * 0.6f, _base.decal_items[count].tex.height * 0.6f);
        count++;
        int wins;
        float shiftX;
        // Level 0 shows no win badge; otherwise slots 9 to 11 hold the crashland badge and two
        // digits of the win count.
        if (BDLvl > 0)
        {
            // Example key: board type 2 at level 1 reads SHOP_BRD_LIMIT_02_01; a missing key means
            // 0 wins.
            wins = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_0" + BRD_type + "_0" + BDLvl, 0);
            int y = top + 145;
            shiftX = center + 25;
            _base.decal_items[count] = new DRAVATRODecalItem();
            _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/crashland") as Texture;
            _base.decal_items[count].rec = fixSize(shiftX + 30, y, _base.decal_items[count].tex.width * 0.35f, _base.decal_items[count].tex.height * 0.35f);
            count++;
            _base.decal_items[count] = new DRAVATRODecalItem();
            // Tens digit: 37 wins loads char_3 here and char_7 in the next slot, 10 units further
            // right.
            _base.decal_items[count].tex = Resources.Load("menu/image/bi/share/char_" + (wins / 10)) as Texture;
            _base.decal_items[count].rec = fixSize(shiftX + 80, y, _base.decal_items[count].tex.width * 0.75f, _base.decal_items[count].tex.height * 0.75f);
            count++;
            _base.decal_items[count] = new DRAVATRODecalItem();
            _base.decal_items[count].tex = Resources.Load("menu/image/bi/share/char_" + (wins % 10)) as Texture;
            _base.decal_items[count].rec = fixSize(shiftX + 90, y, _base.decal_items[count].tex.width * 0.75f, _base.decal_items[count].tex.height * 0.75f);
            count++;
        }

        int SHT_type = 0;

        if (PlayerPrefs.HasKey("SHOT_TYPE"))
            SHT_type = UnityBuiltins.parseInt(PlayerPrefs.GetString("SHOT_TYPE"));

        // The shot image takes the next free slot: 9 at level 0, otherwise 12.
        i = count;

        for (; i < count + 1; i++)
            _base.decal_items[i] = new DRAVATRODecalItem();

        int shotType = SHT_type;

        // Shot types 0, 1 and 2 each pick an image; any other value leaves the slot with no
        // texture and a default rectangle.
        if (shotType == 0)
        {
            _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/no_shot_data") as Texture;
            _base.decal_items[count].rec = fixSize(center + 50, top + 188, _base.decal_items[count].tex.width * 0.6f, _base.decal_items[count].tex.height * 0.6f);
        }
        else if (shotType == 1)
        {
            _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/bz_shot_data") as Texture;
            _base.decal_items[count].rec = fixSize(center + 50, top + 188, _base.decal_items[count].tex.width * 0.6f, _base.decal_items[count].tex.height * 0.6f);
        }
        else if (shotType == 2)
        {
            _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/ri_shot_data") as Texture;
            _base.decal_items[count].rec = fixSize(center + 50, top + 188, _base.decal_items[count].tex.width * 0.6f, _base.decal_items[count].tex.height * 0.6f);
        }

        count++;
    }

    /// <summary>
    /// Uses the same slot order as prepareHighRes, with images at 0.85 scale and shifted offsets:
    /// character at top + 40, board decals at top - 85 and center + 45, level image at center + 60.
    /// </summary>
    public virtual void prepareLowRes()
    {
        int i;
        i = default;
        int top = (int)(ht / 2 - _base.bg_image.height / 2);
        float center = wt / 2 - _base.bg_image.width / 2;
        int count = 0;
        float scale = 0.85f;
        float xPadforHighRes = 40;
        string charSet = PlayerPrefs.GetString("CHAR_SET");
        _base.decal_items[count] = new DRAVATRODecalItem();
        _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/charsel/chi_0" + charSet + string.Empty) as Texture;
        _base.decal_items[count].rec = fixSize(center + 50, top + 40, _base.decal_items[count].tex.width * scale, _base.decal_items[count].tex.height * scale);
        count++;
        int BRD_type = 0;

        if (PlayerPrefs.HasKey("BOARD_TYPE"))
            BRD_type = UnityBuiltins.parseInt(PlayerPrefs.GetString("BOARD_TYPE"));

        int BDLvl = 0;

        if (PlayerPrefs.HasKey("BDLVL_TYPE"))
            BDLvl = UnityBuiltins.parseInt(PlayerPrefs.GetString("BDLVL_TYPE"));

        i = count;

        for (; i < count + 7; i++)
            _base.decal_items[i] = new DRAVATRODecalItem();

        {
            menu_function.data_BRD_decal(_base, BDLvl, BRD_type, top - 85, center + 45, count, count + 7, 0, -1, sdp);
        }
        count += 7;
        _base.decal_items[count] = new DRAVATRODecalItem();
        _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/bl" + (BDLvl + 1) + string.Empty) as Texture;
        _base.decal_items[count].rec = fixSize(center + xPadforHighRes + 20, top + 130, _base.decal_items[count].tex.width * scale, _base.decal_items[count].tex.height * scale);
        // Badge size and offset depend on HighRes: 0.35 scale and 30 units right when it is set,
        // 0.5 and 15 otherwise; the digits keep their 0.75 scale.
        float scaleBadge = !menu_control_script.HighRes ? 0.5f : 0.35f;
        int shift = !menu_control_script.HighRes ? 15 : 30;
        count++;
        int wins;
        float shiftX;
        if (BDLvl > 0)
        {
            wins = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_0" + BRD_type + "_0" + BDLvl, 0);
            int y = top + 145;
            shiftX = center + 25;
            _base.decal_items[count] = new DRAVATRODecalItem();
            _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/crashland") as Texture;
            _base.decal_items[count].rec = fixSize(shiftX + shift, y, _base.decal_items[count].tex.width * scaleBadge, _base.decal_items[count].tex.height * scaleBadge);
            count++;
            _base.decal_items[count] = new DRAVATRODecalItem();
            _base.decal_items[count].tex = Resources.Load("menu/image/bi/share/char_" + (wins / 10)) as Texture;
            _base.decal_items[count].rec = fixSize(shiftX + 80, y, _base.decal_items[count].tex.width * 0.75f, _base.decal_items[count].tex.height * 0.75f);
            count++;
            _base.decal_items[count] = new DRAVATRODecalItem();
            _base.decal_items[count].tex = Resources.Load("menu/image/bi/share/char_" + (wins % 10)) as Texture;
            _base.decal_items[count].rec = fixSize(shiftX + 90, y, _base.decal_items[count].tex.width * 0.75f, _base.decal_items[count].tex.height * 0.75f);
            count++;
        }

        int SHT_type = 0;

        if (PlayerPrefs.HasKey("SHOT_TYPE"))
            SHT_type = UnityBuiltins.parseInt(PlayerPrefs.GetString("SHOT_TYPE"));

        i = count;

        for (; i < count + 1; i++)
            _base.decal_items[i] = new DRAVATRODecalItem();

        int shotType = SHT_type;

        // Same shot choice as in prepareHighRes, at 0.85 scale; unknown types again leave the slot
        // without a texture.
        if (shotType == 0)
        {
            _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/no_shot_data") as Texture;
            _base.decal_items[count].rec = fixSize(center + 50, top + 188, _base.decal_items[count].tex.width * scale, _base.decal_items[count].tex.height * scale);
        }
        else if (shotType == 1)
        {
            _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/bz_shot_data") as Texture;
            _base.decal_items[count].rec = fixSize(center + 50, top + 188, _base.decal_items[count].tex.width * scale, _base.decal_items[count].tex.height * scale);
        }
        else if (shotType == 2)
        {
            _base.decal_items[count].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/ri_shot_data") as Texture;
            _base.decal_items[count].rec = fixSize(center + 50, top + 188, _base.decal_items[count].tex.width * scale, _base.decal_items[count].tex.height * scale);
        }

        count++;
    }

    /// <summary>
    /// Returns the x offset inside the background that centres menu item i's onTex, using integer
    /// division; a 400-wide background and a 100-wide texture give 150.
    /// </summary>
    public virtual int gcenter(int i)
    {
        return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
    }

    public virtual void Main()
    {
    }
}

/// <summary>
/// One image on the menu: tex is drawn in rec, which this screen builds with fixSize. This screen
/// sets only tex and rec; selIX starts at -1 and lineBrHt at 15.
/// </summary>
[Serializable]
public class DRAVATRODecalItem
{
    public Texture tex;
    public Rect rec;
    public string call;
    public string[] labels;
    public int fontix;
    public int lineBrHt = 15;
    public int selIX = -1;
}

/// <summary>
/// One entry in _base.menu_items. This screen sets only the textures, onTexRect, the price fields,
/// gotomenu and tapExecute; every other field keeps its default, such as toggleState true,
/// infoJumpShop -1 and the obj3d offsets 20, 7 and 90.
/// </summary>
[Serializable]
public class DRAVATROMenuItem
{
    public Texture onTex;
    public Rect onTexRect;
    public Texture offTex;
    public Texture bgTex;
    public int cycle;
    public int cycleN;
    public Texture[] cycleTex;
    public Rect bgRect;
    public Texture selBox;
    public int ix;
    public string name = string.Empty;
    public Texture confirmString;
    public Texture infoString;
    public Texture infoBG;
    public string doFunction;
    public bool toggleState = true;
    public bool isLocked;
    public int lockedOffX;
    public int lockedOffY;
    public bool isCurrent;
    public bool isBroken;
    public int infoJumpShop = -1;
    public int infoJumpShopBuyType;
    public string SetPrefKey;
    public int SetPrefType;
    public int SetPrefInt;
    public string SetPrefString;
    public string SetPrefKeyOff;
    public int SetPrefTypeOff;
    public int SetPrefIntOff;
    public string SetPrefStringOff;
    public bool tapExecute;
    public bool isTextSelect;
    /// <summary>
    /// On this screen price holds a currency balance, or -9999 when that balance is zero or less.
    /// </summary>
    public int price;
    public int priceUnit;
    public int priceLeftPad;
    public int priceBottomPad;
    public GameObject obj3d;
    public bool obj3dselchange;
    public float obj3dback = 20;
    public float obj3ddown = 7;
    public float obj3droty = 90;
    public float obj3dleft;
    public int gotomenu;
}

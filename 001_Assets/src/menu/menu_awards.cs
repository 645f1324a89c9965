/*
 * Builds the awards screen on a shared menu_base_script. InitResources first grants any newly
 * earned awards from saved purchase and money values. It then sizes the layout for a 480-wide
 * virtual space, fills the base's five page tabs and 108 decals, and finally sets the base's ready
 * flags. Because awards are granted before the rows read them, an award earned just now already
 * shows as unlocked. ConfirmClosed saves data and may start the base's ClearSettings.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_awards : MonoBehaviour
{
    private menu_base_script _base;

    private float targetWidth;

    private float targetHt;

    private float sdp;

    private int currentH;

    private int currentW;

    private float ht;

    private float wt;

    public menu_awards()
    {
        targetWidth = 480f;
        targetHt = 300f;
        sdp = 1f;
    }

    public virtual Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }

    public virtual void Start()
    {
        _base = (menu_base_script)GetComponent(typeof(menu_base_script));
        InitResources();
    }

    public virtual void InitResources()
    {
        int i = 0;
        int j = 0;
        // Award 3,0 needs keys b, c and d set for colors 0 to 7 and key e for colors 0 to 6; the
        // first missing key ends the check.
        bool hasAllColors = true;
        for (i = 0; i < 8; i = checked(i + 1))
        {
            string key = "STORE_CCOL_0" + i + "_0b";
            if (PlayerPrefs.GetInt(key, 0) == 0)
            {
                hasAllColors = false;
                break;
            }
            key = "STORE_CCOL_0" + i + "_0c";
            if (PlayerPrefs.GetInt(key, 0) == 0)
            {
                hasAllColors = false;
                break;
            }
            key = "STORE_CCOL_0" + i + "_0d";
            if (PlayerPrefs.GetInt(key, 0) == 0)
            {
                hasAllColors = false;
                break;
            }
            if (i < 7)
            {
                key = "STORE_CCOL_0" + i + "_0e";
                if (PlayerPrefs.GetInt(key, 0) == 0)
                {
                    hasAllColors = false;
                    break;
                }
            }
        }
        if (hasAllColors)
        {
            putaward(3, 0);
        }
        bool hasAllBoards = true;
        for (i = 0; i < 3; i = checked(i + 1))
        {
            for (j = 1; j <= 2; j = checked(j + 1))
            {
                string boardKey = "SHOP_BRD_0" + i + "_0" + j;
                // Every board key for boards 0 to 2, variants 1 and 2, must hold exactly 2. The
                // break leaves only the inner loop, but the flag stays false.
                if (PlayerPrefs.GetInt(boardKey, 0) != 2)
                {
                    hasAllBoards = false;
                    break;
                }
            }
        }
        if (hasAllBoards)
        {
            putaward(3, 1);
        }
        int money = 0;
        if (PlayerPrefs.HasKey("PLAYER_MONEY"))
        {
            money = UnityScript.Lang.UnityBuiltins.parseInt(PlayerPrefs.GetInt("PLAYER_MONEY"));
        }
        // There are two money tiers: above 100000 grants 4,0, and above 999999 grants 4,1 as well.
        if (money > 100000)
        {
            putaward(4, 0);
        }
        if (money > 999999)
        {
            putaward(4, 1);
        }
        _base.SetBackMenu(menu_control_script.WHICH_MENU_OPTSOUND);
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
        sdp = targetWidth / wt;
        currentH = checked((int)ht);
        currentW = checked((int)wt);
        ht *= sdp;
        wt *= sdp;
        _base.bg_image = Resources.Load("menu/image/bi/bg/award_bg") as Texture;
        // fixSDP adjusts width, height and sdp through the array, so all three are read back.
        float[] sdpValues = new float[3] { wt, ht, sdp };
        _base.fixSDP(sdpValues);
        wt = sdpValues[0];
        ht = sdpValues[1];
        sdp = sdpValues[2];
        // bgX and bgY center the background in virtual units. The rect starts with its top at ht,
        // the bottom of the virtual screen, and endY is its resting y in pixels.
        float bgX = wt / 2f - _base.bg_image.width / 2;
        float bgY = ht / 2f - _base.bg_image.height / 2;
        _base.endY = (ht / 2f - _base.bg_image.height / 2) / sdp;
        _base.bg_image_rect = fixSize(bgX, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - _base.endY;
        Texture selBox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
        int pageCount = 5;
        float pageScale = 0.5f;
        _base.menu_items = new DRAVATROMenuItem[pageCount];
        for (i = 0; i < pageCount; i = checked(i + 1))
        {
            _base.menu_items[i] = new DRAVATROMenuItem();
        }
        for (i = 0; i < pageCount; i = checked(i + 1))
        {
            _base.menu_items[i].onTex = Resources.Load("menu/image/bi/awards/page" + i) as Texture;
            _base.menu_items[i].offTex = Resources.Load("menu/image/bi/awards/page" + i + "_off") as Texture;
            _base.menu_items[i].selBox = selBox;
            _base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_INFO;
            _base.menu_items[i].isTextSelect = false;
            // Tabs are half size, in a row starting at bgX + 10 with 5 units between them; with
            // 100-wide textures, tab 2 starts at bgX + 120.
            _base.menu_items[i].onTexRect = fixSize(bgX + 10f + (float)i * (_base.menu_items[i].onTex.width * pageScale + 5f), bgY + 3f, _base.menu_items[i].onTex.width * pageScale, _base.menu_items[i].onTex.height * pageScale);
        }
        int decalCount = 108;
        _base.decal_items = new DRAVATRODecalItem[decalCount];
        for (i = 0; i < decalCount; i = checked(i + 1))
        {
            _base.decal_items[i] = new DRAVATRODecalItem();
        }
        int awardPages = 5;
        int maxRows = 9;
        int decalIndex = 0;
        float iconScale = 0.6f;
        float descScale = 0.5f;
        // Pages 0 and 1 have 8 rows, pages 2 and 3 have 9, and page 4 has 2, for 36 in all. Each
        // row uses three decals, so exactly 108 are filled.
        for (i = 0; i < awardPages; i = checked(i + 1))
        {
            for (j = 0; j < maxRows; j = checked(j + 1))
            {
                int unlocked = PlayerPrefs.GetInt("AWARD_" + i + "_" + j, 0);
                if (i != 2 && i != 3 && j >= 8)
                {
                    break;
                }
                if (i == 4 && j >= 2)
                {
                    break;
                }
                _base.decal_items[decalIndex].tex = Resources.Load("menu/image/bi/awards/title_" + i + "_" + j) as Texture;
                // Rows are 24 units apart, starting 40 below the background top. The title sits at
                // bgX, the description at +90 and the status icon at +220.
                _base.decal_items[decalIndex].rec = fixSize(bgX, bgY + 40f + (float)checked(j * 24), (float)_base.decal_items[decalIndex].tex.width * iconScale, (float)_base.decal_items[decalIndex].tex.height * iconScale);
                // selIX tags every decal of a row with its page index.
                _base.decal_items[decalIndex].selIX = i;
                decalIndex = checked(decalIndex + 1);
                // Pages 1 and 2 use one shared description image per page instead of one per row.
                if (i == 1 || i == 2)
                {
                    _base.decal_items[decalIndex].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/awards/desc_" + i + "_x") as Texture;
                }
                else
                {
                    _base.decal_items[decalIndex].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/awards/desc_" + i + "_" + j) as Texture;
                }
                _base.decal_items[decalIndex].rec = fixSize(bgX + 90f, bgY + 40f + (float)checked(j * 24), (float)_base.decal_items[decalIndex].tex.width * descScale, (float)_base.decal_items[decalIndex].tex.height * descScale);
                _base.decal_items[decalIndex].selIX = i;
                decalIndex = checked(decalIndex + 1);
                // A stored AWARD value of 0 shows the locked icon; any other value shows the
                // current one.
                if (unlocked == 0)
                {
                    _base.decal_items[decalIndex].tex = (Texture)Resources.Load("menu/image/bi/sys/locked");
                }
                else
                {
                    _base.decal_items[decalIndex].tex = (Texture)Resources.Load("menu/image/bi/sys/current");
                }
                _base.decal_items[decalIndex].rec = fixSize(bgX + 220f, bgY + 40f + (float)checked(j * 24), (float)_base.decal_items[decalIndex].tex.width * iconScale, (float)_base.decal_items[decalIndex].tex.height * iconScale);
                _base.decal_items[decalIndex].selIX = i;
                decalIndex = checked(decalIndex + 1);
            }
        }
        // The flags and the base's InitResources come only after menu_items and decal_items are
        // filled.
        _base.menuPositionSet = true;
        _base.InitResources();
        _base.isInit = true;
        _base.startopenmenu = 0;
    }

    public virtual void ConfirmClosed(int ret)
    {
        // Data is saved on every close; ClearSettings runs only when ret is 1.
        menu_function.gree_save_data();
        if (ret == 1)
        {
            _base.StartCoroutine_Auto(_base.ClearSettings());
        }
    }

    /// <summary>
    /// Grants an award once. Only while AWARD_i_j is below 1 is it stored as 1 and the matching
    /// OpenFeint achievement unlocked, so repeat calls on later visits do nothing.
    /// </summary>
    private void putaward(int i, int j)
    {
        if (PlayerPrefs.GetInt("AWARD_" + i + "_" + j, 0) < 1)
        {
            PlayerPrefs.SetInt("AWARD_" + i + "_" + j, 1);
            OpenFeint.UnlockAchievement(AwardManager.GetOFAcheivementID(i, j));
        }
    }

    /// <summary>
    /// Integer x offset, in texture pixels, that centers tab i over the background; a 400-wide
    /// background and a 100-wide tab give 150.
    /// </summary>
    public virtual int gcenter(int i)
    {
        return checked(_base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2);
    }
}

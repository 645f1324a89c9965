/*
 * Builds the screen shown before a stage, for the stage index stored under STAGE_SET. Start finds
 * the menu_base_script on the same object, and InitResources fills it with a background, three
 * menu entries and twelve decals, then lets the base finish its own setup.
 * PlayerDataClass.getWTStageData, keyed by CLASS_TYPE, WHICH_WT and the stage, supplies the game
 * type, course, rules and qualifying value, and the course code and mode number are written back
 * as GAME_COURSE and GAME_MODE. Layout is computed in a 480-wide design space and turned into
 * pixels by fixSize and fixSizeSm. backStage and nextStage move STAGE_SET by one and request the
 * game-entry menu.
 */
using System;
using Boo.Lang.PatternMatching;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable()]
public class menu_gmentry : MonoBehaviour
{
    /// <summary>
    /// Shared menu component on the same GameObject; all items, decals and layout values are
    /// written into it, so it must be fetched in Start before InitResources runs.
    /// </summary>
    private menu_base_script _base;
    /// <summary>
    /// Converts a rectangle from design units to pixels by dividing every value by sdp; with sdp
    /// 0.5 (a 960-pixel-wide screen), x = 100 becomes 200.
    /// </summary>
    public virtual UnityEngine.Rect fixSize(float x, float y, float w, float h)
    {
        return new UnityEngine.Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }

    /// <summary>
    /// Same conversion as fixSize, but width and height are also halved while the position is not;
    /// the rule textures passed at 1.25 scale are therefore drawn at 0.625 of their design size.
    /// </summary>
    public virtual UnityEngine.Rect fixSizeSm(float x, float y, float w, float h)
    {
        return new UnityEngine.Rect(x / sdp, y / sdp, w / sdp / 2, h / sdp / 2);
    }

    /// <summary>
    /// Design space is 480 by 300; sdp starts at 1 so fixSize leaves values unchanged until
    /// InitResources computes the real ratio.
    /// </summary>
    public menu_gmentry() : base()
    {
        targetWidth = 480;
        targetHt = 300;
        sdp = 1;
    }

    private float targetWidth;
    private float targetHt;
    /// <summary>
    /// Ratio of design width to screen width; dividing by it maps design units back to pixels.
    /// </summary>
    private float sdp;
    /// <summary>
    /// Raw screen size in pixels, taken before ht and wt are scaled into design units.
    /// </summary>
    private int currentH;
    private int currentW;
    private float ht;
    private float wt;
    public virtual void Start()
    {
        _base = (menu_base_script)GetComponent(typeof(menu_base_script));
        InitResources();
    }

    /// <summary>
    /// Order matters: the ratio must exist before any fixSize call, the stage data decides the
    /// mode, entries and decals, and the base's own InitResources is called only after everything
    /// it reads has been filled.
    /// </summary>
    public virtual void InitResources()
    {
        _base.SetBackMenu(menu_control_script.WHICH_MENU_MAIN);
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

        // Example: a 960x640 screen gives sdp = 0.5, so wt becomes 480 and ht 320 in design units.
        sdp = targetWidth / wt;
        currentH = (int)ht;
        currentW = (int)wt;
        ht *= sdp;
        wt *= sdp;
        int stage = 0;
        // With no stored stage the base is asked to go back, but the method still runs to the end
        // using stage 0.
        if (PlayerPrefs.HasKey("STAGE_SET"))
        {
            stage = UnityBuiltins.parseInt(PlayerPrefs.GetString("STAGE_SET"));
        }
        else
        {
            _base.GoBackMenu();
        }

        // stage is zero-based; stageNumber is the one-based number drawn on screen.
        int stageNumber = stage + 1;
        int passStage = PlayerPrefs.GetInt("PASS_STAGE", 0);
        // PASS_STAGE is raised to the stage being shown, so the next-arrow check and nextStage
        // always treat at least this stage as reached.
        if (stage > passStage)
        {
            PlayerPrefs.SetInt("PASS_STAGE", stage);
        }

        int whichWt = 0;
        if (PlayerPrefs.HasKey("WHICH_WT"))
        {
            whichWt = UnityBuiltins.parseInt(PlayerPrefs.GetString("WHICH_WT"));
        }

        int classType = 0;
        string classTypeText = PlayerPrefs.GetString("CLASS_TYPE");
        // A missing or empty CLASS_TYPE leaves classType at 0.
        if (!string.IsNullOrEmpty(classTypeText) && classTypeText.Length > 0)
        {
            classType = UnityBuiltins.parseInt(classTypeText);
        }

        PlayerDataClass.WTSTAGE wTStageData = PlayerDataClass.getWTStageData(classType, whichWt, stage);
        int gameMode = 0;
        string text = "eb";
        string mapCode = GameSystem.GetMapCode(wTStageData.map);
        PlayerPrefs.SetString("GAME_COURSE", mapCode);
        int gameType = wTStageData.game;
        // Maps the stage's game type to a stored mode number and a two-letter code that picks the
        // description texture: 0 gives 3 and eb, 1 gives 1 and sr, 2 gives 2 and bb, 3 gives 4 and
        // tm; any other type keeps mode 0 and eb.
        if (gameType == 0)
        {
            gameMode = 3;
            text = "eb";
        }
        else
        {
            if (gameType == 1)
            {
                gameMode = 1;
                text = "sr";
            }
            else
            {
                if (gameType == 2)
                {
                    gameMode = 2;
                    text = "bb";
                }
                else
                {
                    if (gameType == 3)
                    {
                        gameMode = 4;
                        text = "tm";
                    }
                }
            }
        }

        // The mode is stored as a string, so game type 3 stores "4".
        PlayerPrefs.SetString("GAME_MODE", RuntimeServices.op_Addition(string.Empty, gameMode));
        _base.bg_image = (Texture)Resources.Load("menu/image/bi/bg_gm_entry");
        // fixSDP receives the three values through an array and may change them, so all three are
        // read back before any layout is computed.
        var arguments = new float[] { wt, ht, sdp };
        _base.fixSDP(arguments);
        wt = arguments[0];
        ht = arguments[1];
        sdp = arguments[2];
        // x centers the background horizontally in design units; the background rect is placed
        // with its top at y = ht, and endY (in pixels) and moveUp are stored on the base.
        float x = (wt / 2) - (_base.bg_image.width / 2);
        _base.endY = (ht / 2 - _base.bg_image.height / 2) / sdp;
        _base.bg_image_rect = fixSize(x, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - _base.endY;
        Texture texture = (Texture)Resources.Load("menu/image/bi/sel/selmode_b1");
        int index;
        // Three entries: character edit, shot/board selection, and a last entry that either starts
        // the game or opens the full-version menu.
        _base.menu_items = new DRAVATROMenuItem[3];
        for (index = 0; index < 3; index = index + 1) _base.menu_items[index] = new DRAVATROMenuItem();
        _base.menu_items[0].onTex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/chen_on"));
        _base.menu_items[0].offTex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/chen_off"));
        _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_CHAREDIT;
        _base.menu_items[0].selBox = texture;
        _base.menu_items[0].isTextSelect = true;
        _base.menu_items[1].onTex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/sbc_on"));
        _base.menu_items[1].offTex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/sbc_off"));
        _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SHOTBOARDSEL;
        _base.menu_items[1].selBox = texture;
        _base.menu_items[1].isTextSelect = true;
        // In a trial build, from stage index 3 onward the last entry leads to the full-version
        // menu with the trial description instead of starting the game.
        if (menu_control_script._TRIAL_ == 1 && stage >= 3)
        {
            _base.menu_items[2].onTex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/full_on"));
            _base.menu_items[2].offTex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/full_off"));
            _base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_FULLVERSION;
            _base.menu_items[2].infoString = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/desc_trial"));
            _base.menu_items[2].selBox = texture;
            _base.menu_items[2].isTextSelect = true;
        }
        else
        {
            _base.menu_items[2].onTex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/start_on"));
            _base.menu_items[2].offTex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/start_off"));
            _base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_GAME;
            _base.menu_items[2].selBox = texture;
            // The description texture name ends in the mode code, so game type 1 loads desc_sr.
            _base.menu_items[2].infoString = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/gmentry/desc_"), text));
            _base.menu_items[2].isTextSelect = true;
        }

        float y = (ht / 2 - _base.bg_image.height / 2) + 2;
        _base.menuPositionSet = false;
        _base.menuPositionTop = (int)(y + 50);
        _base.menuSpacing = 2;
        // Twelve decal slots: 0 grade, 1 and 2 stage digits, 3 course name, 4 to 9 rules or
        // qualifying value, 10 and 11 the back and next arrows.
        int _items = 12;
        _base.decal_items = new DRAVATRODecalItem[_items];
        for (index = 0; index < _items; index = index + 1) _base.decal_items[index] = new DRAVATRODecalItem();
        string grade = "c";
        // The grade letter comes from CLASS_TYPE: "0" gives a, "1" gives b, anything else or an
        // absent key gives c.
        if (PlayerPrefs.HasKey("CLASS_TYPE"))
        {
            string classTypeValue = PlayerPrefs.GetString("CLASS_TYPE");
            if (classTypeValue == "0") grade = "a";
            if (classTypeValue == "1") grade = "b";
        }

        float decalTop = (ht / 2 - _base.bg_image.height / 2) + 5;
        _base.decal_items[0].tex = (Texture)Resources.Load(RuntimeServices.op_Addition("menu/image/bi/share/grade_", grade));
        _base.decal_items[0].rec = fixSize(x + 65, decalTop + 6, _base.decal_items[0].tex.width, _base.decal_items[0].tex.height);
        // A two-digit stage number uses two digit textures: stage 12 loads char_1 and char_2, the
        // second placed one digit width to the right, both sized from decal 1. A one-digit number
        // sets slot 2 to null, so decal_items can hold a null entry.
        if (stageNumber >= 10)
        {
            int tens = (int)(stageNumber / 10);
            _base.decal_items[1].tex = (Texture)Resources.Load(RuntimeServices.op_Addition("menu/image/bi/share/char_", tens));
            _base.decal_items[2].tex = (Texture)Resources.Load(RuntimeServices.op_Addition("menu/image/bi/share/char_", stageNumber % 10));
            _base.decal_items[1].rec = fixSize(x + 65, (decalTop + 22), _base.decal_items[1].tex.width, _base.decal_items[1].tex.height);
            _base.decal_items[2].rec = fixSize(x + 65 + _base.decal_items[1].tex.width, (decalTop + 22), _base.decal_items[1].tex.width, _base.decal_items[1].tex.height);
        }
        else
        {
            _base.decal_items[1].tex = (Texture)Resources.Load(RuntimeServices.op_Addition("menu/image/bi/share/char_", stageNumber));
            _base.decal_items[1].rec = fixSize(x + 65, (decalTop + 22), _base.decal_items[1].tex.width, _base.decal_items[1].tex.height);
            _base.decal_items[2] = null;
        }

        _base.decal_items[3].tex = (Texture)Resources.Load(RuntimeServices.op_Addition("menu/image/bi/coursen/", mapCode));
        _base.decal_items[3].rec = fixSize(x + 90, decalTop + 15, _base.decal_items[3].tex.width, _base.decal_items[3].tex.height);
        float ruleOffsetY = 195;
        int ruleOffsetX = 185;
        float ruleScale = 1.25f;
        // Game type 0 shows the item and shot rules, each followed by an o or x mark, then the
        // qualifying label and a rank image chosen by cond; each mark is offset by half the scaled
        // label width because fixSizeSm draws at half size. Types outside 0 to 3 leave slots 4 to
        // 9 without textures.
        int ruleGameType = wTStageData.game;
        if (ruleGameType == 0)
        {
            _base.decal_items[4].tex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/share/itemrule"));
            _base.decal_items[4].rec = fixSizeSm(x + ruleOffsetX, decalTop + ruleOffsetY, _base.decal_items[4].tex.width * ruleScale, _base.decal_items[4].tex.height * ruleScale);
            if (wTStageData.item == 1) _base.decal_items[5].tex = (Texture)Resources.Load("menu/image/bi/share/ruleo");
            else _base.decal_items[5].tex = (Texture)Resources.Load("menu/image/bi/share/rulex");
            _base.decal_items[5].rec = fixSizeSm(x + ruleOffsetX + _base.decal_items[4].tex.width / 2 * ruleScale, decalTop + ruleOffsetY, _base.decal_items[5].tex.width * ruleScale, _base.decal_items[5].tex.height * ruleScale);
            _base.decal_items[6].tex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/share/shotrule"));
            _base.decal_items[6].rec = fixSizeSm(x + ruleOffsetX, decalTop + (ruleOffsetY + 10), _base.decal_items[6].tex.width * ruleScale, _base.decal_items[6].tex.height * ruleScale);
            if (wTStageData.shot == 1) _base.decal_items[7].tex = (Texture)Resources.Load("menu/image/bi/share/ruleo");
            else _base.decal_items[7].tex = (Texture)Resources.Load("menu/image/bi/share/rulex");
            _base.decal_items[7].rec = fixSizeSm(x + ruleOffsetX + _base.decal_items[6].tex.width / 2 * ruleScale, decalTop + (ruleOffsetY + 10), _base.decal_items[7].tex.width * ruleScale, _base.decal_items[7].tex.height * ruleScale);
            _base.decal_items[8].tex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/share/qualify"));
            _base.decal_items[8].rec = fixSizeSm(x + ruleOffsetX, decalTop + (ruleOffsetY + 25), _base.decal_items[8].tex.width * ruleScale, _base.decal_items[8].tex.height * ruleScale);
            _base.decal_items[9].tex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/share/rank"), wTStageData.cond));
            _base.decal_items[9].rec = fixSizeSm(x + ruleOffsetX, decalTop + (ruleOffsetY + 35), _base.decal_items[9].tex.width * ruleScale, _base.decal_items[9].tex.height * ruleScale);
            // selIX 2 is set on all six rule decals, in this branch and the next.
            for (index = 4; index < 10; index = index + 1) _base.decal_items[index].selIX = 2;
        }
        else
        {
            // The qualifying value is drawn as exactly four digits, least significant first,
            // moving left from x + 225 by 0.75 of each digit width; cond 56 shows as 0056, and
            // digits beyond the fourth are not drawn.
            if (ruleGameType == 1 || ruleGameType == 2 || ruleGameType == 3)
            {
                _base.decal_items[4].tex = (Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/", menu_control_script.MENU_LANG), "/share/qualify"));
                _base.decal_items[4].rec = fixSizeSm(x + ruleOffsetX, (decalTop + ruleOffsetY), (_base.decal_items[4].tex.width * ruleScale), (_base.decal_items[4].tex.height * ruleScale));
                int cond = wTStageData.cond;
                int digitX = (int)(x + 225);
                int digit;
                for (digit = 5; digit < 9; digit = digit + 1)
                {
                    _base.decal_items[digit].tex = (Texture)Resources.Load(RuntimeServices.op_Addition("menu/image/bi/share/char_", cond % 10));
                    _base.decal_items[digit].rec = fixSize(digitX, decalTop + (ruleOffsetY + 15), _base.decal_items[digit].tex.width * 0.75f, _base.decal_items[digit].tex.height * 0.75f);
                    cond = cond / 10;
                    digitX = (int)(digitX - (_base.decal_items[digit].tex.width * 0.75f));
                }

                // Slot 9 shows the char_10 texture one scaled width to the right of the units
                // digit.
                _base.decal_items[9].tex = (Texture)Resources.Load("menu/image/bi/share/char_10");
                _base.decal_items[9].rec = fixSize(x + 225 + _base.decal_items[9].tex.width * 0.75f, decalTop + (ruleOffsetY + 15), _base.decal_items[9].tex.width * 0.75f, _base.decal_items[9].tex.height * 0.75f);
                for (index = 4; index < 10; index = index + 1) _base.decal_items[index].selIX = 2;
            }
        }

        // The back arrow uses its off texture at stage 0, and the next arrow is lit only while
        // stage is below PASS_STAGE, matching the bounds that backStage and nextStage check.
        if (stage == 0) _base.decal_items[10].tex = (Texture)Resources.Load("menu/image/bi/sys/golt_off");
        else _base.decal_items[10].tex = (Texture)Resources.Load("menu/image/bi/sys/golt");
        _base.decal_items[10].rec = fixSize(x + 195, (decalTop + 9), 24, 24);
        if (stage < passStage) _base.decal_items[11].tex = (Texture)Resources.Load("menu/image/bi/sys/gort");
        else _base.decal_items[11].tex = (Texture)Resources.Load("menu/image/bi/sys/gort_off");
        _base.decal_items[11].rec = fixSize(x + 225, (decalTop + 9), 24, 24);
        // call holds the names of the stage-step methods of this component.
        _base.decal_items[10].call = "backStage";
        _base.decal_items[11].call = "nextStage";
        _base.startopenselect = 2;
        _base.showCharStatButton = true;
        _base.SetInfoForRes2(true);
        _base.infoBottomPad = 75;
        // The base's setup runs last, after every entry and decal exists, and isInit is set only
        // once it returns.
        _base.InitResources();
        _base.isInit = true;
    }

    /// <summary>
    /// Reads the zero-based stage from STAGE_SET (0 when absent); above 0 it stores one less and
    /// requests the game-entry menu, and at 0 it does nothing.
    /// </summary>
    public virtual void backStage()
    {
        int i = 0;
        if (PlayerPrefs.HasKey("STAGE_SET"))
        {
            i = UnityBuiltins.parseInt(PlayerPrefs.GetString("STAGE_SET"));
        }

        if (i > 0)
        {
            PlayerPrefs.SetString("STAGE_SET", RuntimeServices.op_Addition(string.Empty, i - 1));
            _base.goToMenu(menu_control_script.WHICH_MENU_GAME_ENTRY);
        }
    }

    /// <summary>
    /// Steps forward only while the stage is below PASS_STAGE, so the player can go no further than
    /// the highest recorded stage; with PASS_STAGE 4 and stage 4 nothing happens.
    /// </summary>
    public virtual void nextStage()
    {
        int i = 0;
        if (PlayerPrefs.HasKey("STAGE_SET"))
        {
            i = UnityBuiltins.parseInt(PlayerPrefs.GetString("STAGE_SET"));
        }

        if (i < PlayerPrefs.GetInt("PASS_STAGE", 0))
        {
            PlayerPrefs.SetString("STAGE_SET", RuntimeServices.op_Addition(string.Empty, i + 1));
            _base.goToMenu(menu_control_script.WHICH_MENU_GAME_ENTRY);
        }
    }

    /// <summary>
    /// Integer x offset that centers item i's on-texture inside the background: a 400-wide
    /// background and a 100-wide texture give 200 - 50 = 150.
    /// </summary>
    public virtual int gcenter(int i)
    {
        return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
    }

    public virtual void Main()
    {
    }
}

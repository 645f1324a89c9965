/*
 * Draws the in-race HUD as atlas sprites through a SpriteManager on the same object, using game
 * state read from the GameDefine component on the "level" object. InitResources lays every element
 * out in a virtual space 480 units wide, converts to screen pixels through sdp, and parks most
 * sprites hidden. LateUpdate then runs once a frame and, depending on the game mode, moves the
 * rank faces, item and shot icons, CP gauge, countdown, timer, help banner, touch pads and
 * joystick overlays. Each element's shown frame is cached in a cur* field (-1 meaning hidden), so
 * setters return early and atlas UVs are rewritten only on a change. Awake must run before
 * InitResources, and InitResources before LateUpdate touches any sprite; Refresh rebuilds the
 * SpriteManager and reruns InitResources, while Clean tears it down once the commendation status
 * is reached.
 */
using UnityEngine;using UnityScript.Lang;using System.Collections;[System.Serializable()]
public class SpriteOverlay : MonoBehaviour
{
    /// <summary>
    /// Frame delta captured at the start of each active LateUpdate; startGUI uses it to age the
    /// countdown.
    /// </summary>
    private float ELAPSED_TIME;
    private SpriteManager spriteManager;
    private GameObject gameLevel;
    private GameDefine GAME;
    public int currentH;
    public int currentW;
    /// <summary>
    /// Margins are in the 480-wide virtual space and are divided by sdp only when sprites are
    /// placed.
    /// </summary>
    public int topMargin = 5;
    public int leftMargin = 5;
    /// <summary>
    /// Extra horizontal gap between the item icon and the shot icon.
    /// </summary>
    public int shoftLeftMargin = 5;
    public int rightMargin = 5;
    public int numberMargin = 2;
    public int bottomMargin = 3;
    public int SCORE_PLACES = 7;
    /// <summary>
    /// Material given to every replacement SpriteManager created by Clean and Refresh.
    /// </summary>
    public Material matl;
    /// <summary>
    /// Either -1 or a random item frame from 0 to 8; UpdateItem toggles it every frame while the
    /// held item is ITEM_RANDOM.
    /// </summary>
    private int lastRandom = -1;
    /// <summary>
    /// rbix is the rainbow frame index (0 to 5) while the gauge is full, and -1 while the gauge
    /// shows its normal colour. targetWidth is the virtual screen width from which sdp is derived.
    /// </summary>
    private int rbix = -1;private float targetWidth = 480;
    private float targetHt = 300;
    /// <summary>
    /// Virtual-to-screen divisor, set to targetWidth / Screen.width; a virtual length divided by
    /// sdp gives screen pixels. For a 960-pixel-wide screen sdp is 0.5, so 30 virtual units become
    /// 60 pixels.
    /// </summary>
    public float sdp = 1f;
    private Sprite itemObject;
    private Sprite shotObject;
    private Sprite shotLevel;
    private Sprite itemInfo;
    /// <summary>
    /// One face per player slot; in boss battle mode, slot 1 is overwritten with the boss face.
    /// </summary>
    private Sprite[] rkFace;
    private Sprite[] rkHoop;
    private Sprite gaugeBar;
    private Sprite joystickRect;
    private Sprite hlpRect;
    private Sprite cdRect;
    private Sprite joystickPush;
    private Sprite touchButton;
    private Sprite[] timeClock;
    private Sprite[] gameButtons;
    private Sprite[] lapDisplay;
    private Sprite lapName;
    private Sprite[] vTouchPad;
    private Sprite vTouchWord;
    private Sprite vTouchNumber;
    private Sprite directHelp;
    /// <summary>
    /// Its alpha climbs from 0 to 1 and wraps, driving both the fade and the sideways slide of the
    /// direction arrow.
    /// </summary>
    private Color directHelpColor;
    /// <summary>
    /// Set by showDirectHelp and cleared at the end of every LateUpdate, so the arrow stays up only
    /// while showDirectHelp is called every frame.
    /// </summary>
    private bool directHelpSet;
    private bool isInit;
    /// <summary>
    /// Virtual position of the gauge bar's left edge, computed once in InitResources.
    /// </summary>
    private float gaugeX;
    private float gaugeY;
    private bool[] hoopHit;
    private float slide_left;
    private float slide_len = 1;
    /// <summary>
    /// Help banner state machine: hlp_stat 0 is idle, 1 slides in, 2 blinks, 3 holds and 4 slides
    /// out. hlp_cnt counts frames within the current stage.
    /// </summary>
    private int hlp_stat;
    private int hlp_cnt;
    private int hlp_msg;
    /// <summary>
    /// Virtual x of the help banner's left edge; it starts off-screen at -100.
    /// </summary>
    private float hlp_x;
    private bool hlp_show;
    /// <summary>
    /// Banner width in atlas pixels: 128 for messages below 8 and 256 for messages 8 and above.
    /// </summary>
    private float hlp_w;
    /// <summary>
    /// Side length of the on-screen joystick in virtual units.
    /// </summary>
    private float stickW = 80;
    /// <summary>
    /// Currently drawn gauge width in screen units; it grows toward the target by one unit per
    /// frame.
    /// </summary>
    private float gaugeWidth;
    /// <summary>
    /// Touch areas in screen pixels. The joystick code converts stickRect with ht - y - stickW
    /// before placing the sprite, which shows that these rects count y from the edge opposite to
    /// the one sprite offsets use.
    /// </summary>
    public Rect dashBox;
    public Rect stickRect;
    public Rect boxA;
    public Rect boxB;
    public Rect boxX;
    public Rect boxY;
    public Rect pauseButton;
    /// <summary>
    /// Rank face size in virtual units: 16 normally and 24 when menu_control_script.HighRes is
    /// false.
    /// </summary>
    private float faceSize = 16;
    private bool highRes = true;
    /// <summary>
    /// Virtual screen size after InitResources: wt is always 480, and ht is the screen height
    /// scaled by the same sdp.
    /// </summary>
    private float wt;
    private float ht;
    /// <summary>
    /// Cleared while Refresh or Clean replaces the SpriteManager, so LateUpdate does not touch
    /// sprites that are being destroyed.
    /// </summary>
    private bool isActive = true;
    /// <summary>
    /// Frame counter used only for the blink cadence of the dash and combo buttons.
    /// </summary>
    private int simplect;
    /// <summary>
    /// The cur* fields hold the frame each sprite currently shows, with -1 meaning hidden; the
    /// setters compare against them to skip redundant UV uploads.
    /// </summary>
    private int curShot = -1;
    private int curShotLvl = -1;
    private int curItem = -1;
    private int curItemInfo = -1;
    private bool gaugeVisible;
    private int curTouch = -1;
    private int curDirectHelp = -1;
    private int[] curHoop;
    private int curHelp = -1;
    private int curCd = -1;
    private int curGameButton = -1;
    private int curJoystickPush = -1;
    /// <summary>
    /// Last position the joystick sprite was drawn at; it is set to -99999 while the sprite is
    /// parked off-screen, which forces a redraw when the sprite returns.
    /// </summary>
    private Rect curStickRect;
    private int[] curTimeClock;
    private int curLap = -1;
    private int[] curVTouchPad;
    private int curVTouchWord = -1;
    private int curVTouchNumber = -1;
    private bool curTouchShow;
    /// <summary>
    /// Seconds the GO banner has been shown; the banner is removed after 1.5 s.
    /// </summary>
    private float goAge;
    /// <summary>
    /// Countdown state: 0 is none, 1 to 3 are the digits and 4 is GO.
    /// </summary>
    private int countDownNum;
    /// <summary>
    /// Seconds since countDownNum last changed; startGUI sets it to 1001 once the zoom-in has
    /// settled, so the settled layout is applied only once.
    /// </summary>
    private float countDownNumAge;
    public virtual void Awake()
    {spriteManager = ((SpriteManager)GetComponent(typeof(SpriteManager)) as SpriteManager);
        gameLevel = GameObject.Find("level");
        GAME = ((GameDefine)gameLevel.GetComponent("GameDefine") as GameDefine);
        faceSize = 16;
        // Low-resolution mode draws the rank faces larger.
        if (!menu_control_script.HighRes) faceSize = 24;
        gaugeWidth = 0f;
    }
    /// <summary>
    /// Creates a sprite from a virtual position and size plus an atlas rectangle whose top-left
    /// corner is (uvX, uvY). The atlas y handed to AddSprite is the rectangle's lower edge (uvY +
    /// height), the same convention every RePositionUVs call in this class uses. For example,
    /// makeSprite(..., 16, 16, 0, 240) takes the atlas cell whose lower edge is at y 256. The size
    /// is converted to screen units before the call, so SetSpriteOffset receives the size in the
    /// units it expects.
    /// </summary>
    public virtual Sprite makeSprite(float offX, float offY, float sizeW, float sizeH, float uvX, float uvY)
    {
        float _sizeW = sizeW;
        float _sizeH = sizeH;
        sizeW = sizeW / sdp;
        sizeH = sizeH / sdp;
        Sprite r = spriteManager.AddSprite(gameLevel, sizeW / 32f, sizeH / 32f, (int)uvX, (int)(uvY + _sizeH), (int)_sizeW, (int)_sizeH, false);
        SetSpriteOffset(r, offX, offY, sizeW, sizeH);
        return r;
    }
    /// <summary>
    /// The offset arrives in virtual units and the size already in screen units, which is why
    /// callers pass size / sdp. The method stores the sprite's centre: the offset divided by sdp,
    /// plus half the size, scaled by PXRATIO and shifted by the manager's guiTOP and guiRIGHT. With
    /// sdp 0.5, offX 30 and sizeW 60, the centre x before scaling is 60 + 30 = 90.
    /// </summary>
    public virtual void SetSpriteOffset(Sprite sprite, float offX, float offY, float sizeW, float sizeH)
    {
        offX = offX / sdp;
        offY = offY / sdp;
        sprite.offset.x = offX;
        sprite.offset.y = offY;
        sprite.offset.z = 0;
        sprite.offset.x = sprite.offset.x + sizeW / 2;
        sprite.offset.y = sprite.offset.y + sizeH / 2;
        sprite.offset.x = sprite.offset.x * SpriteManager.PXRATIO;
        sprite.offset.y = sprite.offset.y * SpriteManager.PXRATIO;
        sprite.offset.y = sprite.offset.y - spriteManager.guiTOP;
        sprite.offset.x = sprite.offset.x - spriteManager.guiRIGHT;
        sprite.SetSizeXY(sizeW / 32f, sizeH / 32f);
    }
    /// <summary>
    /// Builds every HUD sprite. Elements that start hidden get a cur* value of -1, so the first
    /// setter call always uploads UVs. Screen dimensions are read once here, so a resolution change
    /// is only picked up when Refresh reruns this method.
    /// </summary>
    public virtual void InitResources()
    {
        wt = Screen.width;
        ht = Screen.height;
        // For a 960x600 screen, sdp is 0.5, which gives wt 480 and ht 300 in virtual units.
        sdp = targetWidth / wt;
        currentW = (int)wt;
        currentH = (int)ht;
        ht = ht * sdp;
        wt = wt * sdp;
        int i;
        int j;
        int k;
        itemObject = this.makeSprite(leftMargin + 13, ht - 16 - topMargin - 13, 16, 16, 0, 240f);
        this.HideSprite(itemObject);
        curItem = -1;
        itemInfo = this.makeSprite(leftMargin + 32 - 8, ht - 32 - 8, 8, 8, 48, 96);
        this.HideSprite(itemInfo);
        curItemInfo = -1;
        shotObject = this.makeSprite(leftMargin + 32 + shoftLeftMargin + 13, ht - 16 - topMargin - 13, 16, 16, 128, 128f);
        this.HideSprite(shotObject);
        curShot = -1;
        curShotLvl = -1;
        shotLevel = this.makeSprite(leftMargin + 32 + shoftLeftMargin + 30, ht - 32 - topMargin - 8, 16, 32, 128, 144);
        this.HideSprite(shotLevel);
        gaugeX = wt / 2 - 32 - wt / 4 + 12;
        gaugeY = ht - topMargin - 12;
        gaugeBar = this.makeSprite(gaugeX, gaugeY, 4, 4, 132, 162);
        this.HideSprite(gaugeBar);
        gaugeVisible = false;
        // dashBox covers the same area as touchButton, which sits 165 up with height 32 (165 + 32
        // = 197), expressed in the rect's opposite-edge y.
        dashBox = new Rect(30f / sdp, (ht - 160 - 32 - 5) / sdp, 128f / sdp, 32f / sdp);
        touchButton = this.makeSprite(30, 165, 128, 32, 0, 0);
        this.HideSprite(touchButton);
        curTouch = -1;
        directHelp = this.makeSprite(0, 0, 50, 50, 0, 0);
        directHelpColor = new Color(1, 1, 1, 1);
        this.HideSprite(directHelp);
        curDirectHelp = -1;
        directHelpSet = false;
        vTouchPad = new Sprite[4];
        curTouchShow = false;
        curVTouchPad = new int[4];
        // The four touch-trick pads are drawn at 40% alpha and stay hidden until UpdateVirtualTT
        // assigns them a frame.
        for (i = 0; i < 4; i += 1) {
            vTouchPad[i] = this.makeSprite(0, 0, 64, 64, 256, 256);
            this.HideSprite(vTouchPad[i]);
            vTouchPad[i].SetColor(new Color(1, 1, 1, 0.4f));
            curVTouchPad[i] = -1;
        }
        vTouchWord = this.makeSprite(wt / 2 - 128, ht - 32 - topMargin - 100, 256, 64, 256, 320);
        vTouchNumber = this.makeSprite(wt / 2 - 16, ht - 32 - topMargin - 180, 32, 64, 256, 384);
        vTouchWord.SetColor(new Color(1, 1, 1, 0.4f));
        vTouchNumber.SetColor(new Color(1, 1, 1, 0.7f));
        this.HideSprite(vTouchWord);
        this.HideSprite(vTouchNumber);
        curVTouchWord = -1;
        curVTouchNumber = -1;
        // The atlas cells are 48 pixels square but are drawn at 60 virtual units.
        gameButtons = new Sprite[4];
        gameButtons[0] = this.makeSprite(0, 0, 48, 48, 256, 0);
        gameButtons[1] = this.makeSprite(0, 0, 48, 48, 304, 0);
        gameButtons[2] = this.makeSprite(0, 0, 48, 48, 356, 0);
        gameButtons[3] = this.makeSprite(0, 0, 48, 48, 407, 0);
        this.SetSpriteOffset(gameButtons[0], wt - 195, 50, 60f / sdp, 60f / sdp);
        this.SetSpriteOffset(gameButtons[1], wt - 132, 103, 60f / sdp, 60f / sdp);
        this.SetSpriteOffset(gameButtons[2], wt - 68, 50, 60f / sdp, 60f / sdp);
        this.SetSpriteOffset(gameButtons[3], wt - 132, 0, 60f / sdp, 60f / sdp);
        for (j = 0; j < 4; j += 1) gameButtons[j].SetColor(new Color(1, 1, 1, 0.4f));
        // makeSprite already gave the buttons the layout-0 UVs, so recording 0 here lets
        // SetGameButton(0) skip a redundant upload.
        curGameButton = 0;
        // Lap sprites exist only in exhibition mode; LateUpdate calls SetCurrentLap only in that
        // mode as well.
        if (GAME.mode == GameDefine.MODE_EXHIBITION) {
            lapDisplay = new Sprite[3];
            lapDisplay[0] = this.makeSprite(wt / 2 + 32, ht - 25 - topMargin, 16, 16, 0, 80);
            lapDisplay[1] = this.makeSprite(wt / 2 + 32 + 29, ht - 25 - topMargin, 16, 16, 32, 80);
            lapDisplay[2] = this.makeSprite(wt / 2 + 32 + 15, ht - 25 - topMargin, 16, 16, 112, 96);
            curLap = 0;
            lapName = this.makeSprite(wt / 2 + 32 + 2, ht - 10 - topMargin, 36, 16, 406, 118);
        }
        float u = 0;
        float v = 0;
        rkFace = new Sprite[4];
        // Picks each player's face from the atlas by GAME.chr. Any value outside 0 to 7 keeps the
        // u and v of the previous player (0,0 for the first). Each face starts at wt + 25, beyond
        // the right edge, until a rank-line update moves it.
        for (i = 0; i < GameDefine.PLAYER_COUNT; i += 1) {
            k = GAME.chr[i];
            if (k == 0) {
                u = 112;
                v = 176;
            }
            else if (k == 1) {
                u = 112;
                v = 208;
            }
            else if (k == 2) {
                u = 80;
                v = 208;
            }
            else if (k == 3) {
                u = 80;
                v = 176;
            }
            else if (k == 4) {
                u = 72;
                v = 144;
            }
            else if (k == 5) {
                u = 26;
                v = 144;
            }
            else if (k == 6) {
                u = 218;
                v = 32;
            }
            else if (k == 7) {
                u = 218;
                v = 0;
            }
            rkFace[i] = this.makeSprite(wt - 25, ht - 32, 32, 32, u, v);
            this.SetSpriteOffset(rkFace[i], wt + 25, 0, faceSize / sdp, faceSize / sdp);
        }
        int hoop_cnt;
        int fld;
        float d;
        // Slalom gets hoop markers only on fields 4, 5 and 7; any other field yields zero hoops
        // and empty arrays.
        if (GAME.mode == GameDefine.MODE_SLALOM) {
            int[] hoop_dst = new int[4];
            hoop_cnt = 0;
            fld = GAME.getFieldNo();
            switch (fld) {
                case 4:
                    hoop_cnt = 2;
                    hoop_dst[0] = 6187;
                    hoop_dst[1] = 3727;
                    break;
                case 5:
                    hoop_cnt = 3;
                    hoop_dst[0] = 7666;
                    hoop_dst[1] = 4502;
                    hoop_dst[2] = 3344;
                    break;
                case 7:
                    hoop_cnt = 4;
                    hoop_dst[0] = 8400;
                    hoop_dst[1] = 7226;
                    hoop_dst[2] = 3484;
                    hoop_dst[3] = 1670;
                    break;
            }
            d = 0;
            rkHoop = new Sprite[hoop_cnt];
            curHoop = new int[hoop_cnt];
            hoopHit = new bool[hoop_cnt];
            for (i = 0; i < hoop_cnt; i += 1) {
                // d is the fraction of the course between the start and the hoop, and each hoop
                // sits d * 140 units below the top of the rank line. If dist_start were 10000, a
                // hoop at 6187 would give d = 0.3813, about 53 units down.
                d = (System.Convert.ToSingle((((int)GAME.dist_start) - hoop_dst[i]))) / GAME.dist_start;
                rkHoop[i] = this.makeSprite(wt - 30, ht - topMargin - 37 - d * 140 - 32, 32, 32, 208, 176);
                this.SetSpriteOffset(rkHoop[i], wt - 30, ht - topMargin - 24 - 37 - d * 140 + 8, 24f / sdp, 24f / sdp);
                // Marked as frame 1 because the UVs set by makeSprite already match SetHoop frame
                // 1 (x 208, lower edge 208).
                curHoop[i] = 1;
                hoopHit[i] = false;
            }
            // Six digit sprites (0 to 5) are spaced twc apart, and separators 6 and 7 each add 4
            // extra units. timeDisplayShift (80) centres the whole group on wt / 2.
            int twc = 12;
            int timeDisplayShift = twc * 6 + 8;
            timeClock = new Sprite[8];
            curTimeClock = new int[8];
            timeClock[0] = this.makeSprite(wt / 2 - (timeDisplayShift / 2), ht - 32 - topMargin, 16, 32, 0, 0);
            timeClock[1] = this.makeSprite(wt / 2 - (timeDisplayShift / 2) + twc, ht - 32 - topMargin, 16, 32, 0, 0);
            timeClock[6] = this.makeSprite(wt / 2 - (timeDisplayShift / 2) + twc * 2, ht - 32 - topMargin, 16, 32, 0, 0);
            timeClock[2] = this.makeSprite(wt / 2 - (timeDisplayShift / 2) + twc * 2 + 4, ht - 32 - topMargin, 16, 32, 0, 0);
            timeClock[3] = this.makeSprite(wt / 2 - (timeDisplayShift / 2) + twc * 3 + 4, ht - 32 - topMargin, 16, 32, 0, 0);
            timeClock[7] = this.makeSprite(wt / 2 - (timeDisplayShift / 2) + twc * 4 + 4, ht - 32 - topMargin, 16, 32, 0, 0);
            timeClock[4] = this.makeSprite(wt / 2 - (timeDisplayShift / 2) + twc * 4 + 8, ht - 32 - topMargin, 16, 32, 0, 0);
            timeClock[5] = this.makeSprite(wt / 2 - (timeDisplayShift / 2) + twc * 5 + 8, ht - 32 - topMargin, 16, 32, 0, 0);
            for (i = 0; i < 8; i += 1) {
                this.HideSprite(timeClock[i]);
                curTimeClock[i] = -1;
            }
        }
        else if (GAME.mode == GameDefine.MODE_BOSSBATTLE) {
            // Replaces the player-2 face with the boss face; UpdateRankLineBoss then drives slot 1
            // from dist_boss.
            rkFace[1] = this.makeSprite(wt - 25, ht - 32, 32, 32, 144, 176);
            this.SetSpriteOffset(rkFace[1], wt + 25, 0, faceSize / sdp, faceSize / sdp);
        }
        // Created 1x1; UpdateHelp resizes it to the banner width whenever it moves the banner.
        hlpRect = this.makeSprite(0, 0, 1, 1, 0, 0);
        this.HideSprite(hlpRect);
        curHelp = -1;
        cdRect = this.makeSprite(wt / 2 - 32, ht / 2 - 32, 64, 64, 0, 0);
        this.HideSprite(cdRect);
        curCd = -1;
        countDownNum = 0;
        // l is the joystick's margin from the corner, and t is the same position converted to the
        // rect's opposite-edge y.
        float l = 35;
        float t = ht - (stickW + l);
        // Control mode 0 draws a fixed joystick pad; any other mode draws only a small push marker
        // that shows the current direction.
        if (GAME.control_mode == 0) {
            joystickRect = this.makeSprite(0, 0, 128, 128, 128, 256);
            joystickRect.SetColor(new Color(1, 1, 1, 0.4f));
            this.SetSpriteOffset(joystickRect, l, l, stickW / sdp, stickW / sdp);
        }
        else {
            joystickPush = this.makeSprite(0, 0, 30, 30, 0, 0);
            joystickPush.SetColor(new Color(1, 1, 1, 0.3f));
            this.HideSprite(joystickPush);
            curJoystickPush = -1;
        }
        stickRect = new Rect(l / sdp, t / sdp, stickW / sdp, stickW / sdp);
        curStickRect = stickRect;
        // The face-button hit areas are given in virtual units with opposite-edge y; fixSize
        // converts them to screen pixels.
        boxY = this.fixSize(wt - 200, ht - 120, 80, 80);
        boxA = this.fixSize(wt - 75, ht - 120, 80, 80);
        boxX = this.fixSize(wt - 135, ht - 165, 80, 80);
        boxB = this.fixSize(wt - 135, ht - 67, 80, 80);
        pauseButton = this.fixSize(wt / 2 - 32 + wt / 4, 5, 30, 30);
        simplect = 0;
        isInit = true; 
    }
    /// <summary>
    /// Converts a virtual rect to screen pixels by dividing every component by sdp.
    /// </summary>
    public virtual Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }public virtual IEnumerator Clean() { {
        spriteManager.Kill();
        yield return null;
        Object.Destroy(spriteManager);
        yield return null;
        spriteManager = ((SpriteManager)gameObject.AddComponent(typeof(SpriteManager)) as SpriteManager);
        spriteManager.setMaterial(matl);
    }
}
    /// <summary>
    /// Rebuilds the HUD from scratch. The caches are reset first so every setter re-uploads UVs
    /// onto the new sprites. The frames yielded between Kill, Destroy and AddComponent let Unity's
    /// deferred destruction finish before the new SpriteManager is created.
    /// </summary>
    public virtual IEnumerator Refresh()
    {
        isActive = false;
        curShot = -1;
        curShotLvl = -1;
        curItem = -1;
        curItemInfo = -1;
        curTouch = -1;
        curDirectHelp = -1;
        curHelp = -1;
        curCd = -1;
        curGameButton = -1;
        curJoystickPush = -1;
        curLap = -1;
        curVTouchWord = -1;
        curVTouchNumber = -1;
        curTouchShow = false;
        spriteManager.Kill();
        yield return null;
        Object.Destroy(spriteManager);
        yield return null;
        spriteManager = gameObject.AddComponent(typeof(SpriteManager)) as SpriteManager;
        spriteManager.setMaterial(matl);
        yield return null;
        InitResources();
        isActive = true;
    }

    /// <summary>
    /// Runs after gameplay updates each frame. It stops while the HUD is inactive, while the game
    /// is paused, or before the game reports it is initialised. Reaching STATUS_COMMENDATION starts
    /// the teardown once and stops all further updates.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (!isActive) return;
        if (GameDefine.IsPaused) return;
        if (!GAME.isUnityInit) return;
        if (GAME.status == GameDefine.STATUS_COMMENDATION) {
            isActive = false;
            StartCoroutine_Auto(Clean());
            return;
        }
        ELAPSED_TIME = Time.deltaTime;
        int switchVariable25 = GAME.mode;
        // Each mode updates its own rank line and icons; slalom also runs the timer, except during
        // STATUS_START.
        if (switchVariable25 == GameDefine.MODE_EXHIBITION || switchVariable25 == GameDefine.MODE_TRICKMATCH) {
            if (countDownNum != 0) {
                startGUI();
            }
            UpdateRankLine();
            UpdateItem();
            UpdateShot();
        }
        else if (switchVariable25 == GameDefine.MODE_SLALOM) {
            UpdateRankLineSlalom();
            if (countDownNum != 0) {
                startGUI();
            }
            if (GAME.status != GameDefine.STATUS_START) {
                UpdateTime();
            }
        }
        else if (switchVariable25 == GameDefine.MODE_BOSSBATTLE) {
            UpdateRankLineBoss();
            UpdateItem();
            UpdateShot();
            if (countDownNum != 0) {
                startGUI();
            }
        }
        if (GAME.mode == GameDefine.MODE_EXHIBITION) {
            this.SetCurrentLap(GAME.cp_lap[GAME.user]);
        }
        // scf is the gauge's target width in virtual units, from 0 to 48, and cpf is that width in
        // screen units. The drawn width grows by one unit per frame; a shrink snaps straight down
        // because the clamp below catches the overshoot. With the gauge half full and sdp 0.5, cpf
        // is 48 and the bar needs 48 frames to reach it.
        if (GAME.cp_gauge[0] > 0) {
            if (!gaugeVisible) {
                // The first frame with a non-empty gauge switches from the hidden 1x1 pixel to the
                // normal bar colour.
                gaugeBar.RePositionUVs(spriteManager.PixelCoordToUVCoord(132, 163), spriteManager.PixelSpaceToUVSpace(1, 1));
                spriteManager.UpdateUV(gaugeBar);
                gaugeVisible = true;
            }
            float scf = ((GAME.cp_gauge[0] * 48)) / GameDefine.CP_GAUGE_MAX;
            float cpf = scf / sdp;
            if (cpf != gaugeWidth) {
                gaugeWidth += 1;
                if (gaugeWidth > cpf) {
                    gaugeWidth = cpf;
                }
                this.SetSpriteOffset(gaugeBar, gaugeX, gaugeY, gaugeWidth, 4f / sdp);
            }
            // A full gauge cycles through six colour cells 4 pixels apart, advancing one cell per
            // frame. Dropping below full restores the normal colour once and sets rbix back to -1.
            if (scf >= 48) {
                rbix += 1;
                if (rbix >= 6) {
                    rbix = 0;
                }
                gaugeBar.RePositionUVs(spriteManager.PixelCoordToUVCoord(177 + rbix * 4, 162), spriteManager.PixelSpaceToUVSpace(1, 1));
                spriteManager.UpdateUV(gaugeBar);
            }
            else if (rbix != -1) {
                gaugeBar.RePositionUVs(spriteManager.PixelCoordToUVCoord(132, 163), spriteManager.PixelSpaceToUVSpace(1, 1));
                spriteManager.UpdateUV(gaugeBar);
                rbix = -1;
            }
        }
        else if (gaugeVisible) {
            this.HideSprite(gaugeBar);
            gaugeVisible = false;
        }
        this.UpdateVirtualTT();
        bool bt = false;
        // (simplect / 2) % 4 is 0 for two frames out of every eight, which makes the button blink:
        // hidden on frames 0 and 1, shown on frames 2 to 7. When the dash and combo buttons are
        // both requested, the combo frame is applied last, so curTouch switches every frame and
        // the UVs are uploaded each time.
        if (GAME.showDashButton && (simplect / 2) % 4 != 0) {
            bt = true;
            if (curTouch != 0) {
                curTouch = 0;
                touchButton.RePositionUVs(spriteManager.PixelCoordToUVCoord(0, 64), spriteManager.PixelSpaceToUVSpace(128, 32));
                spriteManager.UpdateUV(touchButton);
            }
        }
        if (GAME.showComboButton && (simplect / 2) % 4 != 0) {
            bt = true;
            if (curTouch != 1) {
                curTouch = 1;
                touchButton.RePositionUVs(spriteManager.PixelCoordToUVCoord(0, 32), spriteManager.PixelSpaceToUVSpace(128, 32));
                spriteManager.UpdateUV(touchButton);
            }
        }
        // The else belongs to the inner test. An arrow that was not requested this frame is
        // hidden; a requested arrow fades in over 0.5 s and slides up to 20 units outward.
        // Direction 0 draws it to the right of centre and direction 1 to the left.
        if (curDirectHelp >= 0) if (!directHelpSet) {
            this.HideSprite(directHelp);
            curDirectHelp = -1;
        }
        else {
            directHelpColor.a += Time.deltaTime * 2;
            if (directHelpColor.a > 1) directHelpColor.a = 0;
            directHelp.SetColor(directHelpColor);
            float xx = wt / 2 - 25;
            if (curDirectHelp != 0) xx += -50 - directHelpColor.a * 20;
            else xx += 50 + directHelpColor.a * 20;
            this.SetSpriteOffset(directHelp, xx, ht - topMargin - 100, 50f / sdp, 50f / sdp);
        }
        // Cleared every frame, so the next frame shows the arrow only if showDirectHelp is called
        // again.
        directHelpSet = false;
        if (!bt) {
            curTouch = -1;
            this.HideSprite(touchButton);
        }
        // Advances the banner animation first, so hlp_show reflects this frame's stage. Hidden
        // frames reset curHelp, which makes SetHelp upload again on the next visible frame.
        this.UpdateHelp();
        if (hlp_show) this.SetHelp(hlp_msg);
        else {
            this.HideSprite(hlpRect);
            curHelp = -1;
        }
        // During a touch trick, the face buttons are hidden and the joystick is moved far
        // off-screen or hidden.
        if (GAME.isTouchTrick) {
            if (curGameButton != -1) {
                for (int i = 0; i < 4; i += 1) this.HideSprite(gameButtons[i]);
                curGameButton = -1;
            }
            if (GAME.control_mode == 0) {
                this.SetSpriteOffset(joystickRect, -99999, -99999, stickW / sdp, stickW / sdp);
                curStickRect.x = -99999;
                curStickRect.y = -99999;
            }
            else {
                if (curJoystickPush != -1) {
                    this.HideSprite(joystickPush);
                    curJoystickPush = -1;
                }
            }
        }
        else {
            this.SetGameButton(GAME.button_display);
            if (GAME.control_mode == 0) {
                // Moves the joystick sprite only when the public stickRect no longer matches the
                // last drawn position. The -99999 marker left by a touch trick guarantees one
                // redraw afterwards. The y conversion turns the rect's opposite-edge y into a
                // bottom-based sprite offset.
                if (curStickRect.x != stickRect.x || curStickRect.y != stickRect.y) {
                    this.SetSpriteOffset(joystickRect, stickRect.x * sdp, ht - stickRect.y * sdp - stickW, stickW / sdp, stickW / sdp);
                    curStickRect.x = stickRect.x;
                    curStickRect.y = stickRect.y;
                }
            }
            else {
                // Diagonals are checked first and need |x| > 0.5 together with |y| > 0.7. Frame
                // indices are 0 for y below -0.7, 1 for left, 2 for y above 0.7 and 3 for right,
                // with 4 to 7 for the corners. For example, (0.6, -0.8) selects 5.
                Vector2 pj = ((Vector2)GAME.jposition);
                if (pj.x > 0.5f && pj.y < -0.7f) this.SetJoystickPush(5);
                else if (pj.x > 0.5f && pj.y > 0.7f) this.SetJoystickPush(6);
                else if (pj.x < -0.5f && pj.y < -0.7f) this.SetJoystickPush(4);
                else if (pj.x < -0.5f && pj.y > 0.7f) this.SetJoystickPush(7);
                else if (pj.x < -0.5f) this.SetJoystickPush(1);
                else if (pj.x > 0.5f) this.SetJoystickPush(3);
                else if (pj.y > 0.7f) this.SetJoystickPush(2);
                else if (pj.y < -0.7f) this.SetJoystickPush(0);
                else {
                    this.HideSprite(joystickPush);
                    curJoystickPush = -1;
                }
            }
        }
        // Counts only active, unpaused frames, so the blink timing pauses along with the game.
        simplect += 1;
    }
    /// <summary>
    /// Draws the countdown. Digits 3, 2 and 1 (countDownNum 1 to 3) zoom from 320 units down to 64
    /// over 0.3 s while the alpha rises to 0.75; GO (countDownNum 4) zooms its 156x64 banner the
    /// same way. At an age of 0.15 s a digit is 64 + 256 * 0.5 = 192 units wide.
    /// </summary>
    public virtual void startGUI()
{
        if (countDownNum > 0 && countDownNum <= 4) {
            SetCd(countDownNum - 1);
            if (countDownNum < 4) {
                if (countDownNumAge <= 0.3f) {
                    float cf = 64 + 256 * ((0.3f - countDownNumAge) / 0.3f);
                    this.SetSpriteOffset(cdRect, wt / 2 - cf / 2, ht / 2 - cf / 2, cf / sdp, cf / sdp);
                    cdRect.SetColor(new Color(1, 1, 1, countDownNumAge / 0.4f));
                }
                else if (countDownNumAge < 1000) {
                    this.SetSpriteOffset(cdRect, wt / 2 - 32, ht / 2 - 32, 64f / sdp, 64f / sdp);
                    cdRect.SetColor(new Color(1, 1, 1, 0.75f));
                    // Setting the age to 1001 marks the settled layout as applied, so neither
                    // branch runs again until DoCountdown resets the age.
                    countDownNumAge = 1001;
                }
            }
            else {
                if (countDownNumAge <= 0.3f) {
                    float cf = 156 + 256 * ((0.3f - countDownNumAge) / 0.3f);
                    float cf2 = 64 + 256 * ((0.3f - countDownNumAge) / 0.3f);
                    this.SetSpriteOffset(cdRect, wt / 2 - cf / 2, ht / 2 - cf2 / 2, cf / sdp, cf2 / sdp);
                    cdRect.SetColor(new Color(1, 1, 1, countDownNumAge / 0.4f));
                }
                else if (countDownNumAge < 1000) {
                    this.SetSpriteOffset(cdRect, wt / 2 - 77, ht / 2 - 32, 156f / sdp, 64f / sdp);
                    cdRect.SetColor(new Color(1, 1, 1, 0.75f));
                    countDownNumAge = 1001;
                }
            }
            countDownNumAge += ELAPSED_TIME;
            // GO stays for 1.5 s of ELAPSED_TIME, then it is hidden and the countdown returns to
            // state 0.
            if (countDownNum == 4) {
                goAge += ELAPSED_TIME;
                if (goAge > 1.5f) {
                    this.HideSprite(cdRect);
                    curCd = -1;
                    countDownNum = 0;
                }
            }
        }
        else if (curCd >= 0) {
            this.HideSprite(cdRect);
            curCd = -1;
        }
    }public virtual void UpdateRankLine()
{
        if (GAME.status != GameDefine.STATUS_START) {
            int i2;
            float j;
            for (i2 = GameDefine.PLAYER_COUNT - 1; i2 >= 0; i2 -= 1) {
                j = GAME.dist_start - GAME.dist_chr[i2];
                j /= GAME.dist_start;
                SetSpriteOffset(rkFace[i2], wt - 25, ht - topMargin - 16 - 37 - j * 140, faceSize / sdp, faceSize / sdp);
            }
        }
    }
    /// <summary>
    /// Slalom shows only the player-0 face on the rank line.
    /// </summary>
    public virtual void UpdateRankLineSlalom() { {
        if (GAME.status != GameDefine.STATUS_START) {
            float j;
            j = GAME.dist_start - GAME.dist_chr[0];
            j /= GAME.dist_start;
            SetSpriteOffset(rkFace[0], wt - 25, ht - topMargin - 16 - 37 - j * 140, faceSize / sdp, faceSize / sdp);
        }
    }
}
    /// <summary>
    /// Places the player-0 face by its own distance and the boss face in slot 1 by dist_boss, on
    /// the same scale.
    /// </summary>
    public virtual void UpdateRankLineBoss() { {
        if (GAME.status != GameDefine.STATUS_START) {
            float j;
            j = GAME.dist_start - GAME.dist_chr[0];
            j /= GAME.dist_start;
            SetSpriteOffset(rkFace[0], wt - 25, ht - topMargin - 16 - 37 - j * 140, faceSize / sdp, faceSize / sdp);
            j = GAME.dist_start - GAME.dist_boss;
            j /= GAME.dist_start;
            SetSpriteOffset(rkFace[1], wt - 25, ht - topMargin - 16 - 37 - j * 140, faceSize / sdp, faceSize / sdp);
        }
    }
}
    /// <summary>
    /// Layout 0 uses the atlas row with lower edge 48. Layout 1 uses the row with lower edge 98 and
    /// swaps the cells between buttons 0 and 1 and between buttons 2 and 3. Any other value is
    /// cached without changing the UVs.
    /// </summary>
    private void SetGameButton(int i) { {
        if (curGameButton == i) return;
        curGameButton = i;
        int ix;
        if (i == 0) {
            gameButtons[0].RePositionUVs(spriteManager.PixelCoordToUVCoord(256, 48), spriteManager.PixelSpaceToUVSpace(48, 48));
            gameButtons[1].RePositionUVs(spriteManager.PixelCoordToUVCoord(304, 48), spriteManager.PixelSpaceToUVSpace(48, 48));
            gameButtons[2].RePositionUVs(spriteManager.PixelCoordToUVCoord(356, 48), spriteManager.PixelSpaceToUVSpace(48, 48));
            gameButtons[3].RePositionUVs(spriteManager.PixelCoordToUVCoord(407, 48), spriteManager.PixelSpaceToUVSpace(48, 48));
            for (ix = 0; ix < 4; ix += 1) spriteManager.UpdateUV(gameButtons[ix]);
        }
        else if (i == 1) {
            gameButtons[1].RePositionUVs(spriteManager.PixelCoordToUVCoord(256, 98), spriteManager.PixelSpaceToUVSpace(48, 48));
            gameButtons[0].RePositionUVs(spriteManager.PixelCoordToUVCoord(304, 98), spriteManager.PixelSpaceToUVSpace(48, 48));
            gameButtons[3].RePositionUVs(spriteManager.PixelCoordToUVCoord(356, 98), spriteManager.PixelSpaceToUVSpace(48, 48));
            gameButtons[2].RePositionUVs(spriteManager.PixelCoordToUVCoord(407, 98), spriteManager.PixelSpaceToUVSpace(48, 48));
            for (ix = 0; ix < 4; ix += 1) spriteManager.UpdateUV(gameButtons[ix]);
        }
    }
}public virtual void UpdateShot()
    {
        if (!GAME.rule_shot) return;
        if (GAME.ShotUsable(GAME.user)) {
            if (curShotLvl != GAME.cp_slvl[GAME.user]) this.SetShotLevel(GAME.cp_slvl[GAME.user]);
            if (GAME.mode == GameDefine.MODE_BOSSBATTLE) this.SetShot(7);
            else this.SetShot(GAME.PLAYER_SELECT_CHAR);
        }
        else if (curShot != -1) {
            this.HideSprite(shotObject);
            this.HideSprite(shotLevel);
            curShot = -1;
            curShotLvl = -1;
        }
    }
    /// <summary>
    /// A random item changes the icon every other frame: one frame picks and shows a frame from 0
    /// to 8, the next frame keeps it and clears lastRandom. Real item codes 0, 1, 3, 4, 6, 7, 8, 10
    /// and 11 map to icon frames 0 to 8, and any other code other than ITEM_NONE shows frame 0.
    /// </summary>
    public virtual void UpdateItem() {
        if (GAME.cp_item[GAME.user] == GameDefine.ITEM_RANDOM) {
            if (lastRandom == -1) {
                lastRandom = (int)(Random.value * 100 % ((int)9));
                this.SetItem(lastRandom);
            }
            else {
                this.SetItem(lastRandom);
                lastRandom = -1;
            }
        }
        else if (GAME.cp_item[GAME.user] != GameDefine.ITEM_NONE) {
            int item_ix = 0;
            int switchVariable48 = GAME.cp_item[GAME.user];
            if (switchVariable48 == 0) {
                item_ix = 0;
            }
            else if (switchVariable48 == 1) {
                item_ix = 1;
            }
            else if (switchVariable48 == 3) {
                item_ix = 2;
            }
            else if (switchVariable48 == 4) {
                item_ix = 3;
            }
            else if (switchVariable48 == 6) {
                item_ix = 4;
            }
            else if (switchVariable48 == 7) {
                item_ix = 5;
            }
            else if (switchVariable48 == 8) {
                item_ix = 6;
            }
            else if (switchVariable48 == 10) {
                item_ix = 7;
            }
            else if (switchVariable48 == 11) {
                item_ix = 8;
            }
            this.SetItem(item_ix);
            lastRandom = -1;
        }
        else if (curItem != -1) {
            this.HideSprite(itemObject);
            curItem = -1;
        }
        // The count shown comes from cp_icnt[0], slot 0, whereas the held item is read at
        // GAME.user.
        if (GAME.cp_icnt[0] > 0) {
            this.SetItemInfo(GAME.cp_icnt[0]);
        }
        else if (curItemInfo != -1) {
            this.HideSprite(itemInfo);
            curItemInfo = -1;
        }
    }
    /// <summary>
    /// Pad frame i sits at atlas x 256 + 64 * i, in the row with lower edge 320.
    /// </summary>
    private void SetTouchPad(int place, int i) { {
        if (curVTouchPad[place] == i) return;
        curVTouchPad[place] = i;
        vTouchPad[place].RePositionUVs(spriteManager.PixelCoordToUVCoord(256 + 64 * i, 320), spriteManager.PixelSpaceToUVSpace(64, 64));
        spriteManager.UpdateUV(vTouchPad[place]);
    }
}
    /// <summary>
    /// Always uploads the same atlas cell; i is only cached to suppress repeat uploads.
    /// </summary>
    private void SetTouchWord(int i) { {
        if (curVTouchWord == i) return;
        curVTouchWord = i;
        vTouchWord.RePositionUVs(spriteManager.PixelCoordToUVCoord(256, 384), spriteManager.PixelSpaceToUVSpace(256, 64));
        spriteManager.UpdateUV(vTouchWord);
    }
}
    /// <summary>
    /// Lap digit i is read from atlas x 16 * i; only lapDisplay[0] changes and the other lap
    /// sprites keep their initial frames.
    /// </summary>
    private void SetCurrentLap(int i) { {
        if (curLap == i) return;
        curLap = i;
        lapDisplay[0].RePositionUVs(spriteManager.PixelCoordToUVCoord(16 * i, 96), spriteManager.PixelSpaceToUVSpace(16, 16));
        spriteManager.UpdateUV(lapDisplay[0]);
    }
}
    /// <summary>
    /// Number frame i sits at atlas x 255 + 32 * i, in a 32x64 cell.
    /// </summary>
    private void SetTouchNumber(int i) { {
        if (curVTouchNumber == i) return;
        curVTouchNumber = i;
        vTouchNumber.RePositionUVs(spriteManager.PixelCoordToUVCoord(255 + 32 * i, 448), spriteManager.PixelSpaceToUVSpace(32, 64));
        spriteManager.UpdateUV(vTouchNumber);
    }
}
    /// <summary>
    /// Marker frames form a four-column grid: column i % 4, and row i / 4 (lower edges 135 and
    /// 167). Each direction also has a fixed virtual offset around the joystick's corner position.
    /// </summary>
    private void SetJoystickPush(int i) {
        if (curJoystickPush == i) return;
        curJoystickPush = i;
        joystickPush.RePositionUVs(spriteManager.PixelCoordToUVCoord(263 + 32 * (i % 4), 103 + 32 * (i / 4) + 32), spriteManager.PixelSpaceToUVSpace(32, 32));
        spriteManager.UpdateUV(joystickPush);
        int switchVariable63 = i;
        if (switchVariable63 == 0) {
            this.SetSpriteOffset(joystickPush, 57, 110, 32f / sdp, 32f / sdp);
        }
        else if (switchVariable63 == 1) {
            this.SetSpriteOffset(joystickPush, 7, 61, 32f / sdp, 32f / sdp);
        }
        else if (switchVariable63 == 2) {
            this.SetSpriteOffset(joystickPush, 56, 11, 32f / sdp, 32f / sdp);
        }
        else if (switchVariable63 == 3) {
            this.SetSpriteOffset(joystickPush, 105, 61, 32f / sdp, 32f / sdp);
        }
        else if (switchVariable63 == 4) {
            this.SetSpriteOffset(joystickPush, 14, 103, 32f / sdp, 32f / sdp);
        }
        else if (switchVariable63 == 5) {
            this.SetSpriteOffset(joystickPush, 98, 103, 32f / sdp, 32f / sdp);
        }
        else if (switchVariable63 == 6) {
            this.SetSpriteOffset(joystickPush, 98, 19, 32f / sdp, 32f / sdp);
        }
        else if (switchVariable63 == 7) {
            this.SetSpriteOffset(joystickPush, 14, 19, 32f / sdp, 32f / sdp);
        }
    }
    /// <summary>
    /// Touch-trick patterns 1 to 3 show one, two or four pads: centred, 100 units to either side,
    /// or a 2x2 grid 50 units above and below centre. Pattern 4 shows the word sprite and a number
    /// from touchSeq[0]. Pads are repositioned only when their frame changes, and leaving the trick
    /// hides every shown piece once.
    /// </summary>
    private void UpdateVirtualTT()
    {
        int ix;
        if (GAME.isTouchTrick) {
            switch (GAME.touchPattern) {
                case 1:
                {
                    if (GAME.touchSeq[0] != curVTouchPad[0]) {
                        this.SetTouchPad(0, GAME.touchSeq[0]);
                        this.SetSpriteOffset(vTouchPad[0], wt / 2 - 40, ht / 2 - 40, 80f / sdp, 80f / sdp);
                    }
                    break;
                }
                case 2:
                {
                    if (GAME.touchSeq[0] != curVTouchPad[0]) {
                        this.SetTouchPad(0, GAME.touchSeq[0]);
                        this.SetSpriteOffset(vTouchPad[0], wt / 2 - 40 - 100, ht / 2 - 40, 80f / sdp, 80f / sdp);
                    }
                    if (GAME.touchSeq[1] != curVTouchPad[1]) {
                        this.SetTouchPad(1, GAME.touchSeq[1]);
                        this.SetSpriteOffset(vTouchPad[1], wt / 2 - 40 + 100, ht / 2 - 40, 80f / sdp, 80f / sdp);
                    }
                    break;
                }
                case 3:
                {
                    if (GAME.touchSeq[0] != curVTouchPad[0]) {
                        this.SetTouchPad(0, GAME.touchSeq[0]);
                        this.SetSpriteOffset(vTouchPad[0], wt / 2 - 40 - 100, ht / 2 - 40 + 50, 80f / sdp, 80f / sdp);
                    }
                    if (GAME.touchSeq[1] != curVTouchPad[1]) {
                        this.SetTouchPad(1, GAME.touchSeq[1]);
                        this.SetSpriteOffset(vTouchPad[1], wt / 2 - 40 + 100, ht / 2 - 40 + 50, 80f / sdp, 80f / sdp);
                    }
                    if (GAME.touchSeq[2] != curVTouchPad[2]) {
                        this.SetTouchPad(2, GAME.touchSeq[2]);
                        this.SetSpriteOffset(vTouchPad[2], wt / 2 - 40 - 100, ht / 2 - 40 - 50, 80f / sdp, 80f / sdp);
                    }
                    if (GAME.touchSeq[3] != curVTouchPad[3]) {
                        this.SetTouchPad(3, GAME.touchSeq[3]);
                        this.SetSpriteOffset(vTouchPad[3], wt / 2 - 40 + 100, ht / 2 - 40 - 50, 80f / sdp, 80f / sdp);
                    }
                    break;
                }
                case 4:
                {
                    if (curVTouchWord == -1) this.SetTouchWord(0);
                    this.SetTouchNumber(GAME.touchSeq[0]);
                    break;
                }
            }
            curTouchShow = true;
        }
        else if (curTouchShow) {
            for (ix = 0; ix < 4; ix += 1) if (curVTouchPad[ix] != -1) {
                this.HideSprite(vTouchPad[ix]);
                curVTouchPad[ix] = -1;
            }
            if (curVTouchNumber != -1) {
                this.HideSprite(vTouchNumber);
                curVTouchNumber = -1;
            }
            if (curVTouchWord != -1) {
                this.HideSprite(vTouchWord);
                curVTouchWord = -1;
            }
            curTouchShow = false;
        }
    }
    /// <summary>
    /// Splits a time in seconds into minutes, seconds and hundredths, two digits each, with the
    /// separators in slots 6 and 7. For 83.5 s the display reads 01, 23 and 50. Values of 6000 s or
    /// more show 99:59.99, and values of 0 or less show all zeros.
    /// </summary>
    public virtual void UpdateTime()
    {
        float dispt = (GAME.mode != GameDefine.MODE_SLALOM ? GAME.cp_time : GAME.cp_timeleft);
        if (dispt >= 6000) {
            this.SetTimeClock(0, 9);
            this.SetTimeClock(1, 9);
            this.SetTimeClock(2, 5);
            this.SetTimeClock(3, 9);
            this.SetTimeClock(4, 9);
            this.SetTimeClock(5, 9);
            this.SetTimeClock(6, 10);
            this.SetTimeClock(7, 10);
        }
        else if (dispt <= 0) {
            this.SetTimeClock(0, 0);
            this.SetTimeClock(1, 0);
            this.SetTimeClock(2, 0);
            this.SetTimeClock(3, 0);
            this.SetTimeClock(4, 0);
            this.SetTimeClock(5, 0);
            this.SetTimeClock(6, 10);
            this.SetTimeClock(7, 10);
        }
        else {
            float tfm = (dispt) / 60;
            int tix;
            tix = ((int)(tfm / 10));
            this.SetTimeClock(0, tix);
            tix = ((int)(tfm % 10));
            this.SetTimeClock(1, tix);
            tfm = dispt % 60;
            tix = ((int)(tfm / 10));
            this.SetTimeClock(2, tix);
            tix = ((int)(tfm % 10));
            this.SetTimeClock(3, tix);
            // dispt is positive in this branch, so subtracting its truncated integer leaves only
            // the fractional part.
            tfm = (dispt - Mathf.Abs((int)dispt)) * 100;
            tix = ((int)(tfm / 10));
            this.SetTimeClock(4, tix);
            tix = ((int)(tfm % 10));
            this.SetTimeClock(5, tix);
            this.SetTimeClock(6, 10);
            this.SetTimeClock(7, 10);
        }
    }
    /// <summary>
    /// Digits 0 to 9 come from a 5x2 grid of 16x32 cells starting at atlas y 176; value 10 selects
    /// the separator cell at (0, 144).
    /// </summary>
    private void SetTimeClock(int place, int i) {
        if (curTimeClock[place] == i) return;
        curTimeClock[place] = i;
        int i_x = i % 5 * 16;
        int i_y = 176 + (i / 5) * 32;
        if (i == 10) {
            i_x = 0;
            i_y = 144;
        }
        timeClock[place].RePositionUVs(spriteManager.PixelCoordToUVCoord(i_x, i_y + 32), spriteManager.PixelSpaceToUVSpace(16, 32));
        spriteManager.UpdateUV(timeClock[place]);
    }
    private void SetItem(int i) {
        if (curItem == i) return;
        curItem = i;
        // Item frame i is read from atlas x 16 * i, in the row with lower edge 256.
        itemObject.RePositionUVs(spriteManager.PixelCoordToUVCoord(i * 16, 256), spriteManager.PixelSpaceToUVSpace(16, 16));
        spriteManager.UpdateUV(itemObject);
    }
    private void SetShot(int i) {
        if (curShot == i) return;
        curShot = i;
        shotObject.RePositionUVs(spriteManager.PixelCoordToUVCoord(128 + i * 16, 144), spriteManager.PixelSpaceToUVSpace(16, 16));
        spriteManager.UpdateUV(shotObject);
    }
    private void SetShotLevel(int i) {
        if (curShotLvl == i) return;
        curShotLvl = i;
        shotLevel.RePositionUVs(spriteManager.PixelCoordToUVCoord(128 + i * 16, 176), spriteManager.PixelSpaceToUVSpace(16, 32));
        spriteManager.UpdateUV(shotLevel);
    }
    private void SetItemInfo(int i) {
        if (curItemInfo == i) return;
        curItemInfo = i;
        // Count i is read from atlas x 49 + 8 * i, and the row lower edge moves from 104 to 112
        // when i is above 4.
        itemInfo.RePositionUVs(spriteManager.PixelCoordToUVCoord(49 + i * 8, (i <= 4 ? 96 : 104) + 8), spriteManager.PixelSpaceToUVSpace(8, 8));
        spriteManager.UpdateUV(itemInfo);
    }
    /// <summary>
    /// Frame 0 is the hit look and frame 1 is the look set at creation.
    /// </summary>
    public virtual void SetHoop(int place, int i) {
        if (curHoop[place] == i) return;
        curHoop[place] = i;
        rkHoop[place].RePositionUVs(spriteManager.PixelCoordToUVCoord(176 + 32 * i, 208), spriteManager.PixelSpaceToUVSpace(32, 32));
        spriteManager.UpdateUV(rkHoop[place]);
    }
    /// <summary>
    /// Frames 0 to 2 are 64x64 digits side by side; frame 3 and above use the single 156x64 GO
    /// cell.
    /// </summary>
    public virtual void SetCd(int i) {
        if (curCd == i) return;
        curCd = i;
        if (curCd < 3) {
            cdRect.RePositionUVs(spriteManager.PixelCoordToUVCoord(256 + 64 * i, 256), spriteManager.PixelSpaceToUVSpace(64, 64));
            spriteManager.UpdateUV(cdRect);
        }
        else {
            cdRect.RePositionUVs(spriteManager.PixelCoordToUVCoord(256, 501), spriteManager.PixelSpaceToUVSpace(156, 64));
            spriteManager.UpdateUV(cdRect);
        }
    }
    public virtual void SetHelp(int i) {
        if (curHelp == i) return;
        curHelp = i;
        // Each message is a 16-pixel row below atlas y 256, and its width follows hlp_w.
        hlpRect.RePositionUVs(spriteManager.PixelCoordToUVCoord(0, 256 + i * 16 + 16), spriteManager.PixelSpaceToUVSpace((int)hlp_w, 16));
        spriteManager.UpdateUV(hlpRect);
    }
    public virtual void SetDirectHelp(int i) {
        if (curDirectHelp == i) return;
        curDirectHelp = i;
        directHelp.RePositionUVs(spriteManager.PixelCoordToUVCoord(145 + i * 50, 261), spriteManager.PixelSpaceToUVSpace(50, 50));
        spriteManager.UpdateUV(directHelp);
    }
    /// <summary>
    /// Restarts the banner animation from off-screen left, even if another message is already on
    /// screen.
    /// </summary>
    public virtual void openHelpMsg(int hi) {
        hlp_stat = 1;
        hlp_cnt = 0;
        hlp_msg = hi;
        hlp_x = -100;
        hlp_w = (hlp_msg >= 8 ? 256 : 128);
    }
    /// <summary>
    /// Ignores requests for any message other than the one showing; a match stops the banner at
    /// once, and LateUpdate hides it on the same frame.
    /// </summary>
    public virtual void closeHelpMsg(int hi) {
        if (hlp_msg == hi) {
            hlp_stat = 0;
            hlp_show = false;
        }
    }
    /// <summary>
    /// Called once per active frame. Stage 1 moves the banner 15 units per frame until it reaches
    /// the centred x. For a 128-wide banner, x starts at -100 and stops at 185 after 19 moves,
    /// since the target is 176. Stage 2 blinks for about 20 frames, stage 3 holds for about 45, and
    /// stage 4 slides right until x passes 480.
    /// </summary>
    public virtual void UpdateHelp()
    {
        if (hlp_stat == 0) return;
        hlp_cnt += 1;
        int switchVariable77 = hlp_stat;
        if (switchVariable77 == 1) {
            hlp_show = true;
            if (hlp_x < (targetWidth - hlp_w) / 2) {
                hlp_x = hlp_x + 15;
                this.SetSpriteOffset(hlpRect, hlp_x, ht - 66, hlp_w / sdp, 16f / sdp);
            }
            else {
                hlp_stat += 1;
                hlp_cnt = 0;
            }
        }
        else if (switchVariable77 == 2) {
            hlp_show = hlp_cnt % 2 == 0;
            if (hlp_cnt > 20) {
                hlp_show = true;
                hlp_cnt = 0;
                hlp_stat += 1;
            }
        }
        else if (switchVariable77 == 3) {
            if (hlp_cnt > 45) hlp_stat += 1;
        }
        else if (switchVariable77 == 4) {
            hlp_x = hlp_x + 15;
            if (hlp_x > 480) {
                hlp_stat = 0;
                hlp_show = false;
            }
            else this.SetSpriteOffset(hlpRect, hlp_x, ht - 66, hlp_w / sdp, 16f / sdp);
        }
    }
    /// <summary>
    /// Hiding points the sprite at a 1x1 atlas cell at the origin, leaving its position and size
    /// unchanged; any setter restores it by uploading real UVs.
    /// </summary>
    private void HideSprite(Sprite sp) {
        sp.RePositionUVs(spriteManager.PixelCoordToUVCoord(0, 0), spriteManager.PixelSpaceToUVSpace(1, 1));
        spriteManager.UpdateUV(sp);
    }
    /// <summary>
    /// Index ix must be below the number of hoops created for the current field; otherwise the
    /// array access throws.
    /// </summary>
    public virtual void SetHitHoop(int ix)
    {
        hoopHit[ix] = true;
        this.SetHoop(ix, 0);
    }
    /// <summary>
    /// A positive dr selects frame 0, which is drawn right of centre; zero or negative selects
    /// frame 1, drawn left.
    /// </summary>
    public virtual void showDirectHelp(int dr)
    {
        int sprid = (dr > 0 ? 0 : 1);
        this.SetDirectHelp(sprid);
        directHelpSet = true;
    }
    /// <summary>
    /// Maps elapsed time to a digit: below 1 s gives 3, 1 s to just under 2 s gives 2, and 2 s or
    /// more gives 1, with negative times clamped to 3. For example, 1.4 s gives 3 - 1 = 2. A change
    /// restarts the zoom-in by resetting the age.
    /// </summary>
    public virtual void DoCountdown(float _time)
    {int tdi = -1;
        tdi = ((int)(3 - Mathf.Floor(_time)));
        if (tdi > 3) tdi = 3;
        if (tdi < 1) tdi = 1;
        if (countDownNum != tdi) {
            countDownNum = tdi;
            countDownNumAge = 0;
        }
    }
    /// <summary>
    /// Switches the countdown to GO and restarts both its zoom and its 1.5 s display timer.
    /// </summary>
    public virtual void StopCountDown() {
        goAge = 0;
        countDownNum = 4;
        countDownNumAge = 0;
    }
    public virtual void Main()
    {}
}

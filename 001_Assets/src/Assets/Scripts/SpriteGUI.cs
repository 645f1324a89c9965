/*
 * Draws the in-game HUD as sprites from one texture atlas through a SpriteManager. The HUD covers
 * a rank badge, item and shot slots, a counting-up score, a blinking added-points readout, a rail
 * gauge, a joystick outline, a pause button and a sliding trick-name banner. InitResources builds
 * every sprite and the cur* glyph caches in a virtual space 480 units wide, so it has to run
 * before LateUpdate draws. Each frame LateUpdate reads the GameDefine state on the "level" object
 * and rewrites a sprite's UVs only when the wanted glyph differs from its cache. Trick data
 * arrives through Message, becomes text and then glyph codes in tnameUpdate, and is drawn by
 * tnameShow.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class SpriteGUI : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares it; Refresh and Clean replace it, so any reference held to
	/// the old manager goes stale.
	/// </summary>
	static public SpriteManager spriteManager;
	//target
	GameObject	gameLevel;
	private GameDefine GAME;

	/// <summary>
	/// Last non-zero trick points, kept so the readout can keep blinking after GAME.cp_tpoint
	/// returns to 0.
	/// </summary>
	private int pointTtmp = 0;
	/// <summary>
	/// Frames left for the added-points readout; reset to 150 while new points arrive.
	/// </summary>
	private int pointTcnt;
	private int lastRandom = -1;
	/// <summary>
	/// Screen pixel size captured in InitResources; LateUpdate multiplies it by sdp to get back to
	/// virtual units.
	/// </summary>
	public int currentH;
	public int currentW;
	public int topMargin = 5;
	public int leftMargin = 5;
	public int shoftLeftMargin = 5;
	public int rightMargin = 5;
	public int numberMargin = 2;
	public int bottomMargin = 3;
	public int SCORE_PLACES = 7;
	/// <summary>
	/// Frame counter; tnameUpdate runs only on even values.
	/// </summary>
	private int simplect;
	/// <summary>
	/// Cycles 0 to 5 to animate the special item icon.
	/// </summary>
	public int rbix;
	public Material matl;

	/// <summary>
	/// Virtual layout width; sdp = targetWidth / Screen.width, so a 960-pixel screen gives sdp 0.5
	/// and every virtual unit becomes 2 pixels.
	/// </summary>
	private float targetWidth = 480;
	private float targetHt = 300;
	private float sdp = 1;
	private int pointTmp;
	private Sprite placex;
	private Sprite itemBlank;
	private Sprite shotBlank;
	private Sprite dravatroGauge;
	private Sprite itemPowerUp;
	private Sprite PtBox;
	private Sprite addPtBox;
	private Sprite addPlusBox;
	private Sprite pauseSprite;
	private Sprite[] score;
	private Sprite[] addScore;
	private Sprite[] trickNameDisp;
	private Sprite rkLineTop;
	private Sprite rkLine;
	private Sprite rkLineBot;
	private Sprite joyStickEdge;
	/// <summary>
	/// Glyph currently shown per score place; -1 means hidden, and any other value lets the Set
	/// methods skip unchanged UV writes.
	/// </summary>
	private int[] curNumber;
	private int[] curAddNumber;
	/// <summary>
	/// -1 forces the first SetPlace call to write UVs.
	/// </summary>
	private int curPlace = -1;
	private bool curAddPlus;
	private int curAddPlusPlace = -1;
	private bool curAddPt;
	/// <summary>
	/// Current left x of the trick-name banner in virtual units, moved toward its target by
	/// tnameShow.
	/// </summary>
	private float tnrx;
	private int curJoyStickEdge = -1;
	private int curItemPowerUp = -1;
	private int[] curTname;
	private int curTnameX;
	private bool isInit = false;

	bool isActive = true;

	const int TRICK_A = 0;//未使用
	const int TRICK_B = 1;
	const int TRICK_X = 2;
	const int TRICK_Y = 3;
	const int TRICK_UNIQUE = 4;
	const int TRICK_SPECIAL = 5;
	const int TRICK_MAX = 6;
	const int TRICK_ROT = 7;
	const int TRICK_RAIL = 8;
	//
	int flg_chr;
	int flg_trk;
	int flg_spin;
	int flg_flip;
	int old_trk;
	int old_spin;
	int old_flip;
	bool flg_clr;
	string trickName;
	string oldTrickName;
	string[] strTrickName;
	string[] strDegree;
	/// <summary>
	/// Glyph codes: letters 0 to 25, 26 for other characters, 27 for '!', 28 for space, and digits
	/// keep their character codes 48 to 57.
	/// </summary>
	short[] tnbuff;
	int tnbuffN;
	/// <summary>
	/// Remaining tnameUpdate calls for which the banner stays visible.
	/// </summary>
	int count = 0;

	public virtual void Awake () {
		//sprite manager
		spriteManager = GetComponent(typeof(SpriteManager)) as SpriteManager;

		//target
		gameLevel = GameObject.Find("level");
		// Needs a scene object named "level" that carries a GameDefine.
		GAME		= (GameDefine)gameLevel.GetComponent("GameDefine");

		pointTmp = 0;//POINT表示用

		tnbuff = new short[30];
		tnbuffN = 0;
		TNAMEClear();
		// Index n holds the text for n half turns (n*180), so spin values from -10 to 10 can be
		// named.
		strDegree = new string[11];
		strDegree[0] = "0"; strDegree[1] = "180"; strDegree[2] = "360"; strDegree[3] = "540"; strDegree[4] = "720";
		strDegree[5] = "900"; strDegree[6] = "1080"; strDegree[7] = "1260"; strDegree[8] = "1440"; strDegree[9] = "1620"; strDegree[10] = "1800";
		// Six names per character, read as flg_chr*6+flg_trk, so eight characters fill 48 slots.
		strTrickName = new string[48];
		//CHR=0
		strTrickName[0] = "METHOD";
		strTrickName[1] = "NOSE";
		strTrickName[2] = "SEATBELT";
		strTrickName[3] = "INDY";
		strTrickName[4] = "SWITCH JAPAN 360";
		strTrickName[5] = "720 BOARD FLIP";
		//CHR=1
		strTrickName[6] = "STALE FISH";
		strTrickName[7] = "NUCLEAR";
		strTrickName[8] = "TAIL";
		strTrickName[9] = "MUTE";
		strTrickName[10] = "BENIHANA AIR";
		strTrickName[11] = "CHRIST AIR";
		//CHR=2
		strTrickName[12] = "METHOD";
		strTrickName[13] = "NOSE";
		strTrickName[14] = "TAIL";
		strTrickName[15] = "STIFFIE";
		strTrickName[16] = "CLEAN SWEEP";
		strTrickName[17] = "TRIPLE AXEL";
		//CHR=3
		strTrickName[18] = "MELON";
		strTrickName[19] = "NUCLEAR";
		strTrickName[20] = "SEATBELT";
		strTrickName[21] = "SWISS CHEESE";
		strTrickName[22] = "THOMAS";
		strTrickName[23] = "JORDAN";
		//CHR=4
		strTrickName[24] = "METHOD";
		strTrickName[25] = "NOSE";
		strTrickName[26] = "TAIL";
		strTrickName[27] = "STIFFIE";
		strTrickName[28] = "KOYUKI SPECIAL";
		strTrickName[29] = "INSIDE 1990";
		//CHR=5
		strTrickName[30] = "BANZAI! AIR";
		strTrickName[31] = "ROCKET AIR";
		strTrickName[32] = "TAIL";
		strTrickName[33] = "MUTE";
		strTrickName[34] = "SIT DOWN AIR 360";
		strTrickName[35] = "BREAK DOWN";
		//CHR=6
		strTrickName[36] = "METHOD";
		strTrickName[37] = "NOSE";
		strTrickName[38] = "TAIL";
		strTrickName[39] = "MUTE";
		strTrickName[40] = "1HAND SUPERMAN AIR";
		strTrickName[41] = "HELICOPTER";
		//CHR=7
		strTrickName[42] = "FROST'S BALANCE";
		strTrickName[43] = "NOSE HEE HO!";
		strTrickName[44] = "TAIL HEE HO!";
		strTrickName[45] = "INDY";
		strTrickName[46] = "FROST'S SOMERSAULT";
		strTrickName[47] = "SPECIAL HEE HO!";

	}


	/// <summary>
	/// Takes offset and size in virtual units plus an atlas cell in atlas pixels. The on-screen
	/// offset and size are divided by sdp, but the UV rectangle uses the unscaled ssw/ssh, because
	/// atlas pixels do not scale with the screen. The offset is shifted by half the size to the
	/// sprite centre, scaled by PXRATIO, and moved by guiTOP and guiRIGHT. Size is given in
	/// 32-pixel units: with sdp 0.5, a 64x32 sprite becomes 128x64 pixels, or 4x2.
	/// </summary>
	public virtual Sprite makeSprite(float offX, float offY, float sizeW, float sizeH, float uvX, float uvY) {
		float	ssw = sizeW;
		float	ssh = sizeH;
		sizeW =	sizeW/sdp;
		sizeH =	sizeH/sdp;
		offX	=	offX/sdp;
		offY	=	offY/sdp;
		Sprite aSprite = spriteManager.AddSprite(
			gameLevel,
			sizeW/32, sizeH/32,
			(int)uvX, (int)(uvY+ssh), (int)ssw, (int)ssh
			,false
		);
		aSprite.offset.x = offX;
		aSprite.offset.y = offY;
		aSprite.offset.z = 0;
		aSprite.offset.x += sizeW/2;
		aSprite.offset.y += sizeH/2;
		aSprite.offset.x *= SpriteManager.PXRATIO;
		aSprite.offset.y *= SpriteManager.PXRATIO;
		aSprite.offset.y -= spriteManager.guiTOP;
		aSprite.offset.x -= spriteManager.guiRIGHT;
		aSprite.SetSizeXY(sizeW/32, sizeH/32);
		return aSprite;
	}

	public virtual void InitResources() {
		int l_Width;
		int l_Height;
		l_Width = Screen.width;
		l_Height = Screen.height;
		// Example: a 960x600 screen gives sdp 0.5, and l_Width and l_Height below become 480 and
		// 300.
		sdp = targetWidth/l_Width;
		currentW = l_Width;
		currentH = l_Height;
		l_Height = (int)(l_Height*sdp);
		l_Width = (int)((l_Width*sdp));
		Color col = new Color(1,1,1,0.3f);
		int i;
		// Rank badge at the top centre, kept hidden until SetPlace picks a cell.
		placex = makeSprite(l_Width/2-32, l_Height - 32 - topMargin, 64, 32, 128, 64);
		HideSprite(placex);
		//ITEM
		float ux, uy;
		// Slalom creates no item or shot slots.
		if (GAME.mode != GameDefine.MODE_SLALOM) {
			if (!GAME.rule_item) {
				ux = 160; uy = 0;
			}else {
				ux = 128; uy = 0;
			}
			itemBlank = makeSprite(leftMargin, l_Height - 32 - topMargin, 32, 32, ux, uy);
			itemPowerUp = makeSprite(leftMargin+11, l_Height - 30 - topMargin, 18, 16, 0, 0);
			HideSprite(itemPowerUp);
			curItemPowerUp = -1;
			//SHOT
			i = 0;
			if (GAME.rule_shot) {
				// SHOT_TYPE is stored as a string; 0 to 2 pick an atlas cell, while any other
				// value keeps the coordinates set for the item slot.
				if (PlayerPrefs.HasKey("SHOT_TYPE")) {
					i = UnityScript.Lang.UnityBuiltins.parseInt(PlayerPrefs.GetString("SHOT_TYPE"));
				}
				if (i == 0) {
					ux = 128; uy = 32;
				}else if (i == 1) {
					ux = 192; uy = 0;
				}else if (i == 2) {
					ux = 160; uy = 32;
				}
				shotBlank = makeSprite(leftMargin+32+shoftLeftMargin, l_Height - 32 - topMargin, 32, 32, ux, uy);
			}else {
				ux = 192; uy = 32;
				shotBlank = makeSprite(leftMargin+32+shoftLeftMargin, l_Height - 32 - topMargin, 32, 32, ux, uy);
			}

		}
		//SBBATTLE
		dravatroGauge = makeSprite(l_Width/2-32 - l_Width/4, l_Height - 32 - topMargin, 64, 32, 0, 112);
		//POINT
		int rightx = l_Width - 16 - rightMargin;
		PtBox = makeSprite(rightx, l_Height - 16 - topMargin, 16, 16, 32, 16*6);
		addPtBox = makeSprite(rightx, l_Height - 32 - topMargin - 3, 16, 16, 32, 16*6);
		addPlusBox = makeSprite(rightx-50, l_Height - 32 - topMargin - 3, 16, 16, 16, 16*6);
		pointTmp = 0;pointTtmp = 0;
		HideSprite(addPtBox);
		HideSprite(addPlusBox);
		curAddPlus = false;
		curAddPt = false;
		//RAIL
		rkLine = makeSprite(0, 0, 16, 48, 2+16*14, 0);
		rkLineTop = makeSprite(l_Width - 22, l_Height - 30 - topMargin - 35, 16, 30, 16*15, 0);
		rkLineBot = makeSprite(l_Width - 22, l_Height - 55 - topMargin - 132, 16, 28, 16*15, 28+6);
		// SetSpriteOffset does not scale the size, so the caller divides it by sdp; this stretches
		// the gauge to 90 virtual units high.
		SetSpriteOffset(rkLine, l_Width-20, l_Height - 157 - topMargin, 16/sdp, 90/sdp);
		col.a = 0.4f;
		rkLine.SetColor(col);
		rkLineTop.SetColor(col);
		rkLineBot.SetColor(col);
		//STICK
		curJoyStickEdge = 0;
		if (GAME.control_mode == 0) {
			joyStickEdge = makeSprite(10, 5, 112, 112, 0, 16*9);
			col.a = 0.3f;
			joyStickEdge.SetColor(col);
			SetSpriteOffset(joyStickEdge, 25, 25, 100/sdp, 100/sdp);
		}else if (GAME.control_mode == 1) {
			joyStickEdge = makeSprite(5, 5, 128, 128, 128, 16*8);
			col.a = 0.25f;
			joyStickEdge.SetColor(col);
			SetSpriteOffset(joyStickEdge, 5, 5, 140/sdp, 140/sdp);
		}
		//PAUSE
		pauseSprite = makeSprite(0, 0, 32, 32, 64, 16+16*6+1);
		SetSpriteOffset(pauseSprite, l_Width/2 -32 + l_Width/4, l_Height - 20 - topMargin, 20/sdp, 20/sdp);
		//SCORE NUMBER
		score = new Sprite[SCORE_PLACES];
		addScore = new Sprite[SCORE_PLACES];
		curNumber = new int[SCORE_PLACES];
		curAddNumber = new int[SCORE_PLACES];
		// Place 0 is the ones digit at the rightmost position, and each place starts hidden.
		for (i = 0; i < SCORE_PLACES; i++) {
			rightx -= (16-numberMargin);
			score[i] = makeSprite(rightx, l_Height - 16 - topMargin, 16, 16, 0, 0);
			addScore[i] = makeSprite(rightx, l_Height - 16 - topMargin - 16 - 3, 16, 16, 0, 0);
			curNumber[i] = -1;
			curAddNumber[i] = -1;
			HideSprite(score[i]);
			HideSprite(addScore[i]);
		}
		//TRICKNAME
		trickNameDisp = new Sprite[30];
		curTname = new int[30];
		curTnameX = -1;
		int mgx = l_Width - 16 - rightMargin;
		// Filled from index 29 down, so index 0 sits leftmost; tnameShow sets the real positions
		// later.
		for (i = 0; i < 30; i++) {
			mgx -= (16-numberMargin);
			trickNameDisp[29-i] = makeSprite(mgx, l_Height - 16 - topMargin - 38, 16, 16, 32, 16);
			HideSprite(trickNameDisp[29-i]);
			curTname[29-i] = -1;
		}
		// The displayed value starts at 25000; LateUpdate snaps it down to the real score if
		// lower, or counts up if higher.
		if (GAME.mode == GameDefine.MODE_BOSSBATTLE) pointTmp = 25000;
		isInit = true;
		// Starting at the right edge makes the banner slide in from the right.
		tnrx = targetWidth;
	}


	/// <summary>
	/// Tears the manager down over two frames and leaves a fresh, empty one; no sprites are
	/// rebuilt, and LateUpdate has already been turned off by the caller.
	/// </summary>
	public virtual IEnumerator Clean() {
		spriteManager.Kill();
		yield return null;
		UnityEngine.Object.Destroy(spriteManager);
		yield return null;
		spriteManager = gameObject.AddComponent(typeof(SpriteManager)) as SpriteManager;
		spriteManager.setMaterial(matl);
	}


	/// <summary>
	/// Rebuilds the HUD over several frames. Resetting the caches to -1 or false makes every Set
	/// method write UVs onto the new sprites, and isActive blocks LateUpdate until InitResources
	/// finishes.
	/// </summary>
	public virtual IEnumerator Refresh() {
		isActive = false;
		curPlace = -1;
		curAddPlus = false;
		curAddPlusPlace = -1;
		curAddPt = false;
		curJoyStickEdge = -1;
		curItemPowerUp = -1;
		spriteManager.Kill();
		yield return null;
		UnityEngine.Object.Destroy(spriteManager);
		yield return null;
		spriteManager = gameObject.AddComponent(typeof(SpriteManager)) as SpriteManager;
		spriteManager.setMaterial(matl);
		yield return null;
		InitResources();
		isActive = true;
	}


	public virtual void LateUpdate() {
		if (!isActive) {
			return;
		}
		if (GameDefine.IsPaused) return;
		if (!GAME.isUnityInit) return;
		//COMMENDATION
		if (GAME.status == GameDefine.STATUS_COMMENDATION) {
			// Clearing isActive first makes sure Clean starts only once.
			isActive = false;
			StartCoroutine(Clean());
		}else {
			//
			float	l_Width	= currentW * sdp;
			float	l_Height = currentH * sdp;
			int i;
			i = 0;
			bool isplacex = true;
			if (GAME.mode == GameDefine.MODE_EXHIBITION || GAME.mode == GameDefine.MODE_TRICKMATCH) {
				if (GAME.status != GameDefine.STATUS_START) {
					// A negative rank means none is known yet.
					if (GAME.cp_rankp[0] >= 0) SetPlace((int)(GAME.cp_rankp[0]));
				}
			}else if (GAME.mode == GameDefine.MODE_SLALOM || GAME.mode == GameDefine.MODE_BOSSBATTLE) {
				isplacex = false;
			}
			//カーソルのOFF
			if (GAME.control_mode != 2) {
				if (GAME.isTouchTrick) {
					if (curJoyStickEdge != -1) {
						HideSprite(joyStickEdge);
						curJoyStickEdge = -1;
					}		
				}else {
					SetJoystick(0);
				}
			}
			//POINT表示
			int po = GAME.cp_point[GAME.user];
			// Counts up by 14 per frame and then clamps, so going from 0 to 30 shows 14, 28, 30.
			if (pointTmp < po) pointTmp += 14;
			if (pointTmp > po) pointTmp = po;
			// A zero score shows one "0" digit and hides the other places.
			if (pointTmp == 0) {
				SetScoreNumber(0, 0);
				for (i = 1; i < SCORE_PLACES; i++) {
					if (curNumber[i] >= 0) {
						HideSprite(score[i]);
						curNumber[i] = -1;
					}
				}
			}else {
				if (pointTmp > 9999999) pointTmp = 9999999;
				int plc = 0;
				int wi = pointTmp;
				// Counts digits, so 1205 gives plc 4; the next loop writes 5, 0, 2, 1 to places 0
				// to 3 and hides places 4 to 6.
				while (wi > 0) {
					plc ++;
					wi /= 10;
				}
				wi = pointTmp;
				for (i = 0; i < plc; i++) {
					SetScoreNumber(i, wi%10);
					wi /= 10;
				}
				for (i = plc; i < SCORE_PLACES; i++) {
					if (curNumber[i] >= 0) {
						HideSprite(score[i]);
						curNumber[i] = -1;
					}
				}
			}
			//ITEMLVL_SPECIALの処理
			if (GAME.cp_ilvl[GAME.user] == GameDefine.ITEMLVL_SPECIAL) {
				//UV for item
				rbix ++;
				if (rbix >= 6) rbix = 0;
				// Samples a single atlas pixel that moves 4 pixels per frame across six positions,
				// giving a colour cycle.
				itemPowerUp.RePositionUVs(
					spriteManager.PixelCoordToUVCoord(95+rbix*4, 108),
					spriteManager.PixelSpaceToUVSpace(1,1)
				);
				spriteManager.UpdateUV(itemPowerUp);
				curItemPowerUp = 0;
			}else if (curItemPowerUp != -1) {
				HideSprite(itemPowerUp);
				curItemPowerUp = -1;
			}
			// New trick points restart the 150-frame timer.
			if (GAME.cp_tpoint[GAME.user] != 0) {
				pointTtmp = GAME.cp_tpoint[GAME.user];
				pointTcnt = 150;
			}else if (pointTcnt > 0) {
				pointTcnt --;
			}
			//
			int j = pointTcnt % 8;
			if (GAME.cp_tpoint[GAME.user] != 0 || j > 3) {
				if (pointTcnt > 0) {
					int cp_tpoint = pointTtmp;
					if (cp_tpoint > 999999) cp_tpoint = 999999;
					int plc = 0;
					int wi = cp_tpoint;
					while (wi > 0) {
						plc ++;
						wi /= 10;
					}
					wi = cp_tpoint;
					for (i = 0; i < plc; i++) {
						SetAddScoreNumber(i, wi%10);
						wi /= 10;
					}
					// Moves the plus sign left of the leftmost digit only when the digit count
					// changes; with default margins and 3 digits, x = 480-16-5-14*4 = 403.
					if (curAddPlusPlace != plc) {
						SetSpriteOffset(addPlusBox, l_Width - 16 - rightMargin - (16-numberMargin)*(plc+1), l_Height - 32 - topMargin - 3, 16/sdp, 16/sdp);
						curAddPlusPlace = plc;
					}
					SetAddPlus(plc);
					SetAddPt();
				}else {
					pointTtmp = 0;
				}
			}else {
				// During off frames the digits are hidden and their caches cleared, so the next on
				// frame writes them again.
				for (i = 0; i < SCORE_PLACES; i++) {
					HideSprite(addScore[i]);
					curAddNumber[i] = -1;
				}
				HideSprite(addPtBox);
				curAddPt = false;
				HideSprite(addPlusBox);
				curAddPlus = false;	
			}
			//trickname
			if ((simplect%2)==0) tnameUpdate();

			tnameShow(l_Height);

			simplect ++;
		}
	}

	/// <summary>
	/// Places 0 and 1 use the row at y 64, and later places use y 96; even and odd places alternate
	/// columns 128 and 192. Place 2 maps to (128, 128).
	/// </summary>
	private void SetPlace(int i) {
		if (i == curPlace) return;
		curPlace = i;
		placex.RePositionUVs(
			spriteManager.PixelCoordToUVCoord(128+(i%2)*64, (i<= 1? 16*4:16*6) + 32), spriteManager.PixelSpaceToUVSpace(64,32)
		);
		spriteManager.UpdateUV(placex);
	}

	/// <summary>
	/// The argument is not used; the plus glyph is written once until curAddPlus is cleared.
	/// </summary>
	private void SetAddPlus(int tblen) {
		if (curAddPlus) return;
		curAddPlus = true;
		addPlusBox.RePositionUVs(
			spriteManager.PixelCoordToUVCoord(16, 16*7), spriteManager.PixelSpaceToUVSpace(16,16)
		);
		spriteManager.UpdateUV(addPlusBox);
	}

	private void SetJoystick(int i) {
		if (curJoyStickEdge == i) return;
		curJoyStickEdge = i;
		if (GAME.control_mode == 0) {
			joyStickEdge.RePositionUVs(
				spriteManager.PixelCoordToUVCoord(0, 16*16), spriteManager.PixelSpaceToUVSpace(112,112)
			);
		}else {
			joyStickEdge.RePositionUVs(
				spriteManager.PixelCoordToUVCoord(128, 16*16), spriteManager.PixelSpaceToUVSpace(128, 128)
			);
		}
		spriteManager.UpdateUV(joyStickEdge);
	}

	private void SetAddPt() {
		if (curAddPt) return;
		curAddPt = true;
		addPtBox.RePositionUVs(
			spriteManager.PixelCoordToUVCoord(32, 16*7), spriteManager.PixelSpaceToUVSpace(16,16)
		);
		spriteManager.UpdateUV(addPtBox);
	}

	/// <summary>
	/// Digits 0 to 7 sit on the row at y 16 and digits 8 and 9 on the row at y 32, so 9 maps to
	/// (16, 32).
	/// </summary>
	private void SetScoreNumber(int place, int i) {
		if (i == curNumber[place]) return;
		curNumber[place] = i;
		score[place].RePositionUVs(
			spriteManager.PixelCoordToUVCoord((i%8)*16, (i<=7? 0: 16)+16), spriteManager.PixelSpaceToUVSpace(16,16)
		);
		spriteManager.UpdateUV(score[place]);
	}

	/// <summary>
	/// The small digits are offset by 7 cells, so 0 maps to (112, 80) and 1 wraps to (0, 96).
	/// </summary>
	private void SetAddScoreNumber(int place, int i) {
		if (i == curAddNumber[place]) return;
		curAddNumber[place] = i;
		int ux = ((i+7)%8)*16;
		int uy = 64 + ((i+7)/8)*16 + (16);
		addScore[place].RePositionUVs(
			spriteManager.PixelCoordToUVCoord(ux, uy), spriteManager.PixelSpaceToUVSpace(16,16)
		);
		spriteManager.UpdateUV(addScore[place]);
	}

	//TRICKNAME
	public virtual void tnameShow(float ht) {
		if (count > 0) {
			if (tnbuffN <= 0) return;
			int i;
			i = 0;
			float rx = (int)(targetWidth - (tnbuffN*16+2));
			float dp = 16;
			if (tnrx > rx) {
				tnrx -= dp*0.5f;
				if (tnrx < rx) tnrx = rx;
			}else if (tnrx < rx) {
				tnrx = rx;
			}
			rx = tnrx;
			for (i = 0;i < tnbuffN; i++) {
				if (curTnameX != rx) {
					curTnameX = (int)rx;
					SetSpriteOffset(trickNameDisp[i], rx, ht - 16 - topMargin - 38, 16/sdp, 16/sdp);
				}
				// Codes 48 and above are digit characters; lower codes are letters or symbols.
				if (tnbuff[i] >= 48) {//NUM
					SetTrickNameNumber(i, tnbuff[i]);
				}else {//ALPHABET
					SetTrickNameChar(i, tnbuff[i]);
				}
				curTname[i] = tnbuff[i];
				rx += dp;
				if (rx > currentW) break;
			}
			// Hides sprites left over from a longer previous name.
			for (i = tnbuffN; i < 30; i++) {
				if (curTname[i] >= 0) {
					HideSprite(trickNameDisp[i]);
					curTname[i] = -1;
				}
			}
		}else {
			// Once the count runs out, every glyph is hidden and the slide position resets.
			tnrx = targetWidth;
			curTnameX = -1;
			int i;
			for (i = 0;i < 30; i++) {
				if (curTname[i] >= 0) {
					HideSprite(trickNameDisp[i]);
					curTname[i] = -1;
				}
			}
		}
	}

	/// <summary>
	/// Letter codes are shifted by two cells, so 'A' (0) maps to (32, 32) and space (28) maps to
	/// (96, 80).
	/// </summary>
	private void SetTrickNameChar(int place, int i) {
		if (i == curTname[place]) return;
		curTname[place] = i;
		int ux = ((i+2)%8)*16;
		int uy = 16 + ((i+2)/8)*16 + (16);
		trickNameDisp[place].RePositionUVs(
			spriteManager.PixelCoordToUVCoord(ux, uy), spriteManager.PixelSpaceToUVSpace(16,16)
		);
		spriteManager.UpdateUV(trickNameDisp[place]);
	}

	/// <summary>
	/// Removes the character-code bias and then uses the same layout as the added-points digits.
	/// </summary>
	private void SetTrickNameNumber(int place, int i) {
		if (i == curTname[place]) return;
		curTname[place] = i;
		i -= 48;
		int ux = ((i+7)%8)*16;
		int uy = 64 + ((i+7)/8)*16 + (16);
		trickNameDisp[place].RePositionUVs(
			spriteManager.PixelCoordToUVCoord(ux, uy), spriteManager.PixelSpaceToUVSpace(16,16)
		);
		spriteManager.UpdateUV(trickNameDisp[place]);
	}

	/// <summary>
	/// Same placement math as makeSprite, but the size is already in screen units.
	/// </summary>
	private void SetSpriteOffset(Sprite sprite, float offX, float offY, float sizeW, float sizeH) {
		offX	=	offX/sdp;
		offY	=	offY/sdp;
		sprite.offset.x = offX;
		sprite.offset.y = offY;
		sprite.offset.z = 0;
		sprite.offset.x += sizeW/2;
		sprite.offset.y += sizeH/2;
		sprite.offset.x *= SpriteManager.PXRATIO;
		sprite.offset.y *= SpriteManager.PXRATIO;
		sprite.offset.y -= spriteManager.guiTOP;
		sprite.offset.x -= spriteManager.guiRIGHT;
		sprite.SetSizeXY(sizeW/32, sizeH/32);
	}

	/// <summary>
	/// Hides a sprite by pointing it at a single atlas pixel at the origin.
	/// </summary>
	private void HideSprite(Sprite sp) {
		sp.RePositionUVs(
			spriteManager.PixelCoordToUVCoord(0,0), spriteManager.PixelSpaceToUVSpace(1,1)
		);
		spriteManager.UpdateUV(sp);
	}

	/// <summary>
	/// Only stores the trick data; tnameUpdate turns it into text on its next even frame.
	/// </summary>
	public virtual void Message (int chr, int trk, int spin, int flip) {
		flg_trk = trk;
		flg_chr = chr;
		flg_spin = spin;
		flg_flip = flip;
	}

	/// <summary>
	/// flg_trk -1 stops name updates, and resetting the old values makes the next Message count as
	/// a change.
	/// </summary>
	public virtual void TNAMEClear() {
		flg_trk = -1;
		old_trk = -1;
		old_spin = 0;
		old_flip = 0;
		flg_clr = false;
	}

	public virtual void MessageClear() {
		flg_clr = true;
	}

	private bool ChkTrickSame() {
		return (flg_trk == old_trk && flg_spin == old_spin && flg_flip == old_flip);
	}

	//トリック名を変更
	private void SetTrickName() {
		// Example: chr 0, trk 3, spin 2, flip 0 takes the default branch and gives "BS360 INDY".
		trickName = String.Empty;
		switch (flg_trk) {
		case TRICK_UNIQUE://UNIQUE
		case TRICK_SPECIAL://SPECIAL
			// Unique and special tricks use the character's name alone, indices 4 and 5.
			trickName = strTrickName[flg_chr*6+flg_trk];
			break;
		case TRICK_RAIL:
			trickName = "RAIL SLIDE";
			break;
		case TRICK_ROT://ROTATE ONLY
			// With both spin and flip set, only the absolute spin count is shown, as in "2X
			// 3DSPIN".
			if (flg_spin != 0 && flg_flip != 0) {
				if (flg_spin < 0) flg_spin = -flg_spin;
				if (flg_spin > 1) trickName = flg_spin+"X ";
				trickName += "3DSPIN";
			}else if (flg_spin != 0) {
				if (flg_spin > 0) {
					trickName = "BACKSIDE " + strDegree[flg_spin];
				}else {
					trickName = "FRONTSIDE " + strDegree[-flg_spin];
				}
			}else if (flg_flip != 0) {
				if (flg_flip > 0) {
					if (flg_flip > 1) trickName = flg_flip+"X ";
					trickName += "FRONT FLIP";
				}else {
					if (flg_flip < -1) trickName = (-flg_flip)+"X ";
					trickName += "BACK FLIP";
				}
			}
			break;
		default:
			if (flg_spin != 0 && flg_flip != 0) {
				if (flg_spin < 0) flg_spin = -flg_spin;
				if (flg_spin > 1) trickName = flg_spin+"X ";
				trickName += "3D";
			}else if (flg_spin != 0) {
				if (flg_spin > 0) {
					trickName = "BS" + strDegree[flg_spin];
				}else {
					trickName = "FS" + strDegree[-flg_spin];
				}
				trickName += " ";
			}else if (flg_flip != 0) {
				if (flg_flip > 0) {
					// Front flips here are prefixed with the bare count, as in "2FF ", without an
					// X.
					if (flg_flip > 1) trickName = String.Empty + flg_flip;
					trickName += "FF ";
				}else {
					if (flg_flip < -1) trickName = (-flg_flip)+"X ";
					trickName += "BF ";
				}
			}
			trickName += strTrickName[flg_chr*6+flg_trk];
			break;
		}
	}

	/// <summary>
	/// Writes one glyph code per character, starting at index 0, and sets tnbuffN to the name
	/// length.
	/// </summary>
	private void tnStringToBuffer() {
		int i;
		int cd;
		tnbuffN = 0;
		for (i = 0; i < trickName.Length; i ++) {
			cd = trickName[i];
			if (cd >= 65) {//ALPHABET
				tnbuff[i] = (short)(cd - 65);
			}else if (cd >= 48) {//NUMBER
				tnbuff[i] = (short)(cd);
			}else if (cd == 32) {//SPACE
				tnbuff[i] = 28;
			}else if (cd == 33) {//!
				tnbuff[i] = 27;
			}else {//other
				tnbuff[i] = 26;
			}
			tnbuffN ++;
		}
	}

	//トリックネームの更新
	private void tnameUpdate() {
		//trickname
		if (flg_trk != -1) {
			// The text is rebuilt only when trick, spin or flip changed.
			if (!ChkTrickSame()) SetTrickName();
			// A non-empty name that differs from the last shown one refills the buffer and shows
			// it for 60 calls, about 120 frames, because this runs every other frame; repeating
			// the same name does not restart the count.
			if (trickName.Length > 0 && oldTrickName != trickName) {
				tnStringToBuffer();
				oldTrickName = trickName;
				count = 60;
			}
			old_trk = flg_trk;
			old_spin = flg_spin;
			old_flip = flg_flip;
		}
		if (count > 0) {
			count --;
		}else {
			// After the count expires, the state is cleared on every call until another Message
			// arrives.
			TNAMEClear();
		}
	}

	public virtual void Main(){}
}

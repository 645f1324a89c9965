/*
 * Shows a two-row result menu after a stage is cleared or failed, preceded by timed full-screen
 * notices for a character unlock, a stage clear, a broken board and new awards. Awake must run
 * before init(sel_mode), which reads the objects it finds. init scales the layout to a 480-wide
 * virtual screen, loads the textures for the mode, and uses up one-shot PlayerPrefs flags that
 * schedule the notices. Update counts the notices down one at a time, then slides the menu up and
 * turns taps or clicks into doTouchSelect coroutines. A row needs two taps: the first highlights
 * it, the second acts. On most paths the second tap sets delayTime, so Update loads goToLevel a
 * second later.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class NextStageSel : MonoBehaviour
{
	/// <summary>
	/// Mode values passed to init; only the clear and fail modes have layout branches there.
	/// </summary>
	public static int GAME_SEL_MODE_WTCLEAR = 1;

	public static int GAME_SEL_MODE_WTFAIL = 2;

	public static int GAME_SEL_MODE_SLALOM = 3;

	public static int GAME_SEL_MODE_BOSSBATTLE = 4;

	private Texture[] onTex;

	private Rect[] onTexRect;

	private Texture[] offTex;

	private Rect[] offTexRect;

	private Texture charunlockTex;

	private Rect charunlockRect;

	/// <summary>
	/// Seconds left for each notice: 5 when scheduled, counted down by Update, and used by OnGUI to
	/// fade in over the first second and out over the last.
	/// </summary>
	private float charunlockShowTime;

	private Texture awardsTex;

	private Texture[] awardsItemTex;

	private Rect[] awardsItemRect;

	private Rect awardsRect;

	private float awardsShowTime;

	private bool gameCleared;

	private bool stageCleared;

	private Texture stageClearTex;

	private Rect stageClearRect;

	private float stageClearShowTime;

	private bool askRating;

	private Texture chooseTex;

	private Rect chooseRect;

	/// <summary>
	/// Number of menu rows; selRect, offTex, onTex and offTexRect are all sized by it.
	/// </summary>
	private int chooseN;

	private Rect[] selRect;

	private Texture selBox;

	private float targetWidth;

	private float targetHt;

	/// <summary>
	/// Ratio of targetWidth to the real screen width; fixSize divides by it to turn virtual units
	/// into pixels.
	/// </summary>
	private float sdp;

	private int currentH;

	private int currentW;

	private int smode;

	/// <summary>
	/// Pixel y where the menu panel comes to rest; moveUp is the extra offset below it, cut by 12
	/// each frame until 0.
	/// </summary>
	private float endY;

	private float moveUp;

	/// <summary>
	/// -1 means no row is highlighted; otherwise it is the index of the highlighted row.
	/// </summary>
	private int curTouchSelect;

	/// <summary>
	/// Alpha of the blinking highlight box, bounced between 0 and 1 by Update.
	/// </summary>
	private float curAlpha;

	private float curAlphaAdd;

	private bool curTouchSpeedBlink;

	/// <summary>
	/// Latch so that a held touch or mouse button starts only one selection until it is released.
	/// </summary>
	private bool touchSet;

	/// <summary>
	/// A negative value means no scene load is pending.
	/// </summary>
	private float delayTime;

	private string goToLevel;

	public float guiAlpha;

	private string imgpref;

	private GameDefine GAME;

	private AwardManager awards;

	private Rect boardBrokenRect;

	private Texture boardBrokenTex;

	private float boardBrokenAlert;

	/// <summary>
	/// Once set, doTouchSelect ignores every further tap.
	/// </summary>
	private bool isProcessing;

	public NextStageSel()
	{
		this.chooseN = 2;
		this.targetWidth = 480.0f;
		this.targetHt = 300.0f;
		this.sdp = 1.0f;
		this.curTouchSelect = -1;
		this.curAlpha = 1f;
		this.curAlphaAdd = -0.1f;
		this.delayTime = -1f;
		this.goToLevel = string.Empty;
		this.guiAlpha = 0.8f;
		this.imgpref = "img/lang/jp";
	}

	/// <summary>
	/// Converts a rect in 480-wide virtual units to screen pixels. Example: on a 960-wide screen
	/// sdp is 0.5, so virtual x 100 becomes 200 px.
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h)
	{
		return new Rect((float)(x / this.sdp), (float)(y / this.sdp), (float)(w / this.sdp), (float)(h / this.sdp));
	}

	/// <summary>
	/// Looks up the shared GameDefine on the "level" object and the AwardManager on this object;
	/// init and the touch handler rely on both.
	/// </summary>
	public virtual void Awake()
	{
		this.imgpref = RuntimeServices.op_Addition("img/lang/", GameDefine._LANG);
		this.curTouchSelect = -1;
		this.GAME = ((GameDefine)GameObject.Find("level").GetComponent("GameDefine"));
		this.awards = ((AwardManager)this.GetComponent(typeof(AwardManager)));
		this.isProcessing = false;
	}

	public virtual void init(int sel_mode)
	{
		float scrH = 0f;
		float scrW = 0f;
		// On iPhone, getIPW supplies scrH and getIPH supplies scrW; other platforms use Screen
		// directly.
		if (RuntimePlatform.IPhonePlayer == Application.platform)
		{
			scrH = GameSystem.getIPW();
			scrW = GameSystem.getIPH();
		}
		else
		{
			scrH = Screen.height;
			scrW = Screen.width;
		}
		// scrW and scrH become virtual units here. Example: 960x640 gives sdp 0.5 and a virtual
		// size of 480x320.
		this.sdp = (float)(this.targetWidth / scrW);
		this.currentH = (int)scrH;
		this.currentW = (int)scrW;
		scrH = (float)(scrH * this.sdp);
		scrW = (float)(scrW * this.sdp);
		this.smode = sel_mode;
		int mode = this.smode;
		if (mode == NextStageSel.GAME_SEL_MODE_WTCLEAR)
		{
			this.chooseN = 2;
			this.chooseTex = ((Texture)Resources.Load("img/wtresult/wts_bg"));
			this.offTex = new Texture[this.chooseN];
			this.offTexRect = new Rect[this.chooseN];
			this.offTex[0] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/next_off")));
			this.offTex[1] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/exit_off")));
			// Each row image is left-aligned with the centred panel and offset from the virtual
			// screen centre.
			this.offTexRect[0] = this.fixSize((float)(scrW / 2f - (float)(this.chooseTex.width / 2)), scrH / 2f - 69f, (float)this.offTex[0].width, (float)this.offTex[0].height);
			this.offTexRect[1] = this.fixSize((float)(scrW / 2f - (float)(this.chooseTex.width / 2)), scrH / 2f + 8f, (float)this.offTex[1].width, (float)this.offTex[1].height);
			this.onTex = new Texture[this.chooseN];
			this.onTex[0] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/next")));
			this.onTex[1] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/exit")));
		}
		else if (mode == NextStageSel.GAME_SEL_MODE_WTFAIL)
		{
			this.chooseN = 2;
			this.chooseTex = ((Texture)Resources.Load("img/wtresult/wts_bg"));
			this.offTex = new Texture[this.chooseN];
			this.offTexRect = new Rect[this.chooseN];
			this.offTex[0] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/retry_off")));
			this.offTex[1] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/exit_off")));
			this.offTexRect[0] = this.fixSize((float)(scrW / 2f - (float)(this.chooseTex.width / 2)), scrH / 2f - 72f, (float)this.offTex[0].width, (float)this.offTex[0].height);
			this.offTexRect[1] = this.fixSize((float)(scrW / 2f - (float)(this.chooseTex.width / 2)), scrH / 2f + 8f, (float)this.offTex[1].width, (float)this.offTex[1].height);
			this.onTex = new Texture[this.chooseN];
			this.onTex[0] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/retry")));
			this.onTex[1] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/exit")));
		}
		this.selRect = new Rect[this.chooseN];
		// The panel starts at virtual y = scrH, just below the bottom edge, and OnGUI raises it
		// from there.
		this.chooseRect = this.fixSize((float)(scrW / 2f - (float)(this.chooseTex.width / 2)), scrH, (float)this.chooseTex.width, (float)this.chooseTex.height);
		// OnGUI draws the panel at endY + moveUp, so it rises until moveUp reaches 0.
		this.endY = (float)((scrH / 2f - (float)(this.chooseTex.height / 2)) / this.sdp);
		this.moveUp = this.targetHt - this.endY;
		if (this.chooseN == 2)
		{
			// Hit boxes span the full panel width and a fifth of its height.
			this.selRect[0] = this.fixSize((float)(scrW / 2f - (float)(this.chooseTex.width / 2)), scrH / 2f - 62f, (float)this.chooseTex.width, (float)this.chooseTex.height * 0.2f);
			this.selRect[1] = this.fixSize((float)(scrW / 2f - (float)(this.chooseTex.width / 2)), scrH / 2f + 18f, (float)this.chooseTex.width, (float)this.chooseTex.height * 0.2f);
		}
		this.selBox = ((Texture)Resources.Load("img/select"));
		int charId;
		// The unlock is applied only while the current user's cp_rankp is below cp_rankp[3]; the
		// key is deleted in both cases.
		if (PlayerPrefs.HasKey("CHAR_UNLOCK"))
		{
			if ((float)this.GAME.cp_rankp[this.GAME.user] < (float)this.GAME.cp_rankp[3])
			{
				charId = (int)PlayerPrefs.GetInt("CHAR_UNLOCK", 6);
				// Marks the character as owned and records it; the notice texture suffix is charId
				// - 6, so the default 6 loads hdm_bg0.
				PlayerPrefs.SetInt(RuntimeServices.op_Addition("STORE_CHAR_0", charId), 1);
				PlayerPrefs.SetInt("CHAR_UNLOCKED", (int)charId);
				PlayerPrefs.DeleteKey("CHAR_UNLOCK");
				this.charunlockTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.imgpref, "/special/hdm_bg"), (int)(charId - 6))));
				this.charunlockRect = this.fixSize((float)(scrW / 2f - (float)(this.charunlockTex.width / 2)), (float)(scrH / 2f - (float)(this.charunlockTex.height / 2)), (float)this.charunlockTex.width, (float)this.charunlockTex.height);
				this.charunlockShowTime = 5f;
			}
			PlayerPrefs.DeleteKey("CHAR_UNLOCK");
		}
		if (PlayerPrefs.HasKey("STAGE_CLEAR"))
		{
			// The stored rank string is appended to the texture path; rank "a" also sets
			// gameCleared, which sends the exit row to the Ending scene.
			string clearRank = PlayerPrefs.GetString("STAGE_CLEAR");
			this.stageCleared = true;
			this.stageClearTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.imgpref, "/clear/wtm_gc_"), clearRank)));
			this.stageClearRect = this.fixSize((float)(scrW / 2f - (float)(this.stageClearTex.width / 2)), (float)(scrH / 2f - (float)(this.stageClearTex.height / 2)), (float)this.stageClearTex.width, (float)this.stageClearTex.height);
			this.stageClearShowTime = 5f;
			PlayerPrefs.DeleteKey("STAGE_CLEAR");
			if (clearRank == "a")
			{
				this.gameCleared = true;
			}
			// Only on the first clear ever does row 0 become a rating button. After later clears,
			// row 0 stays hidden and inactive.
			if (PlayerPrefs.GetInt("ASK_FOR_RATING", 0) == 0)
			{
				PlayerPrefs.SetInt("ASK_FOR_RATING", 1);
				this.askRating = true;
				this.offTex[0] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/rate_off")));
				this.onTex[0] = ((Texture)Resources.Load(RuntimeServices.op_Addition(this.imgpref, "/wtresult/rate")));
			}
		}
		// Board wear is tracked only above BDLVL_1 and when the shop entry for the board is 2.
		int boardLevel = (int)GameDefine.BDLVL_1;
		if (PlayerPrefs.HasKey("BDLVL_TYPE"))
		{
			boardLevel = (int)UnityBuiltins.parseInt(PlayerPrefs.GetString("BDLVL_TYPE"));
		}
		if (boardLevel > (int)GameDefine.BDLVL_1)
		{
			int boardType = (int)GameDefine.BOARD_ALPINE;
			if (PlayerPrefs.HasKey("BOARD_TYPE"))
			{
				boardType = (int)UnityBuiltins.parseInt(PlayerPrefs.GetString("BOARD_TYPE"));
			}
			string shopKey = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SHOP_BRD_0", boardType), "_0"), boardLevel);
			if (PlayerPrefs.GetInt(shopKey, 0) == 2)
			{
				// Uses are subtracted from the stored limit (default 20). Example: limit 20 and 7
				// breakers leaves 13 stored for next time.
				int remaining = (int)(PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SHOP_BRD_LIMIT_0", boardType), "_0"), boardLevel), 20) - this.GAME.cp_boardbreakers);
				// A worn-out board stores 0, drops the level back to BDLVL_1 and schedules the
				// broken-board notice.
				if (remaining <= 0)
				{
					remaining = 0;
					PlayerPrefs.SetString("BDLVL_TYPE", RuntimeServices.op_Addition(string.Empty, (int)GameDefine.BDLVL_1));
					this.boardBrokenAlert = 5f;
					this.boardBrokenTex = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.imgpref, "/board/broke_"), boardType), "_"), boardLevel)));
					this.boardBrokenRect = this.fixSize((float)(scrW / 2f - (float)(this.boardBrokenTex.width / 2)), (float)(scrH / 2f - (float)(this.boardBrokenTex.height / 2)), (float)this.boardBrokenTex.width, (float)this.boardBrokenTex.height);
				}
				PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SHOP_BRD_LIMIT_0", boardType), "_0"), boardLevel), (int)remaining);
			}
		}
		// Awards are checked only after a clear.
		if (this.smode == NextStageSel.GAME_SEL_MODE_WTCLEAR)
		{
			this.awards.SetNewAwards();
			if (this.awards.Nawards > 0)
			{
				this.awardsShowTime = 5f;
				this.awardsTex = ((Texture)Resources.Load("img/bg/awards"));
				this.awardsRect = this.fixSize((float)(scrW / 2f - (float)(this.awardsTex.width / 2)), (float)(scrH / 2f - (float)(this.awardsTex.height / 2)), (float)this.awardsTex.width, (float)this.awardsTex.height);
				this.awardsItemTex = new Texture[this.awards.Nawards];
				this.awardsItemRect = new Rect[this.awards.Nawards];
				float scale = 0.6f;
				// Award titles are drawn at 0.6 scale in columns, starting 10 right of and 80
				// below the panel's top-left corner. Each title goes 5 below the one before it.
				// Once y passes a point 60 above the panel's bottom, a new column starts to the
				// right. Example: a 50-high title advances y by 35.
				int itemX = (int)(scrW / 2f - (float)(this.awardsTex.width / 2) + 10f);
				int itemY = (int)(scrH / 2f - (float)(this.awardsTex.height / 2) + 80f);
				for (int i = 0; i < this.awards.Nawards; i++)
				{
					this.awardsItemTex[i] = ((Texture)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu/image/bi/awards/title_", this.awards.nawd_grp[i]), "_"), this.awards.nawd_id[i])));
					this.awardsItemRect[i] = this.fixSize((float)itemX, (float)itemY, (float)this.awardsItemTex[i].width * scale, (float)this.awardsItemTex[i].height * scale);
					itemY = (int)(itemY + ((float)this.awardsItemTex[i].height * scale + 5f));
					if ((float)itemY > (float)(scrH / 2f + (float)(this.awardsTex.height / 2) - 60f))
					{
						itemX = (int)(itemX + ((float)this.awardsItemTex[i].width * scale + 5f));
						itemY = (int)(scrH / 2f - (float)(this.awardsTex.height / 2) + 80f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Coroutine for one tap at a point in GUI coordinates. It uses the same two-step rule on both
	/// rows: select first, then confirm.
	/// </summary>
	public virtual IEnumerator doTouchSelect(Vector2 touch)
	{
		if (this.isProcessing)
		{
			yield break;
		}
		GameSystem systm = ((GameSystem)GameObject.Find("level").GetComponent("GameSystem"));
		if (this.chooseN == 2)
		{
			// Row 0 reacts only when no stage was cleared or when it is the rating button.
			if (this.selRect[0].Contains(touch) && (!this.stageCleared || this.askRating))
			{
				if (this.curTouchSelect == 0)
				{
					this.curTouchSpeedBlink = true;
					this.GAME.PlaySound(GameDefine.SE_DECIDE, false, true);
					int mode = this.smode;
					if (mode == NextStageSel.GAME_SEL_MODE_WTCLEAR)
					{
						if (this.askRating)
						{
							// Rating opens the URL but leaves isProcessing unset and row 0
							// selected, so another tap opens it again.
							Application.OpenURL(GameDefine._RATEURL_);
							this.curTouchSpeedBlink = false;
						}
						else if (systm)
						{
							systm.WtDatNextStage();
							this.delayTime = 1f;
							this.goToLevel = "menu_stage";
							this.isProcessing = true;
						}
					}
					else if (mode == NextStageSel.GAME_SEL_MODE_WTFAIL)
					{
						if (systm)
						{
							// Waits one second before re-initialising. The menu object is then
							// destroyed even when no GameSystem was found.
							yield return new WaitForSeconds((float)1);
							systm.SystemReInit();
							this.isProcessing = true;
							if (this.GAME.mode == GameDefine.MODE_EXHIBITION && (float)GameDefine.PLAYER_COUNT > (float)3)
							{
								if (this.GAME.chr[3] == GameDefine.CHR_JFROST || this.GAME.chr[3] == GameDefine.CHR_MXX)
								{
									PlayerPrefs.SetInt("WT_RESULT", 0);
								}
							}
						}
						UnityEngine.Object.Destroy(this.gameObject);
					}
				}
				else
				{
					this.curTouchSpeedBlink = false;
					this.curTouchSelect = 0;
					this.GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
				}
			}
			else if (this.selRect[1].Contains(touch))
			{
				if (this.curTouchSelect == 1)
				{
					// On a clear, the next stage is recorded before leaving, just as row 0 does.
					if (this.smode == NextStageSel.GAME_SEL_MODE_WTCLEAR)
					{
						if (systm)
						{
							systm.WtDatNextStage();
						}
					}
					else if ((float)GameDefine.PLAYER_COUNT > (float)3)
					{
						if (this.GAME.chr[3] == GameDefine.CHR_JFROST || this.GAME.chr[3] == GameDefine.CHR_MXX)
						{
							PlayerPrefs.SetInt("WT_RESULT", 0);
						}
					}
					this.curTouchSpeedBlink = true;
					this.GAME.PlaySound(GameDefine.SE_DECIDE, false, true);
					this.delayTime = 1f;
					if (this.gameCleared)
					{
						this.goToLevel = "Ending";
					}
					else
					{
						this.goToLevel = "StartMenu";
					}
					this.isProcessing = true;
				}
				else
				{
					this.curTouchSpeedBlink = false;
					this.curTouchSelect = 1;
					this.GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
				}
			}
		}
	}

	/// <summary>
	/// While any notice timer is positive, the frame ends early, so input, the slide and the blink
	/// all wait.
	/// </summary>
	public virtual void Update()
	{
		if ((float)this.charunlockShowTime > 0.0)
		{
			this.charunlockShowTime = (float)(this.charunlockShowTime - Time.deltaTime);
			return;
		}
		if ((float)this.stageClearShowTime > 0.0)
		{
			this.stageClearShowTime = (float)(this.stageClearShowTime - Time.deltaTime);
			return;
		}
		if ((float)this.boardBrokenAlert > 0.0)
		{
			this.boardBrokenAlert = (float)(this.boardBrokenAlert - Time.deltaTime);
			return;
		}
		if ((float)this.awardsShowTime > 0.0)
		{
			this.awardsShowTime = (float)(this.awardsShowTime - Time.deltaTime);
			return;
		}
		if ((float)this.moveUp > 0.0)
		{
			// Example: a moveUp of 30 goes to 18, then 6, then clamps to 0.
			this.moveUp = (float)(this.moveUp - 12);
			if ((float)this.moveUp < 0.0)
			{
				this.moveUp = 0f;
			}
		}
		// On mobile, every touch present when the count goes from zero to nonzero starts its own
		// coroutine; nothing more fires until all touches lift.
		if (RuntimePlatform.Android == Application.platform || RuntimePlatform.IPhonePlayer == Application.platform)
		{
			int touchCount = Input.touchCount;
			if (touchCount != 0)
			{
				if (!this.touchSet)
				{
					Touch __touch = default(Touch);
					Vector2 _pos = default(Vector2);
					for (int i = 0; i < touchCount; i++)
					{
						__touch = Input.GetTouch(i);
						_pos = __touch.position;
						// Input positions start at the bottom-left, while GUI rects start at the
						// top-left, so y is flipped.
						_pos.y = (float)(Screen.height - _pos.y);
						this.StartCoroutine_Auto(this.doTouchSelect(_pos));
					}
					this.touchSet = true;
				}
			}
			else
			{
				this.touchSet = false;
			}
		}
		else if (Input.GetMouseButton(0))
		{
			if (!this.touchSet)
			{
				Vector3 mousePos = Input.mousePosition;
				mousePos.y = (float)(Screen.height - mousePos.y);
				this.StartCoroutine_Auto(this.doTouchSelect((Vector2)mousePos));
				this.touchSet = true;
			}
		}
		else
		{
			this.touchSet = false;
		}
		if (this.curTouchSelect >= 0)
		{
			// The alpha moves 0.1 per frame, or 0.5 after a confirm, and bounces at 0 and 1: a
			// full fade takes 10 frames normally and 2 when blinking fast.
			this.curAlpha += (float)(this.curAlphaAdd * (!this.curTouchSpeedBlink ? 1 : 5));
			if ((float)this.curAlpha < 0.0)
			{
				this.curAlpha = 0f;
				this.curAlphaAdd = -this.curAlphaAdd;
			}
			else if ((float)this.curAlpha > 1.0)
			{
				this.curAlpha = 1f;
				this.curAlphaAdd = -this.curAlphaAdd;
			}
		}
		// When the countdown crosses zero, the chosen scene loads once.
		if ((float)this.delayTime > 0.0)
		{
			this.delayTime -= Time.deltaTime;
			if ((float)this.delayTime <= 0.0)
			{
				Application.LoadLevel(this.goToLevel);
			}
		}
	}

	public virtual void OnGUI()
	{
		if ((float)this.charunlockShowTime > 0.0)
		{
			// Fade curve: for t below 1 alpha is t, for t above 4 it is 5 - t, otherwise 1.
			// Example: t = 4.5 gives 0.5.
			float _alpha = (float)((!((float)this.charunlockShowTime < 1.0)) ? (((float)this.charunlockShowTime <= 4.0) ? 1f : (5f - (float)this.charunlockShowTime) / 1f) : (float)this.charunlockShowTime / 1f);
			if ((float)_alpha > 1.0)
			{
				_alpha = 1f;
			}
			Color color = GUI.color;
			color.a = _alpha;
			GUI.color = (Color)color;
			GUI.DrawTexture((Rect)this.charunlockRect, (Texture)this.charunlockTex);
		}
		else if ((float)this.stageClearShowTime > 0.0)
		{
			float _alpha2 = (float)((!((float)this.stageClearShowTime < 1.0)) ? (((float)this.stageClearShowTime <= 4.0) ? 1f : (5f - (float)this.stageClearShowTime) / 1f) : (float)this.stageClearShowTime / 1f);
			if ((float)_alpha2 > 1.0)
			{
				_alpha2 = 1f;
			}
			Color color = GUI.color;
			color.a = _alpha2;
			GUI.color = (Color)color;
			GUI.DrawTexture((Rect)this.stageClearRect, (Texture)this.stageClearTex);
		}
		else if ((float)this.boardBrokenAlert > 0.0)
		{
			float _alpha3 = (float)((!((float)this.boardBrokenAlert < 1.0)) ? (((float)this.boardBrokenAlert <= 4.0) ? 1f : (5f - (float)this.boardBrokenAlert) / 1f) : (float)this.boardBrokenAlert / 1f);
			if ((float)_alpha3 > 1.0)
			{
				_alpha3 = 1f;
			}
			Color color = GUI.color;
			color.a = _alpha3;
			GUI.color = (Color)color;
			GUI.DrawTexture((Rect)this.boardBrokenRect, (Texture)this.boardBrokenTex);
		}
		else if ((float)this.awardsShowTime > 0.0)
		{
			float _alpha4 = (float)((!((float)this.awardsShowTime < 1.0)) ? (((float)this.awardsShowTime <= 4.0) ? 1f : (5f - (float)this.awardsShowTime) / 1f) : (float)this.awardsShowTime / 1f);
			if ((float)_alpha4 > 1.0)
			{
				_alpha4 = 1f;
			}
			Color color = GUI.color;
			color.a = _alpha4;
			GUI.color = (Color)color;
			GUI.DrawTexture((Rect)this.awardsRect, (Texture)this.awardsTex);
			for (int i = 0; i < this.awards.Nawards; i++)
			{
				GUI.DrawTexture((Rect)this.awardsItemRect[i], (Texture)this.awardsItemTex[i]);
			}
		}
		else
		{
			// With no notice active, the menu is drawn at guiAlpha.
			Color baseColor = GUI.color;
			baseColor.a = this.guiAlpha;
			GUI.color = (Color)baseColor;
			if ((float)this.moveUp > 0.0)
			{
				this.chooseRect.y = (float)(this.endY + this.moveUp);
			}
			GUI.DrawTexture((Rect)this.chooseRect, (Texture)this.chooseTex);
			// The highlight box appears only after the panel has finished rising.
			if (this.curTouchSelect >= 0 && (float)this.moveUp == 0.0)
			{
				Color selColor = GUI.color;
				selColor.a = this.curAlpha;
				GUI.color = (Color)selColor;
				GUI.DrawTexture((Rect)this.selRect[this.curTouchSelect], (Texture)this.selBox);
				// Resets alpha so the row images after the box draw at guiAlpha, not at the blink
				// alpha.
				Color restoreColor = GUI.color;
				restoreColor.a = this.guiAlpha;
				GUI.color = (Color)restoreColor;
			}
			if ((float)this.moveUp == 0.0)
			{
				int i = 0;
				for (; i < this.chooseN; i++)
				{
					// The highlighted row draws its on texture in the same rect as its off
					// texture.
					if (i == 0 && this.stageCleared && !this.askRating)
					{
						continue;
					}
					if (i != this.curTouchSelect)
					{
						GUI.DrawTexture((Rect)this.offTexRect[i], (Texture)this.offTex[i]);
					}
					else
					{
						GUI.DrawTexture((Rect)this.offTexRect[i], (Texture)this.onTex[i]);
					}
				}
			}
		}
	}
}

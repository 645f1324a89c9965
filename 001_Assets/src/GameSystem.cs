using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameSystem : MonoBehaviour
{
	// course codes by field number (GameDefine.MAP_JP .. MAP_SP), as in GAME_COURSE and the scene names
	private static string[] mapCode = new string[] { "jp", "sf", "fr", "ny", "de", "hk", "uk", "ca", "it", "ch", "sp" };
	// RANK_ key prefix by GameDefine.MODE_DEMO .. MODE_TRICKEVENT
	private static string[] modePrefix = new string[] { "dm", "sr", "bb", "eb", "tm", "fr", "tr", "ev" };
	/// <summary>
	/// UsingCheats scans CHEAT_0 up to CHEAT_(CHEAT_MAX-1). PlayerControl reads CHEAT_0 to CHEAT_6
	/// directly, so this must stay at 7 for every cheat to be detected.
	/// </summary>
	private static int CHEAT_MAX = 7;
	// the round, step by step: start, play, decided (banner shown), result screen, ranking, ceremony, next-stage screen
	private static int SYS_START = 0;
	private static int SYS_PLAY = 1;
	private static int SYS_DECIDED = 2;
	private static int SYS_RESULT = 3;
	private static int SYS_RANK = 4;
	private static int SYS_COMMENDATION = 5;
	private static int SYS_NEXT = 6;
	/// <summary>
	/// WriteStage takes one letter at index grade_level, so grade_level must be 0 to 2 or Substring
	/// throws.
	/// </summary>
	private static string gradeCode = "abc";

	public bool ResultClosed;
	public bool RankClosed;
	public int sysStatus;
	private float sysTime;
	private bool cleared;
	private SpriteEffect guiEffect;
	private GameDefine GAME;
	private Func<int> takings;

	public virtual void Awake()
	{
		// both lookups go by name, so the scene must hold a "guieffect" object and this object
		// must carry GameDefine before Update first runs.
		guiEffect = GameObject.Find("guieffect").GetComponent("SpriteEffect") as SpriteEffect;
		GAME = GetComponent("GameDefine") as GameDefine;
		sysStatus = SYS_START;
	}

	public virtual void Update()
	{
		if (sysStatus == SYS_START)
		{
			// this step lasts only one frame: the game is started and the fade-in begun once.
			GAME.GameStart();
			WhiteIn();
			sysStatus = SYS_PLAY;
		}
		else if (sysStatus == SYS_PLAY)
		{
			if (GAME.status == GameDefine.STATUS_ONPLAY && IsDecided())
			{
				// the round stays on the decided banner for 2 seconds of game time before the
				// result screen opens.
				sysTime = 2f;
				sysStatus = SYS_DECIDED;
			}
		}
		else if (sysStatus == SYS_DECIDED)
		{
			sysTime -= Time.deltaTime;
			if (sysTime <= 0f)
			{
				GAME.setStatus = GameDefine.STATUS_RESULT;
				GameObject result = new GameObject("result");
				// only the race and the trick match use a paying result screen; every other mode
				// gets ResultGUI and leaves takings null.
				if (GAME.mode == GameDefine.MODE_EXHIBITION || GAME.mode == GameDefine.MODE_TRICKMATCH)
				{
					int rmode = (GAME.mode == GameDefine.MODE_TRICKMATCH) ? 1 : 0;
					if (GameDefine._SOCIAL_ == 1)
					{
						GreeResultGUI gree = result.AddComponent(typeof(GreeResultGUI)) as GreeResultGUI;
						gree.init(rmode);
						// the total is only captured here; it is paid when the screen closes, so
						// closing it is what credits the money.
						takings = gree.CalcTotal;
					}
					else
					{
						OFResultGUI of = result.AddComponent(typeof(OFResultGUI)) as OFResultGUI;
						of.init(rmode);
						takings = of.CalcTotal;
					}
				}
				else
				{
					(result.AddComponent(typeof(ResultGUI)) as ResultGUI).init(GAME.mode);
				}
				sysStatus = SYS_RESULT;
			}
		}
		else if (sysStatus == SYS_RESULT)
		{
			if (ResultClosed)
			{
				// the race and trick match pay their result screen's total (points and first-place bonus) in SK points
				if (takings != null)
				{
					PlayerPrefs.SetInt("PLAYER_MONEY", PlayerPrefs.GetInt("PLAYER_MONEY", 0) + takings());
				}
				// the ranking is written before RankGUI is created, so the new entry and
				// GAME.ranking are in place when it first draws.
				WriteRanking();
				GameObject rank = new GameObject("rank");
				(rank.AddComponent(typeof(RankGUI)) as RankGUI).init((GAME.mode == GameDefine.MODE_EXHIBITION) ? 2 : ((GAME.mode == GameDefine.MODE_TRICKMATCH) ? 3 : 0));
				sysStatus = SYS_RANK;
			}
		}
		else if (sysStatus == SYS_RANK)
		{
			if (RankClosed)
			{
				// WriteStage sets cleared, which NextStage reads, so it must run first on both
				// paths.
				WriteStage();
				// the trick event skips the ceremony and goes straight to the next-stage screen.
				if (GAME.mode != GameDefine.MODE_TRICKEVENT)
				{
					GAME.setStatus = GameDefine.STATUS_COMMENDATION;
					sysStatus = SYS_COMMENDATION;
				}
				else
				{
					NextStage();
				}
			}
		}
		else if (sysStatus == SYS_COMMENDATION)
		{
			if (GAME.doExit)
			{
				NextStage();
			}
		}
	}

	// GameDefine's own end conditions: a result (slalom, boss, trick event, finish key), the user at the goal, every rider counted
	public virtual bool IsDecided()
	{
		if (GAME.mode == GameDefine.MODE_SLALOM || GAME.mode == GameDefine.MODE_BOSSBATTLE)
		{
			return GAME.result != GameDefine.RESULT_YET;
		}
		// in the trick match the user reaching the goal does not end the round; only a result or
		// every rider at the goal does.
		return GAME.result != GameDefine.RESULT_YET || GAME.cp_goalcnt >= GameDefine.PLAYER_COUNT || (GAME.mode != GameDefine.MODE_TRICKMATCH && GAME.cp_goal[GAME.user]);
	}

	// the local ranking RankGUI shows: best time in a race, best points otherwise; a failed run is not ranked
	public virtual void WriteRanking()
	{
		// for mode 1 on field 3 the prefix is "RANK_sr_03_", so a slot key reads
		// "RANK_sr_03__CHR_1". Stored tables depend on this exact form, double underscore
		// included.
		string prefix = "RANK_" + GetModePrefix(GAME.mode) + "_0" + GAME.getFieldNo() + "_";
		int user = GAME.user;
		bool byTime = GAME.mode == GameDefine.MODE_EXHIBITION;
		// slalom ranks the time left; other modes use the goal time once the user has finished,
		// otherwise the running time.
		float time = (GAME.mode == GameDefine.MODE_SLALOM) ? GAME.cp_timeleft : ((GAME.cp_goaltime[user] > 0f) ? GAME.cp_goaltime[user] : GAME.cp_time);
		// stored in hundredths: 83.456 s becomes 8345.
		int centis = (int)(time * 100f);
		int point = GAME.cp_point[user];
		if (GAME.mode == GameDefine.MODE_SLALOM)
		{
			// slalom adds a bonus for time left and symbols: 100 points, 12.5 s left, 4 symbols
			// gives 100 + (375 / 3) * 4 = 600.
			point = (int)(point + (int)(GAME.cp_timeleft * 30) / 3f * GAME.cp_symbolcnt);
		}
		// -1 means not ranked. It is set before the failed check so a failed run shows no rank.
		GAME.ranking = -1;
		if (GAME.result == GameDefine.RESULT_FAILED)
		{
			return;
		}
		int r = 0;
		// the table has four slots keyed 1 to 4. The scan stops at the first empty slot or the
		// first entry the new run beats, so r is the 0-based insert position.
		for (r = 0; r < 4 && PlayerPrefs.HasKey(prefix + "_CHR_" + (r + 1)); r++)
		{
			// the race ranks by lower time, every other mode by higher points. Both tests are
			// strict, so a tie goes below the existing entry.
			if (byTime ? (centis < PlayerPrefs.GetInt(prefix + "_TIME_" + (r + 1))) : (point > PlayerPrefs.GetInt(prefix + "_PT_" + (r + 1))))
			{
				break;
			}
		}
		if (r >= 4)
		{
			return;
		}
		// entries move down one slot starting from the bottom, so slot 4 is dropped and none is
		// overwritten before it is copied.
		for (int i = 3; i > r; i--)
		{
			if (PlayerPrefs.HasKey(prefix + "_CHR_" + i))
			{
				PlayerPrefs.SetInt(prefix + "_CHR_" + (i + 1), PlayerPrefs.GetInt(prefix + "_CHR_" + i));
				PlayerPrefs.SetInt(prefix + "_TIME_" + (i + 1), PlayerPrefs.GetInt(prefix + "_TIME_" + i));
				PlayerPrefs.SetInt(prefix + "_PT_" + (i + 1), PlayerPrefs.GetInt(prefix + "_PT_" + i));
			}
		}
		PlayerPrefs.SetInt(prefix + "_CHR_" + (r + 1), GAME.chr[user]);
		PlayerPrefs.SetInt(prefix + "_TIME_" + (r + 1), centis);
		PlayerPrefs.SetInt(prefix + "_PT_" + (r + 1), point);
		// GAME.ranking is 0-based, matching r.
		GAME.ranking = r;
	}

	// world tour: the stage's rule (rank or points; slalom and boss by their result), the win that brings the
	// special rival (WT_RESULT), and the grade cleared after its last stage (STAGE_CLEAR, GRADE_CLEAR_n)
	public virtual void WriteStage()
	{
		cleared = false;
		if (GAME.enter != GameDefine.ENTER_WORLDTOUR)
		{
			return;
		}
		PlayerDataClass.WTSTAGE stage = PlayerDataClass.getWTStageData(GAME.grade_level, GAME.WHICH_WT, GAME.STAGE);
		if (GAME.mode == GameDefine.MODE_SLALOM || GAME.mode == GameDefine.MODE_BOSSBATTLE)
		{
			cleared = GAME.result == GameDefine.RESULT_CLEAR;
		}
		else
		{
			// cp_rankp is 0-based, so under the rank rule cond 1 clears only on first place and
			// cond 3 on first to third.
			cleared = (stage.rule == PlayerDataClass.RULE_RANK) ? (GAME.cp_rankp[GAME.user] < stage.cond) : (GAME.cp_point[GAME.user] >= stage.cond);
		}
		// WT_RESULT is 1 only for a clear in first place; every other outcome writes 0.
		PlayerPrefs.SetInt("WT_RESULT", (cleared && GAME.cp_rankp[GAME.user] == 0) ? 1 : 0);
		// a clear counts as the grade's last stage when the stage after it is GAME_FINISH.
		if (cleared && PlayerDataClass.getWTStageData(GAME.grade_level, GAME.WHICH_WT, GAME.STAGE + 1).game == PlayerDataClass.GAME_FINISH)
		{
			PlayerPrefs.SetString("STAGE_CLEAR", gradeCode.Substring(GAME.grade_level, 1));
			PlayerPrefs.SetInt("GRADE_CLEAR_" + GAME.grade_level, 1);
		}
	}

	// the next-stage screen: next or exit after a cleared world-tour stage, retry or exit otherwise
	public virtual void NextStage()
	{
		GameObject next = new GameObject("NextStageSel");
		next.AddComponent(typeof(AwardManager));
		(next.AddComponent(typeof(NextStageSel)) as NextStageSel).init(cleared ? NextStageSel.GAME_SEL_MODE_WTCLEAR : NextStageSel.GAME_SEL_MODE_WTFAIL);
		sysStatus = SYS_NEXT;
	}

	// screen height / width (the callers use them on iPhone only)
	public static float getIPW()
	{
		return Screen.height;
	}

	public static float getIPH()
	{
		return Screen.width;
	}

	public static string GetMapCode(int field)
	{
		// a field number outside the table falls back to "jp".
		return (field >= 0 && field < mapCode.Length) ? mapCode[field] : mapCode[0];
	}

	public static string GetModePrefix(int mode)
	{
		return (mode >= 0 && mode < modePrefix.Length) ? modePrefix[mode] : modePrefix[0];
	}

	public static bool UsingCheats()
	{
		// only a stored value of exactly 1 counts as a cheat in use.
		for (int i = 0; i < CHEAT_MAX; i++)
		{
			if (PlayerPrefs.GetInt("CHEAT_" + i, 0) == 1)
			{
				return true;
			}
		}
		return false;
	}

	// fade the screen to covered / back, through SpriteEffect's fade sprite
	public virtual void WhiteOut()
	{
		guiEffect.alpha = Mathf.Max(guiEffect.alpha, 0.01f);
		guiEffect.fadeDir = 1;
	}

	public virtual void WhiteIn()
	{
		guiEffect.fadeDir = -1;
	}

	// retry: load the current game scene again
	public virtual void SystemReInit()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}

	// world tour: go on to the next stage (the menu shows STAGE_SET and lets the player pick up to PASS_STAGE)
	public virtual void WtDatNextStage()
	{
		// STAGE_SET is stored as a string and PASS_STAGE only ever grows, so replaying an earlier
		// stage never lowers it.
		int stage = UnityBuiltins.parseInt(PlayerPrefs.GetString("STAGE_SET")) + 1;
		PlayerPrefs.SetString("STAGE_SET", string.Empty + stage);
		if (PlayerPrefs.GetInt("PASS_STAGE", 0) < stage)
		{
			PlayerPrefs.SetInt("PASS_STAGE", stage);
		}
	}
}

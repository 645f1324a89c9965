/*
 * Holds the shared constants and the per-round state of one play session, and drives that round as
 * a Unity MonoBehaviour. Awake loads prefabs, sounds and tables, then calls InitGameAttrib and
 * ObjectInitialize. GameStart sizes the per-player arrays to USER_MAX, fills them through
 * GAMEInit, SetParam and the mode-specific SetParam methods, spawns the characters, and calls
 * game_init to bind and place them. Each Update, once isUnityInit is set, rebuilds PadUser from
 * input and runs exec. exec advances the status machine (start, play, commendation) and steps AI,
 * players, live items, shots, collisions, clock, ranking and item rolls in a fixed order. Items
 * and effects come from fixed pools, claimed by the get methods and freed by the return methods
 * through parallel flag arrays.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameDefine : MonoBehaviour
{
	/// <summary>
	/// Per-field X pivot that PivotCourseX uses to mirror gimmick X coordinates. Awake fills it
	/// with eleven entries and it is indexed by _field_no, so every field number in use needs an
	/// entry.
	/// </summary>
	public static int[] COURSE_PIVOT_X;
	/// <summary>
	/// One PAD per player slot, created in GameStart. The input code in this class writes only slot
	/// 0's buttons, but StoreUserInput copies now into old for every slot each frame.
	/// </summary>
	public PAD[] PadUser;
	/// <summary>
	/// Frame step added to time, lap times and fade timers. It starts at one thirtieth of a second,
	/// and each unpaused Update overwrites it with Time.deltaTime.
	/// </summary>
	private float ELAPSED_TIME = 1f / 30f;
	/// <summary>
	/// Number of player slots to allocate. InitGameAttrib sets it together with PLAYER_COUNT: 1 for
	/// slalom, boss battle and trick event, 4 for every other mode.
	/// </summary>
	private int USER_MAX = 4;
	public static int USER_LEADER = USER_1P;
	public static int USER_1P = 0;
	/// <summary>
	/// Frame counter, zeroed in GameStart and incremented each unpaused Update. use_shot checks
	/// whether it is even or odd to alternate the user's shot voice line.
	/// </summary>
	public static int timer;
	/// <summary>
	/// Index of the locally controlled slot. Sounds, voices, the camera, statistics and the user's
	/// fade handling all key off this slot. GameStart spawns the user prefab into slot 0, which is
	/// also the default here.
	/// </summary>
	public int user = USER_1P;
	public static int MAP_JP;
	public static int GRADE_A = 0;
	/// <summary>
	/// Static, so every instance sees the same value. pauseGame and SellHeliPass set it and zero
	/// Time.timeScale, and OnPauseGame flips it. While it is true, Update skips input and exec, and
	/// the sequence methods return early.
	/// </summary>
	public static bool IsPaused = false;
	/// <summary>
	/// Each constant set that follows starts with its zero value declared in this block. The
	/// remaining values of each set are declared further down.
	/// </summary>
	public static int STATUS_START = 0;
	public static int CHR_SLASH = 0;
	public static int MOVE_TYPE_NORMAL = 0;
	public static int SHOT_STATUS2_APPEAR = 0;
	public static int SHOT_TYPE_LB = 0;
	public static int ENTER_WORLDTOUR = 0;
	public static int MODE_DEMO = 0;
	public static int MODE_MAX;
	public static int CP_TTSTAT_OFF = 0;
	public static int ITEM_TURBO = 0;
	public static int ITEMLVL_NORMAL = 0;
	public static int SHOTLVL_1 = 0;
	public static int CP_FACE_NORMAL = 0;
	public static int AILVL_S = 0;
	public static int COL_1P = 0;
	public static int SHOT_NORMAL = 0;
	public static int BOARD_ALPINE = 0;
	public static int BDLVL_1 = 0;
	public static int FADE_IN = 0;
	public static int RACE = 0;
	public static int BDTEX_SLASH;
	public static int RANKLVL_FAST = 0;
	/// <summary>
	/// Starting value for dist_boss in Reset. check_pos_boss later overwrites dist_boss with 10000
	/// minus the boss's route progress.
	/// </summary>
	public int dist_start = 10000;
	public int dist_end;
	public static int CP_TTOUCH_T_DASH;
	/// <summary>
	/// Finish order that Reset stores in cp_rankg for players who have not finished. It is 4, above
	/// every finish index GoalUser hands out (0 to 3), so in RankTmpCheck unfinished players sort
	/// behind finished ones and tie among themselves.
	/// </summary>
	public int CP_RANKG_YET = 4;
	public static int RESULT_FAILED = 0;
	/// <summary>
	/// Language code. Awake overwrites it from the GAME_LANG PlayerPrefs key when that key exists.
	/// </summary>
	public static string _LANG = "jp";
	/// <summary>
	/// Build switch read in several places. ObjectInitialize retunes the first two characters when
	/// it is 1. When it is 2, around_sequence starts the user's lap reset without calling
	/// SellHeliPass. _APPURL_ and _RATEURL_ also choose between their two strings by it.
	/// </summary>
	public static int _SOCIAL_ = 2;
	public static int _TRIAL_ = 1;
	public static string _APPURL_ = (_SOCIAL_ != 2) ? "https://market.android.com/details?id=YOUR_GREE_APP_ID" : "https://market.android.com/details?id=YOUR_FEINT_APP_ID";
	public static string _RATEURL_ = (_SOCIAL_ != 2) ? "https://market.android.com/details?id=YOUR_GREE_APP_ID" : "https://market.android.com/details?id=YOUR_FEINT_APP_ID";
	/// <summary>
	/// Button bits ORed into PAD.now. Each is a distinct power of two, so any set of held buttons
	/// fits in one int. For example, up plus A is 1 | 16 = 17.
	/// </summary>
	public static int PAD_UP = 1;
	public static int PAD_DOWN = 2;
	public static int PAD_LEFT = 4;
	public static int PAD_RIGHT = 8;
	public static int PAD_A = 16;
	public static int PAD_B = 32;
	public static int PAD_X = 64;
	public static int PAD_Y = 128;
	public static int PAD_L = 256;
	public static int PAD_R = 512;
	public static int PAD_DASH = 1024;
	/// <summary>
	/// Passed to setFootPos whenever a player is placed: at the start grid, after a lap reset and
	/// after a comeback drop.
	/// </summary>
	public static float FX32_MAX = 9999999999L;
	/// <summary>
	/// Number of players actually run. Per-player loops use this count, while GameStart sizes the
	/// per-player arrays by USER_MAX. InitGameAttrib keeps the two equal.
	/// </summary>
	public static int PLAYER_COUNT = 4;
	public static int USER_2P = 1;
	public static int USER_3P = 2;
	public static int USER_4P = 3;
	/// <summary>
	/// One bit per player slot, a power of two each. userBit starts with only the first player's
	/// bit set.
	/// </summary>
	public static int USERBIT_1P = 1;
	public static int USERBIT_2P = 2;
	public static int USERBIT_3P = 4;
	public static int USERBIT_4P = 8;
	public static int userBit = USERBIT_1P;
	public static int GRID_MAX = 3;
	/// <summary>
	/// Field numbers, compared with _field_no. GameStart matches them to choose a slalom gimmick
	/// table, and the same numbers index COURSE_PIVOT_X and the start-point tables.
	/// </summary>
	public static int MAP_SF = 1;
	public static int MAP_FR = 2;
	public static int MAP_NY = 3;
	public static int MAP_DE = 4;
	public static int MAP_HK = 5;
	public static int MAP_UK = 6;
	public static int MAP_CA = 7;
	public static int MAP_IT = 8;
	public static int MAP_CH = 9;
	public static int MAP_SP = 10;
	public static int MAP_MAX = 11;
	/// <summary>
	/// Grade levels. grade_level defaults to GRADE_C, and SetParamExib computes BDLVL_3 minus the
	/// grade, so rivals get board level 2 at grade A and 0 at grade C.
	/// </summary>
	public static int GRADE_B = 1;
	public static int GRADE_C = 2;
	public static int GRADE_MAX = 3;
	public static int GRADE_TBL = 2;
	/// <summary>
	/// Values of status. check_status dispatches on them, and pauseGame refuses anything above
	/// STATUS_ONPLAY, so the result and commendation phases cannot be paused.
	/// </summary>
	public static int STATUS_ONPLAY = 1;
	public static int STATUS_RESULT = 2;
	public static int STATUS_COMMENDATION = 3;
	public static int AISETTING_MAX = 3;
	/// <summary>
	/// Character ids stored in chr[]. They are appended to prefab paths such as char/ai/chr0 plus
	/// the id. CHR_RAND equals CHR_MAX and makes SetParamWt draw a random rival.
	/// </summary>
	public static int CHR_BRAD = 1;
	public static int CHR_NANCY = 2;
	public static int CHR_JAM = 3;
	public static int CHR_KOYUKI = 4;
	public static int CHR_TOMMY = 5;
	public static int CHR_MXX = 6;
	public static int CHR_JFROST = 7;
	public static int CHR_MAX = 8;
	public static int CHR_RAND = CHR_MAX;
	/// <summary>
	/// Short aliases of the ids above. SetParamExib tests num2 &gt;= CHR_JFR, so that character and
	/// anything past it, including the CHR_MAX entry, get an alpine board at level 3.
	/// </summary>
	public static int CHR_SLH = CHR_SLASH;
	public static int CHR_BRD = CHR_BRAD;
	public static int CHR_NCY = CHR_NANCY;
	public static int CHR_KYK = CHR_KOYUKI;
	public static int CHR_TMY = CHR_TOMMY;
	public static int CHR_JFR = CHR_JFROST;
	/// <summary>
	/// Movement kinds that use_shot passes unchanged to ShotCtrl.init.
	/// </summary>
	public static int MOVE_TYPE_BAZOOKA = 1;
	public static int MOVE_TYPE_RIFLE = 2;
	public static int SHOT_STATUS2_MOVE = 1;
	public static int SHOT_STATUS2_HIT = 2;
	public static int SHOT_STATUS2_VANISH = 3;
	/// <summary>
	/// Shot types, which index shot_go and shothit_go. GameClean deinitialises types 0 through
	/// SHOT_TYPE_SB. For a SHOT_TYPE_SB shot, use_shot uses its own hit effect in boss battle and
	/// draws a random one of types 0 to 5 everywhere else.
	/// </summary>
	public static int SHOT_TYPE_FB = 1;
	public static int SHOT_TYPE_IN = 2;
	public static int SHOT_TYPE_SW = 3;
	public static int SHOT_TYPE_SH = 4;
	public static int SHOT_TYPE_MI = 5;
	public static int SHOT_TYPE_PN = 6;
	public static int SHOT_TYPE_SB = 7;
	public static int SHOT_TYPE_HIT = 8;
	/// <summary>
	/// Entry routes. SetParamWt, SetParamBoss and SetParamSlalom read stage data from
	/// getWTStageData only when enter is ENTER_WORLDTOUR, and InitGameAttrib makes that the
	/// default.
	/// </summary>
	public static int ENTER_SLALOM = 1;
	public static int ENTER_BOSSBATTLE = 2;
	public static int ENTER_TRICKEVENT = 3;
	/// <summary>
	/// Game modes, read from the GAME_MODE key. game_init folds them into game_mode: slalom, boss
	/// battle and trick event keep their own values, and every other mode counts as RACE.
	/// </summary>
	public static int MODE_SLALOM = 1;
	public static int MODE_BOSSBATTLE = 2;
	public static int MODE_EXHIBITION = 3;
	public static int MODE_TRICKMATCH = 4;
	public static int MODE_FREERIDE = 5;
	public static int MODE_TRAINING = 6;
	public static int MODE_TRICKEVENT = 7;
	/// <summary>
	/// Gauge ceiling. UpdateGauge and GaugeAdd clamp to it, and ShotUsable needs a third of it,
	/// which is 10000 / 3 = 3333 in integer division.
	/// </summary>
	public static int CP_GAUGE_MAX = 10000;
	/// <summary>
	/// States of cp_ttstat. IsTTouch treats any state other than OFF as active, and TTouchForce
	/// moves NOW to SUCCESS.
	/// </summary>
	public static int CP_TTSTAT_OPEN = 1;
	public static int CP_TTSTAT_OPENING = 2;
	public static int CP_TTSTAT_NOW = 3;
	public static int CP_TTSTAT_SUCCESS = 4;
	public static int CP_TTSTAT_OK = 5;
	public static int CP_TTSTAT_CLOSE = 6;
	public static int CP_TTSTAT_CLOSED = 7;
	/// <summary>
	/// Item ids held in cp_item. They are the same values that returnItem and exec switch on
	/// through ItemIFace.itype, and UpdateItem rolls one of the ITEM_MAX ids. ITEM_NONE and
	/// ITEM_RANDOM are negative, so ItemUsable and use_item reject them.
	/// </summary>
	public static int ITEM_NITRO = 1;
	public static int ITEM_WIREHOOK = 2;
	public static int ITEM_PARACHUTE = 3;
	public static int ITEM_INVISIBLE = 4;
	public static int ITEM_RECOVER = 5;
	public static int ITEM_WALL = 6;
	public static int ITEM_MINE = 7;
	public static int ITEM_1000T = 8;
	public static int ITEM_10G = 9;
	public static int ITEM_FOG = 10;
	public static int ITEM_SLEEP = 11;
	public static int ITEM_MAX = 12;
	public static int ITEM_NONE = -1;
	public static int ITEM_RANDOM = -2;
	/// <summary>
	/// At ITEMLVL_NORMAL, parachute, 1000t and sleep hit the one target chosen by item_get_target.
	/// At any other level they hit every other eligible player.
	/// </summary>
	public static int ITEMLVL_SPECIAL = 1;
	public static int ITEMLVL_MAX = 2;
	public static int SHOTLVL_2 = 1;
	public static int SHOTLVL_3 = 2;
	public static int SHOTLVL_MAX = 3;
	public static int CP_FACE_DAMAGE = 1;
	/// <summary>
	/// AI levels. GAMEInit seeds every slot with AILVL_C and InitRule defaults rule_ailvl to
	/// AILVL_B. SetParamWt takes the stage level minus one and clamps it at AILVL_S.
	/// </summary>
	public static int AILVL_A = 1;
	public static int AILVL_B = 2;
	public static int AILVL_C = 3;
	public static int AILVL_MAX = 4;
	/// <summary>
	/// Colour slots. SetParamExib treats colour 4 (COL_BL) on the CHR_JFR character as the separate
	/// CHR_MAX entry when it looks up AI settings.
	/// </summary>
	public static int COL_2P = 1;
	public static int COL_3P = 2;
	public static int COL_4P = 3;
	public static int COL_BL = 4;
	public static int COL_MAX = 5;
	public static int SHOT_BAZOOKA = 1;
	public static int SHOT_RIFLE = 2;
	public static int SHOT_MAX = 3;
	/// <summary>
	/// Board types. Outside trick match, SetParamExib draws Random.Range(0, 2), so those rivals get
	/// BOARD_ALPINE or BOARD_ALLROUND. Trick match forces BOARD_FREESTYLE. Character rules can then
	/// override both.
	/// </summary>
	public static int BOARD_ALLROUND = 1;
	public static int BOARD_FREESTYLE = 2;
	public static int BOARD_MAX = 3;
	public static int BDLVL_2 = 1;
	public static int BDLVL_3 = 2;
	public static int BDLVL_MAX = 3;
	public static int FADE_OUT = 1;
	/// <summary>
	/// Values of game_mode. around_sequence handles laps only when game_mode is RACE, and init_boss
	/// and init_boss2 act only for BOSS_BATTLE.
	/// </summary>
	public static int SLALOM = 1;
	public static int BOSS_BATTLE = 2;
	public static int TRICKEVENT = 3;
	public static int BDTEX_BRAD = 1;
	public static int BDTEX_NANCY = 2;
	public static int BDTEX_JAM = 3;
	public static int BDTEX_KOYUKI = 4;
	public static int BDTEX_TOMMY = 5;
	public static int BDTEX_MXX = 6;
	public static int BDTEX_JFROST = 7;
	public static int BDTEX_BFROST = 8;
	public static int BDTEX_A0 = 9;
	public static int BDTEX_A1 = 10;
	public static int BDTEX_A2 = 11;
	public static int BDTEX_A3 = 12;
	public static int BDTEX_A4 = 13;
	public static int BDTEX_A5 = 14;
	public static int BDTEX_B0 = 15;
	public static int BDTEX_B1 = 16;
	public static int BDTEX_B2 = 17;
	public static int BDTEX_B3 = 18;
	public static int BDTEX_B4 = 19;
	public static int BDTEX_B5 = 20;
	public static int BDTEX_MAX = 21;
	/// <summary>
	/// Values of cp_ranklvl. UpdateRank stores the place plus one, so first place maps to
	/// RANKLVL_1ST. Reset starts every slot at 2.
	/// </summary>
	public static int RANKLVL_1ST = 1;
	public static int RANKLVL_2ND = 2;
	public static int RANKLVL_3RD = 3;
	public static int RANKLVL_4TH = 4;
	public static int RANKLVL_DULL = 5;
	public static int RANKLVL_MAX = 6;
	public static int CP_TTOUCH_RAND = -1;
	public static int CP_TTOUCH_HITHIT = 1;
	public static int CP_TTOUCH_RECT6 = 2;
	public static int CP_TTOUCH_RECT4 = 3;
	public static int CP_TTOUCH_HIT2 = 4;
	public static int CP_TTOUCH_MAX = 5;
	/// <summary>
	/// Values of result. It is RESULT_YET (-1) while the round is undecided. check_boss and
	/// check_slalom only change it from that value, so the first outcome stands.
	/// commendation_sequence also uses it as an index into mesSB_PL.
	/// </summary>
	public static int RESULT_YET = -1;
	public static int RESULT_CLEAR = 1;
	/// <summary>
	/// Tilt thresholds for updateInputAccelerometer. The turn threshold steers during normal
	/// riding, and the spin threshold applies once the player status is 46 or higher.
	/// </summary>
	public static float ACCEL_TURN_THRESHOLD = 0.1f;
	public static float ACCEL_SPIN_THRESHOLD = 0.2f;
	public static float ACCEL_BRAKE_THRESHOLD = 0.4f;
	/// <summary>
	/// Sound ids that index aclips. InitSound loads each one from snd/se/SE_ plus the id, except 54
	/// to 56, which load the VO_SE clips. Some ids share a value: SE_LOOPOFF, SE_RIDE_N and
	/// SE_RIDE_R are all 1, and SE_TRICK_NAME and SE_TRICK_GO are both 21.
	/// </summary>
	public static int SE_LOOPOFF = 1;
	public static int SE_RIDE_N = 1;
	public static int SE_RIDE_R = 1;
	public static int SE_RIDE_I = 2;
	public static int SE_TURN_N = 3;
	public static int SE_TURN_R = 4;
	public static int SE_TURN_I = 5;
	public static int SE_EDGE_N = 6;
	public static int SE_EDGE_R = 7;
	public static int SE_EDGE_I = 8;
	public static int SE_JUMP_N = 9;
	public static int SE_LAND_N = 10;
	public static int SE_DAMAGE = 11;
	public static int SE_ROLLOVER = 12;
	public static int SE_CRASH_OBJ = 13;
	public static int SE_CRASH_CHR = 14;
	public static int SE_CRASH_ETC = 15;
	public static int SE_COURSE_OUT = 16;
	public static int SE_POINT_INC = 17;
	public static int SE_POINT_YES = 18;
	public static int SE_JUMP_AIR = 19;
	public static int SE_MATER_MAX = 20;
	public static int SE_TRICK_NAME = 21;
	public static int SE_TRICK_GO = 21;
	public static int SE_HELI_FLY = 22;
	public static int SE_START = 23;
	public static int SE_SHOT_LB = 24;
	public static int SE_SHOT_FB = 25;
	public static int SE_SHOT_IN = 26;
	public static int SE_SHOT_SW = 27;
	public static int SE_SHOCK = 28;
	public static int SE_SHOT_SK = 29;
	public static int SE_SHOT_MI = 30;
	public static int SE_SHOT_PG = 31;
	public static int SE_SHOT_SB = 32;
	public static int SE_HIT_LB = 33;
	public static int SE_HIT_FB = 34;
	public static int SE_HIT_IN = 35;
	public static int SE_HIT_SW = 36;
	public static int SE_HIT_SK = 37;
	public static int SE_HIT_MI = 38;
	public static int SE_HIT_PG = 39;
	public static int SE_ITEM_GET = 40;
	public static int SE_SYMBOL_GET = 41;
	public static int SE_ITEM_USE = 42;
	public static int SE_TURBO = 43;
	public static int SE_NITRO = 44;
	public static int SE_PARA_SET = 45;
	public static int SE_PARA_NOW = 46;
	public static int SE_INVISIBLE = 47;
	public static int SE_WALL_SET = 48;
	public static int SE_MINE_SET = 49;
	public static int SE_MINE_BOMB = 50;
	public static int SE_1000T = 51;
	public static int SE_FOG = 52;
	public static int SE_SLEEP = 53;
	public static int VO_SE_HOOP_G = 54;
	public static int VO_SE_HOOP_R = 55;
	public static int VO_SE_COUNTDOWN = 56;
	public static int SE_GMK_A = 57;
	public static int SE_GMK_B = 58;
	public static int SE_GMK_C = 59;
	public static int SE_GMK_D = 60;
	public static int SE_GMK_E = 61;
	public static int SE_GMK_F = 62;
	public static int SE_GMK_G = 63;
	public static int SE_GMK_H = 64;
	public static int SE_CHEER_A = 65;
	public static int SE_CHEER_B = 66;
	public static int SE_CHEER_C = 67;
	public static int SE_CUR_MOVE = 69;
	public static int SE_DECIDE = 70;
	public static int SE_HELP_OPEN = 71;
	public static int SE_HELP_CLOSE = 72;
	public static int SE_CANCEL = 73;
	public static int SE_NG = 74;
	public static int SE_ERROR = 75;
	/// <summary>
	/// Voice slots that index voice_clips. voice_def maps each slot to a two-digit file number, so
	/// VO_CHR23 (slot 0) loads snd/voice/0, then the character id, then 23.
	/// </summary>
	public static int VO_CHR23;
	public static int VO_CHR24 = 1;
	public static int VO_CHR16 = 2;
	public static int VO_CHR32 = 3;
	public static int VO_CHR10 = 4;
	public static int VO_CHR29 = 5;
	public static int VO_CHR33 = 6;
	public static int VO_CHR34 = 7;
	public static int VO_CHR35 = 8;
	public static int VO_CHR37 = 9;
	public static int VO_CHR38 = 10;
	public static int VO_CHR39 = 11;
	public static int VO_CHR40 = 12;
	public static int VO_CHR41 = 13;
	public static int VO_CHR42 = 14;
	public static int VO_MAX = 15;
	public int ranking = -1;
	/// <summary>
	/// Current phase, one of the STATUS values. Other code can queue a change in setStatus, which
	/// check_status applies at the start of the next exec. start_sequence also writes status
	/// directly when play begins.
	/// </summary>
	public int status;
	public int setStatus = -1;
	public int enter;
	public int mode;
	public int result;
	/// <summary>
	/// Score needed to clear the round. The boss, trick run and slalom setups set it, and
	/// check_boss and check_slalom compare it with the user's cp_point.
	/// </summary>
	public int clear_point;
	/// <summary>
	/// Grid layout 0 to 3 drawn by GridRand. init_pos copies it into start_pos_type.
	/// </summary>
	public int grid;
	public int selVsCursor;
	/// <summary>
	/// Per-slot setup arrays, sized by USER_MAX in GameStart. GAMEInit writes defaults, SetParam
	/// fills slot 0 from PlayerPrefs, and SetParamWt and SetParamExib fill the rival slots.
	/// </summary>
	public int[] ailvl;
	public int[] chr;
	public int[] col;
	public int[] shot;
	public int[] board;
	public int[] bdlvl;
	public int[] bdtex;
	/// <summary>
	/// Round rules. InitRule sets the defaults and each mode's SetParam method overrides them.
	/// rule_item gates item box placement, and rule_lap is the lap count passed to check_goal and
	/// around_sequence.
	/// </summary>
	public bool rule_auto;
	public int rule_lap;
	public bool rule_item;
	public bool rule_shot;
	public int rule_ailvl;
	/// <summary>
	/// Distance left per slot, taken from AIRoute.check_rank, or 10000 when a slot has no route.
	/// Reset starts it at 99999. A smaller value ranks ahead in RankTmpCheck, and check_col only
	/// tests pairs whose values are within 100 of each other.
	/// </summary>
	public float[] dist_chr;
	/// <summary>
	/// Round clock. cp_time counts up, cp_laptime[lap] collects the user's time per lap, and
	/// cp_timeleft counts down. UpdateTimer advances all of them only while cp_flag is 1.
	/// </summary>
	public float cp_time;
	public float[] cp_laptime;
	public float cp_timeleft;
	/// <summary>
	/// 1 while the clock runs, 0 while it is stopped. TimeStart and TimeStop are its only writers
	/// in this class.
	/// </summary>
	public int cp_flag;
	public int cp_disp;
	/// <summary>
	/// Number of players who have finished. GoalUser hands it out as the next finish index, trick
	/// match reads the finish bonus by it, and UpdateItem uses it to choose a goalTbl row.
	/// </summary>
	public int cp_goalcnt;
	/// <summary>
	/// Per-slot scores and ordering. cp_rankp is a slot's place (0 is first), cp_rankn is the slot
	/// at each place, and cp_rankg is the slot's finish order.
	/// </summary>
	public int[] cp_point;
	public int[] cp_tpoint;
	public int[] cp_rankp;
	public int[] cp_rankn;
	public int[] cp_rankg;
	public int[] cp_ranklvl;
	public int[] cp_lap;
	/// <summary>
	/// Shot gauge per slot, kept between 0 and CP_GAUGE_MAX. In fever, Reset fills every gauge and
	/// GaugeAdd stops changing them.
	/// </summary>
	public int[] cp_gauge;
	public float[] cp_speed;
	public int[] cp_status;
	public bool[] cp_goal;
	public float[] cp_goaltime;
	/// <summary>
	/// Held item id, ITEM_NONE or ITEM_RANDOM. cp_irand counts down the frames of a random roll,
	/// and cp_icnt is the number of uses left.
	/// </summary>
	public int[] cp_item;
	public int[] cp_irand;
	public int[] cp_icnt;
	public int[] cp_scnt;
	public int[] cp_slvl;
	public int[] cp_face;
	public int[] cp_ttstat;
	public int[] cp_ttouch;
	public int[] cp_tt_var;
	public int[] cp_tt_yes;
	public float dist_boss;
	public int cp_bosshp;
	public bool cp_bossgoal;
	public int[] cp_hooptime;
	public int cp_hoopbit;
	public int cp_hoopmax;
	/// <summary>
	/// Local-player statistics for the round. Reset zeroes them; hit_symbol, check_col and
	/// UpdateRank increment some of them during play.
	/// </summary>
	public int cp_symbolcnt;
	public int cp_boardbreakers;
	public int cp_falls;
	public int cp_hitbyenemy;
	public int cp_shotsreflect;
	public int cp_runover;
	public int cp_trick1000;
	public int cp_trick2000;
	public int cp_specialtrick;
	public int cp_bigair;
	public int cp_bossslash;
	public int cp_notfirst;
	/// <summary>
	/// Reset sets cp_hitall[0] and marks the wirehook, recover and 10G items as already collected.
	/// These are the three ids with zero weight in itemProb. use_item marks an item collected when
	/// the user spends its last use.
	/// </summary>
	public bool[] cp_hitall;
	public bool[] cp_collect;
	public int cp_rails;
	public int[] cp_ilvl;
	/// <summary>
	/// The user's character id, from the CHAR_SET key. It builds the user prefab path and the voice
	/// clip paths, and it selects the rival row in SetParamWt.
	/// </summary>
	public int PLAYER_SELECT_CHAR = 0;
	/// <summary>
	/// Tour and stage indices from PlayerPrefs. They are passed with grade_level to getWTStageData.
	/// </summary>
	public int WHICH_WT = 0;
	public int STAGE = 0;
	/// <summary>
	/// Read from SHOP_HELI_PASS in Awake. A value of 2 lets around_sequence start the user's lap
	/// reset without opening SellHeliPass.
	/// </summary>
	public int HELI_PASS = 2;
	private int CHAR_COLOR;
	/// <summary>
	/// Start points per field, filled at the end of game_init. _this_start_pos is the entry for
	/// _field_no, and check_rank passes it to AIRoute.check_rank.
	/// </summary>
	private Vector3[] _start_pos;
	private Vector3 _this_start_pos;
	/// <summary>
	/// Up to three sources taken from child objects: 0 plays through PlaySound, 1 through
	/// PlaySound2 and 2 through Voice.
	/// </summary>
	private AudioSource[] audiosrc;
	/// <summary>
	/// Effect clips indexed by sound id, 76 entries, filled by InitSound.
	/// </summary>
	private AudioClip[] aclips;
	public AnimationClip[] animClipsHU;
	public AudioClip[] voice_clips;
	public int[] voice_def;
	/// <summary>
	/// Limits effects to one per frame. The first _PlaySound call of a frame sets it, later calls
	/// that frame return without playing, and Update clears it at the start of every frame.
	/// </summary>
	private bool fSndPlayed;
	public Vector3[] trap_pos;
	public Vector3 trap_pos_boss;
	public float[] trap_time;
	public float trap_time_boss;
	/// <summary>
	/// Seconds since game_init, advanced in exec. The start sequence jumps it forward to 4.8 or 8.8
	/// depending on the mode, and check_boss and check_slalom ignore everything until it passes
	/// 8.8.
	/// </summary>
	public float time;
	/// <summary>
	/// Drive commendation_sequence. The time counts from the first commendation frame, and the step
	/// advances as the 4 and 8 second marks pass.
	/// </summary>
	public float commendation_time;
	public int commendation_step;
	/// <summary>
	/// Seconds each slot has spent fading. A lap reset or comeback respawn waits until this passes
	/// one second.
	/// </summary>
	public float[] fade_time;
	public float fade_time_boss;
	public int next_field;
	/// <summary>
	/// Grid layout 0 to 3 that init_pos uses for start offsets. game_init sets it to 0, and only a
	/// full exhibition or trick match grid rerolls it.
	/// </summary>
	public int start_pos_type;
	public int training_no;
	/// <summary>
	/// When true, game_init places players with init_pos4 and check_status also runs
	/// training_sequence.
	/// </summary>
	public bool ftraining;
	public bool ftouch;
	/// <summary>
	/// AI components found on each spawned slot's object in game_init. Slots without a player, or
	/// objects without the component, leave null entries that the exec loops skip.
	/// </summary>
	public AIPlayer[] ai_player;
	public AIRoute[] ai_route;
	public BossCtrl boss;
	public AIBoss ai_boss;
	public int _char_num = 1;
	/// <summary>
	/// Controller per slot. game_init always fills slot 0, and fills slots 1 to 3 only in the
	/// four-player modes, so loops over USER_MAX null-check the entries.
	/// </summary>
	public PlayerControl[] _player;
	/// <summary>
	/// Spawned character objects. LoadCommendationPlayers destroys and replaces them, and GameClean
	/// destroys them.
	/// </summary>
	public GameObject[] _playerComponent;
	public GameObject bossObj;
	/// <summary>
	/// Gimmick placement table for the current field, chosen in GameStart in the branches that set
	/// hasGimmick. game_init and start_sequence read it only when hasGimmick is true.
	/// </summary>
	public PropertyDataClass.GimmickPosition gimmick;
	public bool hasGimmick;
	public PlayerDataClass.PointData[] point_data;
	public WorldTourData wt_data;
	public object AiSetting;
	public GameObject cam;
	/// <summary>
	/// Camera follower. Its introState drives the countdown in start_sequence, and the commendation
	/// retargets it.
	/// </summary>
	public SmoothFollow smoothFollow;
	public int smoothFollowT;
	/// <summary>
	/// Set true whenever no touch, mouse or key input is driving the stick.
	/// </summary>
	public bool smoothFollowTReset = true;
	public int game_mode;
	/// <summary>
	/// HUD flags. game_init clears them, use_item sets the turbo and nitro ones for the user, and
	/// interpRelease reads the dash and combo ones.
	/// </summary>
	public bool showDashButton;
	public bool showComboButton;
	public bool showBigAir;
	public bool showNitroEffect;
	public bool showTurboEffect;
	public bool showFogEffect;
	private GameSystem gSystem;
	public bool isShaking;
	/// <summary>
	/// Touch trick flow. A release on the dash box while the combo button shows sets
	/// isTouchTrickEnabled. While isTouchTrick is true, releases go to touchTrick instead of the
	/// stick and buttons.
	/// </summary>
	public bool isTouchTrickEnabled;
	public bool isTouchTrick;
	public bool touchTrickOK;
	/// <summary>
	/// Seven marks that touchTrick sets when a release lands in a target box. GAMEInit clears them.
	/// </summary>
	public int[] touchSeq;
	public int touchPattern;
	/// <summary>
	/// Set when the commendation finishes, or when it is tapped or clicked past.
	/// </summary>
	public bool doExit;
	/// <summary>
	/// 2 means tilt steering, and InitGameAttrib uses it when CONTROLLER_MODE is absent. Any other
	/// value steers with the on-screen stick and, with no touches on mobile, with keys.
	/// </summary>
	public int control_mode = 1;
	private SpriteOverlay guiOverlay;
	private SpriteGUI guiBase;
	private SpriteEffect guiEffect;
	private FieldMan fieldMan;
	private ObjectArrays objArrays;
	private bool hasKickedOff;
	private bool hasStarted;
	private bool startedCamera2;
	public bool resourcesCleaned;
	public bool resourcesShifted;
	private bool resourcesMoved;
	public int button_display;
	/// <summary>
	/// Gates the arrow-key and joystick-button reader; while it is false that reader leaves the
	/// buttons unchanged and returns false.
	/// </summary>
	public bool keyboardActive = true;
	/// <summary>
	/// Floor layer mask. GameStart copies floor_mask_all into it, and GetFloorMask builds a
	/// narrower mask for a given height.
	/// </summary>
	public int floor_mask;
	public int floor_mask_all;
	/// <summary>
	/// Up to 50 tracked item objects and their ItemIFace, kept at the same index. ItemPush fills
	/// the first free slot, ItemRemoveAt clears one, and live_items_p is one past the highest slot
	/// ever used, which bounds each scan.
	/// </summary>
	public GameObject[] live_items;
	public ItemIFace[] live_iface;
	/// <summary>
	/// Set at the end of GameStart and cleared by ObjectInitialize and GameClean. Update does
	/// nothing while it is false, and GameStart returns early while it is true.
	/// </summary>
	public bool isUnityInit;
	/// <summary>
	/// Prefabs loaded once in Awake. The wall, mine and symbol-hit pools instantiate from them when
	/// a claimed slot is still empty.
	/// </summary>
	private GameObject wall_prefab;
	private GameObject mine_prefab;
	private GameObject mine_expl_prefab;
	private GameObject smhit_prefab;
	private GameObject hoop_prefab;
	/// <summary>
	/// Set in Reset from the CHEAT_1 key when the mode is not slalom, boss battle or trick event.
	/// It fills every gauge and makes GaugeAdd a no-op.
	/// </summary>
	private bool isFever;
	/// <summary>
	/// Field index taken from FieldMan in GameStart, or 0 without one. It indexes the start tables
	/// and COURSE_PIVOT_X and is the base of the course object's name.
	/// </summary>
	private int _field_no;
	public int grade_level;
	/// <summary>
	/// Read from SOUND_ENABLE and VOICE_ENABLE, where the string ON means enabled. Sound defaults
	/// on and voice defaults off when a key is absent.
	/// </summary>
	private bool soundEnabled = true;
	private bool voiceEnabled;
	private bool voiceLoaded;
	/// <summary>
	/// Height bands of the course models, from CourseProperty. There are mod_rn bands, each with an
	/// upper bound in mod_rh and a lower bound in mod_rl. GetFloorMask and SetFieldTag read them.
	/// </summary>
	private CourseProperty course_prop;
	private int mod_rn;
	private float[] mod_rh;
	private float[] mod_rl;
	/// <summary>
	/// Maps cp_goalcnt * 4 + place to an itemProb row. The 20 entries cover finish counts 0 to 4.
	/// </summary>
	private int[] goalTbl;
	/// <summary>
	/// Four rows of twelve weights, one column per item id. UpdateItem walks a row adding weights
	/// until the sum passes a roll of 0 to 99.
	/// </summary>
	private int[] itemProb;
	/// <summary>
	/// SetParamWt sets it to 1 when slot 1's rival is a fixed character rather than CHR_RAND. The
	/// commendation uses rival comments only when it is not -1.
	/// </summary>
	private int frival = -1;
	private GameObject wtresult;
	/// <summary>
	/// Four objects instantiated in Awake. During the start sequence, moveinitResources moves them
	/// below and behind the user, and deinitResources destroys them.
	/// </summary>
	private GameObject[] preinitgo;
	private int preinitgoN;
	/// <summary>
	/// Stick deflection per axis, from joystickTouch; 0 at rest and 1 at the edge of the boundary.
	/// interpTouch turns it into direction bits.
	/// </summary>
	public Vector2 jposition;
	/// <summary>
	/// Finger that owns the stick, or -1 when none does.
	/// </summary>
	private int lastFingerId = -1;
	/// <summary>
	/// Stick geometry that InitJoystick derives from guiOverlay.stickRect.
	/// </summary>
	private Rect defaultRect;
	private Bound guiBoundary = new Bound();
	private Vector2 guiTouchOffset;
	private Vector2 guiCenter;
	private Vector2 guiTouchMax;
	/// <summary>
	/// Remapped device tilt: x is minus acceleration.y and y is acceleration.x. calib_y keeps the y
	/// value from the last frame of normal riding, and spin input compares against it.
	/// </summary>
	public Vector3 accel = Vector3.zero;
	private float calib_y;
	private float calib_x;
	public GameObject sell_heli_pass_go;
	/// <summary>
	/// Scratch weights, one per place, refilled by each item_get_target call.
	/// </summary>
	private int[] _probability = new int[4];
	private int live_items_p;
	/// <summary>
	/// Scratch records that UpdateRank refills and bubble-sorts every ranked frame.
	/// </summary>
	public RankTmp[] rank = new RankTmp[4];
	/// <summary>
	/// Whether each of the three countdown ticks has played. They are cleared when the start
	/// sequence moves its resources.
	/// </summary>
	private bool cdRing1;
	private bool cdRing2;
	private bool cdRing3;
	/// <summary>
	/// Eight shot objects indexed by shot type. shot_ctrl caches their ShotCtrl in
	/// shiftinitResources, and shothit_go holds the hit effects at the same indices.
	/// </summary>
	public GameObject[] shot_go;
	private ShotCtrl[] shot_ctrl;
	public GameObject[] shothit_go;
	/// <summary>
	/// Pooled effect objects, each pool paired with a flag array further down that marks slots in
	/// use. The four-slot pools return null when full; the ten-slot mine, wall and symbol-hit pools
	/// reuse a random slot instead.
	/// </summary>
	public GameObject[] chutes;
	public GameObject[] fogs;
	public GameObject[] invisibles;
	public GameObject[] nitros;
	public GameObject[] mines;
	public GameObject[] sleeps;
	public GameObject[] turbos;
	public GameObject[] walls;
	public GameObject[] tons;
	public GameObject[] exs;
	public GameObject[] smhits;
	private bool[] chute_p;
	private bool[] fog_p;
	private bool[] invisible_p;
	private bool[] nitro_p;
	private bool[] mine_p;
	private bool[] sleep_p;
	private bool[] turbo_p;
	private bool[] wall_p;
	private bool[] ton_p;
	private bool[] ex_p;
	private bool[] smhit_p;

	/// <summary>
	/// Runs once at load. It reads language and pass settings, loads prefabs and instantiates four
	/// objects that the start sequence later moves and destroys, and sizes the pools. It then reads
	/// setup, loads sounds, grabs audio sources, builds the item and animation tables, and links
	/// scene components. InitGameAttrib must run before InitSound, because the voice clip paths use
	/// PLAYER_SELECT_CHAR.
	/// </summary>
	public virtual void Awake()
	{
		if (PlayerPrefs.HasKey("GAME_LANG"))
		{
			_LANG = PlayerPrefs.GetString("GAME_LANG");
		}
		HELI_PASS = PlayerPrefs.GetInt("SHOP_HELI_PASS", 0);
		sell_heli_pass_go = null;
		wall_prefab = ((Resources.Load("effects/wall", typeof(GameObject))) as GameObject);
		mine_prefab = ((Resources.Load("effects/mine", typeof(GameObject))) as GameObject);
		mine_expl_prefab = ((Resources.Load("effects/mine_expl", typeof(GameObject))) as GameObject);
		smhit_prefab = ((Resources.Load("effects/hit_sym", typeof(GameObject))) as GameObject);
		hoop_prefab = ((Resources.Load("hoop", typeof(GameObject))) as GameObject);
		mine_expl_prefab = ((Resources.Load("effects/mine_expl", typeof(GameObject))) as GameObject);
		preinitgoN = 4;
		preinitgo = new GameObject[preinitgoN];
		preinitgo[0] = ((UnityEngine.Object.Instantiate(mine_expl_prefab)) as GameObject);
		preinitgo[1] = ((UnityEngine.Object.Instantiate(((Resources.Load("symbol_pos", typeof(GameObject))) as GameObject))) as GameObject);
		preinitgo[2] = ((UnityEngine.Object.Instantiate(((Resources.Load("item_box", typeof(GameObject))) as GameObject))) as GameObject);
		preinitgo[3] = ((UnityEngine.Object.Instantiate(hoop_prefab)) as GameObject);
		COURSE_PIVOT_X = new int[] { 5100, 3793, 1370, 4154, 1117, 2992, 627, 2481, 0, 2183, 3793 };
		live_items = new GameObject[50];
		live_iface = new ItemIFace[50];
		chute_p = new bool[4];
		fog_p = new bool[4];
		invisible_p = new bool[4];
		nitro_p = new bool[4];
		sleep_p = new bool[4];
		turbo_p = new bool[4];
		ton_p = new bool[4];
		ex_p = new bool[4];
		// The mine, wall and symbol-hit flags have ten slots and the rest have four, matching the
		// loop bounds in their get and return methods.
		mine_p = new bool[10];
		wall_p = new bool[10];
		smhit_p = new bool[10];
		InitGameAttrib();
		voiceLoaded = false;
		InitSound();
		// Takes up to three AudioSource children in hierarchy order and turns looping off on each.
		// The loop stops once three are stored.
		audiosrc = new AudioSource[3];
		int num = 0;
		Component[] componentsInChildren = gameObject.GetComponentsInChildren(typeof(AudioSource)) as Component[];
		Component[] array = componentsInChildren;
		for (int num2 = 0; num2 < array.Length; num2++)
		{
			audiosrc[num] = array[num2] as AudioSource;
			audiosrc[num].loop = false;
			num++;
			if (num >= 3)
			{
				break;
			}
		}
		fSndPlayed = false;
		frival = -1;
		floor_mask_all = 127232;
		touchSeq = new int[7];
		// Entry cp_goalcnt * 4 + place gives the itemProb row, and entries not set below stay 0.
		// For example, with nobody finished, second place (index 1) uses row 1 and fourth place
		// (index 3) uses row 3.
		goalTbl = new int[20];
		int num3 = default(int);
		for (num3 = 0; num3 < 20; num3++)
		{
			goalTbl[num3] = 0;
		}
		goalTbl[1] = 1;
		goalTbl[2] = 2;
		goalTbl[3] = 3;
		goalTbl[6] = 1;
		goalTbl[7] = 3;
		goalTbl[11] = 3;
		goalTbl[15] = 3;
		// 52 animation clips; each clip's index is its position in this list.
		animClipsHU = new AnimationClip[52];
		animClipsHU[0] = (Resources.Load("char/anim/back_flip") as AnimationClip);
		animClipsHU[1] = (Resources.Load("char/anim/blow_off_fall") as AnimationClip);
		animClipsHU[2] = (Resources.Load("char/anim/blow_off_land") as AnimationClip);
		animClipsHU[3] = (Resources.Load("char/anim/blow_off_peak") as AnimationClip);
		animClipsHU[4] = (Resources.Load("char/anim/blow_off_rise") as AnimationClip);
		animClipsHU[5] = (Resources.Load("char/anim/blow_off_up") as AnimationClip);
		animClipsHU[6] = (Resources.Load("char/anim/crouch") as AnimationClip);
		animClipsHU[7] = (Resources.Load("char/anim/damage_back") as AnimationClip);
		animClipsHU[8] = (Resources.Load("char/anim/damage_back2") as AnimationClip);
		animClipsHU[9] = (Resources.Load("char/anim/damage_fall") as AnimationClip);
		animClipsHU[10] = (Resources.Load("char/anim/damage_front") as AnimationClip);
		animClipsHU[11] = (Resources.Load("char/anim/damage_front2") as AnimationClip);
		animClipsHU[12] = (Resources.Load("char/anim/dash") as AnimationClip);
		animClipsHU[13] = (Resources.Load("char/anim/dodge") as AnimationClip);
		animClipsHU[14] = (Resources.Load("char/anim/eshock") as AnimationClip);
		animClipsHU[15] = (Resources.Load("char/anim/eshock_slide") as AnimationClip);
		animClipsHU[16] = (Resources.Load("char/anim/freeze") as AnimationClip);
		animClipsHU[17] = (Resources.Load("char/anim/freeze_slide") as AnimationClip);
		animClipsHU[18] = (Resources.Load("char/anim/front_flip") as AnimationClip);
		animClipsHU[19] = (Resources.Load("char/anim/heel_edge_slide") as AnimationClip);
		animClipsHU[20] = (Resources.Load("char/anim/heel_edge_slide_loop") as AnimationClip);
		animClipsHU[21] = (Resources.Load("char/anim/heel_stop") as AnimationClip);
		animClipsHU[22] = (Resources.Load("char/anim/hit_wall") as AnimationClip);
		animClipsHU[23] = (Resources.Load("char/anim/jump_fall") as AnimationClip);
		animClipsHU[24] = (Resources.Load("char/anim/jump_peak") as AnimationClip);
		animClipsHU[25] = (Resources.Load("char/anim/landing") as AnimationClip);
		animClipsHU[26] = (Resources.Load("char/anim/landing_goofy") as AnimationClip);
		animClipsHU[27] = (Resources.Load("char/anim/press") as AnimationClip);
		animClipsHU[28] = (Resources.Load("char/anim/press_slide") as AnimationClip);
		animClipsHU[29] = (Resources.Load("char/anim/rail_front") as AnimationClip);
		animClipsHU[30] = (Resources.Load("char/anim/rail_heel") as AnimationClip);
		animClipsHU[31] = (Resources.Load("char/anim/rail_toe") as AnimationClip);
		animClipsHU[32] = (Resources.Load("char/anim/ride") as AnimationClip);
		animClipsHU[33] = (Resources.Load("char/anim/ride_goofy") as AnimationClip);
		animClipsHU[34] = (Resources.Load("char/anim/ride_slow") as AnimationClip);
		animClipsHU[35] = (Resources.Load("char/anim/roll_back") as AnimationClip);
		animClipsHU[36] = (Resources.Load("char/anim/roll_back_slide") as AnimationClip);
		animClipsHU[37] = (Resources.Load("char/anim/roll_front") as AnimationClip);
		animClipsHU[38] = (Resources.Load("char/anim/roll_front_slide") as AnimationClip);
		animClipsHU[39] = (Resources.Load("char/anim/rotate_left") as AnimationClip);
		animClipsHU[40] = (Resources.Load("char/anim/rotate_right") as AnimationClip);
		animClipsHU[41] = (Resources.Load("char/anim/sit_jump") as AnimationClip);
		animClipsHU[42] = (Resources.Load("char/anim/sit_slide") as AnimationClip);
		animClipsHU[43] = (Resources.Load("char/anim/sit_slide_goofy") as AnimationClip);
		animClipsHU[44] = (Resources.Load("char/anim/sleep") as AnimationClip);
		animClipsHU[45] = (Resources.Load("char/anim/sleep_slide") as AnimationClip);
		animClipsHU[46] = (Resources.Load("char/anim/spin_left_trick") as AnimationClip);
		animClipsHU[47] = (Resources.Load("char/anim/spin_right_trick") as AnimationClip);
		animClipsHU[48] = (Resources.Load("char/anim/toe_edge_slide") as AnimationClip);
		animClipsHU[49] = (Resources.Load("char/anim/toe_edge_slide_loop") as AnimationClip);
		animClipsHU[50] = (Resources.Load("char/anim/toe_stop") as AnimationClip);
		animClipsHU[51] = (Resources.Load("char/anim/wall_hit_slide") as AnimationClip);
		// Row r, item i sits at r * 12 + i. Each of the four rows sums to 100, so UpdateItem's
		// roll of 0 to 99 always lands on an item. Columns 2, 5 and 9 are zero in every row.
		itemProb = new int[48];
		itemProb[0] = 10;
		itemProb[1] = 10;
		itemProb[2] = 0;
		itemProb[3] = 10;
		itemProb[4] = 10;
		itemProb[5] = 0;
		itemProb[6] = 15;
		itemProb[7] = 15;
		itemProb[8] = 10;
		itemProb[9] = 0;
		itemProb[10] = 10;
		itemProb[11] = 10;
		itemProb[12] = 10;
		itemProb[13] = 10;
		itemProb[14] = 0;
		itemProb[15] = 10;
		itemProb[16] = 10;
		itemProb[17] = 0;
		itemProb[18] = 10;
		itemProb[19] = 10;
		itemProb[20] = 10;
		itemProb[21] = 0;
		itemProb[22] = 15;
		itemProb[23] = 15;
		itemProb[24] = 10;
		itemProb[25] = 15;
		itemProb[26] = 0;
		itemProb[27] = 10;
		itemProb[28] = 10;
		itemProb[29] = 0;
		itemProb[30] = 10;
		itemProb[31] = 10;
		itemProb[32] = 15;
		itemProb[33] = 0;
		itemProb[34] = 10;
		itemProb[35] = 10;
		itemProb[36] = 15;
		itemProb[37] = 10;
		itemProb[38] = 0;
		itemProb[39] = 10;
		itemProb[40] = 10;
		itemProb[41] = 0;
		itemProb[42] = 10;
		itemProb[43] = 10;
		itemProb[44] = 10;
		itemProb[45] = 0;
		itemProb[46] = 10;
		itemProb[47] = 15;
		ObjectInitialize();
	}

	/// <summary>
	/// Third start step. It deactivates the item and shot pools, destroys the objects loaded in
	/// Awake, hides the user's shredding effect and forces a collection.
	/// </summary>
	public virtual void deinitResources()
	{
		Transform itemPool = transform.Find("item_pool");
		if (itemPool != null)
		{
			// Deactivating recursively and then reactivating only the root leaves every pooled
			// child inactive while the pool root stays active.
			itemPool.gameObject.SetActiveRecursively(false);
			itemPool.gameObject.active = true;
		}
		Transform shotPool = transform.Find("shot_pool");
		if (shotPool != null)
		{
			shotPool.gameObject.SetActiveRecursively(false);
			shotPool.gameObject.active = true;
		}
		int num = default(int);
		for (num = 0; num < preinitgoN; num++)
		{
			UnityEngine.Object.Destroy(preinitgo[num]);
			preinitgo[num] = null;
		}
		preinitgo = null;
		preinitgoN = 0;
		_player[user].hideShredding();
		GC.Collect();
	}

	/// <summary>
	/// Second start step. For each active shot object it caches the ShotCtrl and moves it 10 units
	/// along its local z. Missing or inactive ones leave a null entry, and exec only moves and runs
	/// shot objects that are active.
	/// </summary>
	public virtual void shiftinitResources()
	{
		int num = default(int);
		Vector3 vector = new Vector3(0f, 0f, 10f);
		GameObject val = null;
		shot_ctrl = new ShotCtrl[8];
		for (num = 0; num < 8; num++)
		{
			val = shot_go[num];
			if ((bool)val && val.active)
			{
				shot_ctrl[num] = (val.GetComponent("ShotCtrl") as ShotCtrl);
				val.transform.localPosition = val.transform.localPosition + vector;
			}
		}
	}

	/// <summary>
	/// First start step. It moves the pools, the objects loaded in Awake, the user's shredding
	/// effect and the shadow object to one point 1500 units behind and 500 units below the user.
	/// </summary>
	public virtual void moveinitResources()
	{
		Vector3 a = default(Vector3);
		a = _player[user].transform.position;
		a += -_player[user].transform.forward * 1500f;
		a += -_player[user].transform.up * 500f;
		Transform itemPool = transform.Find("item_pool");
		if (itemPool != null)
		{
			itemPool.position = a;
		}
		Transform shotPool = transform.Find("shot_pool");
		if (shotPool != null)
		{
			shotPool.position = a;
		}
		int num = default(int);
		for (num = 0; num < preinitgoN; num++)
		{
			preinitgo[num].transform.position = a;
		}
		_player[user].moveInitShredding(a);
		GameObject val = GameObject.Find("shadow");
		if (val != null)
		{
			val.transform.position = a;
		}
	}

	/// <summary>
	/// Builds a layer mask with bit 8 always set, plus bit 12 + n for each course band n that
	/// overlaps y within 50 units. Example: with bands [0, 1000] and [900, 2000], y = 950 spans 900
	/// to 1000 and touches both, giving 256 | 4096 | 8192 = 12544.
	/// </summary>
	public virtual int GetFloorMask(float _y)
	{
		int num = 50;
		int num2 = 256;
		for (int num3 = 0; num3 < mod_rn; num3++)
		{
			if (!(_y - (float)num >= mod_rh[num3]) && !(_y + (float)num <= mod_rl[num3]))
			{
				num2 |= 1 << 12 + num3;
			}
		}
		return num2;
	}

	/// <summary>
	/// Plays clip so_ef on source ix, but only the first call in a frame gets through. _force stops
	/// whatever is playing first, and a negative so_ef then leaves the source silent. A looped
	/// request starts only if the source is idle, forced or already looping, so a one-shot in
	/// progress is not cut off by a loop.
	/// </summary>
	public virtual void _PlaySound(int ix, int so_ef, bool _loop, bool _force)
	{
		if (fSndPlayed || !soundEnabled)
		{
			return;
		}
		fSndPlayed = true;
		if (_force && audiosrc[ix].isPlaying)
		{
			audiosrc[ix].Stop();
		}
		if (so_ef < 0)
		{
			return;
		}
		if (_loop)
		{
			if (!audiosrc[ix].isPlaying || _force || audiosrc[ix].loop)
			{
				audiosrc[ix].loop = true;
				audiosrc[ix].clip = aclips[so_ef];
				audiosrc[ix].Play();
			}
		}
		else
		{
			audiosrc[ix].loop = false;
			audiosrc[ix].clip = aclips[so_ef];
			audiosrc[ix].Play();
		}
	}

	/// <summary>
	/// Stops any running voice, then plays the clip for vo_no if that index is non-negative and its
	/// clip loaded. Voice is not limited by the one-sound-per-frame flag.
	/// </summary>
	public virtual void Voice(int vo_no)
	{
		if (!voiceEnabled)
		{
			return;
		}
		if (audiosrc[2].isPlaying)
		{
			audiosrc[2].Stop();
		}
		if (vo_no >= 0 
		    && voice_clips[vo_no] != null)
		{
			audiosrc[2].clip = voice_clips[vo_no];
			audiosrc[2].Play();
		}
	}

	/// <summary>
	/// Plays on source 1, but shares the one-sound-per-frame flag with PlaySound.
	/// </summary>
	public virtual void PlaySound2(int so_ef, bool _loop, bool _force)
	{
		_PlaySound(1, so_ef, _loop, _force);
	}

	public virtual void PlaySound(int so_ef, bool _loop, bool _force)
	{
		_PlaySound(0, so_ef, _loop, _force);
	}

	public virtual void KillSound()
	{
		audiosrc[0].Stop();
		audiosrc[1].Stop();
		audiosrc[2].Stop();
	}

	/// <summary>
	/// Reads the session setup from PlayerPrefs. CONTROLLER_MODE is stored as an int, the other
	/// keys here as strings that are parsed. Single-player modes cut both player counts to 1 before
	/// GameStart sizes the arrays from USER_MAX. Missing keys leave the defaults: mode 0, tour 0,
	/// stage 0, colour 0 and grade C.
	/// </summary>
	public virtual void InitGameAttrib()
	{
		control_mode = 2;
		if (PlayerPrefs.HasKey("CONTROLLER_MODE"))
		{
			control_mode = PlayerPrefs.GetInt("CONTROLLER_MODE");
		}
		if (PlayerPrefs.HasKey("CHAR_SET"))
		{
			PLAYER_SELECT_CHAR = UnityBuiltins.parseInt(PlayerPrefs.GetString("CHAR_SET"));
		}
		if (PlayerPrefs.HasKey("GAME_MODE"))
		{
			mode = UnityBuiltins.parseInt(PlayerPrefs.GetString("GAME_MODE"));
		}
		if (mode == MODE_SLALOM
		    || mode == MODE_BOSSBATTLE
		    || mode == MODE_TRICKEVENT)
		{
			PLAYER_COUNT = (USER_MAX = 1);
		}
		else
		{
			PLAYER_COUNT = (USER_MAX = 4);
		}
		enter = ENTER_WORLDTOUR;
		if (PlayerPrefs.HasKey("ENTER_SET"))
		{
			enter = UnityBuiltins.parseInt(PlayerPrefs.GetString("ENTER_SET"));
		}
		STAGE = 0;
		if (PlayerPrefs.HasKey("STAGE_SET"))
		{
			STAGE = UnityBuiltins.parseInt(PlayerPrefs.GetString("STAGE_SET"));
		}
		WHICH_WT = 0;
		if (PlayerPrefs.HasKey("WHICH_WT"))
		{
			WHICH_WT = UnityBuiltins.parseInt(PlayerPrefs.GetString("WHICH_WT"));
		}
		CHAR_COLOR = 0;
		if (PlayerPrefs.HasKey("CHAR_COLOR"))
		{
			CHAR_COLOR = UnityBuiltins.parseInt(PlayerPrefs.GetString("CHAR_COLOR"));
		}
		grade_level = GRADE_C;
		if (PlayerPrefs.HasKey("CLASS_TYPE"))
		{
			grade_level = UnityBuiltins.parseInt(PlayerPrefs.GetString("CLASS_TYPE"));
		}
	}

	/// <summary>
	/// Finds scene objects by name (course, guifront, guiback, guieffect, Main Camera) and caches
	/// their components. When _SOCIAL_ is 1 it also raises the acceleration and top speed figures
	/// of the first two characters in the shared CharacterDataClass table.
	/// </summary>
	public virtual void ObjectInitialize()
	{
		GameObject val = null;
		val = GameObject.Find("course");
		fieldMan = (val.GetComponent("FieldMan") as FieldMan);
		objArrays = (val.GetComponent("ObjectArrays") as ObjectArrays);
		gSystem = (GetComponent("GameSystem") as GameSystem);
		point_data = PlayerDataClass.point_data;
		guiOverlay = (GameObject.Find("guifront").GetComponent("SpriteOverlay") as SpriteOverlay);
		guiBase = (GameObject.Find("guiback").GetComponent("SpriteGUI") as SpriteGUI);
		guiEffect = (GameObject.Find("guieffect").GetComponent("SpriteEffect") as SpriteEffect);
		cam = GameObject.Find("Main Camera");
		smoothFollow = (cam.GetComponent("SmoothFollow") as SmoothFollow);
		wt_data = (GetComponent(typeof(WorldTourData)) as WorldTourData);
		isUnityInit = false;
		if (_SOCIAL_ == 1)
		{
			CharacterDataClass.player_data[0].acceleration[0] = 150f;
			CharacterDataClass.player_data[0].acceleration[1] = 190f;
			CharacterDataClass.player_data[0].max_speed[0] = 270f;
			CharacterDataClass.player_data[0].max_speed[1] = 280f;
			CharacterDataClass.player_data[1].max_speed[0] = 275f;
			CharacterDataClass.player_data[1].max_speed[1] = 285f;
		}
	}

	/// <summary>
	/// Tears down a round. It destroys item boxes, hoops, symbols, characters and the boss, hides
	/// the stage, deinitialises shots 0 through SHOT_TYPE_SB, starts the GUI clean coroutines and
	/// stops audio. Clearing isUnityInit lets GameStart run again.
	/// </summary>
	public virtual void GameClean()
	{
		int num = default(int);
		for (num = 0; num < objArrays._itemboxesN; num++)
		{
			UnityEngine.Object.Destroy(objArrays._itemboxes[num]);
		}
		objArrays._itemboxesN = 0;
		for (num = 0; num < objArrays._hoopsN; num++)
		{
			UnityEngine.Object.Destroy(objArrays._hoops[num]);
		}
		objArrays._hoopsN = 0;
		for (num = 0; num < objArrays._symbolsN; num++)
		{
			UnityEngine.Object.Destroy(objArrays._symbols[num]);
		}
		objArrays._symbolsN = 0;
		if ((bool)fieldMan.stage)
		{
			fieldMan.stage.SetActiveRecursively(false);
		}
		for (num = 0; num < PLAYER_COUNT; num++)
		{
			UnityEngine.Object.Destroy(_playerComponent[num]);
		}
		ShotCtrl shotCtrl = null;
		for (num = 0; num <= SHOT_TYPE_SB; num++)
		{
			// getSo reactivates each existing shot object before its deinit is called.
			shotCtrl = getSo(num);
			if (shotCtrl != null)
			{
				shotCtrl.deinit();
			}
		}
		guiEffect.StartCoroutine_Auto(guiEffect.Clean());
		guiOverlay.StartCoroutine_Auto(guiOverlay.Clean());
		guiBase.StartCoroutine_Auto(guiBase.Clean());
		ToggleSound(false);
		isUnityInit = false;
		if (bossObj != null)
		{
			UnityEngine.Object.Destroy(bossObj);
		}
	}

	/// <summary>
	/// Rereads the sound and voice switches and reloads all 76 effect clips. The voice clips for
	/// the current character load only on the first call with voice enabled. ToggleSound calls this
	/// again whenever focus returns after GameStart.
	/// </summary>
	public virtual void InitSound()
	{
		if (PlayerPrefs.HasKey("SOUND_ENABLE"))
		{
			soundEnabled = PlayerPrefs.GetString("SOUND_ENABLE") == "ON";
		}
		if (PlayerPrefs.HasKey("VOICE_ENABLE"))
		{
			voiceEnabled = PlayerPrefs.GetString("VOICE_ENABLE") == "ON";
		}
		aclips = new AudioClip[76];
		int num = default(int);
		for (num = 0; num < 76; num++)
		{
			if (num >= 54 && num <= 56)
			{
				switch (num)
				{
				case 54:
					aclips[num] = (Resources.Load("snd/gmk/VO_SE_HOOP_G") as AudioClip);
					break;
				case 55:
					aclips[num] = (Resources.Load("snd/gmk/VO_SE_HOOP_R") as AudioClip);
					break;
				case 56:
					aclips[num] = (Resources.Load("snd/gmk/VO_SE_COUNTDOWN") as AudioClip);
					break;
				}
			}
			else
			{
				// The path is snd/se/SE_ plus the unpadded number, e.g. SE_7 or SE_42.
				aclips[num] = ((Resources.Load(RuntimeServices.op_Addition("snd/se/SE_", num))) as AudioClip);
			}
		}
		if (!voiceEnabled || voiceLoaded)
		{
			return;
		}
		voice_def = new int[VO_MAX];
		voice_def[0] = 23;
		voice_def[1] = 24;
		voice_def[2] = 16;
		voice_def[3] = 32;
		voice_def[4] = 10;
		voice_def[5] = 29;
		voice_def[6] = 33;
		voice_def[7] = 34;
		voice_def[8] = 35;
		voice_def[9] = 37;
		voice_def[10] = 38;
		voice_def[11] = 39;
		voice_def[12] = 40;
		voice_def[13] = 41;
		voice_def[14] = 42;
		voiceLoaded = true;
		voice_clips = new AudioClip[VO_MAX];
		int num2 = default(int);
		for (num2 = 0; num2 < VO_MAX; num2++)
		{
			// Path example: character 3 and slot VO_CHR10 give snd/voice/0 + 3 + 10 =
			// snd/voice/0310.
			voice_clips[num2] = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("snd/voice/0", PLAYER_SELECT_CHAR), NumPad2(voice_def[num2]))) as AudioClip);
		}
	}

	/// <summary>
	/// Pads to two digits: 7 gives 07 and 42 gives 42; values of 100 or more keep all their digits.
	/// </summary>
	public virtual string NumPad2(int i)
	{
		return (i >= 10) ? RuntimeServices.op_Addition(string.Empty, i) : RuntimeServices.op_Addition("0", i);
	}

	/// <summary>
	/// Swaps each racer for its podium model from char/cmd/chr0 plus the character id, and
	/// reinitialises it with the same colour, slot, shot and AI level. The commendation then works
	/// on these new objects in the same slots.
	/// </summary>
	public virtual void LoadCommendationPlayers()
	{
		int num = default(int);
		for (num = 0; num < PLAYER_COUNT; num++)
		{
			UnityEngine.Object.Destroy(_playerComponent[num]);
		}
		for (num = 0; num < PLAYER_COUNT; num++)
		{
			_playerComponent[num] = ((UnityEngine.Object.Instantiate(((Resources.Load(RuntimeServices.op_Addition("char/cmd/chr0", chr[num]))) as GameObject))) as GameObject);
			_player[num] = ((_playerComponent[num].GetComponent("PlayerControl")) as PlayerControl);
			_player[num].init(chr[num], col[num], num, shot[num], ailvl[num]);
		}
	}

	/// <summary>
	/// Builds a round, once per isUnityInit cycle. The order matters: arrays are sized before
	/// GAMEInit writes defaults, SetParam and SetParamWt set the user and tour rivals, and the mode
	/// branch spawns the boss or rivals and runs its SetParam method. PadUser must exist before
	/// game_init binds pads to players, and the GUI resources must be initialised before
	/// InitJoystick reads the stick rectangle.
	/// </summary>
	public virtual void GameStart()
	{
		if (isUnityInit)
		{
			return;
		}
		floor_mask = floor_mask_all;
		timer = 0;
		_player = new PlayerControl[USER_MAX];
		_playerComponent = new GameObject[USER_MAX];
		PadUser = new PAD[USER_MAX];
		int num = default(int);
		ailvl = new int[USER_MAX];
		chr = new int[USER_MAX];
		col = new int[USER_MAX];
		shot = new int[USER_MAX];
		board = new int[USER_MAX];
		bdlvl = new int[USER_MAX];
		bdtex = new int[USER_MAX];
		dist_chr = new float[USER_MAX];
		cp_point = new int[USER_MAX];
		cp_tpoint = new int[USER_MAX];
		cp_rankp = new int[USER_MAX];
		cp_rankn = new int[USER_MAX];
		cp_rankg = new int[USER_MAX];
		cp_ranklvl = new int[USER_MAX];
		cp_lap = new int[USER_MAX];
		cp_gauge = new int[USER_MAX];
		cp_speed = new float[USER_MAX];
		cp_status = new int[USER_MAX];
		cp_goal = new bool[USER_MAX];
		cp_goaltime = new float[USER_MAX];
		cp_item = new int[USER_MAX];
		cp_irand = new int[USER_MAX];
		cp_icnt = new int[USER_MAX];
		cp_scnt = new int[USER_MAX];
		cp_slvl = new int[USER_MAX];
		cp_face = new int[USER_MAX];
		cp_ttstat = new int[USER_MAX];
		cp_ttouch = new int[USER_MAX];
		cp_tt_yes = new int[USER_MAX];
		cp_tt_var = new int[USER_MAX];
		cp_laptime = new float[5];
		cp_hooptime = new int[4];
		cp_ilvl = new int[USER_MAX];
		_field_no = ((!(fieldMan != null)) ? 0 : fieldMan.field_no);
		GAMEInit();
		SetParam();
		SetParamWt();
		// Slot 0 is always the user prefab, and the camera follows slot user.
		_playerComponent[0] = ((UnityEngine.Object.Instantiate(((Resources.Load(RuntimeServices.op_Addition("char/user/chr0", PLAYER_SELECT_CHAR))) as GameObject))) as GameObject);
		smoothFollow.init(_playerComponent[user].transform);
		hasGimmick = false;
		int num3 = mode;
		PropertyDataClass.GimmickPosition[] array = null;
		// Slalom has gimmick tables only for the DE, HK and CA fields, in that order.
		if (num3 == MODE_SLALOM)
		{
			hasGimmick = true;
			array = SlalomDataClass.gimmick_pos_sl;
			if (_field_no == MAP_DE)
			{
				gimmick = array[0];
			}
			else if (_field_no == MAP_HK)
			{
				gimmick = array[1];
			}
			else if (_field_no == MAP_CA)
			{
				gimmick = array[2];
			}
			SetParamSlalom();
		}
		else if (num3 == MODE_TRICKEVENT)
		{
			SetParamTrickRun();
		}
		else if (num3 == MODE_BOSSBATTLE)
		{
			bossObj = ((UnityEngine.Object.Instantiate((Resources.Load("char/boss") as GameObject))) as GameObject);
			boss = (bossObj.GetComponent("BossCtrl") as BossCtrl);
			ai_boss = (bossObj.GetComponent("AIBoss") as AIBoss);
			SetParamBoss();
		}
		else
		{
			// Every other mode is a four-racer event: it uses this field's exhibition gimmick
			// table, configures the rivals, then spawns AI prefabs for slots 1 to 3 from their
			// chosen characters.
			hasGimmick = true;
			array = ItemDataClass.gimmick_pos_ex;
			gimmick = array[_field_no];
			SetParamExib();
			_playerComponent[1] = ((UnityEngine.Object.Instantiate(((Resources.Load(RuntimeServices.op_Addition("char/ai/chr0", chr[1]))) as GameObject))) as GameObject);
			_playerComponent[2] = ((UnityEngine.Object.Instantiate(((Resources.Load(RuntimeServices.op_Addition("char/ai/chr0", chr[2]))) as GameObject))) as GameObject);
			_playerComponent[3] = ((UnityEngine.Object.Instantiate(((Resources.Load(RuntimeServices.op_Addition("char/ai/chr0", chr[3]))) as GameObject))) as GameObject);
		}
		// _player entries are cleared here; game_init fills them from the spawned objects.
		for (num = 0; num < USER_MAX; num++)
		{
			PadUser[num] = new PAD();
			PadUser[num].Init(num);
			_player[num] = null;
		}
		game_init();
		guiOverlay.InitResources();
		guiBase.InitResources();
		guiEffect.InitResources();
		InitJoystick();
		isUnityInit = true;
		GC.Collect();
	}

	/// <summary>
	/// World Tour only. It takes the item, shot and lap rules from the stage, gives slot 0 the
	/// user's character and colour, and fills slots 1 up from wt_data.WtRival for the user's
	/// character and grade, with slot i reading entry i - 1. Rival colours are random, 0 to 3.
	/// </summary>
	public virtual void SetParamWt()
	{
		if (enter != ENTER_WORLDTOUR)
		{
			return;
		}
		PlayerDataClass.WTSTAGE wTStageData = PlayerDataClass.getWTStageData(grade_level, WHICH_WT, STAGE);
		rule_item = (wTStageData.item == 1);
		rule_shot = (wTStageData.shot == 1);
		rule_auto = false;
		rule_lap = wTStageData.lap;
		chr[0] = PLAYER_SELECT_CHAR;
		col[0] = CHAR_COLOR;
		int i = 1;
		int num = default(int);
		int num2 = default(int);
		bool flag = default(bool);
		for (; i < PLAYER_COUNT; i++)
		{
			chr[i] = wt_data.WtRival[PLAYER_SELECT_CHAR][grade_level].chr[i - 1];
			col[i] = UnityEngine.Random.RandomRange(0, 4);
			// Trick match forces AILVL_S; otherwise the stage's level minus one is used, clamped
			// at 0 below.
			int num4 = (mode != MODE_TRICKMATCH) ? (wt_data.WtRival[PLAYER_SELECT_CHAR][grade_level].ai[i - 1] - 1) : AILVL_S;
			ailvl[i] = num4;
			if (ailvl[i] < 0)
			{
				ailvl[i] = 0;
			}
			// A random rival draws Random.value * 100 mod 6 and redraws until the id differs from
			// every earlier slot, so random rivals come from ids 0 to 5. Example: a value of 0.42
			// gives 42 % 6 = 0, which is rejected if any earlier slot is character 0.
			if (chr[i] == CHR_RAND)
			{
				while (true)
				{
					num2 = (int)(UnityEngine.Random.value * 100f);
					num2 %= 6;
					flag = false;
					num = i - 1;
					while (num >= 0)
					{
						if (num2 == chr[num])
						{
							flag = true;
							break;
						}
						num--;
					}
					if (!flag)
					{
						chr[i] = num2;
						break;
					}
				}
			}
			else if (i == 1)
			{
				frival = 1;
			}
		}
		// After a WT_RESULT of 1, certain grade and stage pairs put a special rival in slot 3 at
		// AILVL_S. In two of them, if that character's store flag is below 1, its id is written to
		// CHAR_UNLOCK.
		int num5 = 0;
		if (PlayerPrefs.HasKey("WT_RESULT"))
		{
			num5 = PlayerPrefs.GetInt("WT_RESULT");
		}
		if (num5 != 1)
		{
			return;
		}
		switch (grade_level)
		{
		case 0:
			if (STAGE == 14)
			{
				chr[3] = CHR_JFROST;
				col[3] = 4;
				ailvl[3] = AILVL_S;
			}
			break;
		case 1:
			if (STAGE == 7)
			{
				chr[3] = CHR_JFROST;
				col[3] = UnityEngine.Random.RandomRange(0, 4);
				if (PlayerPrefs.GetInt("STORE_CHAR_07", 0) < 1)
				{
					PlayerPrefs.SetInt("CHAR_UNLOCK", 7);
				}
				ailvl[3] = AILVL_S;
			}
			break;
		case 2:
			if (STAGE == 5)
			{
				chr[3] = CHR_MXX;
				col[3] = UnityEngine.Random.RandomRange(0, 4);
				if (PlayerPrefs.GetInt("STORE_CHAR_06", 0) < 1)
				{
					PlayerPrefs.SetInt("CHAR_UNLOCK", 6);
				}
				ailvl[3] = AILVL_S;
			}
			break;
		}
	}

	/// <summary>
	/// Resets per-round flags, binds each spawned slot to PlayerControl, AIPlayer and AIRoute,
	/// loads the course height bands, then places the players, the boss and, when hasGimmick is
	/// set, item boxes, hoops and symbols. The bands must be loaded before the gimmicks, because
	/// SetFieldTag reads them.
	/// </summary>
	public virtual void game_init()
	{
		// Slalom maps to SLALOM, boss battle to BOSS_BATTLE, trick event to TRICKEVENT, and
		// anything else to RACE.
		game_mode = ((mode == MODE_SLALOM) ? SLALOM : ((mode != MODE_BOSSBATTLE) ? ((mode != MODE_TRICKEVENT) ? RACE : TRICKEVENT) : BOSS_BATTLE));
		trap_pos = new Vector3[USER_MAX];
		trap_time = new float[USER_MAX];
		fade_time = new float[USER_MAX];
		ai_player = new AIPlayer[USER_MAX];
		ai_route = new AIRoute[USER_MAX];
		hasKickedOff = false;
		hasStarted = false;
		startedCamera2 = false;
		resourcesCleaned = false;
		resourcesMoved = false;
		resourcesShifted = false;
		int num = default(int);
		status = STATUS_START;
		setStatus = -1;
		doExit = false;
		button_display = 0;
		isTouchTrick = false;
		touchTrickOK = false;
		touchPattern = 0;
		showDashButton = false;
		showComboButton = false;
		showBigAir = false;
		showNitroEffect = false;
		showTurboEffect = false;
		showFogEffect = false;
		isTouchTrickEnabled = false;
		isTouchTrick = false;
		touchTrickOK = false;
		next_field = -1;
		commendation_time = 0f;
		commendation_step = 0;
		start_pos_type = 0;
		trap_time_boss = 0f;
		for (num = 0; num < USER_MAX; num++)
		{
			trap_time[num] = 0f;
			fade_time[num] = 0f;
		}
		time = 0f;
		ftouch = false;
		for (num = 0; num < USER_MAX; num++)
		{
			_player[num] = null;
		}
		_player[0] = (_playerComponent[0].GetComponent("PlayerControl") as PlayerControl);
		if (mode != MODE_SLALOM && mode != MODE_BOSSBATTLE && mode != MODE_TRICKEVENT)
		{
			_player[1] = (_playerComponent[1].GetComponent("PlayerControl") as PlayerControl);
			_player[2] = (_playerComponent[2].GetComponent("PlayerControl") as PlayerControl);
			_player[3] = (_playerComponent[3].GetComponent("PlayerControl") as PlayerControl);
		}
		for (num = 0; num < PLAYER_COUNT; num++)
		{
			// Pads are attached before init, and each slot is initialised with its character,
			// colour, index, shot and AI level.
			_player[num].setControlPad(PadUser[num]);
			_player[num].init(chr[num], col[num], num, shot[num], ailvl[num]);
		}
		for (num = 0; num < USER_MAX; num++)
		{
			if (_player[num] != null)
			{
				ai_player[num] = (_playerComponent[num].GetComponent("AIPlayer") as AIPlayer);
				if ((bool)ai_player[num])
				{
					ai_player[num].init(ailvl[num], (int)_player[num].getPersonality());
				}
				ai_route[num] = (_playerComponent[num].GetComponent("AIRoute") as AIRoute);
				if ((bool)ai_route[num])
				{
					ai_route[num].init();
				}
			}
			else
			{
				ai_player[num] = null;
				ai_route[num] = null;
			}
		}
		GameObject val = null;
		// The course object name is the field number padded to two digits: field 3 looks up 03 and
		// field 10 looks up 10.
		val = ((_field_no < 10) ? GameObject.Find(RuntimeServices.op_Addition("0", _field_no)) : GameObject.Find(RuntimeServices.op_Addition(string.Empty, _field_no)));
		course_prop = (val.GetComponent("CourseProperty") as CourseProperty);
		mod_rn = course_prop.num_models;
		mod_rh = course_prop.model_range_highs;
		mod_rl = course_prop.model_range_lows;
		if (ftraining)
		{
			init_pos4();
		}
		else
		{
			init_pos();
		}
		if ((bool)boss)
		{
			init_boss();
		}
		if (hasGimmick)
		{
			init_itembox();
			init_hoop();
			init_symbol();
		}
		// This table is the reference point that check_rank hands to AIRoute.check_rank.
		_start_pos = new Vector3[11];
		_start_pos[0] = new Vector3(5059f, 9532f, 1093f);
		_start_pos[1] = new Vector3(3754f, 5724f, 329f);
		_start_pos[2] = new Vector3(1331f, 6788f, 2274f);
		_start_pos[3] = new Vector3(4115f, 8750f, 940f);
		_start_pos[4] = new Vector3(1081f, 7607f, 853f);
		_start_pos[5] = new Vector3(2956f, 18170f, 3918f);
		_start_pos[6] = new Vector3(590f, 7365f, 3769f);
		_start_pos[7] = new Vector3(2444f, 14098f, 1208f);
		_start_pos[8] = new Vector3(0f, 0f, 0f);
		_start_pos[9] = new Vector3(2147f, 9019f, 1474f);
		_start_pos[10] = new Vector3(3705.533f, 5533.729f, 595.6782f);
		_this_start_pos = _start_pos[_field_no];
	}

	/// <summary>
	/// Height added to mine, symbol and item box positions: 8 on field 2, 15 on field 3 and 12
	/// everywhere else.
	/// </summary>
	public virtual int getRaise()
	{
		int result = 12;
		switch (_field_no)
		{
		case 2:
			result = 8;
			break;
		case 3:
			result = 15;
			break;
		}
		return result;
	}

	/// <summary>
	/// Tags the object draw_lyr_n for the first band n whose open range between its low and high
	/// bound contains yraise, and leaves the tag alone if none does. Example: with bands [0, 1000]
	/// and [900, 2000], y 950 gives draw_lyr_0.
	/// </summary>
	public virtual void SetFieldTag(GameObject go, float yraise)
	{
		for (int num = 0; num < mod_rn; num++)
		{
			if (!(yraise >= mod_rh[num]) && !(yraise <= mod_rl[num]))
			{
				go.tag = RuntimeServices.op_Addition("draw_lyr_", num);
				break;
			}
		}
	}

	/// <summary>
	/// Places the boss 10 units above a fixed point for fields 0, 2 and 3 (other fields start from
	/// the origin), binds the boss and its AI to slot 0, points the AI at route point 0 and copies
	/// the boss's hit points into cp_bosshp.
	/// </summary>
	public virtual void init_boss()
	{
		if (game_mode != BOSS_BATTLE || !(bool)boss)
		{
			return;
		}
		Vector3 vector = default(Vector3);
		switch (_field_no)
		{
		case 0:
			vector.x = 5087.069f;
			vector.y = 9452.52f;
			vector.z = 1337.0698f;
			break;
		case 2:
			vector.x = 1358.2039f;
			vector.y = 6620.694f;
			vector.z = 2714.5918f;
			break;
		case 3:
			vector.x = 4147.782f;
			vector.y = 7620.1196f;
			vector.z = 1655.135f;
			break;
		}
		boss.init(_player[0]);
		ai_boss.init(_player[0]);
		boss.setPos(vector + Vector3.up * 10f);
		boss.setNorm(Vector3.up);
		ai_boss.setNextPosition(0);
		cp_bosshp = boss.hit_point;
	}

	/// <summary>
	/// Moves the boss to the AI's next route point, facing its next direction at speed 10 along it,
	/// clears its comeback flag and returns it to ST_MOVE.
	/// </summary>
	public virtual void init_boss2()
	{
		if (game_mode != BOSS_BATTLE)
		{
			return;
		}
		Vector3 vector = default(Vector3);
		Vector3 vector2 = default(Vector3);
		Vector3 vector3 = default(Vector3);
		vector = ai_boss.getNextPos();
		vector3 = ai_boss.getNextDir();
		vector2 = vector3 * 10f;
		if ((bool)boss)
		{
			boss.setPos(vector);
			boss.setDir(vector3);
			boss.setNorm(Vector3.up);
			boss.setSpeed(vector2);
			boss.setStatus2(BossCtrl.ST_MOVE);
			boss.setFlagComeback(false);
		}
	}

	/// <summary>
	/// Instantiates the ordinary hoops, worth 5 seconds, then the second-set hoops, worth 15
	/// seconds and carrying their index. All sit 20 units above the table height at a mirrored X,
	/// and the facing uses minus dx to match that mirror. The combined count goes to
	/// objArrays._hoopsN.
	/// </summary>
	public virtual void init_hoop()
	{
		int num = 0;
		PropertyDataClass.HoopPosition[] hoop_pos = gimmick.hoop_pos;
		if (hoop_pos == null)
		{
			return;
		}
		int i = 0;
		for (; i < hoop_pos.Length; i++)
		{
			GameObject val = ((UnityEngine.Object.Instantiate(hoop_prefab, new Vector3(PivotCourseX(hoop_pos[i].x), hoop_pos[i].y + 20f, hoop_pos[i].z), Quaternion.LookRotation(new Vector3(0f - hoop_pos[i].dx, 0f, hoop_pos[i].dz)))) as GameObject);
			PropertyHoop component = (val.GetComponent("PropertyHoop") as PropertyHoop);
			component.addTime = 5;
			component.SetNorm();
			SetFieldTag(val, hoop_pos[i].y);
			objArrays._hoops[num++] = val;
		}
		PropertyDataClass.HoopPosition[] hoop2_pos = gimmick.hoop2_pos;
		if (hoop2_pos != null)
		{
			for (i = 0; i < hoop2_pos.Length; i++)
			{
				GameObject val2 = ((UnityEngine.Object.Instantiate(hoop_prefab, new Vector3(PivotCourseX(hoop2_pos[i].x), hoop2_pos[i].y + 20f, hoop2_pos[i].z), Quaternion.LookRotation(new Vector3(0f - hoop2_pos[i].dx, 0f, hoop2_pos[i].dz)))) as GameObject);
				PropertyHoop component2 = (val2.GetComponent("PropertyHoop") as PropertyHoop);
				component2.addTime = 15;
				component2.SetNorm();
				component2.hoop2IX = i;
				SetFieldTag(val2, hoop2_pos[i].y);
				objArrays._hoops[num++] = val2;
			}
		}
		objArrays._hoopsN = num;
	}

	/// <summary>
	/// Adds time only while the round is undecided and some time is left. A 5-second hoop plays the
	/// _G clip and any other the _R clip, and a non-negative index is passed to the HUD.
	/// </summary>
	public virtual void hit_hoop(int ix, int addTime)
	{
		if (result != RESULT_YET || cp_timeleft <= 0f)
		{
			return;
		}
		cp_timeleft += addTime;
		if (addTime == 5)
		{
			PlaySound2(VO_SE_HOOP_G, false, true);
		}
		else
		{
			PlaySound2(VO_SE_HOOP_R, false, true);
		}
		if (ix >= 0)
		{
			guiOverlay.SetHitHoop(ix);
		}
	}

	/// <summary>
	/// For each table entry, takes a pooled mine, places it at the mirrored X and raised height,
	/// initialises it with no owner at normal level and registers it with ItemPush so exec moves
	/// and runs it.
	/// </summary>
	public virtual void init_mine()
	{
		PropertyDataClass.MinePosition[] mine_pos = gimmick.mine_pos;
		if (mine_pos == null)
		{
			return;
		}
		int num = default(int);
		int raise = getRaise();
		for (num = 0; num < mine_pos.Length; num++)
		{
			GameObject mine = getMine();
			if ((bool)mine)
			{
				ItemMine itemMine = (mine.GetComponent("ItemMine") as ItemMine);
				mine.transform.position = new Vector3(PivotCourseX(mine_pos[num].x), mine_pos[num].y + (float)raise, mine_pos[num].z);
				itemMine.Init(null, ITEMLVL_NORMAL);
				itemMine.expl_prefab = mine_expl_prefab;
				ItemPush(mine);
			}
		}
	}

	/// <summary>
	/// For each table entry, takes a pooled wall, places it at table height (no raise), faces it
	/// along (-dx, 0, dz) and stores its forward direction flattened to the ground as dir. ItemPush
	/// lets exec move and run it.
	/// </summary>
	public virtual void init_wall()
	{
		PropertyDataClass.WallPosition[] wall_pos = gimmick.wall_pos;
		if (wall_pos == null)
		{
			return;
		}
		int num = default(int);
		for (num = 0; num < wall_pos.Length; num++)
		{
			GameObject wall = getWall();
			if ((bool)wall)
			{
				ItemWall itemWall = (wall.GetComponent("ItemWall") as ItemWall);
				itemWall.Init(null, ITEMLVL_NORMAL);
				wall.transform.position = new Vector3(PivotCourseX(wall_pos[num].x), wall_pos[num].y, wall_pos[num].z);
				wall.transform.localRotation = Quaternion.LookRotation(new Vector3(0f - wall_pos[num].dx, 0f, wall_pos[num].dz));
				itemWall.dir = wall.transform.forward;
				itemWall.dir.y = 0f;
				itemWall.dir.Normalize();
				ItemPush(wall);
			}
		}
	}

	/// <summary>
	/// Instantiates a symbol per table entry at the mirrored X and raised height, tags it by that
	/// height and records it in objArrays for GameClean.
	/// </summary>
	public virtual void init_symbol()
	{
		PropertyDataClass.SymbolPosition[] symbol_pos = gimmick.symbol_pos;
		if (symbol_pos == null)
		{
			return;
		}
		GameObject val = null;
		val = ((Resources.Load("symbol_pos", typeof(GameObject))) as GameObject);
		int num = default(int);
		int raise = getRaise();
		for (num = 0; num < symbol_pos.Length; num++)
		{
			GameObject obj = ((UnityEngine.Object.Instantiate(val, new Vector3(PivotCourseX(symbol_pos[num].x), symbol_pos[num].y + (float)raise, symbol_pos[num].z), Quaternion.identity)) as GameObject);
			SetFieldTag(obj, symbol_pos[num].y + (float)raise);
			objArrays._symbols[num] = obj;
		}
		objArrays._symbolsN = symbol_pos.Length;
	}

	/// <summary>
	/// Runs only when items are allowed. It places a box per table entry at the mirrored X and
	/// raised height, tags each by that height and records the count for GameClean.
	/// </summary>
	public virtual void init_itembox()
	{
		if (!rule_item)
		{
			return;
		}
		PropertyDataClass.ItemBoxPosition[] item_box_pos = gimmick.item_box_pos;
		if (item_box_pos == null)
		{
			return;
		}
		GameObject val = null;
		val = ((Resources.Load("item_box", typeof(GameObject))) as GameObject);
		int num = default(int);
		int raise = getRaise();
		for (num = 0; num < item_box_pos.Length; num++)
		{
			GameObject obj = ((UnityEngine.Object.Instantiate(val, new Vector3(PivotCourseX(item_box_pos[num].x), item_box_pos[num].y + (float)raise, item_box_pos[num].z), Quaternion.identity)) as GameObject);
			SetFieldTag(obj, item_box_pos[num].y + (float)raise);
			objArrays._itemboxes[num] = obj;
		}
		objArrays._itemboxesN = item_box_pos.Length;
	}

	public virtual void GridRand()
	{
		grid = (UnityBuiltins.parseInt(UnityEngine.Random.Range(0, 4)) % 4);
	}

	/// <summary>
	/// The training start path only forces a collection.
	/// </summary>
	public virtual void init_pos4()
	{
		GC.Collect();
	}

	/// <summary>
	/// Comeback respawn. It drops the slot 200 units above its route's drop point, upright and
	/// still in NORMAL status, with input buffers flushed. For the user it puts the camera 50 units
	/// behind and resets FieldMan's counter; for an AI slot it resets the AI's position.
	/// </summary>
	public virtual void init_pos3(int _control_no)
	{
		Vector3 drop_pos = ai_route[_control_no].getDropPos(_field_no);
		drop_pos.y = drop_pos.y + 200f;
		if (_player[_control_no] != null)
		{
			_player[_control_no].setPos(drop_pos);
			_player[_control_no].setNorm(Vector3.up);
			_player[_control_no].setFootPos(FX32_MAX);
			_player[_control_no].setSpeed(Vector3.zero);
			_player[_control_no].setStatus2(PlayerDataClass.Status2.NORMAL);
			_player[_control_no].flush_pad_buf();
		}
		if (_control_no == user)
		{
			smoothFollow.setPos(_player[_control_no].getPos() - _player[_control_no].transform.forward * 50f);
			fieldMan.resetCounter();
			GC.Collect();
		}
		else if (ai_player[_control_no] != null)
		{
			ai_player[_control_no].ResetPosition();
		}
	}

	/// <summary>
	/// Lap respawn after the lap-reset fade. It puts the slot 200 units above a fixed point for the
	/// field, shifted 25 in X per slot index, facing +Z with 50 forward speed in SLIDE status, and
	/// restarts both AI trackers at point 0. Example: slot 2 on field 0 lands at x 5049.6 + 50 =
	/// 5099.6.
	/// </summary>
	public virtual void init_pos2(int _control_no)
	{
		float[] array = new float[3];
		switch (_field_no)
		{
		case 0:
			array[0] = 5049.5957f;
			array[1] = 9496.914f;
			array[2] = 1174.2197f;
			break;
		case 1:
			array[0] = 3705.5332f;
			array[1] = 5533.7295f;
			array[2] = 595.6782f;
			break;
		case 2:
			array[0] = 1283.4761f;
			array[1] = 6655.4316f;
			array[2] = 2637.8914f;
			break;
		case 3:
			array[0] = 4117.3955f;
			array[1] = 7914.8604f;
			array[2] = 1127.9502f;
			break;
		case 4:
			array[0] = 1066.1172f;
			array[1] = 7531.3145f;
			array[2] = 971.1543f;
			break;
		case 5:
			array[0] = 2950f;
			array[1] = 18107.26f;
			array[2] = 4001.5452f;
			break;
		case 6:
			array[0] = 595f;
			array[1] = 7303.9844f;
			array[2] = 3859.007f;
			break;
		case 7:
			array[0] = 2477.336f;
			array[1] = 14140.24f;
			array[2] = 1325.967f;
			break;
		case 8:
			array[0] = 0f;
			array[1] = 0f;
			array[2] = 0f;
			break;
		case 9:
			array[0] = 2117.8123f;
			array[1] = 8958.305f;
			array[2] = 1651.6492f;
			break;
		case 10:
			array[0] = 3705.533f;
			array[1] = 5533.729f;
			array[2] = 595.6782f;
			break;
		}
		Vector3 vector = default(Vector3);
		Vector3 vector2 = default(Vector3);
		Vector3 vector3 = default(Vector3);
		Vector3 vector4 = default(Vector3);
		int num = default(int);
		vector2.x = array[0] + 25f * (float)_control_no;
		vector2.y = array[1] + 200f;
		vector2.z = array[2];
		vector3.x = 0f;
		vector3.y = 0f;
		vector3.z = 1f;
		vector4.x = 0f;
		vector4.y = 1f;
		vector4.z = 0f;
		vector.x = 0f;
		vector.y = 0f;
		vector.z = 50f;
		num = _control_no;
		if (_player[num] != null)
		{
			_player[num].setPos(vector2);
			_player[num].setDir(vector3);
			_player[num].setNorm(vector4);
			_player[num].setFootPos(FX32_MAX);
			_player[num].setSpeed(vector);
			_player[num].setStatus2(PlayerDataClass.Status2.SLIDE);
			_player[num].flush_pad_buf();
			if (ai_player[num] != null)
			{
				ai_player[num].setNextPosition(0);
			}
			if (ai_route[num] != null)
			{
				ai_route[num].setNextPosition(0);
			}
		}
		if (num == user)
		{
			smoothFollow.setPos(vector2 - vector3 * 50f);
			fieldMan.resetCounter();
		}
		GC.Collect();
	}

	/// <summary>
	/// Start grid. Each slot stands 5 units above the field's start point, shifted in X by its grid
	/// offset, facing +Z at rest in START status with its AI trackers at point 0. The four layouts
	/// rotate the offsets 0, 25, 50 and 75; layout 0, for example, puts slot 0 at +75 and slot 2 at
	/// +0.
	/// </summary>
	public virtual void init_pos()
	{
		float[] array = new float[3];
		switch (_field_no)
		{
		case 0:
			array[0] = 5059f;
			array[1] = 9532f;
			array[2] = 1093f;
			break;
		case 1:
			array[0] = 3754f;
			array[1] = 5724f;
			array[2] = 329f;
			break;
		case 2:
			array[0] = 1331f;
			array[1] = 6788f;
			array[2] = 2274f;
			break;
		case 3:
			array[0] = 4115f;
			array[1] = 8747f;
			array[2] = 940f;
			break;
		case 4:
			array[0] = 1081f;
			array[1] = 7607f;
			array[2] = 853f;
			break;
		case 5:
			array[0] = 2956f;
			array[1] = 18170f;
			array[2] = 3918f;
			break;
		case 6:
			array[0] = 590f;
			array[1] = 7365f;
			array[2] = 3769f;
			break;
		case 7:
			array[0] = 2444f;
			array[1] = 14098f;
			array[2] = 1208f;
			break;
		case 8:
			array[0] = 0f;
			array[1] = 0f;
			array[2] = 0f;
			break;
		case 9:
			array[0] = 2147f;
			array[1] = 9019f;
			array[2] = 1474f;
			break;
		case 10:
			array[0] = 3705.533f;
			array[1] = 5533.729f;
			array[2] = 595.6782f;
			break;
		}
		Vector3 vector = default(Vector3);
		Vector3 vector2 = default(Vector3);
		Vector3 vector3 = default(Vector3);
		Vector3 vector4 = default(Vector3);
		int num = default(int);
		int num2 = default(int);
		num2 = 0;
		for (num = 0; num < USER_MAX; num++)
		{
			if (_player[num] != null)
			{
				num2++;
			}
		}
		// Only a four-player exhibition or trick match randomises the layout; otherwise
		// start_pos_type keeps its current value, which game_init sets to 0.
		if (num2 >= USER_MAX && (mode == MODE_EXHIBITION || mode == MODE_TRICKMATCH))
		{
			GridRand();
			start_pos_type = grid;
		}
		float[] array2 = new float[4];
		switch (start_pos_type)
		{
		case 2:
			array2[0] = 0f;
			array2[1] = 50f;
			array2[2] = 75f;
			array2[3] = 25f;
			break;
		case 1:
			array2[0] = 25f;
			array2[1] = 0f;
			array2[2] = 50f;
			array2[3] = 75f;
			break;
		case 0:
			array2[0] = 75f;
			array2[1] = 25f;
			array2[2] = 0f;
			array2[3] = 50f;
			break;
		case 3:
			array2[0] = 50f;
			array2[1] = 75f;
			array2[2] = 25f;
			array2[3] = 0f;
			break;
		}
		vector2.y = array[1] + 5f;
		vector2.z = array[2];
		vector3.x = 0f;
		vector3.y = 0f;
		vector3.z = 1f;
		vector4.x = 0f;
		vector4.y = 1f;
		vector4.z = 0f;
		vector.x = 0f;
		vector.y = 0f;
		vector.z = 0f;
		int num3 = default(int);
		for (num3 = 0; num3 < PLAYER_COUNT; num3++)
		{
			vector2.x = array[0] + array2[num3];
			_player[num3].setPos(vector2);
			_player[num3].setDir(vector3);
			_player[num3].setNorm(vector4);
			_player[num3].setFootPos(FX32_MAX);
			_player[num3].setSpeed(vector);
			_player[num3].positionStart();
			_player[num3].setStatus2(PlayerDataClass.Status2.START);
			if (ai_player[num3] != null)
			{
				ai_player[num3].setNextPosition(0);
			}
			if (ai_route[num3] != null)
			{
				ai_route[num3].setNextPosition(0);
			}
		}
		fieldMan.resetCounter();
		GC.Collect();
	}

	/// <summary>
	/// Frees every pool slot, clears touchSeq, gives each slot default setup values and applies the
	/// default rules. GameStart calls it before SetParam and the mode methods overwrite these
	/// defaults.
	/// </summary>
	public virtual void GAMEInit()
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			chute_p[num] = false;
			fog_p[num] = false;
			invisible_p[num] = false;
			nitro_p[num] = false;
			sleep_p[num] = false;
			turbo_p[num] = false;
			ton_p[num] = false;
			ex_p[num] = false;
		}
		for (num = 0; num < 10; num++)
		{
			mine_p[num] = false;
			wall_p[num] = false;
			smhit_p[num] = false;
		}
		for (num = 0; num < 7; num++)
		{
			touchSeq[num] = 0;
		}
		for (num = 0; num < USER_MAX; num++)
		{
			// The default character equals the slot index, so slot 2 starts as character 2 until
			// the setup methods replace it.
			chr[num] = num;
			col[num] = COL_1P;
			shot[num] = SHOT_NORMAL;
			board[num] = BOARD_ALLROUND;
			bdtex[num] = 0;
			bdlvl[num] = BDLVL_1;
			ailvl[num] = AILVL_C;
		}
		selVsCursor = 0;
		InitRule();
	}

	public virtual void InitRule()
	{
		rule_auto = false;
		rule_item = true;
		rule_shot = true;
		rule_lap = 3;
		rule_ailvl = AILVL_B;
	}

	/// <summary>
	/// Zeroes the clock, every per-slot score, rank, gauge, item and touch-trick state, and all
	/// local-player statistics, then starts the time left at 99. Places begin in slot order and
	/// finish order at CP_RANKG_YET. Each mode's setup calls this and may change values afterwards;
	/// slalom, for example, sets 15 seconds left.
	/// </summary>
	public virtual void Reset()
	{
		int num = default(int);
		cp_time = 0f;
		for (num = 0; num < 5; num++)
		{
			cp_laptime[num] = 0f;
		}
		TimeStop();
		dist_boss = dist_start;
		// Fever needs CHEAT_1 present and equal to 1, and a mode other than boss battle, slalom or
		// trick event.
		bool flag = PlayerPrefs.HasKey("CHEAT_1");
		if (flag)
		{
			flag = PlayerPrefs.GetInt("CHEAT_1") == 1;
		}
		if (flag)
		{
			flag = mode != MODE_BOSSBATTLE;
		}
		if (flag)
		{
			flag = mode != MODE_SLALOM;
		}
		if (flag)
		{
			flag = mode != MODE_TRICKEVENT;
		}
		isFever = flag;
		for (num = 0; num < USER_MAX; num++)
		{
			cp_goal[num] = false;
			cp_goaltime[num] = 0f;
			cp_point[num] = 0;
			cp_tpoint[num] = 0;
			cp_rankp[num] = num;
			cp_rankn[num] = num;
			cp_rankg[num] = CP_RANKG_YET;
			cp_ranklvl[num] = 2;
			cp_gauge[num] = ((!isFever) ? 0 : CP_GAUGE_MAX);
			cp_lap[num] = 0;
			cp_item[num] = ITEM_NONE;
			cp_ilvl[num] = ITEMLVL_NORMAL;
			cp_icnt[num] = 0;
			cp_irand[num] = 0;
			cp_scnt[num] = 0;
			cp_slvl[num] = SHOTLVL_1;
			cp_status[num] = 0;
			cp_face[num] = CP_FACE_NORMAL;
			cp_ttstat[num] = CP_TTSTAT_OFF;
			cp_ttouch[num] = 0;
			cp_tt_var[num] = 0;
			cp_tt_yes[num] = 0;
			dist_chr[num] = 99999f;
		}
		cp_goalcnt = 0;
		cp_timeleft = 99f;
		result = RESULT_YET;
		cp_bosshp = 10000;
		cp_bossgoal = false;
		cp_hoopmax = 1;
		cp_hoopbit = 0;
		cp_symbolcnt = 0;
		cp_boardbreakers = 0;
		cp_falls = 0;
		cp_hitbyenemy = 0;
		cp_shotsreflect = 0;
		cp_runover = 0;
		cp_trick1000 = 0;
		cp_trick2000 = 0;
		cp_specialtrick = 0;
		cp_bigair = 0;
		cp_rails = 0;
		cp_bossslash = 0;
		cp_notfirst = 0;
		cp_hitall = new bool[USER_MAX];
		cp_collect = new bool[ITEM_MAX];
		for (num = 0; num < USER_MAX; num++)
		{
			cp_hitall[num] = false;
		}
		for (num = 0; num < ITEM_MAX; num++)
		{
			cp_collect[num] = false;
		}
		cp_hitall[0] = true;
		cp_collect[ITEM_WIREHOOK] = (cp_collect[ITEM_RECOVER] = (cp_collect[ITEM_10G] = true));
	}

	/// <summary>
	/// Bonus for the user's current place: 15000 for first, 5000 for second and 0 otherwise.
	/// </summary>
	public virtual int CalcRankPts()
	{
		int result = 0;
		switch (cp_rankp[user])
		{
		case 0:
			result = 15000;
			break;
		case 1:
			result = 5000;
			break;
		}
		return result;
	}

	/// <summary>
	/// Sets slot 0's character, board, board level and shot. The string keys SHOT_TYPE, BOARD_TYPE
	/// and BDLVL_TYPE override the defaults when present.
	/// </summary>
	public virtual void SetParam()
	{
		chr[0] = PLAYER_SELECT_CHAR;
		board[0] = BOARD_ALLROUND;
		bdlvl[0] = BDLVL_1;
		shot[0] = SHOT_NORMAL;
		if (PlayerPrefs.HasKey("SHOT_TYPE"))
		{
			shot[0] = UnityBuiltins.parseInt(PlayerPrefs.GetString("SHOT_TYPE"));
		}
		if (PlayerPrefs.HasKey("BOARD_TYPE"))
		{
			board[0] = UnityBuiltins.parseInt(PlayerPrefs.GetString("BOARD_TYPE"));
		}
		if (PlayerPrefs.HasKey("BDLVL_TYPE"))
		{
			bdlvl[0] = UnityBuiltins.parseInt(PlayerPrefs.GetString("BDLVL_TYPE"));
		}
	}

	/// <summary>
	/// Configures every non-user slot for the four-player modes. It picks an AI setting from level,
	/// field, character and a random variant 0 to 2, sets the board and board level by the rules
	/// below, and takes the shot from the setting. It ends with Reset, so scores start clean.
	/// </summary>
	public virtual void SetParamExib()
	{
		board[1] = BOARD_ALLROUND;
		board[2] = BOARD_ALLROUND;
		board[3] = BOARD_ALLROUND;
		bdlvl[1] = BDLVL_1;
		bdlvl[2] = BDLVL_1;
		bdlvl[3] = BDLVL_1;
		shot[1] = SHOT_NORMAL;
		shot[2] = SHOT_NORMAL;
		shot[3] = SHOT_NORMAL;
		for (int num = 0; num < USER_MAX; num++)
		{
			if (num != user)
			{
				// Colour 4 on the CHR_JFR character looks up the CHR_MAX entry and follows that
				// entry's board rule.
				int num2 = (chr[num] == CHR_JFR && col[num] == 4) ? CHR_MAX : chr[num];
				int num3 = UnityBuiltins.parseInt(UnityEngine.Random.value * 100f);
				PlayerDataClass.AISETTING aiSetting = PlayerDataClass.getAiSetting(ailvl[num], _field_no, num2, num3 % AISETTING_MAX);
				if (mode == MODE_TRICKMATCH)
				{
					board[num] = BOARD_FREESTYLE;
				}
				else
				{
					board[num] = UnityEngine.Random.Range(0, 2);
				}
				if (num2 == CHR_MXX)
				{
					board[num] = BOARD_ALPINE;
					bdlvl[num] = BDLVL_2;
				}
				else if (num2 >= CHR_JFR)
				{
					board[num] = BOARD_ALPINE;
					bdlvl[num] = BDLVL_3;
				}
				else
				{
					// Ordinary rivals get board level BDLVL_3 minus grade: 2 at grade A and 0 at
					// grade C.
					bdlvl[num] = BDLVL_3 - grade_level;
				}
				shot[num] = aiSetting.shot;
			}
		}
		Reset();
	}

	/// <summary>
	/// Boss rules: one lap, items and shots on, and the user starts with three nitros after Reset.
	/// In World Tour the clear score comes from the stage and the user starts on 25000 points;
	/// otherwise the clear score is 0 and cp_point[0] is -1.
	/// </summary>
	public virtual void SetParamBoss()
	{
		rule_auto = false;
		rule_item = true;
		rule_shot = true;
		rule_lap = 1;
		shot[0] = SHOT_NORMAL;
		Reset();
		cp_item[0] = ITEM_NITRO;
		cp_icnt[0] = 3;
		if (enter == ENTER_WORLDTOUR)
		{
			PlayerDataClass.WTSTAGE wTStageData = PlayerDataClass.getWTStageData(grade_level, WHICH_WT, STAGE);
			clear_point = wTStageData.cond;
			cp_point[0] = 25000;
		}
		else
		{
			clear_point = 0;
			cp_point[0] = -1;
		}
	}

	/// <summary>
	/// Trick run rules: one lap, no items or shots, and a fixed clear score of 10000.
	/// </summary>
	public virtual void SetParamTrickRun()
	{
		rule_auto = false;
		rule_item = false;
		rule_shot = false;
		rule_lap = 1;
		Reset();
		clear_point = 10000;
	}

	/// <summary>
	/// Slalom rules: one lap, no items or shots, a clear score from the stage in World Tour (0
	/// otherwise) and 15 seconds on the clock.
	/// </summary>
	public virtual void SetParamSlalom()
	{
		rule_auto = false;
		rule_item = false;
		rule_shot = false;
		rule_lap = 1;
		Reset();
		if (enter == ENTER_WORLDTOUR)
		{
			PlayerDataClass.WTSTAGE wTStageData = PlayerDataClass.getWTStageData(grade_level, WHICH_WT, STAGE);
			clear_point = wTStageData.cond;
		}
		else
		{
			clear_point = 0;
		}
		cp_timeleft = 15f;
	}

	public virtual void TimeStop()
	{
		cp_flag = 0;
	}

	public virtual void TimeStart()
	{
		cp_flag = 1;
	}

	/// <summary>
	/// Derives the stick geometry from the overlay rectangle. The offset is half its size and the
	/// centre is its middle. The rect's corner may move half a size either way, and a new touch is
	/// accepted from half a size before the corner to one and a half sizes past it. Example: a rect
	/// at (20, 300) of size 100 gives offset 50, centre (70, 350) and corner x range -30 to 70.
	/// </summary>
	public virtual void InitJoystick()
	{
		defaultRect = guiOverlay.stickRect;
		guiTouchOffset.x = defaultRect.width * 0.5f;
		guiTouchOffset.y = defaultRect.height * 0.5f;
		guiCenter.x = defaultRect.x + guiTouchOffset.x;
		guiCenter.y = defaultRect.y + guiTouchOffset.y;
		guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
		guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
		guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
		guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
		guiTouchMax.x = defaultRect.x + defaultRect.width + guiTouchOffset.x;
		guiTouchMax.y = defaultRect.y + defaultRect.height + guiTouchOffset.y;
	}

	/// <summary>
	/// If this finger owns the stick, it centres the stick rect on the touch, clamped to the
	/// boundary; an unowned finger claims the stick by touching inside the accepted area. jposition
	/// is the rect's offset from rest divided by half its size. Example: rect x 20, offset 50 and
	/// touch x 120 give rect x 70 and jposition.x = (70 + 50 - 70) / 50 = 1.
	/// </summary>
	private void joystickTouch(Vector2 touch, int fid, TouchPhase _phase)
	{
		Vector2 vector = touch - guiTouchOffset;
		if (lastFingerId == -1 || lastFingerId != fid)
		{
			if (!(touch.x <= guiBoundary.min.x) && !(touch.x >= guiTouchMax.x) && !(touch.y <= guiBoundary.min.y) && !(touch.y >= guiTouchMax.y))
			{
				lastFingerId = fid;
			}
		}
		if (lastFingerId == fid)
		{
			guiOverlay.stickRect.x = Mathf.Clamp(vector.x, guiBoundary.min.x, guiBoundary.max.x);
			guiOverlay.stickRect.y = Mathf.Clamp(vector.y, guiBoundary.min.y, guiBoundary.max.y);
			// Ending or cancelling the owning touch snaps the stick back and frees it.
			if (_phase == TouchPhase.Ended || _phase == TouchPhase.Canceled)
			{
				ResetJoystick();
			}
		}
		jposition.x = (guiOverlay.stickRect.x + guiTouchOffset.x - guiCenter.x) / guiTouchOffset.x;
		jposition.y = (guiOverlay.stickRect.y + guiTouchOffset.y - guiCenter.y) / guiTouchOffset.y;
	}

	public virtual void ResetJoystick()
	{
		guiOverlay.stickRect = defaultRect;
		lastFingerId = -1;
		jposition = Vector2.zero;
	}

	/// <summary>
	/// Handles a lifted touch. The pause button pauses the game. The dash box sends PAD_DASH while
	/// the dash button shows, and turns on the touch trick (hiding the combo button) while the
	/// combo button shows.
	/// </summary>
	public virtual void interpRelease(Vector2 touch)
	{
		if ((bool)guiOverlay)
		{
			if (guiOverlay.pauseButton.Contains(touch))
			{
				pauseGame();
			}
			if (showDashButton && guiOverlay.dashBox.Contains(touch))
			{
				// This bit lasts only for the frame of the release, because StoreUserInput clears
				// now at the start of every frame.
				PadUser[0].now |= PAD_DASH;
			}
			if (showComboButton)
			{
				if (guiOverlay.dashBox.Contains(touch))
				{
					isTouchTrickEnabled = true;
					showComboButton = false;
				}
			}
		}
	}

	/// <summary>
	/// Scales the release point by guiOverlay.sdp and tests it against 80-by-80 boxes placed around
	/// the scaled screen centre by touchPattern. Pattern 1 uses one centre box; pattern 2 uses
	/// boxes 100 left and right; pattern 3 uses four boxes at ±100 in x and ±50 in y; pattern 4
	/// decrements touchSeq[0] on every release. Example: sdp 1 on an 800-by-480 screen puts pattern
	/// 2's left box at x 260 to 340.
	/// </summary>
	public virtual void touchTrick(Vector2 touch)
	{
		float num = touch.x * guiOverlay.sdp;
		float num2 = touch.y * guiOverlay.sdp;
		float num3 = (float)Screen.width * guiOverlay.sdp;
		float num4 = (float)Screen.height * guiOverlay.sdp;
		float num5 = num3 / 2f;
		float num6 = num4 / 2f;
		switch (touchPattern)
		{
		case 1:
			if (touchSeq[0] == 0 && !(num <= num5 - 40f) && !(num >= num5 + 40f) && !(num2 <= num6 - 40f) && !(num2 >= num6 + 40f))
			{
				touchSeq[0] = 1;
			}
			break;
		case 2:
			if (touchSeq[0] == 0 && !(num <= num5 - 40f - 100f) && !(num >= num5 + 40f - 100f) && !(num2 <= num6 - 40f) && !(num2 >= num6 + 40f))
			{
				touchSeq[0] = 1;
			}
			if (touchSeq[1] == 0 && !(num <= num5 - 40f + 100f) && !(num >= num5 + 40f + 100f) && !(num2 <= num6 - 40f) && !(num2 >= num6 + 40f))
			{
				touchSeq[1] = 1;
			}
			break;
		case 3:
			if (touchSeq[0] == 0 && !(num <= num5 - 40f - 100f) && !(num >= num5 + 40f - 100f) && !(num2 <= num6 - 40f - 50f) && !(num2 >= num6 + 40f - 50f))
			{
				touchSeq[0] = 1;
			}
			if (touchSeq[1] == 0 && !(num <= num5 - 40f + 100f) && !(num >= num5 + 40f + 100f) && !(num2 <= num6 - 40f - 50f) && !(num2 >= num6 + 40f - 50f))
			{
				touchSeq[1] = 1;
			}
			if (touchSeq[2] == 0 && !(num <= num5 - 40f - 100f) && !(num >= num5 + 40f - 100f) && !(num2 <= num6 - 40f + 50f) && !(num2 >= num6 + 40f + 50f))
			{
				touchSeq[2] = 1;
			}
			if (touchSeq[3] == 0 && !(num <= num5 - 40f + 100f) && !(num >= num5 + 40f + 100f) && !(num2 <= num6 - 40f + 50f) && !(num2 >= num6 + 40f + 50f))
			{
				touchSeq[3] = 1;
			}
			break;
		case 4:
			touchSeq[0]--;
			break;
		}
	}

	/// <summary>
	/// For a held touch. With stick steering, a stick past ±0.5 in x sets right or left, and past
	/// ±0.7 in y sets down or up; screen y grows downward, so a positive y means down. A touch
	/// inside boxA, boxB, boxX or boxY sets that button as well.
	/// </summary>
	public virtual void interpTouch(Vector2 touch)
	{
		if ((bool)guiOverlay)
		{
			if (control_mode != 2)
			{
				if (!(jposition.x <= 0.5f))
				{
					PadUser[0].now |= PAD_RIGHT;
				}
				else if (!(jposition.x >= -0.5f))
				{
					PadUser[0].now |= PAD_LEFT;
				}
				if (!(jposition.y <= 0.7f))
				{
					PadUser[0].now |= PAD_DOWN;
				}
				else if (!(jposition.y >= -0.7f))
				{
					PadUser[0].now |= PAD_UP;
				}
			}
			if (guiOverlay.boxA.Contains(touch))
			{
				PadUser[0].now |= PAD_A;
			}
			if (guiOverlay.boxB.Contains(touch))
			{
				PadUser[0].now |= PAD_B;
			}
			if (guiOverlay.boxX.Contains(touch))
			{
				PadUser[0].now |= PAD_X;
			}
			if (guiOverlay.boxY.Contains(touch))
			{
				PadUser[0].now |= PAD_Y;
			}
		}
	}

	/// <summary>
	/// Rebuilds slot 0's buttons from the arrow keys and joystick buttons 0 to 3 (0 maps to A, 1 to
	/// Y, 2 to X, 3 to B) and returns true if any was held.
	/// </summary>
	public virtual bool XperiaPlayControls()
	{
		bool result = false;
		if (keyboardActive)
		{
			PadUser[0].now = 0;
			if (Input.GetKey(KeyCode.LeftArrow))
			{
				PadUser[0].now |= PAD_LEFT;
				result = true;
			}
			if (Input.GetKey(KeyCode.RightArrow))
			{
				PadUser[0].now |= PAD_RIGHT;
				result = true;
			}
			if (Input.GetKey(KeyCode.UpArrow))
			{
				PadUser[0].now |= PAD_UP;
				result = true;
			}
			if (Input.GetKey(KeyCode.DownArrow))
			{
				PadUser[0].now |= PAD_DOWN;
				result = true;
			}
			if (Input.GetKey("joystick button 3"))
			{
				PadUser[0].now |= PAD_B;
				result = true;
			}
			if (Input.GetKey("joystick button 2"))
			{
				PadUser[0].now |= PAD_X;
				result = true;
			}
			if (Input.GetKey("joystick button 1"))
			{
				PadUser[0].now |= PAD_Y;
				result = true;
			}
			if (Input.GetKey("joystick button 0"))
			{
				PadUser[0].now |= PAD_A;
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Tilt steering. At player status 46 or above it uses the spin threshold for left and right,
	/// and compares y with the calibration taken during normal riding: a drop of 0.1 or more sets
	/// down, and a rise of more than 0.2 sets up. Below 46 it recalibrates and steers only past
	/// ±0.1. Example: calibration 0.5 and y 0.35 give a difference of 0.15, so down.
	/// </summary>
	public virtual void updateInputAccelerometer()
	{
		accel.x = 0f - Input.acceleration.y;
		accel.y = Input.acceleration.x;
		PlayerDataClass.Status2 cstatus = _player[0].getcstatus2();
		if ((int)cstatus >= 46)
		{
			if (!(accel.x <= ACCEL_SPIN_THRESHOLD))
			{
				PadUser[0].now |= PAD_RIGHT;
			}
			else if (!(accel.x >= 0f - ACCEL_SPIN_THRESHOLD))
			{
				PadUser[0].now |= PAD_LEFT;
			}
			if (!(calib_y - accel.y < 0.1f))
			{
				PadUser[0].now |= PAD_DOWN;
			}
			else if (!(calib_y - accel.y >= 0f - ACCEL_SPIN_THRESHOLD))
			{
				PadUser[0].now |= PAD_UP;
			}
			return;
		}
		calib_y = accel.y;
		if (!(accel.x <= ACCEL_TURN_THRESHOLD))
		{
			PadUser[0].now |= PAD_RIGHT;
		}
		else if (!(accel.x >= 0f - ACCEL_TURN_THRESHOLD))
		{
			PadUser[0].now |= PAD_LEFT;
		}
	}

	/// <summary>
	/// Runs once per frame before exec. It copies now into old for every player, then rebuilds slot
	/// 0's now. Mobile reads touches plus tilt or keys; desktop treats the left mouse button as one
	/// touch and adds the axes and tilt. During the commendation, any touch or click sets doExit
	/// instead.
	/// </summary>
	public virtual void StoreUserInput()
	{
		int num = default(int);
		for (num = 0; num < PLAYER_COUNT; num++)
		{
			PadUser[num].old = PadUser[num].now;
		}
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (status == STATUS_COMMENDATION)
			{
				if (Input.touchCount > 0)
				{
					doExit = true;
				}
				return;
			}
			PadUser[0].now = 0;
			int touchCount = Input.touchCount;
			// With no touches, tilt mode reads the accelerometer and stick mode falls back to the
			// keys; either way the stick recentres.
			if (touchCount == 0)
			{
				if (control_mode == 2)
				{
					updateInputAccelerometer();
				}
				else if (!XperiaPlayControls())
				{
					smoothFollowTReset = true;
				}
				ResetJoystick();
				return;
			}
			if (control_mode == 2)
			{
				updateInputAccelerometer();
			}
			Touch touch = default(Touch);
			Vector2 vector = default(Vector2);
			for (int i = 0; i < touchCount; i++)
			{
				touch = Input.GetTouch(i);
				vector = touch.position;
				// Unity touch y counts from the bottom; this flips it to the top-down y that the
				// GUI rectangles use.
				vector.y = (float)Screen.height - vector.y;
				if (isTouchTrick)
				{
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						touchTrick(vector);
					}
					continue;
				}
				joystickTouch(vector, touch.fingerId, touch.phase);
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					interpRelease(vector);
				}
				else
				{
					interpTouch(vector);
				}
			}
		}
		else if (status == STATUS_COMMENDATION)
		{
			if (Input.GetMouseButton(0))
			{
				doExit = true;
			}
		}
		else
		{
			bool mouseButtonUp = Input.GetMouseButtonUp(0);
			bool mouseButton = Input.GetMouseButton(0);
			PAD pAD = PadUser[0];
			pAD.now = 0;
			if (mouseButton)
			{
				Vector3 mousePosition = Input.mousePosition;
				mousePosition.y = (float)Screen.height - mousePosition.y;
				if (!isTouchTrick)
				{
					joystickTouch(mousePosition, 0, TouchPhase.Moved);
					interpTouch(mousePosition);
				}
			}
			else
			{
				smoothFollowTReset = true;
				ResetJoystick();
			}
			if (mouseButtonUp)
			{
				Vector3 mousePosition2 = Input.mousePosition;
				mousePosition2.y = (float)Screen.height - mousePosition2.y;
				if (isTouchTrick)
				{
					touchTrick(mousePosition2);
				}
				else
				{
					interpRelease(mousePosition2);
				}
			}
			if (control_mode == 2)
			{
				updateInputAccelerometer();
			}
			if (!(Input.GetAxis("Horizontal") <= 0f))
			{
				pAD.now |= PAD_RIGHT;
			}
			else if (!(Input.GetAxis("Horizontal") >= 0f))
			{
				pAD.now |= PAD_LEFT;
			}
			if (!(Input.GetAxis("Vertical") <= 0f))
			{
				pAD.now |= PAD_UP;
			}
			else if (!(Input.GetAxis("Vertical") >= 0f))
			{
				pAD.now |= PAD_DOWN;
			}
			// Releasing the c key on desktop ends the round at once: trick match counts every
			// player as finished, exhibition finishes and stops the user, and any other mode
			// fails.
			if (!Input.GetKeyUp("c"))
			{
				return;
			}
			if (MODE_TRICKMATCH == mode)
			{
				cp_goalcnt = PLAYER_COUNT;
			}
			else if (mode == MODE_EXHIBITION)
			{
				if (!cp_goal[user])
				{
					TimeStop();
					cp_goal[user] = true;
					_player[user].setStatus2(PlayerDataClass.Status2.FALL_STOP);
					cp_status[user] = 35;
				}
			}
			else
			{
				result = RESULT_FAILED;
				TimeStop();
			}
		}
	}

	/// <summary>
	/// Works only during the start and play phases. It freezes time, sets IsPaused, opens the pause
	/// menu prefab and silences audio; a second call while paused does nothing.
	/// </summary>
	public virtual void pauseGame()
	{
		if (status > STATUS_ONPLAY)
		{
			return;
		}
		if (!IsPaused)
		{
			Time.timeScale = 0f;
			IsPaused = true;
			GameObject val = ((UnityEngine.Object.Instantiate(((Resources.Load("gamePauseMenu") as GameObject)))) as GameObject);
			PauseMan pauseMan = (val.GetComponent("PauseMan") as PauseMan);
			pauseMan.init();
			ToggleSound(false);
		}
	}

	/// <summary>
	/// Same freeze as pauseGame, but it opens the pass offer and keeps that object in
	/// sell_heli_pass_go. It does not check status.
	/// </summary>
	public virtual void SellHeliPass()
	{
		if (!IsPaused)
		{
			Time.timeScale = 0f;
			IsPaused = true;
			sell_heli_pass_go = ((UnityEngine.Object.Instantiate(((Resources.Load("sellHeliPass") as GameObject)))) as GameObject);
			HeliPassMan heliPassMan = (sell_heli_pass_go.GetComponent("HeliPassMan") as HeliPassMan);
			heliPassMan.init();
			ToggleSound(false);
		}
	}

	/// <summary>
	/// The back, menu or home key opens the pause menu. The one-sound-per-frame flag resets every
	/// frame even while paused, and input is always read before exec runs.
	/// </summary>
	public virtual void Update()
	{
		if (!isUnityInit)
		{
			return;
		}
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Menu) || Input.GetKeyUp(KeyCode.Home))
		{
			pauseGame();
		}
		fSndPlayed = false;
		if (!IsPaused)
		{
			timer++;
			ELAPSED_TIME = Time.deltaTime;
			StoreUserInput();
			exec();
		}
	}

	/// <summary>
	/// True for real item ids; ITEM_NONE and ITEM_RANDOM are negative.
	/// </summary>
	public virtual bool ItemUsable(int user)
	{
		return cp_item[user] >= 0;
	}

	public virtual void ItemSet(int user, int item, int count)
	{
		cp_icnt[user] = count;
		cp_item[user] = item;
	}

	/// <summary>
	/// Returns the held id and spends one use, clearing the slot to ITEM_NONE when the count
	/// reaches zero. Example: with one use left it returns the item and leaves ITEM_NONE with count
	/// 0. With a count already at 0 it returns the id unchanged.
	/// </summary>
	public virtual int ItemUse(int user)
	{
		int result = cp_item[user];
		if (cp_icnt[user] > 0)
		{
			cp_icnt[user]--;
			if (cp_icnt[user] == 0)
			{
				cp_item[user] = ITEM_NONE;
			}
		}
		return result;
	}

	/// <summary>
	/// Hides the object by disabling its renderers; the object itself stays active.
	/// </summary>
	public virtual void DeActivateItem(GameObject obj)
	{
		if ((bool)obj)
		{
			Component[] componentsInChildren = obj.GetComponentsInChildren(typeof(Renderer)) as Component[];
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				Renderer obj2 = componentsInChildren[i] as Renderer;
				obj2.enabled = false;
			}
		}
	}

	public virtual void ActivateItem(GameObject obj)
	{
		if ((bool)obj)
		{
			Component[] componentsInChildren = obj.GetComponentsInChildren(typeof(Renderer)) as Component[];
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				Renderer obj2 = componentsInChildren[i] as Renderer;
				obj2.enabled = true;
			}
		}
	}

	/// <summary>
	/// Sends back to its pool every active object tagged _tag whose ItemIFace belongs to slot
	/// _control_no, so a new effect replaces that player's previous one. Objects whose control_no
	/// is -1 belong to nobody and are kept.
	/// </summary>
	public virtual void ItemClearPrev(string _tag, string _script, int _control_no)
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag(_tag);
		if (!RuntimeServices.EqualityOperator(array, null))
		{
			GameObject val = null;
			ItemIFace itemIFace = null;
			foreach (GameObject obj in array)
			{
				val = obj;
				if (val.active)
				{
					itemIFace = (val.GetComponent("ItemIFace") as ItemIFace);
					if (itemIFace != null && itemIFace.control_no != -1 && itemIFace.control_no == _control_no)
					{
						returnItem(itemIFace.itype, val);
					}
				}
			}
		}
	}

	/// <summary>
	/// Routes by item type to the matching return method; types 2, 5 and 9 have no pool here and
	/// are ignored.
	/// </summary>
	public virtual void returnItem(int typ, GameObject go)
	{
		switch (typ)
		{
		case 0:
			returnTurbo(go);
			break;
		case 1:
			returnNitro(go);
			break;
		case 3:
			returnChute(go);
			break;
		case 8:
			returnTon(go);
			break;
		case 7:
			returnMine(go);
			break;
		case 11:
			returnSleep(go);
			break;
		case 6:
			returnWall(go);
			break;
		case 4:
			returnInvisible(go);
			break;
		case 10:
			returnFog(go);
			break;
		}
	}

	/// <summary>
	/// Spends one use of the held item and applies it. Turbo, nitro and invisible act on the user
	/// of the item and replace its earlier effect; wall and mine take a pooled object. Parachute,
	/// 1000t and sleep hit the target from item_get_target at normal level, or every other eligible
	/// player otherwise; fog always uses one target. Ids 2, 5 and 9 do nothing beyond spending the
	/// use.
	/// </summary>
	public virtual void use_item(int _control_no)
	{
		int num = ItemUse(_control_no);
		int num2 = cp_ilvl[_control_no];
		int num3 = default(int);
		GameObject val = null;
		int control_no = default(int);
		if (num < 0)
		{
			return;
		}
		switch (num)
		{
		case 0:
			if (_control_no == user)
			{
				PlaySound(SE_TURBO, false, true);
				Voice(VO_CHR29);
			}
			_player[_control_no].reset_flag_all();
			if (_control_no == user)
			{
				showTurboEffect = true;
			}
			ItemClearPrev("Item_Turbo", "ItemTurbo", _control_no);
			val = getTurbo();
			if ((bool)val)
			{
				ItemTurbo itemTurbo = (val.GetComponent("ItemTurbo") as ItemTurbo);
				itemTurbo.Init(_player[_control_no], num2);
				ItemPush(val);
			}
			break;
		case 1:
			if (_control_no == user)
			{
				PlaySound(SE_NITRO, false, true);
				Voice(VO_CHR29);
			}
			_player[_control_no].reset_flag_all();
			if (_control_no == user)
			{
				showNitroEffect = true;
			}
			ItemClearPrev("Item_Nitro", "ItemNitro", _control_no);
			val = getNitro();
			if ((bool)val)
			{
				ItemNitro itemNitro = (val.GetComponent("ItemNitro") as ItemNitro);
				itemNitro.Init(_player[_control_no], num2);
				ItemPush(val);
			}
			break;
		case 2:
		case 5:
		case 9:
			break;
		case 3:
			if (_control_no == user)
			{
				PlaySound(SE_ITEM_USE, false, true);
			}
			if (num2 == ITEMLVL_NORMAL)
			{
				control_no = item_get_target(num, _control_no);
				if (control_no != -1)
				{
					if (control_no == user)
					{
						PlaySound(SE_PARA_SET, false, true);
					}
					if (_player[control_no].canRecieveItem() && !_player[control_no].getFlagParachute())
					{
						_player[control_no].reset_flag_all();
						ItemClearPrev("Item_Chute", "ItemParachute", control_no);
						val = getChute();
						if ((bool)val)
						{
							ItemParachute itemParachute = (val.GetComponent("ItemParachute") as ItemParachute);
							itemParachute.Init(_player[control_no], num2);
							ItemPush(val);
						}
					}
				}
			}
			else
			{
				for (num3 = 0; num3 < PLAYER_COUNT; num3++)
				{
					if (num3 != _control_no)
					{
						if (_player[num3] != null && _player[num3].canRecieveItem() && !_player[num3].getFlagParachute())
						{
							_player[num3].reset_flag_all();
							ItemClearPrev("Item_Chute", "ItemParachute", num3);
							if (num3 == user)
							{
								PlaySound(SE_PARA_SET, false, true);
							}
							val = getChute();
							if ((bool)val)
							{
								ItemParachute itemParachute2 = (val.GetComponent("ItemParachute") as ItemParachute);
								itemParachute2.Init(_player[num3], num2);
								ItemPush(val);
							}
						}
					}
				}
			}
			break;
		case 4:
			if (_control_no == user)
			{
				PlaySound(SE_INVISIBLE, false, true);
			}
			_player[_control_no].reset_flag_all();
			ItemClearPrev("Item_Invisible", "ItemInvisible", _control_no);
			val = getInvisible();
			if ((bool)val)
			{
				ItemInvisible itemInvisible = (val.GetComponent("ItemInvisible") as ItemInvisible);
				itemInvisible.Init(_player[_control_no], num2);
				ItemPush(val);
			}
			break;
		case 6:
			if (_control_no == user)
			{
				PlaySound(SE_WALL_SET, false, true);
			}
			val = getWall();
			if ((bool)val)
			{
				ItemWall itemWall = (val.GetComponent("ItemWall") as ItemWall);
				itemWall.Init(_player[_control_no], num2);
				ItemPush(val);
			}
			break;
		case 7:
			if (_control_no == user)
			{
				PlaySound(SE_MINE_SET, false, true);
			}
			val = getMine();
			if ((bool)val)
			{
				ItemMine itemMine = (val.GetComponent("ItemMine") as ItemMine);
				itemMine.Init(_player[_control_no], num2);
				itemMine.expl_prefab = mine_expl_prefab;
				ItemPush(val);
			}
			break;
		case 8:
			if (_control_no == user)
			{
				PlaySound(SE_ITEM_USE, false, true);
			}
			if (num2 == ITEMLVL_NORMAL)
			{
				control_no = item_get_target(num, _control_no);
				if (control_no != -1 && _player[control_no].canRecieveItem() && !_player[control_no].getflag1000t())
				{
					_player[control_no].reset_flag_all();
					ItemClearPrev("Item_Ton", "ItemTon", control_no);
					if (control_no == user)
					{
						Voice(VO_CHR33);
					}
					val = getTon();
					if ((bool)val)
					{
						ItemTon itemTon = (val.GetComponent("ItemTon") as ItemTon);
						itemTon.Init(_player[control_no], num2);
						ItemPush(val);
					}
				}
			}
			else
			{
				for (num3 = 0; num3 < PLAYER_COUNT; num3++)
				{
					if (num3 != _control_no)
					{
						if (_player[num3] != null && _player[num3].canRecieveItem() && !_player[num3].getflag1000t())
						{
							_player[num3].reset_flag_all();
							ItemClearPrev("Item_Ton", "ItemTon", num3);
							if (num3 == user)
							{
								Voice(VO_CHR33);
							}
							val = getTon();
							if ((bool)val)
							{
								ItemTon itemTon2 = (val.GetComponent("ItemTon") as ItemTon);
								itemTon2.Init(_player[num3], num2);
								ItemPush(val);
							}
						}
					}
				}
			}
			break;
		case 10:
			if (_control_no == user)
			{
				PlaySound(SE_ITEM_USE, false, true);
			}
			control_no = item_get_target(num, _control_no);
			if (control_no != -1 && !_player[control_no].getFlagFog())
			{
				_player[control_no].reset_flag_all();
				ItemClearPrev("Item_Fog", "ItemFog", control_no);
				if (control_no == user)
				{
					PlaySound(SE_FOG, false, true);
				}
				val = getFog();
				if ((bool)val)
				{
					ItemFog itemFog = (val.GetComponent("ItemFog") as ItemFog);
					itemFog.Init(_player[control_no], num2);
					ItemPush(val);
				}
				if (control_no == user)
				{
					Voice(VO_CHR34);
				}
			}
			break;
		case 11:
			if (_control_no == user)
			{
				PlaySound(SE_ITEM_USE, false, true);
			}
			if (num2 == ITEMLVL_NORMAL)
			{
				control_no = item_get_target(num, _control_no);
				if (control_no != -1 && _player[control_no].canRecieveItem() && !_player[control_no].getFlagSleep())
				{
					_player[control_no].reset_flag_all();
					ItemClearPrev("Item_Sleep", "ItemSleep", control_no);
					if (control_no == user)
					{
						PlaySound(SE_SLEEP, false, true);
						Voice(VO_CHR35);
					}
					val = getSleep();
					if ((bool)val)
					{
						ItemSleep itemSleep = (val.GetComponent("ItemSleep") as ItemSleep);
						itemSleep.Init(_player[control_no], num2);
						ItemPush(val);
					}
				}
			}
			else
			{
				for (num3 = 0; num3 < PLAYER_COUNT; num3++)
				{
					if (num3 != _control_no)
					{
						if (_player[num3] != null && _player[num3].canRecieveItem() && !_player[num3].getFlagSleep())
						{
							_player[num3].reset_flag_all();
							ItemClearPrev("Item_Sleep", "ItemSleep", num3);
							if (num3 == user)
							{
								PlaySound(SE_SLEEP, false, true);
								Voice(VO_CHR35);
							}
							val = getSleep();
							if ((bool)val)
							{
								ItemSleep itemSleep2 = (val.GetComponent("ItemSleep") as ItemSleep);
								itemSleep2.Init(_player[num3], num2);
								ItemPush(val);
							}
						}
					}
				}
			}
			break;
		}
		// When the last use is gone, the item level drops back to normal, and for the user the
		// item is marked as collected.
		if (cp_icnt[_control_no] <= 0)
		{
			if (_control_no == user)
			{
				cp_collect[num] = true;
			}
			cp_ilvl[_control_no] = ITEMLVL_NORMAL;
		}
	}

	/// <summary>
	/// Picks a victim's slot by place weights. The row depends on the item (1000t, fog, sleep or
	/// any other) and on the caller's place, and the caller's own place has weight 0. A roll of 0
	/// to 99 is compared with running sums, and the place it falls in maps to a slot through
	/// cp_rankn. Example: first place using fog has weights 0, 30, 45, 25; a roll of 50 passes 30
	/// but not 75, so the slot in place index 2 is hit. If the roll passes every sum, it returns
	/// -1.
	/// </summary>
	public virtual int item_get_target(int _item_no, int _control_no)
	{
		int num = UnityBuiltins.parseInt(UnityEngine.Random.value * 100f);
		int num2 = default(int);
		int num3 = default(int);
		int num4 = default(int);
		int result = default(int);
		int num5 = 0;
		switch (_item_no)
		{
		case 8:
			num5 = 1;
			break;
		case 10:
			num5 = 2;
			break;
		case 11:
			num5 = 3;
			break;
		}
		switch (num5)
		{
		case 0:
		{
			int num6 = cp_rankp[_control_no];
			if (num6 == 0)
			{
				_probability[0] = 0;
				_probability[1] = 35;
				_probability[2] = 55;
				_probability[3] = 10;
			}
			else if (num6 == 1)
			{
				_probability[0] = 85;
				_probability[1] = 0;
				_probability[2] = 14;
				_probability[3] = 1;
			}
			else if (num6 == 2)
			{
				_probability[0] = 74;
				_probability[1] = 25;
				_probability[2] = 0;
				_probability[3] = 1;
			}
			else if (num6 == 3)
			{
				_probability[0] = 65;
				_probability[1] = 10;
				_probability[2] = 25;
				_probability[3] = 0;
			}
			break;
		}
		case 1:
		{
			int num7 = cp_rankp[_control_no];
			if (num7 == 0)
			{
				_probability[0] = 0;
				_probability[1] = 45;
				_probability[2] = 50;
				_probability[3] = 5;
			}
			else if (num7 == 1)
			{
				_probability[0] = 85;
				_probability[1] = 0;
				_probability[2] = 14;
				_probability[3] = 1;
			}
			else if (num7 == 2)
			{
				_probability[0] = 74;
				_probability[1] = 25;
				_probability[2] = 0;
				_probability[3] = 1;
			}
			else if (num7 == 3)
			{
				_probability[0] = 65;
				_probability[1] = 10;
				_probability[2] = 25;
				_probability[3] = 0;
			}
			break;
		}
		case 2:
		{
			int num8 = cp_rankp[_control_no];
			if (num8 == 0)
			{
				_probability[0] = 0;
				_probability[1] = 30;
				_probability[2] = 45;
				_probability[3] = 25;
			}
			else if (num8 == 1)
			{
				_probability[0] = 85;
				_probability[1] = 0;
				_probability[2] = 14;
				_probability[3] = 1;
			}
			else if (num8 == 2)
			{
				_probability[0] = 79;
				_probability[1] = 20;
				_probability[2] = 0;
				_probability[3] = 1;
			}
			else if (num8 == 3)
			{
				_probability[0] = 70;
				_probability[1] = 10;
				_probability[2] = 20;
				_probability[3] = 0;
			}
			break;
		}
		case 3:
		{
			int num9 = cp_rankp[_control_no];
			if (num9 == 0)
			{
				_probability[0] = 0;
				_probability[1] = 45;
				_probability[2] = 45;
				_probability[3] = 10;
			}
			else if (num9 == 1)
			{
				_probability[0] = 85;
				_probability[1] = 0;
				_probability[2] = 14;
				_probability[3] = 1;
			}
			else if (num9 == 2)
			{
				_probability[0] = 79;
				_probability[1] = 20;
				_probability[2] = 0;
				_probability[3] = 1;
			}
			else if (num9 == 3)
			{
				_probability[0] = 70;
				_probability[1] = 10;
				_probability[2] = 20;
				_probability[3] = 0;
			}
			break;
		}
		}
		num4 = 0;
		for (num3 = 0; num3 < PLAYER_COUNT; num3++)
		{
			num2 = _probability[num3];
			if (num2 != 0)
			{
				num4 += num2;
				if (num < num4)
				{
					break;
				}
			}
		}
		if (num3 < PLAYER_COUNT)
		{
			int num10 = cp_rankn[num3];
			result = num10;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Activates slot cno's ex effect if it is not already in use and binds it to that player.
	/// </summary>
	public virtual void showExEffect(int cno)
	{
		GameObject exEffect = getEx(cno);
		if (exEffect != null)
		{
			exEffect.SetActiveRecursively(true);
			EffectCtrl effectCtrl = (exEffect.GetComponent("EffectCtrl") as EffectCtrl);
			effectCtrl.init(_player[cno].gameObject, cno);
		}
	}

	public virtual bool checkIsTarget(int cno)
	{
		return _player[cno].getFlag_shot_target();
	}

	/// <summary>
	/// Fires the pooled shot of this type at the owner's shot level. For the user, a voice line is
	/// chosen by frame parity (the first line always in boss battle), then the type's sound plays.
	/// A type 7 shot takes the SHOT_TYPE_SB hit effect in boss battle and a random effect of type 0
	/// to 5 elsewhere. The shot is initialised with the owner's next route position.
	/// </summary>
	public virtual void use_shot(int _shot_typ, int _move_type, int _owner_char)
	{
		int num = cp_slvl[_owner_char];
		ShotCtrl so = getSo(_shot_typ);
		GameObject val = null;
		int num2 = _shot_typ;
		bool flag = mode == MODE_BOSSBATTLE;
		if (_owner_char == user)
		{
			if (timer % 2 == 0 || mode == MODE_BOSSBATTLE)
			{
				Voice(VO_CHR23);
			}
			else
			{
				Voice(VO_CHR24);
			}
		}
		switch (_shot_typ)
		{
		case 0:
			if (_owner_char == user)
			{
				PlaySound(SE_SHOT_LB, false, true);
			}
			break;
		case 1:
			if (_owner_char == user)
			{
				PlaySound(SE_SHOT_FB, false, true);
			}
			break;
		case 2:
			if (_owner_char == user)
			{
				PlaySound(SE_SHOT_IN, false, true);
			}
			break;
		case 3:
			if (_owner_char == user)
			{
				PlaySound(SE_SHOT_SW, false, true);
			}
			break;
		case 4:
			if (_owner_char == user)
			{
				PlaySound(SE_SHOT_SK, false, true);
			}
			break;
		case 5:
			if (_owner_char == user)
			{
				PlaySound(SE_SHOT_MI, false, true);
			}
			break;
		case 6:
			if (_owner_char == user)
			{
				PlaySound(SE_SHOT_PG, false, true);
			}
			break;
		case 7:
			if (_owner_char == user)
			{
				PlaySound(SE_SHOT_SB, false, true);
			}
			if (flag)
			{
				num2 = SHOT_TYPE_SB;
			}
			else
			{
				num2 = UnityEngine.Random.Range(0, 6);
			}
			break;
		}
		if ((bool)so)
		{
			so.level = num;
			val = getSoHit(num2);
			so.init(_shot_typ, _move_type, _owner_char, num2, val, ai_route[_owner_char].getNextPosition(), flag);
		}
	}

	public virtual void ShowHelp(int _ix)
	{
		guiOverlay.openHelpMsg(_ix);
	}

	public virtual int getFieldNo()
	{
		return _field_no;
	}

	/// <summary>
	/// One game step. check_status advances the phase. During play the order is: AI decisions,
	/// player exec, wall and mine moves, boss move, shot moves, player collisions, boss field
	/// collision, player updates, item effects, boss update, shot exec, route exec, then per-player
	/// stats, goals, ranks and pair pushes. Outside play only player updates run. Timer, rank,
	/// gauge, item rolls, the camera and removal of finished items run on every step.
	/// </summary>
	public virtual void exec()
	{
		int num = default(int);
		int num3 = default(int);
		ItemIFace itemIFace = null;
		GameObject val = null;
		check_status();
		if (mode == MODE_BOSSBATTLE)
		{
			check_boss();
		}
		if (mode == MODE_SLALOM)
		{
			check_slalom();
		}
		fieldMan.exec();
		if (status == STATUS_ONPLAY)
		{
			if ((bool)ai_boss)
			{
				ai_boss.exec();
			}
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				if (ai_player[num] != null)
				{
					ai_player[num].exec();
				}
			}
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				if (_player[num] != null)
				{
					_player[num].exec();
				}
			}
			num3 = live_items_p;
			// Walks the tracked items backwards from the high-water mark and skips empty slots.
			for (num = num3 - 1; num >= 0; num--)
			{
				if ((bool)live_items[num])
				{
					itemIFace = live_iface[num];
					if (itemIFace != null)
					{
						int itype = itemIFace.itype;
						if (itype == ITEM_WALL)
						{
							ItemWall itemWall = itemIFace.itemWall;
							itemWall.domove();
						}
						else if (itype == ITEM_MINE)
						{
							ItemMine itemMine = itemIFace.itemMine;
							itemMine.domove();
						}
					}
				}
			}
			if (mode == MODE_BOSSBATTLE)
			{
				boss.move();
			}
			for (num = 0; num < 8; num++)
			{
				val = shot_go[num];
				if ((bool)val && val.active)
				{
					shot_ctrl[num].move();
				}
			}
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				if (_player[num] != null)
				{
					_player[num].docoli();
				}
			}
			if (mode == MODE_BOSSBATTLE)
			{
				boss.field_coli();
			}
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				if (_player[num] != null)
				{
					_player[num].doupdate();
				}
			}
			num3 = live_items_p;
			for (num = num3 - 1; num >= 0; num--)
			{
				if ((bool)live_items[num])
				{
					itemIFace = live_iface[num];
					if (itemIFace != null)
					{
						int itype2 = itemIFace.itype;
						if (itype2 == ITEM_TURBO)
						{
							itemIFace.itemTurbo.Run();
						}
						else if (itype2 == ITEM_NITRO)
						{
							itemIFace.itemNitro.Run();
						}
						else if (itype2 == ITEM_WALL)
						{
							itemIFace.itemWall.Run();
						}
						else if (itype2 == ITEM_INVISIBLE)
						{
							itemIFace.itemInvisible.Run();
						}
						else if (itype2 == ITEM_PARACHUTE)
						{
							itemIFace.itemParachute.Run();
						}
						else if (itype2 == ITEM_MINE)
						{
							itemIFace.itemMine.Run();
						}
						else if (itype2 == ITEM_1000T)
						{
							itemIFace.itemTon.Run();
						}
						else if (itype2 == ITEM_SLEEP)
						{
							itemIFace.itemSleep.Run();
						}
						else if (itype2 == ITEM_FOG)
						{
							itemIFace.itemFog.Run();
						}
					}
				}
			}
			if (mode == MODE_BOSSBATTLE)
			{
				boss.doupdate();
			}
			for (num = 0; num < 8; num++)
			{
				val = shot_go[num];
				if ((bool)val && val.active)
				{
					shot_ctrl[num].exec();
				}
			}
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				if ((bool)ai_route[num])
				{
					ai_route[num].exec();
				}
			}
			int num5 = default(int);
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				cp_speed[num] = _player[num].getSpeed().magnitude;
				cp_status[num] = (int)_player[num].getcstatus2();
				cp_scnt[num] = _player[num].getShotCount();
				check_goal(num);
				check_rank(num);
				// Each unordered pair is tested once, because j starts at i + 1.
				for (num5 = num + 1; num5 < PLAYER_COUNT; num5++)
				{
					check_col(_player[num], num, _player[num5], num5);
				}
			}
		}
		else
		{
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				if (_player[num] != null)
				{
					_player[num].doupdate();
				}
			}
		}
		if (mode == MODE_BOSSBATTLE)
		{
			check_pos_boss();
		}
		time += ELAPSED_TIME;
		UpdateTimer();
		UpdateRank();
		UpdateGauge();
		UpdateItem();
		smoothFollow.exec();
		GameObject val2 = null;
		num3 = live_items_p;
		// A finished item is removed from the tracking list before its object goes back to its
		// pool.
		for (num = num3 - 1; num >= 0; num--)
		{
			val2 = live_items[num];
			if ((bool)val2)
			{
				ItemIFace itemIFace2 = live_iface[num];
				if (itemIFace2 != null && itemIFace2.isDestroy)
				{
					ItemRemoveAt(num);
					returnItem(itemIFace2.itype, val2);
				}
			}
		}
	}

	/// <summary>
	/// Pushes two close players apart as a run-over. This happens when their route distances differ
	/// by less than 100, pl1 is no more than 10 above pl2, they are less than 10 apart and their
	/// speeds differ by more than 50. The faster one runs over the slower, and the push is the
	/// separation direction scaled to the overlap with y removed. Example: 6 units apart gives a
	/// push of length 10 - 6 = 4.
	/// </summary>
	public virtual void check_col(PlayerControl pl1, int i, PlayerControl pl2, int j)
	{
		float num = dist_chr[i] - dist_chr[j];
		num = Mathf.Abs(num);
		if (!(num >= 100f))
		{
			float num2 = 10f;
			Vector3 vector = pl1.getPos() - pl2.getPos();
			if (!(vector.y <= num2))
			{
				return;
			}
			float num3 = vector.magnitude;
			if (!(num3 >= num2))
			{
				vector.Normalize();
				vector *= num2 - num3;
				num = pl1.getSpeedMag() - pl2.getSpeedMag();
				if (!(Mathf.Abs(num) <= 50f))
				{
					vector.y = 0f;
					if (!(num <= 0f))
					{
						if (pl2.RanOver(vector, pl1.getFlag_power_up()))
						{
							if (j == user)
							{
								cp_hitbyenemy++;
							}
							else if (i == user)
							{
								cp_runover++;
							}
						}
					}
					else if (pl1.RanOver(vector, pl1.getFlag_power_up()))
					{
						if (i == user)
						{
							cp_hitbyenemy++;
						}
						else if (j == user)
						{
							cp_runover++;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns the boss's route progress into dist_boss. The part of the current leg already covered
	/// is 1 minus the remaining distance over the leg length (capped at 1). It is added to the leg
	/// index, scaled by div_position and subtracted from 10000. Example: leg 3 with 40 of 100 units
	/// left and div_position 100 gives 10000 - (0.6 + 3) * 100 = 9640. Leg 0 measures from the
	/// fixed boss start point.
	/// </summary>
	public virtual void check_pos_boss()
	{
		if (!ai_boss)
		{
			return;
		}
		float num = 10000f;
		Vector3 vector = default(Vector3);
		if (ai_boss.next_position > 0)
		{
			vector = ai_boss.getPrevPos();
		}
		else
		{
			switch (_field_no)
			{
			case 0:
				vector.x = 5087.069f;
				vector.y = 9452.52f;
				vector.z = 1337.0698f;
				break;
			case 2:
				vector.x = 1358.2039f;
				vector.y = 6620.694f;
				vector.z = 2714.5918f;
				break;
			case 3:
				vector.x = 4147.782f;
				vector.y = 7620.1196f;
				vector.z = 1655.135f;
				break;
			}
		}
		Vector3 nextPos = ai_boss.getNextPos();
		Vector3 vector2 = nextPos - boss.getPos();
		Vector3 vector3 = vector - nextPos;
		vector2.y = 0f;
		vector3.y = 0f;
		float magnitude = vector3.magnitude;
		float magnitude2 = vector2.magnitude;
		num = magnitude2 / magnitude;
		num = ((!(num > 1f)) ? num : 1f);
		num = 1f - num;
		num += ai_boss.next_position;
		num *= ai_boss.div_position;
		num = 10000f - num;
		dist_boss = num;
	}

	/// <summary>
	/// Stores the object in the first free of the 50 slots and raises live_items_p to cover it.
	/// When every slot is full the object is not tracked.
	/// </summary>
	public virtual void ItemPush(GameObject gmob)
	{
		for (int num = 0; num < 50; num++)
		{
			if (live_items[num] == null)
			{
				live_items[num] = gmob;
				live_iface[num] = (gmob.GetComponent(typeof(ItemIFace)) as ItemIFace);
				if (num >= live_items_p)
				{
					live_items_p = num + 1;
				}
				break;
			}
		}
	}

	public virtual void ItemRemoveAt(int _i)
	{
		live_items[_i] = null;
		live_iface[_i] = null;
	}

	/// <summary>
	/// Example: at 30 frames per second a running clock adds about 0.033 to the user's current lap
	/// slot and to the total, and takes the same from the time left, which stops at 0.
	/// </summary>
	public virtual void UpdateTimer()
	{
		if (!IsPaused && cp_flag == 1)
		{
			int num = cp_lap[user];
			float[] array = cp_laptime;
			array[num] = array[num] + ELAPSED_TIME;
			cp_time += ELAPSED_TIME;
			cp_timeleft -= ELAPSED_TIME;
			if (!(cp_timeleft >= 0f))
			{
				cp_timeleft = 0f;
			}
		}
	}

	/// <summary>
	/// Ranks the four-player modes. It copies each slot's finish order, lap, distance and points
	/// into rank, bubble-sorts best first with RankTmpCheck, then writes the place of each slot and
	/// the slot at each place. cp_notfirst is set once the user is behind after the first second.
	/// Example: distances 300, 100, 200 and 400 with equal laps and no finishers give places 2, 0,
	/// 1 and 3.
	/// </summary>
	public virtual void UpdateRank()
	{
		if (status != STATUS_ONPLAY || mode == MODE_FREERIDE || mode == MODE_SLALOM || mode == MODE_BOSSBATTLE || mode == MODE_TRICKEVENT)
		{
			return;
		}
		int num = default(int);
		for (num = 0; num < USER_MAX; num++)
		{
			rank[num].user = num;
			rank[num].goal = cp_rankg[num];
			rank[num].lap = cp_lap[num];
			rank[num].dist = dist_chr[num];
			rank[num].point = cp_point[num];
		}
		for (num = 0; num < USER_MAX - 1; num++)
		{
			for (int num2 = USER_MAX - 1; num2 > num; num2--)
			{
				if (RankTmpCheck(rank[num2], rank[num2 - 1]))
				{
					RankTmp rankTmp = null;
					rankTmp = rank[num2];
					rank[num2] = rank[num2 - 1];
					rank[num2 - 1] = rankTmp;
				}
			}
		}
		for (num = 0; num < USER_MAX; num++)
		{
			cp_rankn[num] = rank[num].user;
			cp_rankp[rank[num].user] = num;
		}
		if (cp_rankp[user] != 0 && !(cp_time <= 1f))
		{
			cp_notfirst = 1;
		}
		for (num = 0; num < USER_MAX; num++)
		{
			cp_ranklvl[num] = cp_rankp[num] + 1;
		}
	}

	/// <summary>
	/// Returns slot _cn's distance to a reference player. That is the user when _cn ranks behind
	/// the user; otherwise it is the player one place ahead, with first place wrapping to last. If
	/// no slot holds that place it returns 999999999.
	/// </summary>
	public virtual float getnear_player_distance(int _cn)
	{
		int num = cp_rankp[_cn] - 1;
		if (num < 0)
		{
			num += PLAYER_COUNT;
		}
		int num2 = -1;
		for (int i = 0; i < PLAYER_COUNT; i++)
		{
			if (num == cp_rankp[i])
			{
				num2 = i;
			}
		}
		return (cp_rankp[_cn] > cp_rankp[user] && num2 != user) ? Vector3.Distance(_player[_cn].getPos(), _player[user].getPos()) : ((num2 != -1) ? Vector3.Distance(_player[_cn].getPos(), _player[num2].getPos()) : 999999999f);
	}

	/// <summary>
	/// True when r0 should rank above r1. In trick match, more points win. Otherwise an earlier
	/// finish order wins, then more laps, then less distance left.
	/// </summary>
	public virtual bool RankTmpCheck(RankTmp r0, RankTmp r1)
	{
		if (mode == MODE_TRICKMATCH)
		{
			return r0.point > r1.point;
		}
		if (r0.goal < r1.goal)
		{
			return true;
		}
		if (r0.goal == r1.goal)
		{
			if (r0.lap > r1.lap)
			{
				return true;
			}
			if (r0.lap == r1.lap && !(r0.dist >= r1.dist))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Starts a 30-frame random roll. UpdateItem plays the get sound on its first frame and picks
	/// the item when the count reaches 0.
	/// </summary>
	public virtual void ItemRand(int user)
	{
		cp_item[user] = ITEM_RANDOM;
		cp_irand[user] = 30;
	}

	public virtual void UpdateGauge()
	{
		int num = default(int);
		for (num = 0; num < USER_MAX; num++)
		{
			if (cp_gauge[num] < 0)
			{
				cp_gauge[num] = 0;
			}
			if (cp_gauge[num] > CP_GAUGE_MAX)
			{
				cp_gauge[num] = CP_GAUGE_MAX;
			}
		}
	}

	/// <summary>
	/// Counts each pending roll down. At zero it takes a row from goalTbl by finish count and
	/// place, rolls 0 to 99, and picks the first item whose running weight exceeds the roll, with
	/// one use. Example: row 0 and a roll of 25 give sums 10, 20, 20, 30, so item 3 (parachute).
	/// </summary>
	public virtual void UpdateItem()
	{
		int num = default(int);
		int num2 = default(int);
		int num3 = default(int);
		for (num = 0; num < USER_MAX; num++)
		{
			if (cp_irand[num] <= 0)
			{
				continue;
			}
			if (cp_irand[num] == 30 && num == user)
			{
				PlaySound(SE_ITEM_GET, false, true);
			}
			cp_irand[num]--;
			if (cp_irand[num] != 0)
			{
				continue;
			}
			int num4 = goalTbl[cp_goalcnt * 4 + cp_rankp[num]];
			int num5 = UnityEngine.Random.Range(0, 100);
			num2 = 0;
			for (num3 = 0; num3 < ITEM_MAX; num3++)
			{
				num2 += itemProb[num4 * 12 + num3];
				if (num5 < num2)
				{
					cp_item[num] = num3;
					break;
				}
			}
			cp_icnt[num] = 1;
		}
	}

	/// <summary>
	/// Finishes slot _i once its controller reports the goal under the lap rule. In trick match it
	/// first adds the finish bonus for the current finish count, before GoalUser stops further
	/// points.
	/// </summary>
	public virtual void check_goal(int _i)
	{
		if (!cp_goal[_i] && _player[_i].check_goal(rule_lap, cp_lap[_i]))
		{
			if (mode == MODE_TRICKMATCH)
			{
				PointAdd(_i, (int)point_data[0].tric_match_goal[cp_goalcnt]);
			}
			GoalUser(_i);
		}
	}

	/// <summary>
	/// Stores the finish index and then increments it, so the first finisher gets 0. The finish
	/// time is stored too.
	/// </summary>
	public virtual void GoalUser(int _user)
	{
		cp_goal[_user] = true;
		cp_rankg[_user] = cp_goalcnt++;
		cp_goaltime[_user] = cp_time;
	}

	/// <summary>
	/// Ignored once the boss result is decided and for players who have finished. Points are
	/// clamped between 0 and 999999.
	/// </summary>
	public virtual void PointAdd(int _user, int p)
	{
		if (mode == MODE_BOSSBATTLE && result != RESULT_YET)
		{
			return;
		}
		if (!cp_goal[_user])
		{
			cp_point[_user] += p;
			if (cp_point[_user] < 0)
			{
				cp_point[_user] = 0;
			}
			if (cp_point[_user] > 999999)
			{
				cp_point[_user] = 999999;
			}
		}
	}

	/// <summary>
	/// Does nothing in fever. A full gauge accepts only amounts of zero or less. Reaching full
	/// clamps the gauge and plays the point sound for the user. Example: 9500 + 800 becomes 10000
	/// with the sound.
	/// </summary>
	public virtual void GaugeAdd(int _user, int p)
	{
		if (!isFever && (cp_gauge[_user] < CP_GAUGE_MAX || p <= 0))
		{
			cp_gauge[_user] += p;
			if (cp_gauge[_user] >= CP_GAUGE_MAX)
			{
				if (_user == user)
				{
					PlaySound(SE_POINT_YES, false, true);
				}
				cp_gauge[_user] = CP_GAUGE_MAX;
			}
			if (cp_gauge[_user] < 0)
			{
				cp_gauge[_user] = 0;
			}
		}
	}

	public virtual bool IsGaugeMax(int user)
	{
		if (cp_gauge[user] == CP_GAUGE_MAX)
		{
			return true;
		}
		return false;
	}

	public virtual bool ShotUsable(int _user)
	{
		return cp_gauge[_user] >= CP_GAUGE_MAX / 3;
	}

	/// <summary>
	/// Same test as ShotUsable; it does not spend any gauge.
	/// </summary>
	public virtual bool ShotUse(int user)
	{
		return ShotUsable(user) ? true : false;
	}

	public virtual bool IsTTouch(int user)
	{
		return cp_ttstat[user] != CP_TTSTAT_OFF;
	}

	/// <summary>
	/// Succeeds only while the state is NOW, and moves it to SUCCESS.
	/// </summary>
	public virtual bool TTouchForce(int user)
	{
		int num;
		if (cp_ttstat[user] == CP_TTSTAT_NOW)
		{
			cp_ttstat[user] = CP_TTSTAT_SUCCESS;
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Uses 10000 when the slot has no route component.
	/// </summary>
	public virtual void check_rank(int _i)
	{
		AIRoute aIRoute = ai_route[_i];
		dist_chr[_i] = ((aIRoute != null) ? aIRoute.check_rank(_field_no, _this_start_pos) : 10000f);
	}

	/// <summary>
	/// Acts only after 8.8 seconds. The round ends when the boss's hit points reach 0 or the boss
	/// has touched an obstacle floor: a boss touch, or the user having fewer points than
	/// clear_point, fails; otherwise a defeated boss clears. The user is stopped unless already
	/// dead, and the clock stops. Separately, the user touching an obstacle floor fails an
	/// undecided round.
	/// </summary>
	public virtual void check_boss()
	{
		if (!(time <= 8.8f))
		{
			PlayerControl playerControl = _player[user];
			PlayerDataClass.Status2 status2 = playerControl.getcstatus2();
			// The OR assignment keeps the flag set once the boss has touched an obstacle.
			cp_bossgoal |= (boss.getFootAttb() == PlayerDataClass.FootAttrib.OBSTACLE);
			cp_bosshp = boss.hit_point;
			if (boss.hit_point <= 0 || cp_bossgoal)
			{
				if (cp_bossgoal || cp_point[user] < clear_point)
				{
					if (result == RESULT_YET)
					{
						result = RESULT_FAILED;
					}
				}
				if (boss.hit_point <= 0 && result == RESULT_YET)
				{
					result = RESULT_CLEAR;
				}
				bool isDead = status2 != PlayerDataClass.Status2.NORMAL && status2 != PlayerDataClass.Status2.FALL && status2 != PlayerDataClass.Status2.DAMAGE && status2 != PlayerDataClass.Status2.COMEBACK && playerControl.getcstatus() == PlayerDataClass.Status.DEAD;
				if (!isDead)
				{
					playerControl.setStatus2(PlayerDataClass.Status2.FALL_STOP);
				}
				TimeStop();
			}
			if (_player[user].getFootAttb() == PlayerDataClass.FootAttrib.OBSTACLE && result == RESULT_YET)
			{
				result = RESULT_FAILED;
				TimeStop();
			}
		}
	}

	/// <summary>
	/// Acts only after 8.8 seconds. Reaching an obstacle floor decides the run, and a clear needs
	/// time left and enough points. When time runs out the user is stopped. Once the user is
	/// stopped with no time left, the run fails if the act scale is 0 or the stopped status has
	/// lasted more than 5 seconds.
	/// </summary>
	public virtual void check_slalom()
	{
		if (time <= 8.8f)
		{
			return;
		}
		PlayerControl playerControl = _player[user];
		if (playerControl.getFootAttb() == PlayerDataClass.FootAttrib.OBSTACLE)
		{
			if (result == RESULT_YET)
			{
				result = ((cp_timeleft != 0f && cp_point[user] >= clear_point) ? RESULT_CLEAR : RESULT_FAILED);
				TimeStop();
			}
			return;
		}
		PlayerDataClass.Status2 cstatus = playerControl.getcstatus2();
		if (cstatus != PlayerDataClass.Status2.FALL_STOP)
		{
			if (!(cp_timeleft > 0f))
			{
				bool isDead = cstatus != PlayerDataClass.Status2.NORMAL && cstatus != PlayerDataClass.Status2.FALL && cstatus != PlayerDataClass.Status2.DAMAGE && cstatus != PlayerDataClass.Status2.COMEBACK && playerControl.getcstatus() == PlayerDataClass.Status.DEAD;
				if (!isDead)
				{
					playerControl.setStatus2(PlayerDataClass.Status2.FALL_STOP);
				}
				TimeStop();
			}
		}
		else if (result == RESULT_YET && !(cp_timeleft > 0f))
		{
			if (playerControl.getActScale() == 0 || !(playerControl.getStatusTime() <= 5f))
			{
				result = RESULT_FAILED;
			}
			TimeStop();
		}
	}

	/// <summary>
	/// Applies a queued status first, then runs that phase's sequence. Everything that is neither
	/// start nor commendation runs the lap, comeback and training sequences.
	/// </summary>
	public virtual void check_status()
	{
		if (setStatus != -1)
		{
			status = setStatus;
			setStatus = -1;
		}
		if (status == STATUS_START)
		{
			start_sequence();
		}
		else if (status == STATUS_COMMENDATION)
		{
			commendation_sequence();
		}
		else
		{
			around_sequence();
			comeback_sequence();
			if (ftraining)
			{
				training_sequence();
			}
		}
	}

	/// <summary>
	/// Intro state machine; one branch runs per step, in order. Move resources away; shift the
	/// shots after 0.4 s; after 0.8 s clean up, place mines and walls, and start the camera intro.
	/// Set motion 48 when the camera reaches intro state 3, then run the countdown with ticks at 0,
	/// 1 and 2 seconds. Kick off once the state passes 3, and switch to play on the following step.
	/// </summary>
	public virtual void start_sequence()
	{
		if (IsPaused)
		{
			return;
		}
		int num = default(int);
		float num2 = time;
		if (!resourcesMoved)
		{
			cdRing1 = (cdRing2 = (cdRing3 = false));
			resourcesMoved = true;
			moveinitResources();
		}
		else if (!(num2 <= 0.4f) && !resourcesShifted)
		{
			shiftinitResources();
			resourcesShifted = true;
		}
		else if (!(num2 <= 0.8f) && !resourcesCleaned)
		{
			deinitResources();
			resourcesCleaned = true;
			if (hasGimmick)
			{
				init_mine();
				init_wall();
			}
			int num3 = 0;
			// Jumps the clock ahead per mode: demo and free ride to 8.8; slalom, boss battle and
			// trick event to 4.8 with a countdown argument of 3. Other modes keep the real time.
			if (mode == MODE_DEMO)
			{
				time = 8.8f;
			}
			else if (mode == MODE_SLALOM || mode == MODE_BOSSBATTLE || mode == MODE_TRICKEVENT)
			{
				time = 4.8f;
				num3 = 3;
			}
			else if (mode == MODE_FREERIDE)
			{
				time = 8.8f;
			}
			smoothFollow.RemoveCoverAndStart(time, num3);
		}
		else if (smoothFollow.introState == 3 && !startedCamera2)
		{
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				if ((bool)_player[num])
				{
					_player[num].setMotion(48);
				}
			}
			startedCamera2 = true;
		}
		else if (smoothFollow.introState == 3)
		{
			float num4 = num2 - smoothFollow.cdStart;
			guiOverlay.DoCountdown(num4);
			if (!cdRing1)
			{
				PlaySound(SE_CUR_MOVE, false, true);
				cdRing1 = true;
			}
			if (!cdRing2 && !(num4 <= 1f))
			{
				PlaySound(SE_CUR_MOVE, false, true);
				cdRing2 = true;
			}
			if (!cdRing3 && !(num4 <= 2f))
			{
				PlaySound(SE_CUR_MOVE, false, true);
				cdRing3 = true;
			}
		}
		else if (smoothFollow.introState > 3 && !hasKickedOff)
		{
			PlaySound(SE_START, false, true);
			guiOverlay.StopCountDown();
			for (num = 0; num < PLAYER_COUNT; num++)
			{
				if (_player[num] != null)
				{
					_player[num].setStatus2(PlayerDataClass.Status2.NORMAL);
					_player[num].flush_pad_buf();
				}
			}
			if ((bool)boss)
			{
				boss.setStatus2(BossCtrl.ST_MOVE);
			}
			TimeStart();
			hasKickedOff = true;
		}
		else if (hasKickedOff && !hasStarted)
		{
			status = STATUS_ONPLAY;
			hasStarted = true;
			Voice(VO_CHR10);
			// With CHEAT_0 set to 1 in exhibition, the user gets an invisible item and uses it at
			// once.
			if (mode == MODE_EXHIBITION && PlayerPrefs.HasKey("CHEAT_0") && PlayerPrefs.GetInt("CHEAT_0") == 1)
			{
				ItemSet(user, ITEM_INVISIBLE, 1);
				use_item(user);
			}
		}
	}

	/// <summary>
	/// Places a pooled hit effect at the symbol's position pointing along dir, adds 100 points to
	/// the hitter and counts the symbol in cp_symbolcnt, whoever hit it.
	/// </summary>
	public virtual void hit_symbol(int _control_no, Transform mTf, Vector3 dir)
	{
		GameObject smhit = getSmhit();
		smhit.transform.position = mTf.position;
		SymbolHit symbolHit = (smhit.GetComponent("SymbolHit") as SymbolHit);
		symbolHit.dir = dir;
		if (_control_no == user)
		{
			PlaySound2(SE_SYMBOL_GET, false, true);
		}
		PointAdd(_control_no, 100);
		cp_symbolcnt++;
	}

	/// <summary>
	/// Podium timeline. On the first frame it silences audio, swaps in podium models, removes the
	/// boss, loads the result panel and places players on the stage. Past 4 seconds it shows the
	/// first comment, past 8 seconds (multiplayer only) the second, and past 12 seconds it sets
	/// doExit.
	/// </summary>
	public virtual void commendation_sequence()
	{
		WtResult wtResult = null;
		int num = default(int);
		int num2 = default(int);
		int num3 = default(int);
		if (commendation_time == 0f)
		{
			KillSound();
			LoadCommendationPlayers();
			if (bossObj != null)
			{
				UnityEngine.Object.Destroy(bossObj);
			}
			wtresult = ((UnityEngine.Object.Instantiate(((Resources.Load("wtresult") as GameObject)))) as GameObject);
			wtresult.name = "wtresult";
			smoothFollow.isCommendation = true;
			// Right and up offsets from the stage, one pair per place, for four places.
			float[] array = new float[8]
			{
				0f,
				11.74f,
				-20.34f,
				7.03f,
				20.34f,
				5.74f,
				40.68f,
				0f
			};
			if ((bool)fieldMan.stage)
			{
				fieldMan.stage.SetActiveRecursively(true);
				Vector3 position = default(Vector3);
				if (PLAYER_COUNT == 1)
				{
					// A solo run stands in place 0 if cleared and place 3 otherwise. Its clock
					// starts at 4, so the next frame already shows its single comment.
					num3 = ((result != RESULT_CLEAR) ? 3 : 0);
					position = fieldMan.stage.transform.position + fieldMan.stage.transform.right * array[num3 * 2];
					position += fieldMan.stage.transform.up * (array[num3 * 2 + 1] + 3f);
					_player[0].setCommendation();
					_player[0].setPos(position);
					_player[0].setRotation(Quaternion.Euler(fieldMan.stage.transform.localEulerAngles.x, fieldMan.stage.transform.localEulerAngles.y - 90f, fieldMan.stage.transform.localEulerAngles.z));
					commendation_time = 4f;
				}
				else
				{
					for (num2 = 0; num2 < PLAYER_COUNT; num2++)
					{
						if ((bool)_player[num2])
						{
							position = fieldMan.stage.transform.position + fieldMan.stage.transform.right * array[cp_rankp[num2] * 2];
							position += fieldMan.stage.transform.up * (array[cp_rankp[num2] * 2 + 1] + 3f);
							_player[num2].setCommendation();
							_player[num2].setPos(position);
							_player[num2].setRotation(Quaternion.Euler(fieldMan.stage.transform.localEulerAngles.x, fieldMan.stage.transform.localEulerAngles.y - 90f, fieldMan.stage.transform.localEulerAngles.z));
						}
					}
					smoothFollow.setTarget(fieldMan.stage.transform);
					smoothFollow.comPanX = -9999;
					wtResult = (wtresult.GetComponent(typeof(WtResult)) as WtResult);
					wtResult.SetLine(-1, -1);
				}
			}
			commendation_step++;
		}
		num3 = 0;
		if (!(commendation_time <= 4f) && commendation_step == 1 && (bool)wtresult)
		{
			wtResult = (wtresult.GetComponent(typeof(WtResult)) as WtResult);
			if (PLAYER_COUNT > 1)
			{
				// With a fixed rival, slot 1 is the rival, or slot 2 when the row lists two rivals
				// and slot 2 is ahead of slot 1. The first comment goes to whichever of the user
				// and the rival ranks better, and the second, at 8 seconds, goes to the other.
				if (wt_data.WtRival[chr[user]][grade_level].max > 0 && frival != -1)
				{
					num3 = 1;
					if (wt_data.WtRival[chr[user]][grade_level].max == 2 && cp_rankp[1] > cp_rankp[2])
					{
						num3 = 2;
					}
					if (cp_rankp[user] < cp_rankp[num3])
					{
						num = wt_data.mesEx_PL_R12[cp_rankp[user]][cp_rankp[num3]];
						// Apart from the two fixed lines, the message id is offset by the rival's
						// entry in rid, or in rev for the rival's own lines.
						if (num != WorldTourData.MES_EX_1ST_A && num != WorldTourData.MES_EX_4TH_A)
						{
							num += wt_data.WtRival[chr[user]][grade_level].rid[num3 - 1];
						}
						wtResult.SetLine(chr[user], num);
						smoothFollow.setTarget(_playerComponent[user].transform);
					}
					else
					{
						num = wt_data.mesEx_RV_R12[cp_rankp[user]][cp_rankp[num3]];
						if (num != WorldTourData.MES_EX_1ST_A && num != WorldTourData.MES_EX_4TH_A)
						{
							num += wt_data.WtRival[chr[user]][grade_level].rev[num3 - 1];
						}
						wtResult.SetLine(chr[num3], num);
						smoothFollow.setTarget(_playerComponent[num3].transform);
					}
				}
				else
				{
					// Without a rival, one of two lines for the user's place is chosen by a roll
					// of 0 to 9 taken mod 2.
					num2 = UnityBuiltins.parseInt(UnityEngine.Random.value * 10f);
					wtResult.SetLine(chr[user], wt_data.mesEx_PL_R0[cp_rankp[user]][num2 % 2]);
					smoothFollow.setTarget(_playerComponent[user].transform);
				}
			}
			else
			{
				if ((bool)wtResult)
				{
					wtResult.SetLine(chr[user], wt_data.mesSB_PL[result]);
				}
				smoothFollow.setTarget(_playerComponent[0].transform);
			}
			smoothFollow.comPanX = -5;
			commendation_step++;
		}
		else if (!(commendation_time <= 8f) && commendation_step == 2 && PLAYER_COUNT > 1 && (bool)wtresult)
		{
			commendation_step++;
			if (wt_data.WtRival[chr[user]][grade_level].max > 0 && frival != -1)
			{
				num3 = 1;
				if (wt_data.WtRival[chr[user]][grade_level].max == 2 && cp_rankp[1] > cp_rankp[2])
				{
					num3 = 2;
				}
				wtResult = (wtresult.GetComponent(typeof(WtResult)) as WtResult);
				if (cp_rankp[user] > cp_rankp[num3])
				{
					num = wt_data.mesEx_PL_R12[cp_rankp[user]][cp_rankp[num3]];
					if (num != WorldTourData.MES_EX_1ST_A && num != WorldTourData.MES_EX_4TH_A)
					{
						num += wt_data.WtRival[chr[user]][grade_level].rid[num3 - 1];
					}
					wtResult.SetLine(chr[user], num);
					smoothFollow.setTarget(_playerComponent[user].transform);
				}
				else
				{
					num = wt_data.mesEx_RV_R12[cp_rankp[user]][cp_rankp[num3]];
					if (num != WorldTourData.MES_EX_1ST_A && num != WorldTourData.MES_EX_4TH_A)
					{
						num += wt_data.WtRival[chr[user]][grade_level].rev[num3 - 1];
					}
					wtResult.SetLine(chr[num3], num);
					smoothFollow.setTarget(_playerComponent[num3].transform);
				}
				smoothFollow.comPanX = -5;
			}
		}
		else if (!(commendation_time <= 12f))
		{
			doExit = true;
		}
		commendation_time += ELAPSED_TIME;
	}

	/// <summary>
	/// Lap handling in RACE. For each slot with laps left before the last, a player the controller
	/// reports as around either continues its fade (after one second: respawn with init_pos2, fade
	/// in, count a lap) or starts one. The user's start requires one of the pass conditions,
	/// otherwise SellHeliPass opens. A user who is not around gets a direction hint whenever the
	/// route reports a non-zero angle.
	/// </summary>
	public virtual void around_sequence()
	{
		if (IsPaused)
		{
			return;
		}
		if (game_mode == RACE)
		{
			for (int i = 0; i < PLAYER_COUNT; i++)
			{
				// rule_lap of 0 or less means no limit. With 3 laps, slots are handled while
				// cp_lap is 0 or 1.
				if (rule_lap <= 0 || cp_lap[i] < rule_lap - 1)
				{
					if (_player[i].check_around(rule_auto))
					{
						if (_player[i].check_around2())
						{
							fade_time[i] += ELAPSED_TIME;
							if (!(fade_time[i] <= 1f))
							{
								init_pos2(i);
								_player[i].fade_in();
								cp_lap[i]++;
								if (i == user)
								{
									gSystem.WhiteIn();
									PlaySound(SE_START, false, true);
								}
							}
						}
						else if (i == user)
						{
							if (HELI_PASS == 2 || grade_level == GRADE_C || _SOCIAL_ == 2)
							{
								gSystem.WhiteOut();
								fade_time[i] = 0f;
								_player[i].setStatus2(PlayerDataClass.Status2.AROUND_OUT);
								_player[i].fade_out();
							}
							else
							{
								SellHeliPass();
							}
						}
						else
						{
							fade_time[i] = 0f;
							_player[i].setStatus2(PlayerDataClass.Status2.AROUND_OUT);
							_player[i].fade_out();
						}
					}
					else if (i == user)
					{
						int toGoalAngle = ai_route[i].toGoalAngle;
						if (toGoalAngle != 0)
						{
							guiOverlay.showDirectHelp(toGoalAngle);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Respawn flow for every slot. A player in comeback waits out one second of fade, then
	/// init_pos3 drops it back and it fades in. A player for whom check_foot_obtaki reports true
	/// enters COMEBACK, fades out and restarts its timer.
	/// </summary>
	public virtual void comeback_sequence()
	{
		if (IsPaused)
		{
			return;
		}
		for (int i = 0; i < PLAYER_COUNT; i++)
		{
			if (_player[i].check_comeback())
			{
				fade_time[i] += ELAPSED_TIME;
				if (!(fade_time[i] <= 1f))
				{
					init_pos3(i);
					_player[i].fade_in();
					if (i == user)
					{
						gSystem.WhiteIn();
					}
				}
			}
			else if (_player[i].check_foot_obtaki())
			{
				_player[i].setStatus2(PlayerDataClass.Status2.COMEBACK);
				_player[i].fade_out();
				fade_time[i] = 0f;
				if (i == user)
				{
					gSystem.WhiteOut();
				}
			}
		}
	}

	public virtual void training_sequence()
	{
	}

	/// <summary>
	/// Restarts the GUI refresh coroutines and recomputes the stick geometry from the refreshed
	/// rectangle.
	/// </summary>
	public virtual void RefreshGUI()
	{
		guiBase.StartCoroutine_Auto(guiBase.Refresh());
		guiOverlay.StartCoroutine_Auto(guiOverlay.Refresh());
		InitJoystick();
	}

	/// <summary>
	/// Flips IsPaused without changing Time.timeScale.
	/// </summary>
	public virtual void OnPauseGame()
	{
		IsPaused = !IsPaused;
	}

	/// <summary>
	/// Mirrors x about the field's pivot, giving 2 * pivot - x. Example: pivot 5100 and x 5000 give
	/// 5200.
	/// </summary>
	public virtual float PivotCourseX(float _x)
	{
		float num = COURSE_PIVOT_X[_field_no];
		return num + (num - _x);
	}

	/// <summary>
	/// Activates and returns the cached controller for a shot type, or null when no object is set
	/// for it. The cache holds controllers only for objects that were active in shiftinitResources.
	/// </summary>
	private ShotCtrl getSo(int typ)
	{
		ShotCtrl result;
		if ((bool)shot_go[typ])
		{
			shot_go[typ].SetActiveRecursively(true);
			result = shot_ctrl[typ];
		}
		else
		{
			result = null;
		}
		return result;
	}

	private void returnSo(int typ)
	{
		shot_go[typ].SetActiveRecursively(false);
	}

	public virtual bool shotAlive(int typ)
	{
		bool flag = shot_go[typ] != null;
		if (flag)
		{
			flag = shot_go[typ].active;
		}
		return flag;
	}

	private GameObject getSoHit(int typ)
	{
		return shothit_go[typ];
	}

	private void returnSoHit(int typ)
	{
		shothit_go[typ].SetActiveRecursively(false);
	}

	/// <summary>
	/// One effect per player slot; returns null while that slot's effect is in use.
	/// </summary>
	public virtual GameObject getEx(int _i)
	{
		GameObject result;
		if (!ex_p[_i])
		{
			ex_p[_i] = true;
			GameObject obj = exs[_i];
			obj.SetActiveRecursively(true);
			result = obj;
		}
		else
		{
			result = null;
		}
		return result;
	}

	public virtual void returnEx(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (go == exs[num])
			{
				ex_p[num] = false;
				exs[num].SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// Claims the first free of four slots and returns null when all are taken. This pool's return
	/// method frees every slot holding the object, while the other four-slot pools stop at the
	/// first match.
	/// </summary>
	public virtual GameObject getChute()
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (!chute_p[num])
			{
				chute_p[num] = true;
				GameObject obj = chutes[num];
				obj.SetActiveRecursively(true);
				return obj;
			}
		}
		return null;
	}

	public virtual void returnChute(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (go == chutes[num])
			{
				chute_p[num] = false;
				chutes[num].SetActiveRecursively(false);
			}
		}
	}

	public virtual GameObject getTurbo()
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (!turbo_p[num])
			{
				turbo_p[num] = true;
				GameObject obj = turbos[num];
				obj.SetActiveRecursively(true);
				return obj;
			}
		}
		return null;
	}

	public virtual void returnTurbo(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (go == turbos[num])
			{
				turbo_p[num] = false;
				turbos[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	public virtual GameObject getFog()
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (!fog_p[num])
			{
				fog_p[num] = true;
				GameObject obj = fogs[num];
				obj.SetActiveRecursively(true);
				return obj;
			}
		}
		return null;
	}

	public virtual void returnFog(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (go == fogs[num])
			{
				fog_p[num] = false;
				fogs[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	public virtual GameObject getInvisible()
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (!invisible_p[num])
			{
				invisible_p[num] = true;
				GameObject obj = invisibles[num];
				obj.SetActiveRecursively(true);
				return obj;
			}
		}
		return null;
	}

	public virtual void returnInvisible(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (go == invisibles[num])
			{
				invisible_p[num] = false;
				invisibles[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	/// <summary>
	/// Claims the first free of ten slots, creating its object from the prefab if the slot is still
	/// empty. When all ten are in use it takes a random slot, possibly one already showing; for
	/// example a value of 0.37 gives 3.7 % 10, so slot 3.
	/// </summary>
	public virtual GameObject getSmhit()
	{
		int num = default(int);
		GameObject val = null;
		for (num = 0; num < 10; num++)
		{
			if (!smhit_p[num])
			{
				smhit_p[num] = true;
				val = smhits[num];
				if (!val)
				{
					val = ((UnityEngine.Object.Instantiate(smhit_prefab)) as GameObject);
					smhits[num] = val;
				}
				val.SetActiveRecursively(true);
				return val;
			}
		}
		int num2 = (int)(UnityEngine.Random.value * 10f % 10f);
		smhit_p[num2] = true;
		val = smhits[num2];
		if (!val)
		{
			val = ((UnityEngine.Object.Instantiate(smhit_prefab)) as GameObject);
			smhits[num2] = val;
		}
		val.SetActiveRecursively(true);
		return val;
	}

	public virtual void returnSmhit(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 10; num++)
		{
			if (go == smhits[num])
			{
				smhit_p[num] = false;
				smhits[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	/// <summary>
	/// Same claiming rule as getSmhit: first free of ten, created on demand, otherwise a random
	/// slot.
	/// </summary>
	public virtual GameObject getMine()
	{
		int num = default(int);
		GameObject val = null;
		for (num = 0; num < 10; num++)
		{
			if (!mine_p[num])
			{
				mine_p[num] = true;
				val = mines[num];
				if (!val)
				{
					val = ((UnityEngine.Object.Instantiate(mine_prefab)) as GameObject);
					mines[num] = val;
				}
				val.SetActiveRecursively(true);
				return val;
			}
		}
		int num2 = (int)(UnityEngine.Random.value * 10f % 10f);
		mine_p[num2] = true;
		val = mines[num2];
		if (!val)
		{
			val = ((UnityEngine.Object.Instantiate(mine_prefab)) as GameObject);
			mines[num2] = val;
		}
		val.SetActiveRecursively(true);
		return val;
	}

	public virtual void returnMine(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 10; num++)
		{
			if (go == mines[num])
			{
				mine_p[num] = false;
				mines[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	public virtual GameObject getTon()
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (!ton_p[num])
			{
				ton_p[num] = true;
				GameObject obj = tons[num];
				obj.SetActiveRecursively(true);
				return obj;
			}
		}
		return null;
	}

	public virtual void returnTon(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (go == tons[num])
			{
				ton_p[num] = false;
				tons[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	/// <summary>
	/// Same claiming rule as getSmhit: first free of ten, created on demand, otherwise a random
	/// slot.
	/// </summary>
	public virtual GameObject getWall()
	{
		int num = default(int);
		GameObject val = null;
		for (num = 0; num < 10; num++)
		{
			if (!wall_p[num])
			{
				wall_p[num] = true;
				val = walls[num];
				if (!val)
				{
					val = ((UnityEngine.Object.Instantiate(wall_prefab)) as GameObject);
					walls[num] = val;
				}
				val.SetActiveRecursively(true);
				return val;
			}
		}
		int num2 = (int)(UnityEngine.Random.value * 10f % 10f);
		wall_p[num2] = true;
		val = walls[num2];
		if (!val)
		{
			val = ((UnityEngine.Object.Instantiate(wall_prefab)) as GameObject);
			walls[num2] = val;
		}
		val.SetActiveRecursively(true);
		return val;
	}

	public virtual void returnWall(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 10; num++)
		{
			if (go == walls[num])
			{
				wall_p[num] = false;
				walls[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	public virtual GameObject getNitro()
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (!nitro_p[num])
			{
				nitro_p[num] = true;
				GameObject obj = nitros[num];
				obj.SetActiveRecursively(true);
				return obj;
			}
		}
		return null;
	}

	public virtual void returnNitro(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (go == nitros[num])
			{
				nitro_p[num] = false;
				nitros[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	public virtual GameObject getSleep()
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (!sleep_p[num])
			{
				sleep_p[num] = true;
				GameObject obj = sleeps[num];
				obj.SetActiveRecursively(true);
				return obj;
			}
		}
		return null;
	}

	public virtual void returnSleep(GameObject go)
	{
		int num = default(int);
		for (num = 0; num < 4; num++)
		{
			if (go == sleeps[num])
			{
				sleep_p[num] = false;
				sleeps[num].SetActiveRecursively(false);
				break;
			}
		}
	}

	/// <summary>
	/// Losing focus stops the effect sources if sound is on and the voice source if voice is on.
	/// Regaining focus reloads the sounds only after GameStart has run. The camera receives the
	/// toggle either way.
	/// </summary>
	public virtual void ToggleSound(bool _focus)
	{
		if (!_focus)
		{
			if (soundEnabled)
			{
				audiosrc[0].Stop();
				audiosrc[1].Stop();
			}
			if (voiceEnabled)
			{
				audiosrc[2].Stop();
			}
		}
		else if (isUnityInit)
		{
			InitSound();
			smoothFollow.InitSound();
		}
		smoothFollow.ToggleSound(_focus);
	}

	public virtual void OnApplicationPause()
	{
	}

	public virtual void Main()
	{
	}
}

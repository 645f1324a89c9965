/*
 * Holds fixed tuning data as public static tables: trick point values, computer-rider item, shot
 * and trick rules, per-level AI numbers, AI board/level/shot picks and grand-prix stage lists,
 * plus shared enums for character, rider, floor, wall and shot states. Field initializers build
 * every static table before first use of the type, in text order, so the int constants and the
 * _tric_xx and WtStage_Grade arrays sit above the tables that read them. getAiSetting and
 * getWTStageData simply index AiSetting and WtStage; only getWTStageData checks its last index and
 * returns a GAME_FINISH record past the end. The MonoBehaviour side adds only WtStageMax and an
 * empty Awake.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, yet the only instance members are WtStageMax and Awake; all other
/// data is static, shared by every instance and every caller. The static arrays are public and
/// writable, so a change such as point_data[0].symbol = 200 is seen by all readers for the rest of
/// the run, and nothing in this class restores the initial values. The int constants are static
/// fields, not const, so they cannot serve as switch case labels, and a later write to one does not
/// alter tables already built from it.
/// </summary>
public class PlayerDataClass
	: MonoBehaviour
{
	// ポイント

	public struct PointData {
		/// <summary>
		/// Arrays in this struct are stored by reference: the constructor keeps the caller's array,
		/// so writing point_data[0].world_grade_clear[1] changes the one shared array. The single
		/// point_data entry gives three values here, 35000, 25000 and 10000, in falling order.
		/// </summary>
		public float[] world_grade_clear;
		/// <summary>
		/// Four values in point_data[0], 800, 500, 100 and 0, falling and ending at zero, so index
		/// 3 yields nothing and any index from 4 up throws IndexOutOfRangeException.
		/// </summary>
		public float[] tric_match_goal;
		/// <summary>
		/// In point_data[0] both this and boss_battle_clear hold 1, while the other single-float
		/// fields hold values from 30 to 1500.
		/// </summary>
		public float slalom_clear;
		/// <summary>
		/// The constructor assigns by field name, so reordering these field declarations leaves
		/// point_data intact as long as the constructor's parameter order is kept.
		/// </summary>
		public float boss_battle_clear;
		public float symbol;
		/// <summary>
		/// point_data[0] sets symbol to 100 and unique_tric to 750.
		/// </summary>
		public float unique_tric;
		/// <summary>
		/// 1500 in point_data[0], the largest single-float value in the entry and exactly twice
		/// unique_tric.
		/// </summary>
		public float special_tric;
		/// <summary>
		/// 30 in point_data[0], the smallest of the single-float values other than the two clear
		/// flags.
		/// </summary>
		public float rotate_tric;
		/// <summary>
		/// point_data[0] sets glove_tric to 90 and glove_tric_success to 150, a gap of 60.
		/// </summary>
		public float glove_tric;
		public float glove_tric_success;
		/// <summary>
		/// Six factors in point_data[0]: 1, 1, 0.95, 0.8, 0.7 and 0.5; they never rise from one
		/// index to the next and the first two are equal. Float literals such as 0.95f are not
		/// exact in binary, so comparisons against them should allow for rounding.
		/// </summary>
		public float[] glove_tric_correct;
		/// <summary>
		/// Seven factors in point_data[0] following 1.2 + 0.2 × i: index 0 is 1.2, index 3 is 1.8
		/// and index 6, the last, is 2.4.
		/// </summary>
		public float[] flip_tric;
		/// <summary>
		/// Eleven factors in point_data[0] following 1.1 + 0.1 × i, from 1.1 at index 0 to 2.1 at
		/// index 10; this array is longer than flip_tric and spin3d_tric, which hold seven each.
		/// </summary>
		public float[] spin_tric;
		/// <summary>
		/// Seven factors in point_data[0]: 1.2, 1.5, 1.7, 2.0, 2.2, 2.4 and 2.6. The steps
		/// alternate 0.3 and 0.2 for the first four, then stay at 0.2, so unlike flip_tric and
		/// spin_tric no single formula yields them.
		/// </summary>
		public float[] spin3d_tric;

		/// <summary>
		/// Fourteen positional parameters in the same order as the fields. Scalars and arrays are
		/// interleaved, so swapping two neighbouring float arguments, or two float[] arguments,
		/// still compiles and silently moves a value into the wrong field; match each argument
		/// against this list when editing point_data.
		/// </summary>
		public PointData( float[] world_grade_clear, float[] tric_match_goal, float slalom_clear, float boss_battle_clear, float symbol, float unique_tric, float special_tric,
			float rotate_tric, float glove_tric, float glove_tric_success, float[] glove_tric_correct, float[] flip_tric, float[] spin_tric, float[] spin3d_tric ) {
			// No null or length check is made on any array, so a short or null array only fails
			// later, when a reader indexes it.
			this.world_grade_clear = world_grade_clear;
			this.tric_match_goal = tric_match_goal;
			this.slalom_clear = slalom_clear;
			this.boss_battle_clear = boss_battle_clear;
			this.symbol = symbol;
			this.unique_tric = unique_tric;
			this.special_tric = special_tric;
			this.rotate_tric = rotate_tric;
			this.glove_tric = glove_tric;
			this.glove_tric_success = glove_tric_success;
			this.glove_tric_correct = glove_tric_correct;
			this.flip_tric = flip_tric;
			this.spin_tric = spin_tric;
			this.spin3d_tric = spin3d_tric;
		}
	};
	// Point
	public static PointData[] point_data = new PointData[] {
		new PointData(
			new float[3] { 35000,	25000,	10000 },			// ワールドグランプリクリア
			new float[4] { 800,	500,	100,	0 },			// トリックマッチゴール
			1,						// スラロームクリア
			1,						// ボスバトルクリア
			100,					// シンボル（移動のみとなのでインパクトトリックやコンボ口はＮＧ）
			750,					// ユニークトリックポイント
			1500,					// スペシャルトリックポイント
			30,						// ロテートトリック
			90,						// グローブトリックポイント
			150,					// グローブトリック成功ポイント
			new float[6] { 1,1,0.95f,0.8f,0.7f,0.5f },	// グローブトリック方向正解ポイント
			new float[7] { 1.2f,1.4f,1.6f,1.8f,2.0f,2.2f,2.4f },												// 通常フリップ
			new float[11] { 1.1f,1.2f,1.3f,1.4f,1.5f,1.6f,1.7f,1.8f,1.9f,2.0f,2.1f },							// 通常スピン
			new float[7] { 1.2f,1.5f,1.7f,2.0f,2.2f,2.4f,2.6f }												// 3D通常スピン
		),
	};

	// AIのアイテム優先度
	public static int	AIShot_NONE		= 0;						// 発射条件なし
	/// <summary>
	/// The condition flags are single bits, 1, 2 and 4, which _shot_data combines with |:
	/// RANK_1ST|CHAR_NEAR|ROLL_AFTER is 7. Membership is tested with (flag &amp; AIShot_CHAR_NEAR)
	/// != 0; AIShot_NONE is 0, so that test is always false for it and a no-condition entry is
	/// recognised only by flag == 0.
	/// </summary>
	public static int	AIShot_RANK_1ST	= 1;						// 先頭なら発射
	public static int	AIShot_CHAR_NEAR= 2;						// 近くにキャラがいたら発射
	/// <summary>
	/// Bit value 4; a further condition needs the next free bit, 8, otherwise ORing it in overlaps
	/// an existing flag.
	/// </summary>
	public static int	AIShot_ROLL_AFTER=4;						// ロール中に発射

	/// <summary>
	/// Turbo item rules, eight ints like AIItemNitro. Every _item_data row gives 30, 0, 10, 10, 30,
	/// 30, 50, 0 in field order; the struct is copied whenever it is read out of an AIItem into a
	/// local.
	/// </summary>
	public struct AIItemTurbo {
		/// <summary>
		/// Across all _item_data rows get_item is 30 for turbo, 20 for nitro, 10 for invisible, 30
		/// for mine_wall and 50 for etc.
		/// </summary>
		public int	get_item;
		/// <summary>
		/// 0 in every _item_data row, for all five item kinds.
		/// </summary>
		public int	before_get_item;
		/// <summary>
		/// speed and jump are 10 each, goal and rank_4th 30 each and rank_up 50 in every row.
		/// </summary>
		public int	speed;
		public int	jump;
		public int	goal;
		public int	rank_4th;
		public int	rank_up;
		public int	padding;
		/// <summary>
		/// Takes all eight values positionally; every parameter is int, so an argument put in the
		/// wrong slot compiles without warning.
		/// </summary>
		public AIItemTurbo( int get_item, int before_get_item, int speed, int jump, int goal, int rank_4th, int rank_up, int padding ) {
	        this.get_item = get_item;
	        this.before_get_item = before_get_item;
	        this.speed = speed;
	        this.jump = jump;
	        this.goal = goal;
	        this.rank_4th = rank_4th;
	        this.rank_up = rank_up;
	        this.padding = padding;
		}
	};
	/// <summary>
	/// Nitro rules: shares its first six field names with AIItemTurbo but has char_near and
	/// shot_near where turbo has rank_up and padding; both hold 100 in every row.
	/// </summary>
	public struct AIItemNitro {
		public int	get_item;
		public int	before_get_item;
		/// <summary>
		/// 3 here against 10 for turbo, while jump, goal and rank_4th match turbo's 10, 30 and 30.
		/// </summary>
		public int	speed;
		public int	jump;
		public int	goal;
		public int	rank_4th;
		public int	char_near;
		public int	shot_near;
		public AIItemNitro( int get_item, int before_get_item, int speed, int jump, int goal, int rank_4th, int char_near, int shot_near ) {
	        this.get_item = get_item;
	        this.before_get_item = before_get_item;
	        this.speed = speed;
	        this.jump = jump;
	        this.goal = goal;
	        this.rank_4th = rank_4th;
	        this.char_near = char_near;
	        this.shot_near = shot_near;
		}
	};
	/// <summary>
	/// Invisible rules. padding here is an int[] rather than an int, so the struct carries a
	/// reference; each _item_data row passes its own new int[2], whose two slots start at 0.
	/// </summary>
	public struct AIItemInvisible {
		public int	get_item;
		public int	before_get_item;
		/// <summary>
		/// goal 30, rank_1st_2nd 50, rank_up 20 and shot_near 10 in every row.
		/// </summary>
		public int	goal;
		public int	rank_1st_2nd;
		public int	rank_up;
		public int	shot_near;
		public int[] padding;
		public AIItemInvisible( int get_item, int before_get_item, int goal, int rank_1st_2nd, int rank_up, int shot_near, int[] padding ) {
	        this.get_item = get_item;
	        this.before_get_item = before_get_item;
	        this.goal = goal;
	        this.rank_1st_2nd = rank_1st_2nd;
	        this.rank_up = rank_up;
	        this.shot_near = shot_near;
	        this.padding = padding;
		}
	};
	/// <summary>
	/// Mine-wall rules; padding is an int[] and each row passes a fresh zero-filled new int[3].
	/// </summary>
	public struct AIItemMineWall {
		public int	get_item;
		public int	before_get_item;
		/// <summary>
		/// speed 20, jump 10 and goal 30 in every row.
		/// </summary>
		public int	speed;
		public int	jump;
		public int	goal;
		public int[] padding;
		public AIItemMineWall( int get_item, int before_get_item, int speed, int jump, int goal, int[] padding ) {
	        this.get_item = get_item;
	        this.before_get_item = before_get_item;
	        this.speed = speed;
	        this.jump = jump;
	        this.goal = goal;
	        this.padding = padding;
		}
	};
	/// <summary>
	/// Rules for the remaining items, the only struct here with just four fields.
	/// </summary>
	public struct AIItemEtc {
		public int	get_item;
		public int	before_get_item;
		/// <summary>
		/// 100 in every row, with padding 0.
		/// </summary>
		public int	char_near;
		public int	padding;
		public AIItemEtc( int get_item, int before_get_item, int char_near, int padding ) {
	        this.get_item = get_item;
	        this.before_get_item = before_get_item;
	        this.char_near = char_near;
	        this.padding = padding;
		}
	};
	/// <summary>
	/// Bundles one rule struct per item kind. Reading _item_data[i].nitro yields a copy, while
	/// _item_data[i].nitro.speed = 5 writes straight into the array element, because an array
	/// element of struct type is a variable; the same write through a local copy would be lost.
	/// </summary>
	public struct AIItem {
		public AIItemTurbo	turbo;
		public AIItemNitro	nitro;
		public AIItemInvisible	invisible;
		public AIItemMineWall	mine_wall;
		public AIItemEtc	etc;
		/// <summary>
		/// Stores each nested struct by value, so every row of _item_data holds its own copies of
		/// the rules, apart from the padding arrays, which are references.
		/// </summary>
		public AIItem( AIItemTurbo turbo, AIItemNitro nitro, AIItemInvisible invisible, AIItemMineWall mine_wall, AIItemEtc etc ) {
	        this.turbo = turbo;
	        this.nitro = nitro;
	        this.invisible = invisible;
	        this.mine_wall = mine_wall;
	        this.etc = etc;
		}
	};
	/// <summary>
	/// Four AIItem rows indexed 0 to 3, each holding the same numbers; a change to one row affects
	/// only that index.
	/// </summary>
	public static AIItem[] _item_data = new AIItem[] {
		new AIItem(
			new AIItemTurbo( 30,	0,	10,10,	30,30,50,0 ),
			new AIItemNitro( 20,	0,	3, 10, 30,30,100,100 ),
			new AIItemInvisible( 10,	0,	30, 50,	20,10, new int[2] ),
			new AIItemMineWall( 30,	0,	20, 10,	30, new int[3] ),			// ミサイル
			new AIItemEtc( 50,	0,	100, 0 )
		),
		new AIItem(
			// Level2
			new AIItemTurbo( 30,	0,	10,10,	30,30,50,0 ),
			new AIItemNitro( 20,	0,	3, 10, 30,30,100,100 ),
			new AIItemInvisible( 10,	0,	30, 50,	20,10, new int[2] ),
			new AIItemMineWall( 30,	0,	20, 10,	30, new int[3] ),			// ミサイル
			new AIItemEtc( 50,	0,	100, 0 )
		),
		new AIItem(
			// Level2
			new AIItemTurbo( 30,	0, 	10,10,	30,30,50,0 ),
			new AIItemNitro( 20,	0,	3, 10, 30,30,100,100 ),
			new AIItemInvisible( 10,	0,	30, 50,	20,10, new int[2] ),
			new AIItemMineWall( 30,	0,	20, 10,	30, new int[3] ),			// ミサイル
			new AIItemEtc( 50,	0,	100, 0 )
		),
		new AIItem(
			// Level2
			new AIItemTurbo( 30,	0,	10,10,	30,30,50, 0 ),
			new AIItemNitro( 20,	0,	3, 10, 30,30,100,100 ),
			new AIItemInvisible( 10,	0,	30, 50, 20,10, new int[2] ),
			new AIItemMineWall( 30,	0,	20, 10,	30, new int[3] ),			// ミサイル
			new AIItemEtc( 50,	0,	100, 0 )
		),
	};

	/// <summary>
	/// One shot rule: a condition bit set and two int values, probability and probability_near.
	/// </summary>
	public struct AIShot {
		/// <summary>
		/// OR of AIShot_* bits; 0 means AIShot_NONE.
		/// </summary>
		public int	flag;
		/// <summary>
		/// Across _shot_data rows this is 4, 3, 10, 110, 10 and 10.
		/// </summary>
		public int	probability;
		/// <summary>
		/// 6, 10 and 10 in the first three rows and 1 in the last three.
		/// </summary>
		public int	probability_near;
		public AIShot( int flag, int probability, int probability_near ) {
	        this.flag = flag;
	        this.probability = probability;
	        this.probability_near = probability_near;
		}
	};
	/// <summary>
	/// Six rules indexed 0 to 5. Rows 0 and 1 have flag 7 (all three bits), row 2 only RANK_1ST
	/// (1), row 3 no condition, row 4 CHAR_NEAR|ROLL_AFTER (6) and row 5 ROLL_AFTER (4). Because
	/// the AIShot_* values are static ints read at initialisation, this table keeps the values they
	/// had when the type was set up.
	/// </summary>
	public static AIShot[] _shot_data = new AIShot[] {
		new AIShot( AIShot_RANK_1ST|AIShot_CHAR_NEAR|AIShot_ROLL_AFTER, 4, 6 ),
		new AIShot( AIShot_RANK_1ST|AIShot_CHAR_NEAR|AIShot_ROLL_AFTER, 3, 10 ),
		new AIShot( AIShot_RANK_1ST, 10, 10 ),
		new AIShot( AIShot_NONE , 110, 1 ),
		new AIShot( AIShot_CHAR_NEAR|AIShot_ROLL_AFTER, 10, 1 ),
		new AIShot( AIShot_ROLL_AFTER, 10, 1 ),
	};

	// トリック
	public static int	PAD_UP			= (1<<0);
	/// <summary>
	/// One bit per control, bit 0 for PAD_UP through bit 9 for PAD_R: PAD_DOWN is 2, PAD_LEFT 4,
	/// PAD_RIGHT 8, PAD_A 16, PAD_B 32, PAD_X 64, PAD_Y 128, PAD_L 256 and PAD_R 512. Combined
	/// masks never collide, e.g. PAD_UP|PAD_LEFT|PAD_X = 1 + 4 + 64 = 69, and a single control is
	/// tested with (pad &amp; PAD_X) != 0.
	/// </summary>
	public static int	PAD_DOWN		= (1<<1);
	public static int	PAD_LEFT		= (1<<2);
	public static int	PAD_RIGHT		= (1<<3);
	public static int	PAD_A			= (1<<4);
	public static int	PAD_B			= (1<<5);
	public static int	PAD_X			= (1<<6);
	public static int	PAD_Y			= (1<<7);
	public static int	PAD_L			= (1<<8);
	public static int	PAD_R			= (1<<9);
	/// <summary>
	/// One scripted input step: a pad mask and a hold time. Every _tric_data entry combines at most
	/// two direction bits with at most one face button.
	/// </summary>
	public struct AITric {
		/// <summary>
		/// In _tric_data this is never 0 and never includes PAD_L or PAD_R.
		/// </summary>
		public int		pad;				// 押すキー
		/// <summary>
		/// Either 0.6 or 1.5 throughout _tric_data.
		/// </summary>
		public float	time;				// 押し続ける時間
		public AITric( int pad, float time ) {
	        this.pad = pad;
	        this.time = time;
		}
	};
	/// <summary>
	/// Forty-two steps indexed 0 to 41; the trailing numbers mark every fifth index. Entries 0 and
	/// 1 are bare RIGHT and LEFT, 2 to 5 are LEFT and 38 to 41 are RIGHT with X, Y, A, B, all held
	/// 1.5. Entries 6 to 37 form eight groups of four, in X, Y, A, B order, for RIGHT, LEFT, UP,
	/// DOWN, UP|LEFT, RIGHT|DOWN, DOWN|LEFT and RIGHT|UP, held 0.6; index 26 is RIGHT|DOWN|X = 8 +
	/// 2 + 64 = 74. Indexes 2 and 10 share a mask but differ in time.
	/// </summary>
	public static AITric[] _tric_data = new AITric[] {
		new AITric(	PAD_RIGHT,		1.5f	),		//  0
		new AITric(	PAD_LEFT,		1.5f	),
		new AITric(	PAD_LEFT|PAD_X ,		1.5f	),
		new AITric(	PAD_LEFT|PAD_Y,		1.5f	),
		new AITric(	PAD_LEFT|PAD_A,		1.5f	),
		new AITric(	PAD_LEFT|PAD_B,		1.5f	),		//  5
		new AITric(	PAD_RIGHT|PAD_X,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_Y,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_A,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_B,		0.6f	),
		new AITric(	PAD_LEFT|PAD_X,			0.6f	),	// 10
		new AITric(	PAD_LEFT|PAD_Y,		0.6f	),
		new AITric(	PAD_LEFT|PAD_A,		0.6f	),
		new AITric(	PAD_LEFT|PAD_B,		0.6f	),
		new AITric(	PAD_UP|PAD_X,			0.6f	),
		new AITric(	PAD_UP|PAD_Y,			0.6f	),	// 15
		new AITric(	PAD_UP|PAD_A,			0.6f	),
		new AITric(	PAD_UP|PAD_B,			0.6f	),
		new AITric(	PAD_DOWN|PAD_X,			0.6f	),
		new AITric(	PAD_DOWN|PAD_Y,		0.6f	),
		new AITric(	PAD_DOWN|PAD_A,		0.6f	),	// 20
		new AITric(	PAD_DOWN|PAD_B,		0.6f	),
		new AITric(	PAD_UP|PAD_LEFT|PAD_X ,		0.6f	),
		new AITric(	PAD_UP|PAD_LEFT|PAD_Y,		0.6f	),
		new AITric(	PAD_UP|PAD_LEFT|PAD_A,		0.6f	),
		new AITric(	PAD_UP|PAD_LEFT|PAD_B,		0.6f	),// 25
		new AITric(	PAD_RIGHT|PAD_DOWN|PAD_X ,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_DOWN|PAD_Y,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_DOWN|PAD_A,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_DOWN|PAD_B,		0.6f	),
		new AITric(	PAD_DOWN|PAD_LEFT|PAD_X ,		0.6f	),// 30
		new AITric(	PAD_DOWN|PAD_LEFT|PAD_Y,		0.6f	),
		new AITric(	PAD_DOWN|PAD_LEFT|PAD_A,		0.6f	),
		new AITric(	PAD_DOWN|PAD_LEFT|PAD_B,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_UP|PAD_X ,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_UP|PAD_Y,		0.6f	),// 35
		new AITric(	PAD_RIGHT|PAD_UP|PAD_A,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_UP|PAD_B,		0.6f	),
		new AITric(	PAD_RIGHT|PAD_X ,		1.5f	),
		new AITric(	PAD_RIGHT|PAD_Y,		1.5f	),
		new AITric(	PAD_RIGHT|PAD_A,		1.5f	),// 40
		new AITric(	PAD_RIGHT|PAD_B,		1.5f	),
	};

	/// <summary>
	/// A candidate trick sequence of up to three steps with one probability value; each table of
	/// these ends with a row whose slots and probability are all -1.
	/// </summary>
	public struct AITricTable {
		/// <summary>
		/// Each slot is an index into _tric_data, valid from 0 to 41, or -1 for an empty slot; rows
		/// in _tric_01 fill only the first slot. A -1 used directly as an index throws
		/// IndexOutOfRangeException, so it has to be checked before lookup.
		/// </summary>
		public int[] tric;				// トリック番号（press_padと近い構成）
		/// <summary>
		/// Values in the tables are 6, 7 or 10, and -1 in closing rows.
		/// </summary>
		public int probability;			// 成功率
		public AITricTable( int[] tric, int probability ) {
	        this.tric = tric;
	        this.probability = probability;
		}
	};
	/// <summary>
	/// Sixteen three-step rows followed by the closing -1 row. Every index lies in 6 to 37, the
	/// 0.6-second steps, and the three indexes of a row stay within one group of four sharing a
	/// direction: {26, 29, 28} is RIGHT|DOWN with X, B, A. Probabilities alternate 7 and 6 for the
	/// first eight rows, then stay at 6.
	/// </summary>
	public static AITricTable[] _tric_00 = new AITricTable[] {
		new AITricTable( new int[3]{ 6,7,8}, 7 ),
		new AITricTable( new int[3]{ 9,8,7}, 6 ),
		new AITricTable( new int[3]{ 10, 12, 11}, 7 ),
		new AITricTable( new int[3]{ 13, 11, 10}, 6 ),
		new AITricTable( new int[3]{ 14, 15, 17}, 7 ),
		new AITricTable( new int[3]{ 16, 15, 17}, 6 ),
		new AITricTable( new int[3]{ 18, 19, 20}, 7 ),
		new AITricTable( new int[3]{ 20, 21, 19}, 6 ),
		new AITricTable( new int[3]{ 22, 23, 24}, 6 ),
		new AITricTable( new int[3]{ 24, 25, 22}, 6 ),
		new AITricTable( new int[3]{ 26, 28, 27}, 6 ),
		new AITricTable( new int[3]{ 26, 29, 28}, 6 ),
		new AITricTable( new int[3]{ 30, 31, 32}, 6 ),
		new AITricTable( new int[3]{ 32, 31, 33}, 6 ),
		new AITricTable( new int[3]{ 34, 35, 37}, 6 ),
		new AITricTable( new int[3]{ 36, 35, 34}, 6 ),
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	/// <summary>
	/// Ten single-step rows plus the closing row, all with probability 10. They use exactly indexes
	/// 0 to 5 and 38 to 41, the steps held 1.5 seconds, each once.
	/// </summary>
	public static AITricTable[] _tric_01 = new AITricTable[] {	// Stage_HK_START
		new AITricTable( new int[3]{ 0, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 1, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 2, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 3, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 4, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 5, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 38, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 39, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 40, -1, -1}, 10 ),
		new AITricTable( new int[3]{ 41, -1, -1}, 10 ),
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	/// <summary>
	/// Holds nothing but the closing row, as do _tric_03 through _tric_15; a reader walking any of
	/// these from row 0 meets the -1 row at once.
	/// </summary>
	public static AITricTable[] _tric_02 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_03 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_04 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_05 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_06 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_07 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_08 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_09 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_10 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_11 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_12 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_13 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_14 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	public static AITricTable[] _tric_15 = new AITricTable[] {
		new AITricTable( new int[3]{ -1, -1, -1}, -1 ),
	};
	/// <summary>
	/// Sixteen tables indexed 0 to 15, where index i holds the _tric_ field with i as two digits,
	/// e.g. index 1 is _tric_01. It stores the references read when the type is set up, so it must
	/// stay below the _tric_xx fields, which would otherwise still be null; assigning a new array
	/// to _tric_01 later leaves this table on the old one, while editing rows of _tric_01 in place
	/// shows here.
	/// </summary>
	public static AITricTable[][] _ai_tric_table = new AITricTable[][]{
		_tric_00,
		_tric_01,
		_tric_02,
		_tric_03,
		_tric_04,
		_tric_05,
		_tric_06,
		_tric_07,
		_tric_08,
		_tric_09,
		_tric_10,
		_tric_11,
		_tric_12,
		_tric_13,
		_tric_14,
		_tric_15
	};

	/// <summary>
	/// AI behaviour numbers for one table row; fields are ints or int arrays, the arrays stored by
	/// reference.
	/// </summary>
	public struct AIData {
		/// <summary>
		/// Four entries in every row, and in each row the four add up to exactly 100, e.g. 50 + 20
		/// + 15 + 15; the note beside the field names three positions.
		/// </summary>
		public int[] route;				// 0:モーグル 1:ビックウエーブ 2:最速
		/// <summary>
		/// Within each level block this is 2 in the first row and 6 in the second, then 7 and 8 in
		/// Level1 and 9 and 9 in the other blocks.
		/// </summary>
		public int touch_dash;			// タッチダッシュ確率
		/// <summary>
		/// Falls down each level block: 95, 80, 70, 60 in Level1, Level2 and Level4, and 100, 85,
		/// 80, 75 in Level3.
		/// </summary>
		public int jump_big;			// ビックジャンプ確率
		/// <summary>
		/// 255 in every row.
		/// </summary>
		public int jump_course;			// コース上のジャンプ台のタイミング確率
		/// <summary>
		/// Two entries, {0, 1}, in every row; reading index 2 throws.
		/// </summary>
		public int[] tric_type;			// 0:スピンフリップ確率 1:着地失敗確率 2:ロール中の再操作失敗確率
		/// <summary>
		/// Rows use 0, 1, 2 and 3; 0 appears only in Level3 and Level4 rows.
		/// </summary>
		public int unique_tric;			// ユニークトリック（１）とオリジナルトリック（２）どっち出す？(3:Aパンチ、4:Bパンチ、他でランダム)
		/// <summary>
		/// Equal to unique_tric in every row except the second, which has unique_tric 2 and
		/// special_tric 3.
		/// </summary>
		public int special_tric;		// スペシャルトリック
		/// <summary>
		/// Falls within each level block, e.g. 100, 90, 80, 70 in Level3.
		/// </summary>
		public int landing;				// 着地精度
		/// <summary>
		/// 0 in every row.
		/// </summary>
		public int item_type;			// 情報表示タイプ
		/// <summary>
		/// 0 in the Level1 to Level3 rows and 1 in all four Level4 rows.
		/// </summary>
		public int shot_type;			// 攻撃タイプ
		/// <summary>
		/// Level4 falls down its block with 80, 65, 50, 45, while the other blocks rise: 10, 10,
		/// 20, 20 in Level1 and Level3 and 20, 25, 30, 30 in Level2.
		/// </summary>
		public int blow_off;			// 受ける吹っ飛びタイプ
		/// <summary>
		/// Rises down each level block and reaches 25 in the last row of every block, e.g. 3, 6,
		/// 13, 25 in Level1.
		/// </summary>
		public int avoid_shot;			// 攻撃回避確率
		/// <summary>
		/// Never falls down a level block: 0 in the first row of every block, 10 in the last row of
		/// the first three blocks and 12 in Level4.
		/// </summary>
		public int avoid_mine;			// 罠回避確率
		/// <summary>
		/// Each row passes a fresh zero-filled new int[3].
		/// </summary>
		public int[] padding;			// サイズ合わせ
		/// <summary>
		/// Fourteen positional parameters matching the field order; int and int[] arguments
		/// alternate irregularly, so two int arguments swapped by mistake compile without
		/// complaint.
		/// </summary>
		public AIData( int[] route, int touch_dash, int jump_big, int jump_course, int[] tric_type, int unique_tric, int special_tric,
						int landing, int item_type, int shot_type, int blow_off, int avoid_shot, int avoid_mine, int[] padding ) {
	        this.route = route;
	        this.touch_dash = touch_dash;
	        this.jump_big = jump_big;
	        this.jump_course = jump_course;
	        this.tric_type = tric_type;
	        this.unique_tric = unique_tric;
	        this.special_tric = special_tric;
	        this.landing = landing;
	        this.item_type = item_type;
	        this.shot_type = shot_type;
	        this.blow_off = blow_off;
	        this.avoid_shot = avoid_shot;
	        this.avoid_mine = avoid_mine;
	        this.padding = padding;
		}
	};
	/// <summary>
	/// Sixteen rows in four commented blocks of four, so a row is found as block × 4 + position:
	/// the third row of Level3 is index 2 × 4 + 2 = 10. The values in _ai_rand_table, further down,
	/// all lie from 1 to 16, and within each of its rows they never rise from left to right.
	/// </summary>
	public static AIData[] _ai_data_table = new AIData[] {
		// Level1
		new AIData(	new int[4]{80,10,10,0}, 2, 95, 255, new int[2]{0,1}, 1, 1, 90, 0, 0, 10, 3, 0, new int[3] ),
		new AIData(	new int[4]{70,15,5,10}, 6, 80, 255, new int[2]{0,1}, 2, 3, 85, 0, 0, 10, 6, 2, new int[3] ),
		new AIData(	new int[4]{70,10,10,10}, 7, 70, 255, new int[2]{0,1}, 3, 3, 70, 0, 0, 20, 13, 3, new int[3] ),
		new AIData(	new int[4]{50,20,15,15}, 8, 60, 255, new int[2]{0,1}, 3, 3, 65, 0, 0, 20, 25, 10, new int[3] ),
		// Level2
		new AIData(	new int[4]{75,15,0,10}, 2, 95, 255, new int[2]{0,1}, 1, 1, 95, 0, 0, 20, 1, 0, new int[3] ),
		new AIData(	new int[4]{60,20,10,10}, 6, 80, 255, new int[2]{0,1}, 2, 2, 85, 0, 0, 25, 2, 1, new int[3] ),
		new AIData(	new int[4]{50,20,15,15}, 9, 70, 255, new int[2]{0,1}, 2, 2, 75, 0, 0, 30, 9, 3, new int[3] ),
		new AIData(	new int[4]{40,20,20,20}, 9, 60, 255, new int[2]{0,1}, 3, 3, 70, 0, 0, 30, 25, 10, new int[3] ),
		// Level3
		new AIData(	new int[4]{70,5,25,0}, 2, 100, 255, new int[2]{0,1}, 0, 0, 100, 0, 0, 10, 2, 0, new int[3] ),
		new AIData(	new int[4]{60,5,30,5}, 6, 85, 255, new int[2]{0,1}, 1, 1, 90, 0, 0, 10, 4, 2, new int[3] ),
		new AIData(	new int[4]{50,10,30,10}, 9, 80, 255, new int[2]{0,1}, 2, 2, 80, 0, 0, 20, 11, 3, new int[3] ),
		new AIData(	new int[4]{45,10,35,10}, 9, 75, 255, new int[2]{0,1}, 2, 2, 70, 0, 0, 20, 25, 10, new int[3] ),
		// Level4
		new AIData(	new int[4]{50,30,10,10}, 2, 95, 255, new int[2]{0,1}, 0, 0, 85, 0, 1, 80, 1, 0, new int[3] ),
		new AIData(	new int[4]{40,30,15,15}, 6, 80, 255, new int[2]{0,1}, 0, 0, 80, 0, 1, 65, 2, 1, new int[3] ),
		new AIData(	new int[4]{30,30,20,20}, 9, 70, 255, new int[2]{0,1}, 3, 3, 75, 0, 1, 50, 8, 3, new int[3] ),
		new AIData(	new int[4]{25,25,25,25}, 9, 60, 255, new int[2]{0,1}, 3, 3, 65, 0, 1, 45, 25, 12, new int[3] ),
	};

	// AIのタイプの使用ボード/ボードレベル/シュートタイプ
	public struct AISETTING {
		/// <summary>
		/// A BOARD_* value, 0 to 2.
		/// </summary>
		public int	board;
		/// <summary>
		/// A BDLVL_* value, 0 to 2.
		/// </summary>
		public int	bdlvl;
		/// <summary>
		/// A SHOT_* value, 0 to 2.
		/// </summary>
		public int	shot;
		/// <summary>
		/// Always 2 for values made by the constructor, which has no parameter for it; a default
		/// AISETTING, from new AISETTING() or an unfilled array slot, has all four fields 0
		/// instead.
		/// </summary>
		public int	pad;
		public AISETTING( int board, int bdlvl, int shot ) {
	        this.board = board;
	        this.bdlvl = bdlvl;
	        this.shot = shot;
	        this.pad = 2;
		}
	};

	/// <summary>
	/// Board, level and shot codes for AISETTING. They are private, so outside this class only the
	/// bare numbers stored in the structs are visible; each _MAX value equals the count of named
	/// values in its set, 3. They must stay above AiSetting, whose initializer reads them.
	/// </summary>
	private static int	BOARD_ALPINE	= 0;
	private static int	BOARD_ALLROUND	= 1;
	private static int	BOARD_FREESTYLE	= 2;
	private static int	BOARD_MAX		= 3;
	/// <summary>
	/// BDLVL_1 to BDLVL_3 are 0 to 2, one below the digit in their names.
	/// </summary>
	private static int	BDLVL_1			= 0;		/** Jr.         */
	private static int	BDLVL_2			= 1;		/** 上級者      */
	private static int	BDLVL_3			= 2;		/** 凄腕        */
	private static int	BDLVL_MAX		= 3;
	/// <summary>
	/// In AiSetting the first and third settings of every three-setting row use SHOT_NORMAL; the
	/// middle one is SHOT_RIFLE in the first two outer groups, SHOT_BAZOOKA in the third and
	/// SHOT_NORMAL in the fourth.
	/// </summary>
	private static int	SHOT_NORMAL		= 0;		/* 通常ショット  */
	private static int	SHOT_BAZOOKA	= 1;		/* バズーカ      */
	private static int	SHOT_RIFLE		= 2;		/* ライフル      */
	private static int	SHOT_MAX		= 3;

	// character[Slash_Type_1st〜Jam_Type_3rd][cp_Charge・Race・Slalom などの１２番]
	// AI ランダム用
	public static AISETTING[][][][] AiSetting = new[] {
		new[] {
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new AISETTING[0][],				// charaNone
			new[] { 				// charaOthers Mxx
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
		},
		new[] {
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_3,SHOT_NORMAL ),
				}
			},
			new AISETTING[0][],				// charaNone
			new[] { 				// charaOthers Mxx
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_RIFLE ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_RIFLE ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
		},
		new[] {
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new AISETTING[0][],				// charaNone
			new[] { 				// charaOthers Mxx
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_2,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALPINE,BDLVL_2,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALLROUND,BDLVL_2,SHOT_NORMAL ),
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_BAZOOKA ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
				}
			},
		},
		new[] {
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new[] {
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
			new AISETTING[0][],				// charaNone
			new[] { 				// charaOthers Mxx
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				},
				new[] {
					new AISETTING( BOARD_ALPINE,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_ALLROUND,BDLVL_1,SHOT_NORMAL ),
					new AISETTING( BOARD_FREESTYLE,BDLVL_1,SHOT_NORMAL ),
				}
			},
		},
	};

	// グランプリに入る特定ランクのキャラ
	public static AISETTING getAiSetting( int a, int b, int c, int d ) {
		// Indexes the four levels of AiSetting directly and returns a copy of the struct, so
		// changing the result leaves the table alone. Nothing is range-checked: an index outside
		// any level throws IndexOutOfRangeException. The next-to-last entry of each outer group is
		// empty, so with b pointing at it every c throws; innermost rows hold three settings, so d
		// runs 0 to 2. In the fourth outer group every row is the same ALPINE, ALLROUND, FREESTYLE
		// trio at BDLVL_1 with SHOT_NORMAL.
		return AiSetting[a][b][c][d];
	}

	// AIのランダム設定
	public static int[][][] _ai_rand_table = new int[][][] {
		new[] {
			new[] { 3, 2, 1, 1, 1, 1 },
			new[] { 7, 6, 5, 5, 1, 1 },
			new[] { 11, 10, 9, 1, 1, 1 },
			new[] { 14, 13, 12, 1, 1, 1 },
		},
		new[] {
			new[] { 4, 3, 2, 2, 2, 1 },
			new[] { 8, 7, 6, 6, 2, 1 },
			new[] { 12, 11, 10, 2, 2, 1 },
			new[] { 16, 15, 14, 2, 2, 1 },
		},
		new[] {
			new[] { 4, 4, 3, 3, 2, 1 },
			new[] { 8, 8, 7, 7, 2, 2 },
			new[] { 12, 12, 11, 11, 3, 2 },
			new[] { 16, 16, 15, 15, 3, 2 },
		},
		new[] {
			new[] { 4, 4, 4, 4, 3, 2 },
			new[] { 8, 8, 8, 8, 7, 6 },
			new[] { 12, 12, 12, 12, 11, 10 },
			new[] { 16, 16, 16, 16, 15, 14 },
		}
	};

	// 前提条件等
	public static int	GAME_EX				= 0;				/** エキシビジョン */
	/// <summary>
	/// GAME_EX (0), GAME_SL (1) and GAME_BB (2) equal the numbers of GameMode.RACE, SLALOM and
	/// BOSS_BATTLE, but these are plain ints, so comparing with the enum needs a cast; GAME_TM (3)
	/// has no GameMode counterpart.
	/// </summary>
	public static int	GAME_SL				= 1;				/** スラローム */
	public static int	GAME_BB				= 2;				/** ボスバトル */
	public static int	GAME_TM				= 3;				/** ポイントマッチ */
	/// <summary>
	/// No stage row uses GAME_FINISH; it comes only from getWTStageData once the stage index passes
	/// the end of a row.
	/// </summary>
	public static int	GAME_FINISH			= 4;				/* 終了 */

	/// <summary>
	/// Stage rows pair RULE_RANK with GAME_EX and RULE_POINT with GAME_SL, GAME_BB and GAME_TM,
	/// without exception.
	/// </summary>
	public static int	RULE_RANK			= 0;				/**< 順位による判定 */
	public static int	RULE_POINT			= 1;				/**< 得点による判定 */

	/// <summary>
	/// 15, 9 and 8 match the length of each row in WtStage_GradeA, WtStage_GradeB and
	/// WtStage_GradeC. getWTStageData reads the real Length instead, so if a row changes length
	/// these counts have to be changed by hand to stay in step.
	/// </summary>
	public static int		CNT_GRADE_A			= 15;				/* ゲーム回数 */
	public static int		CNT_GRADE_B			= 9;				/* ゲーム回数 */
	public static int		CNT_GRADE_C			= 8;				/* ゲーム回数 */

	/// <summary>
	/// Instance field, so it needs a component instance; index 0 is grade A and 2 grade C, matching
	/// the outer order of WtStage. Each instance gets its own new array built from the CNT_GRADE
	/// values at construction.
	/// </summary>
	public int[]	WtStageMax = new int[] { CNT_GRADE_A, CNT_GRADE_B, CNT_GRADE_C };

	/// <summary>
	/// One stage of a grand-prix row; all seven fields are ints.
	/// </summary>
	public struct WTSTAGE {
		/// <summary>
		/// A GAME_* value.
		/// </summary>
		public int	game;			//
		/// <summary>
		/// A MAP_* value, or -1 in the record returned past the end of a row.
		/// </summary>
		public int	map;
		/// <summary>
		/// item and shot are 0 or 1 throughout the tables; every GAME_SL row has item 0 and shot 0.
		/// </summary>
		public int	item;			// アイテムタイプ
		public int	shot;			// ショットタイプ
		/// <summary>
		/// 3 in every GAME_EX row and 1 in every other row.
		/// </summary>
		public int	lap;			// ラップ回数
		public int	rule;			// Rank or Point
		/// <summary>
		/// 1 to 3 in RULE_RANK rows and 2500 to 8000 in RULE_POINT rows. Along any row the
		/// RULE_RANK values never rise from one stage to the next, and the final stage of every row
		/// is GAME_EX with cond 1.
		/// </summary>
		public int	cond;			//
		/// <summary>
		/// Seven int parameters in field order, so a value placed in the wrong slot compiles
		/// unnoticed.
		/// </summary>
		public WTSTAGE( int game, int map, int item, int shot, int lap, int rule, int cond ) {
	        this.game = game;
	        this.map = map;
	        this.item = item;
	        this.shot = shot;
	        this.lap = lap;
	        this.rule = rule;
	        this.cond = cond;
		}
	};

	/// <summary>
	/// Ten map codes, 0 to 9, with MAP_MAX 10, private to this class. In the stage tables MAP_CH
	/// appears only in GAME_TM stages and every GAME_TM stage is on MAP_CH.
	/// </summary>
	private static int	MAP_JP				= 0;
	private static int	MAP_SF				= 1;
	private static int	MAP_FR				= 2;
	private static int	MAP_NY				= 3;
	private static int	MAP_DE				= 4;
	private static int	MAP_HK				= 5;
	private static int	MAP_UK				= 6;
	private static int	MAP_CA				= 7;
	private static int	MAP_IT				= 8;
	private static int	MAP_CH				= 9;
	/// <summary>
	/// WtStage_GradeA below holds two rows of fifteen stages; the rows share their game, item,
	/// shot, lap, rule and cond sequence and differ only in maps. Its BB stages need 3500, its SL
	/// stages 6000 or 8000 and its TM stage 8000.
	/// </summary>
	private static int	MAP_MAX				= 10;

	// グランプリモード
	public static WTSTAGE[][] WtStage_GradeA = new[] {
		new[] {
			new WTSTAGE(GAME_EX, MAP_JP, 1, 0, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_EX, MAP_SF, 1, 1, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_BB, MAP_FR, 1, 1, 1, RULE_POINT, 3500),
			new WTSTAGE(GAME_EX, MAP_NY, 1, 0, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_SL, MAP_HK, 0, 0, 1, RULE_POINT, 6000),
			new WTSTAGE(GAME_EX, MAP_FR, 0, 0, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_TM, MAP_CH, 1, 1, 1, RULE_POINT, 8000),
			new WTSTAGE(GAME_SL, MAP_DE, 0, 0, 1, RULE_POINT, 6000),
			new WTSTAGE(GAME_EX, MAP_HK, 1, 1, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_BB, MAP_JP, 1, 1, 1, RULE_POINT, 3500),
			new WTSTAGE(GAME_SL, MAP_CA, 0, 0, 1, RULE_POINT, 8000),
			new WTSTAGE(GAME_BB, MAP_NY, 1, 1, 1, RULE_POINT, 3500),
			new WTSTAGE(GAME_EX, MAP_UK, 0, 1, 3, RULE_RANK, 1),
			new WTSTAGE(GAME_EX, MAP_DE, 1, 0, 3, RULE_RANK, 1),
			new WTSTAGE(GAME_EX, MAP_CA, 1, 1, 3, RULE_RANK, 1),
		},
		new[] {
			new WTSTAGE(GAME_EX, MAP_SF, 1, 0, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_EX, MAP_FR, 1, 1, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_BB, MAP_JP, 1, 1, 1, RULE_POINT, 3500),
			new WTSTAGE(GAME_EX, MAP_UK, 1, 0, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_SL, MAP_HK, 0, 0, 1, RULE_POINT, 6000),
			new WTSTAGE(GAME_EX, MAP_JP, 0, 0, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_TM, MAP_CH, 1, 1, 1, RULE_POINT, 8000),
			new WTSTAGE(GAME_SL, MAP_DE, 0, 0, 1, RULE_POINT, 6000),
			new WTSTAGE(GAME_EX, MAP_NY, 1, 1, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_BB, MAP_FR, 1, 1, 1, RULE_POINT, 3500),
			new WTSTAGE(GAME_SL, MAP_CA, 0, 0, 1, RULE_POINT, 8000),
			new WTSTAGE(GAME_BB, MAP_NY, 1, 1, 1, RULE_POINT, 3500),
			new WTSTAGE(GAME_EX, MAP_DE, 0, 1, 3, RULE_RANK, 1),
			new WTSTAGE(GAME_EX, MAP_HK, 1, 0, 3, RULE_RANK, 1),
			new WTSTAGE(GAME_EX, MAP_CA, 1, 1, 3, RULE_RANK, 1),
		},
	};
	/// <summary>
	/// Two rows of nine stages with no GAME_SL; BB stages need 2500 and the TM stage 5000. As in
	/// grade A, the two rows differ only in maps.
	/// </summary>
	public static WTSTAGE[][] WtStage_GradeB = new[] {
		new[] {
			new WTSTAGE(GAME_EX, MAP_FR, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_BB, MAP_JP, 1, 1, 1, RULE_POINT, 2500),
			new WTSTAGE(GAME_EX, MAP_UK, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_EX, MAP_SF, 0, 1, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_EX, MAP_HK, 1, 0, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_BB, MAP_FR, 1, 1, 1, RULE_POINT, 2500),
			new WTSTAGE(GAME_TM, MAP_CH, 1, 1, 1, RULE_POINT, 5000),
			new WTSTAGE(GAME_EX, MAP_NY, 0, 1, 3, RULE_RANK, 1),
			new WTSTAGE(GAME_EX, MAP_DE, 1, 1, 3, RULE_RANK, 1),
		},
		new[] {
			new WTSTAGE(GAME_EX, MAP_SF, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_BB, MAP_JP, 1, 1, 1, RULE_POINT, 2500),
			new WTSTAGE(GAME_EX, MAP_HK, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_EX, MAP_JP, 0, 1, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_EX, MAP_NY, 1, 0, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_BB, MAP_FR, 1, 1, 1, RULE_POINT, 2500),
			new WTSTAGE(GAME_TM, MAP_CH, 1, 1, 1, RULE_POINT, 5000),
			new WTSTAGE(GAME_EX, MAP_UK, 0, 1, 3, RULE_RANK, 1),
			new WTSTAGE(GAME_EX, MAP_DE, 1, 1, 3, RULE_RANK, 1),
		},
	};
	/// <summary>
	/// Two rows of eight stages with no GAME_BB; they differ only at stage 0 (MAP_JP against
	/// MAP_FR) and stage 3 (MAP_SF against MAP_JP).
	/// </summary>
	public static WTSTAGE[][] WtStage_GradeC = new[] {
		new[] {
			new WTSTAGE(GAME_EX, MAP_JP, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_EX, MAP_NY, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_SL, MAP_HK, 0, 0, 1, RULE_POINT, 3000),
			new WTSTAGE(GAME_EX, MAP_SF, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_TM, MAP_CH, 1, 1, 1, RULE_POINT, 3500),
			new WTSTAGE(GAME_EX, MAP_HK, 1, 1, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_SL, MAP_DE, 0, 0, 1, RULE_POINT, 3000),
			new WTSTAGE(GAME_EX, MAP_UK, 1, 1, 3, RULE_RANK, 1),
		},
		new[] {
			new WTSTAGE(GAME_EX, MAP_FR, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_EX, MAP_NY, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_SL, MAP_HK, 0, 0, 1, RULE_POINT, 3000),
			new WTSTAGE(GAME_EX, MAP_JP, 1, 1, 3, RULE_RANK, 3),
			new WTSTAGE(GAME_TM, MAP_CH, 1, 1, 1, RULE_POINT, 3500),
			new WTSTAGE(GAME_EX, MAP_HK, 1, 1, 3, RULE_RANK, 2),
			new WTSTAGE(GAME_SL, MAP_DE, 0, 0, 1, RULE_POINT, 3000),
			new WTSTAGE(GAME_EX, MAP_UK, 1, 1, 3, RULE_RANK, 1),
		},
	};
	/// <summary>
	/// Grade index first: 0 is A, 1 B, 2 C. It holds the references read when the type is set up,
	/// so it must follow the three grade arrays, and replacing WtStage_GradeB later would not reach
	/// this table.
	/// </summary>
	public static WTSTAGE[][][] WtStage = new[] {
		WtStage_GradeA,
		WtStage_GradeB,
		WtStage_GradeC,
	};

	/// <summary>
	/// Unity calls Awake once per component instance; the body is empty, and the static tables do
	/// not depend on it, being built on first use of the type whether or not any instance exists.
	/// </summary>
	void Awake() {
	}

	// @param a グレード
	// @param b キャラ
	public static WTSTAGE getWTStageData( int a, int b, int c ) {
		// Only c is checked, against the length of the chosen row. With a = 1 and b = 0, c = 8
		// returns the MAP_DE stage and c = 9 equals the length, so the finish record comes back. A
		// negative c passes the test and then throws IndexOutOfRangeException, as does an a
		// outside 0 to 2 or a b outside 0 to 1.
		if ( c < WtStage[a][b].Length ) {
			// Returns a copy of the struct, so the caller cannot change the table through it.
			return WtStage[a][b][c];
		}
		// A new record each call, with GAME_FINISH and -1 in every other field; a -1 map or lap
		// used as an index would throw, so the game field has to be checked first.
		return new WTSTAGE( GAME_FINISH, -1, -1, -1, -1, -1, -1 );			// 終了のみ有効
	}

	// キャラクター
	public enum CharNames {
		/// <summary>
		/// Values 0 to 5 are distinct; the last four names share two values.
		/// </summary>
		CHR_SLASH               =	0, // スラッシュ
		CHR_BRAD                =	1, // ブラッド
		CHR_NANCY               =	2, // ネンシー
		CHR_JAM                 =	3, // ジャム
		CHR_KOYUKI              =	4, // コユキ
		CHR_TOMMY               =	5, // トミー
		/// <summary>
		/// CHR_MXX and CHR_JFROST are both 6, so a value of 6 cannot tell them apart, ToString on
		/// it returns one of the two names with no guarantee which, and a switch cannot list both
		/// as cases.
		/// </summary>
		CHR_MXX                 =	6, // ミクス
		CHR_JFROST              =	6, // ジャック・フロスト
		/// <summary>
		/// CHR_MAX and CHR_RAND are both 7. A loop with i &lt; (int)CHR_MAX visits 0 to 6, seven
		/// values, where 6 stands for both CHR_MXX and CHR_JFROST.
		/// </summary>
		CHR_MAX                 =	7, // キャラクター数
		CHR_RAND                =	7,
	};

	// 難易度与え方
	public enum PlayerPersonality { PLAYER_PERSONALITY_SPEED = 0, PLAYER_PERSONALITY_ALLROUND, PLAYER_PERSONALITY_TRIC, PLAYER_PERSONALITY_VIOLENTLY, PLAYER_PERSONALITY_MAX };

	// ゲームモード
	public enum GameMode          { RACE = 0, SLALOM = 1, BOSS_BATTLE = 2  };

	// グランプリモードスタンス
	public enum Stance            { STANCE_REGULAR = 0, STANCE_GOOFY};

	// グランプリモードスライド
	public enum Slide             { SLIDE_NORMAL = 0, SLIDE_SIT, SLIDE_MAX};

	// ゲーム状態
	public enum Status            { STAY, STAND, WALK, RUN, TURN, WALK_TURN, RUN_TURN, ETC,
		/// <summary>
		/// Aliases share numbers with the first eight members: REST is 0, TURNWALK 5, TURNRUN 6 and
		/// MOVE 7.
		/// </summary>
		REST = STAY, TURNWALK = WALK_TURN, TURNRUN = RUN_TURN, MOVE = ETC,					// PlayerControl
		/// <summary>
		/// Every name on this line is 7, the value of ETC, so status == Status.GOAL is also true
		/// for DEAD, UP and the rest; they cannot be told apart by value.
		/// </summary>
		UP = ETC, SKATE = ETC, STADIUM = ETC, STATMAIN_RUNSTAR = ETC, DEAD = ETC, GOAL = ETC};	// riding (set by setStatus2): AIPlayer, ShotCtrl, Item*, GameDefine
	/// <summary>
	/// Members without an explicit value count up from 0, so DASH is 0, LANDING 3, GOAL 35 and
	/// SPECIAL_TRIC 55. Inserting or removing a member shifts every later number, every alias below
	/// and the PH_FLY group, which starts at SPECIAL_TRIC + 1; any int stored under an earlier
	/// numbering would then name a different state.
	/// </summary>
	public enum Status2 {
		DASH,						// ダッシュ					( no saved gauge・・・,)
		SLIDE,						// 滑降モード				( no saved gauge)
		SIT_SLIDE,					// スライトモード			( no saved gauge)
		LANDING,					// 着地硬直					(refresh Charge)
		TOE_EDGE,					// トーエッジ				( refresh Charge)
		HEEL_EDGE,					// ヒールエッジ				( refresh Charge)
		RAIL_SLIDE,					// レールを滑るモード		( no saved gauge)
		ESHOCK,						// 感電						(refresh Charge)
		ESHOCK_SLIDE,				// 感電モード				( no saved gauge)
		FREEZE,						// 凍結						( no saved gauge)
		FREEZE_SLIDE,				// 凍結モード				( no saved gauge)
		CONFUSION,					// 混乱						(refresh Charge)
		PRESS,						// プレス					( no saved gauge)
		PRESS_SLIDE,				// ぺしゃんこ〜ずモード		( refresh Charge)
		WALL_HIT,					// ぶつかった				(refresh Charge)
		WALL_HIT_SLIDE,				// 壁にぶつかるモード		( no saved gauge)
		DAMAGE_FRONT,				//	ダメージ（前）			(refresh Charge)
		DAMAGE_BACK,				//	ダメージ（後ろ）		(refresh Charge)
		DAMAGE_FRONT2,				//	連続ダメージ（前）		(refresh Charge)
		DAMAGE_BACK2,				//	連続ダメージ（後ろ）		(refresh Charge)
		ROTATE_RIGHT,				//	右回転					( no saved gauge)
		ROTATE_LEFT,				//	左回転					( no saved gauge)
		ROLL_FRONT,					//	前回転					( no saved gauge)
		ROLL_BACK,					//	後ろ回転				( no saved gauge)
		ROLL_FRONT_SLIDE,			//	着地後の前回転			(refresh Charge)
		ROLL_BACK_SLIDE,			//	着地後の後ろ回転		(refresh Charge)
		DOWN_SLIDE,					//	転倒（前）				(refresh Charge)
		UP_SLIDE,					//	転倒（後ろ）			(refresh Charge)
		DOWN_SLIDE_SLIDE,			//	着地後の転倒１			(refresh Charge)
		UP_SLIDE_SLIDE,				//	着地後の転倒２			(refresh Charge)
		SLEEP_SLIDE,				//	居眠						(refresh Charge)
		SLEEP,						//	居眠り					( no saved gauge)
		BLOW_OFF_LANDING,			//	吹っ飛びの着地			(refresh Charge)
		FBLOW_OFF_LANDING,			//	前吹っ飛びの着地		(refresh Charge)
		START,						//	スタート					(refresh Charge)
		/// <summary>
		/// 35; FALL_STOP below is the same number.
		/// </summary>
		GOAL,						//	ゴール					( no saved gauge)
		COMMENDATION,				//	褒める					(refresh Charge)
		AROUND,						//	罠							( no saved gauge)
		COMEBACK,					//	戻る						( no saved gauge)
		BLOW_OFF_RISE,				//	吹っ飛んでいる上昇中		( no saved gauge)
		BLOW_OFF_PEAK,				//	吹っ飛んでいる中			( no saved gauge)
		BLOW_OFF_FALL,				//	吹っ飛んでいる下降中		( no saved gauge)
		FBLOW_OFF_RISE,				//	前吹っ飛んでいる上昇中	( no saved gauge)
		FBLOW_OFF_PEAK,				//	前吹っ飛んでいる中		( no saved gauge)
		FBLOW_OFF_FALL,				//	前吹っ飛んでいる下降中	( no saved gauge)
		DAMAGE_FALL,				//	敵ダメージの下降中			( no saved gauge)
		SIT_JUMP,					//	無気力ジャンプ          ( no saved gauge)
		JUMP,						//	ジャンプ					( no saved gauge)
		FALL,						//	下降						( no saved gauge)
		ROTATE_TRIC,				//	回転トリック				( no saved gauge)
		GLOVE_TRIC1,				//	グローブトリック１		( no saved gauge)
		GLOVE_TRIC2,				//	グローブトリック２		( no saved gauge)
		GLOVE_TRIC3,				//	グローブトリック３		( no saved gauge)
		GLOVE_TRIC4,				//	グローブトリック４		( no saved gauge)
		UNIQUE_TRIC,				//	ユニークトリック			( no saved gauge)
		/// <summary>
		/// 55, the last rider state; PH_FLY is built from it.
		/// </summary>
		SPECIAL_TRIC,				//	スペシャルトリック		( no saved gauge)
		// PlayerControl's names, one for each state above (its JUMP is SIT_JUMP)
		MOVE_DASH = DASH, MOVE = SLIDE, MOVE_EDGE_BACK_L = TOE_EDGE, MOVE_EDGE_BACK_R = HEEL_EDGE, JUMP_RAIL_SLIDE = RAIL_SLIDE,
		/// <summary>
		/// Each alias takes the number of the state it names, so MOVE_ESHOCK equals ESHOCK at 7;
		/// aliases add no new values.
		/// </summary>
		MOVE_ESHOCK = ESHOCK, MOVE_ESHOCK_SLIDE = ESHOCK_SLIDE, MOVE_FREEZE = FREEZE, MOVE_FREEZE_SLIDE = FREEZE_SLIDE, MOVE_CONFUSION = CONFUSION,
		MOVE_PRESS = PRESS, MOVE_PRESS_LOOP = PRESS_SLIDE, MOVE_WALL_HIT = WALL_HIT, MOVE_WALL_HIT_SLIDE = WALL_HIT_SLIDE,
		DMG_FRONT_BACK_L = DAMAGE_FRONT, DMG_FRONT_BACK_R = DAMAGE_BACK, MOVE_TOKKAN_SLIDE_R = DAMAGE_FRONT2, MOVE_TOKKAN_SLIDE_L = DAMAGE_BACK2,
		/// <summary>
		/// MOVE_CRASH_SLIDE_L is 20, ROTATE_RIGHT, and MOVE_CRASH_SLIDE_R is 21, ROTATE_LEFT; go by
		/// these values, not by the letters in the names.
		/// </summary>
		MOVE_CRASH_SLIDE_L = ROTATE_RIGHT, MOVE_CRASH_SLIDE_R = ROTATE_LEFT, MOVE_ROLL_R = ROLL_FRONT, MOVE_ROLL_L = ROLL_BACK,
		MOVE_ROLL_SLIDE_R = ROLL_FRONT_SLIDE, MOVE_ROLL_SLIDE_L = ROLL_BACK_SLIDE, MOVE_DOWN_UP_R = DOWN_SLIDE, MOVE_DOWN_UP_L = UP_SLIDE,
		MOVE_DOWN_UP_SLIDE_R = DOWN_SLIDE_SLIDE, MOVE_DOWN_UP_SLIDE_L = UP_SLIDE_SLIDE, MOVE_SLEEP_SLIDE = SLEEP_SLIDE, MOVE_SLEEP = SLEEP,
		JUMP_BLOW_LANDING = BLOW_OFF_LANDING, JUMP_FBLOW_LANDING = FBLOW_OFF_LANDING, JUMP_BLOW_RISE = BLOW_OFF_RISE, JUMP_BLOW_PEAK = BLOW_OFF_PEAK,
		JUMP_BLOW_FALLING = BLOW_OFF_FALL, JUMP_FBLOW_RISE = FBLOW_OFF_RISE, JUMP_FBLOW_PEAK = FBLOW_OFF_PEAK, JUMP_FBLOW_FALLING = FBLOW_OFF_FALL,
		/// <summary>
		/// JUMP_RISING is JUMP (47) and JUMP_FALLING is FALL (48); the four glove aliases map to
		/// GLOVE_TRIC1 to GLOVE_TRIC4, 50 to 53.
		/// </summary>
		JUMP_RISING = JUMP, JUMP_FALLING = FALL, JUMP_ROTATE = ROTATE_TRIC, GLOVE_LEFT = GLOVE_TRIC1, GLOVE_RIGHT = GLOVE_TRIC2,
		GLOVE_SWITCH_UP = GLOVE_TRIC3, GLOVE_SWITCH_DOWN = GLOVE_TRIC4, JUMP_UNIQUE_TRICK = UNIQUE_TRIC, JUMP_SPECIAL_TRICK = SPECIAL_TRIC,
		/// <summary>
		/// NORMAL, NEUTRAL and STAT2_MAIN_RUN all equal SLIDE (1), as does MOVE above; DAMAGE and
		/// MUTEKI both equal DAMAGE_FALL (45).
		/// </summary>
		NORMAL = SLIDE, FALL_STOP = GOAL, DAMAGE = DAMAGE_FALL, AROUND_OUT = AROUND,			// GameDefine
		/// <summary>
		/// JET_NEUTRAL equals SIT_JUMP (46), not JUMP (47); CHANGE_ACT equals CONFUSION (11).
		/// </summary>
		NEUTRAL = SLIDE, JET_NEUTRAL = SIT_JUMP, CHANGE_ACT = CONFUSION,						// AIPlayer
		/// <summary>
		/// KONRAN equals CONFUSION (11), like CHANGE_ACT; EXESHOCK is 7 and KOORI 9.
		/// </summary>
		EXESHOCK = ESHOCK, KOORI = FREEZE, KONRAN = CONFUSION, MUTEKI = DAMAGE_FALL,			// ShotCtrl (victim states)
		/// <summary>
		/// DOWN_F equals DOWN_SLIDE (26) and DOWN_B equals UP_SLIDE (27); DARI_NANAME_F and
		/// DARI_NANAME_B equal DAMAGE_FRONT (16) and DAMAGE_BACK (17), as do DMG_FRONT_BACK_L and
		/// DMG_FRONT_BACK_R.
		/// </summary>
		DOWN_F = DOWN_SLIDE, DOWN_B = UP_SLIDE, DARI_NANAME_F = DAMAGE_FRONT, DARI_NANAME_B = DAMAGE_BACK,
		/// <summary>
		/// GOAL_1 is START (34) and GOAL_5 is COMEBACK (38).
		/// </summary>
		GOAL_1 = START, GOAL_5 = COMEBACK,												// ItemFog, ItemInvisible
		/// <summary>
		/// STAT2_PLAYER_OTA equals WALL_HIT (14).
		/// </summary>
		STAT2_MAIN_RUN = SLIDE, STAT2_PLAYER_OTA = WALL_HIT,								// family_course4 ItemTurbo, ItemWall
		/// <summary>
		/// PH_FLY is 56 and the following names count on without gaps: MIZUGI_GET 57, REFLECT 58.
		/// </summary>
		PH_FLY = SPECIAL_TRIC + 1, MIZUGI_GET, REFLECT,									// ShotCtrl/ShotHit effect tags, never a rider state
		/// <summary>
		/// OUYOU 59, HALF_ROLLING 60, riderGoofy 61.
		/// </summary>
		OUYOU, HALF_ROLLING, riderGoofy,												// ShotCtrl, AIPlayer, PlayerMotion tests, never a rider state
	};

	// 足の属性
	public enum FootAttrib {
		/// <summary>
		/// Implicit numbering from 0: ETC is 8, ACCELERATION 9, GOAL 10, OB 11, RAIL 14, NONE 18
		/// and FOOT_ATTRIB_MAX 19, the count of the members before it.
		/// </summary>
		SNOW = 0,					// 通常雪面
		SNOW_NEW,					// 通常雪面（パウダー）
		ICE,						// 通常氷面
		TARU,						// 荒れた雪面
		METAL,						// 金属班
		JUMP,						// ジャンプ台
		JUMP2,						// ジャンプ台（180度ジャンプ）
		JUMP3,						// ジャンプ台（ビックジャンプ）
		ETC,						// 未分類地面
		ACCELERATION,				// 加速地面
		GOAL,						// ゴール
		OB,							// OB
		TAKI,						// 滝
		HERI,						// ヘリ演出
		RAIL,						// レール
		/// <summary>
		/// 15, also reached as OFFRAIL.
		/// </summary>
		OFFRL,						// ロテーション(オフライン用：直線レール上にあるロテーション床)
		EXTEND_A,					// 予備A
		EXTEND_B,					// 予備B
		NONE,						// 指定なし
		FOOT_ATTRIB_MAX,			// 指定数
		/// <summary>
		/// Aliases: NEW 1, ROTATE 3, OFFRAIL 15, AXEL 9.
		/// </summary>
		NEW = SNOW_NEW, ROTATE = TARU, OFFRAIL = OFFRL, AXEL = ACCELERATION,	// PlayerControl
		/// <summary>
		/// OBSTACLE equals GOAL (10).
		/// </summary>
		OBSTACLE = GOAL,														// GameDefine (slalom/boss finish)
		/// <summary>
		/// OTHER equals ETC (8) and OUT_OF_COURSE equals OB (11).
		/// </summary>
		OTHER = ETC, OUT_OF_COURSE = OB,										// AIPlayer
		/// <summary>
		/// CLOUD is FOOT_ATTRIB_MAX + 1 = 20 and the rest count on to FA_drift at 28, so a loop
		/// bounded by FOOT_ATTRIB_MAX never reaches them.
		/// </summary>
		CLOUD = FOOT_ATTRIB_MAX + 1, MISSPASSING, JUMP_L, JUMP_R, JUMP_S_L, JUMP_S_R, FA_jump, FA_brake, FA_drift,	// ShotCtrl, AIPlayer, AIRoute tests, never a floor
	};

	// 壁の属性
	public enum WallAttrib {
		/// <summary>
		/// NORMAL 0 through SNOW 6, with WALL_ATTRIB_MAX 7 as the count.
		/// </summary>
		NORMAL = 0,					// 通常
		ROCK,						// 岩
		ROTATE,						// ロテーション
		HIT,						// 突き抜けないが、敵がぶつかる
		REFLECT,					// はねかえる、アイテム＆ロケットももちろんはねかえる
		JUMP,						// ジャンプ台等 突き当りが壁でもジャンプできる
		SNOW,						// 雪の壁
		WALL_ATTRIB_MAX,
		/// <summary>
		/// NORM, ROT and REF are 0, 2 and 4.
		/// </summary>
		NORM = NORMAL, ROT = ROTATE, REF = REFLECT,	// PlayerControl
		/// <summary>
		/// 8, one past WALL_ATTRIB_MAX, so it lies outside a loop bounded by that count.
		/// </summary>
		FLOOR = WALL_ATTRIB_MAX + 1,					// PlayerControl: floor mesh met as a wall
	};

	// ショット
	public enum ShotID {
		/// <summary>
		/// The eight character shot ids run 2000 to 2007; subtracting CHR_SHOT_LIGHTNINGBOLT gives
		/// 0 to 7.
		/// </summary>
		CHR_SHOT_LIGHTNINGBOLT	= 2000,	// 雷玉   100003  3999
		CHR_SHOT_FIREBALL		= 2001,	// 炎玉   100006  3999
		CHR_SHOT_ICENEEDLE		= 2002,	// 氷柱        3000
		CHR_SHOT_SHOCKWAVE		= 2003,	// 衝撃波      3000
		CHR_SHOT_SYURIKEN		= 2004,	// 手裏剣      3500
		CHR_SHOT_MISSILE		= 2005,	// ミサイル    3000
		CHR_SHOT_PENGIES		= 2006,	// 雪だるま    3000
		CHR_SHOT_SNOWBALL		= 2007,	// 雪玉        3000
		/// <summary>
		/// A count of the eight ids 2000 to 2007, not an id itself; (int)id - 2000 &lt;
		/// CHR_SHOT_MAX holds for exactly those eight.
		/// </summary>
		CHR_SHOT_MAX			= 8,
		/// <summary>
		/// 2900 lies outside 2000 to 2007, so (int)CHR_SHOT_MISSILE_HIT - 2000 = 900 is not below
		/// CHR_SHOT_MAX.
		/// </summary>
		CHR_SHOT_MISSILE_HIT	= 2900,	// ミサイル(命中時の爆発) 900
	};
}

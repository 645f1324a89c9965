/*
 * Acts as a computer driver for a racer: it never moves the racer directly, it only writes button
 * bits into the shared PAD object that PlayerControl reads. init caches the GameDefine found on
 * the "level" object, this racer's control number and its pad, then picks a row of tuning data.
 * exec must be called each frame after init: it clears pad.now and samples footing and status. It
 * then runs the trick, item, shot and dodge routines, and slide steers toward the next point of a
 * route read from AIRouteDataClass. Passing a point may pick a new data row and a new route. A 0.3
 * second tick limits item and shot decisions and rank refreshes.
 */
using UnityEngine;

/// <summary>
/// Unity adds a PlayerControl when this component is added, so init can always fetch one.
/// </summary>
[RequireComponent(typeof(PlayerControl))]
[System.Serializable]
public	class	AIPlayer : MonoBehaviour
{
	//--------------------------
	//	AIポジション定義
	//--------------------------
	public int AIPosition_NORMAL		= 0x00;			// 普通
	/// <summary>
	/// These values are single bits tested with &amp; against AIPosition.type, so one route point
	/// can carry several flags at once. They are public, so values serialized in the Inspector
	/// override these initializers.
	/// </summary>
	public int AIPosition_JUMP			= 0x01;			// ジャンプ促し
	public int AIPosition_JUMP_S		= 0x02;			// ジャンプ促し小
	public int AIPosition_JUMP_NO_Y		= 0x04;			// ジャンプ促しY座標無視
	public int AIPosition_NO_JUMP		= 0x08;			// ジャンプ禁止
	/// <summary>
	/// slide moves past a GOAL point only within 20 units of it, and only if the point after it is
	/// not TERM.
	/// </summary>
	public int AIPosition_GOAL			= 0x010;		// ゴール地点
	public int AIPosition_ROUTE			= 0x020;		// ルート判定地点
	public int AIPosition_TRIC			= 0x040;		// トリック促し
	/// <summary>
	/// TERM ends a route's point list: every scan in change_route and ResetPosition stops on it,
	/// and slide never steers toward it.
	/// </summary>
	public int AIPosition_TERM			= 0x080;		// 終了地点

	//--------------------------
	//	定数定義
	//--------------------------
	private PlayerControl	player;						// プレイヤー本体
	/// <summary>
	/// Set from Time.deltaTime at the start of exec, before any routine that reads it in the same
	/// call.
	/// </summary>
	private float 		ELAPSED_TIME;					// 経過時間
	
	//--------------------------
	//	パラメータ
	//--------------------------
	public int 		ai_number;						// プレイヤーナンバー
	/// <summary>
	/// Row in _ai_data_table, set by change_ai from a table that counts from 1.
	/// </summary>
	public int 		ai_data_no;						// AIデータテーブルの行
	/// <summary>
	/// Index of the route point being steered to. slide adds one as points are passed; change_route
	/// and ResetPosition rescan it from 0.
	/// </summary>
	public int 		next_position;					// ルートの次の行
	public int 		route_no;						// 現在のルートNO
	/// <summary>
	/// Selects the outer table in change_ai and multiplies the special-trick modulus; AILVL_S and
	/// AILVL_A never change route.
	/// </summary>
	public int 		power;							// パワー레벨
	public int 		personality;					// 性格
	/// <summary>
	/// -1 means no trick sequence is chosen; tric picks one on the first airborne frame.
	/// </summary>
	public int 		tric_type;						// トリック選択タイプ
	public int 		tric_no;						// トリック選択タイプ列
	/// <summary>
	/// Step inside the chosen sequence; 3 means the sequence is over or none was picked.
	/// </summary>
	public int 		tric_data;						// トリックデータ列
	/// <summary>
	/// Refreshed only on AI ticks, so comparing it with GAME.cp_rankp shows a rank change since the
	/// last tick. A lower value is a better place; 0 never shoots and 3 triggers the rank_4th
	/// rules.
	/// </summary>
	public int 		rank;							// 現在の順位
	/// <summary>
	/// 0 means no confused direction has been chosen yet.
	/// </summary>
	public int 		confusion_pad;					// 操作パッド記憶
	public int 		fog_pad;						// 操作パッド記憶
	/// <summary>
	/// Seconds the current trick step has been held. After a step it goes to -0.12 so the next step
	/// starts with its upper pad bits released.
	/// </summary>
	public float 	tric_time;						// トリック経過時間
	/// <summary>
	/// Held at 0 while rolling in the air, so use_shot can wait _time seconds after a roll.
	/// </summary>
	public float 	roll_after_time;				// 回った後の経過時間
	/// <summary>
	/// Held at 0 while landing. A 0 seen with status2 no longer LANDING therefore means the
	/// previous frame was the landing.
	/// </summary>
	public float 	landing_after_time;				// アイテム取得後の経過時間

	/// <summary>
	/// Indexed by player number, 0 to 3. It stays 0 until the first AI tick after that player's
	/// item becomes usable, so a 0 on a usable item marks one just gained.
	/// </summary>
	public float[]	item_time;						// アイテム所持経過時間
	public bool 	flanding;						// 着地フラグ
	/// <summary>
	/// Rolled each time a route point is passed; slide presses jump on a JUMP point only while it
	/// is set.
	/// </summary>
	public bool 	fbig_jump		= false;			// BigJumpフラグ
	/// <summary>
	/// The shot-avoid strategy rolled once per lock-on; H and A time its climb and sideways phases.
	/// </summary>
	public bool 	favoid_shot		= false;			// ショット回避フラグ
	public float 	favoid_shotH	= 0;				// ショット回避上昇
	public float 	favoid_shotA	= 0;				// ショット回避水平
	/// <summary>
	/// While set and locked on, jump is pressed on every frame.
	/// </summary>
	public bool 	fdodge_shot		= false;			// 回避行動
	public bool 	ftouch_tric		= false;			// タッチトリック
	/// <summary>
	/// Set once the dodge strategy has been rolled for the current lock-on; cleared when the
	/// lock-on ends.
	/// </summary>
	public bool 	fshot_stratset	= false;			// ショットフラグ

	public int 		_field_no;						// フィールドNO

		/// <summary>
		/// Shared with the game's input handling. exec zeroes now each frame; routines OR bits into
		/// it, and tric assigns it outright.
		/// </summary>
		PAD		pad;								// パッド
		GameObject	gameLevel;
		GameDefine	GAME;

	
	//--------------------------
	//	パッドテーブル
	//--------------------------
	public int[]	_pad_table;						// パッドテーブル

	//--------------------------
	//	回復パッドテーブル
	//--------------------------
	public int[]	_recover_param;					//回復パラメータ

	//--------------------------
	//	しきい値パラメータ
	//--------------------------
	public float[]	_y_param;						//しきい値


	//--------------------------
	//	フットアトリビュート
	//--------------------------
	private PlayerDataClass.FootAttrib 	foot_attb;				//足元のアトリビュート
 
	public PlayerDataClass.Status 	status;						// ステータス
	public PlayerDataClass.Status2 	status2;					// ステータス2

	/// <summary>
	/// Index into the per-player GAME arrays and the bit tested in GameDefine.userBit.
	/// </summary>
	public int 	_control_no;

	public PlayerDataClass.AIData	_ai_data;					// AIデータ
	public PlayerDataClass.AIShot	_ai_shot;					// AIショット
	/// <summary>
	/// Accumulates frame time; when it passes 0.3 s one AI tick fires and it restarts at 0,
	/// dropping the excess.
	/// </summary>
	private float 		frameT;								// フレームタイマー
	/// <summary>
	/// With the CHAR_NEAR shot flag, no shot is fired when the nearest racer is farther than this.
	/// </summary>
	private float 		_near =	2000;						// 衝突距離
	/// <summary>
	/// The near-probability shot roll applies only when the nearest racer is at least this far
	/// away.
	/// </summary>
	private float 		_near2 = 100;						// 衝突距離
	private float 		_time =	5;							// 回った後のショット禁止時間


	//--------------------------
	//	初期化
	//--------------------------
	public virtual void Awake()
	{
		// init and slide index these tables, so Awake must have run before either of them.
		_pad_table	= new int[3];
		_pad_table [0]	= PlayerDataClass.PAD_RIGHT;					// パッドテーブル
		_pad_table [1]	= PlayerDataClass.PAD_LEFT;					// パッドテーブル
		_pad_table [2]	= 0x00;					// パッドテーブル

		_recover_param	= new int[8];		// 回復パラメータ
		_recover_param[0]	= 1;
		_recover_param[1]	= 2;
		_recover_param[2]	= 0;
		_recover_param[3]	= 0;
		_recover_param[4]	= 1;
		_recover_param[5]	= 2;
		_recover_param[6]	= 0;
		_recover_param[7]	= 2;

		_y_param		= new float[8];		// しきい値

		_y_param[0] = 0.62f;				// ミサト
		_y_param[1] = 0.72f;				// 春日部
		_y_param[2] = 0.62f;				// キャロル
		_y_param[3] = 0.67f;				// シオン
		_y_param[4] = 0.67f;				// らきすた
		_y_param[5] = 0.6f;					// ルナ
		_y_param[6] = 0.12f;				// サクヤ
		_y_param[7] = 0.67f;				// ゴルゴーン
	}
	
	//--------------------------
	//	AI初期化
	//--------------------------
	public virtual void init(int _power, int _personality)
	{
		int i;
		i = 0;

		// Everything exec uses is resolved here; exec called before init would find GAME, player
		// and pad unset.
		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		player		= GetComponent("PlayerControl") as PlayerControl;
		
		item_time	= new float[]{0, 0, 0, 0};	// アイテム所持経過時間
		
		power		= _power;
		personality	= _personality;
		ai_data_no	= 0;
		next_position	= 0;
		route_no	= 0;
		
		tric_type	= -1;
		tric_no		= -1;
		tric_data	= -1;
		tric_time	= 0;
		roll_after_time		= 0;
		landing_after_time	= 0;
		
		//PlayerControlクラスから
		_control_no		= player.getControlNo();
		// Seeds rank so the first tick's change checks compare against the real starting place.
		rank			= GAME.cp_rankp[_control_no];
		flanding		= true;
		fbig_jump		= false;
		favoid_shot		= false;
		favoid_shotH	= favoid_shotA = 0;
		fdodge_shot		= false;
		fshot_stratset	= false;
		ftouch_tric		= false;
		confusion_pad	= 0x00;
		fog_pad			= 0x00;
		
		for(i = 0; i < 4; i ++)item_time[i] = 0;

		pad			= GAME.PadUser[_control_no];

		_field_no	= GAME.getFieldNo();
		_ai_shot	= PlayerDataClass._shot_data[_ai_data.shot_type];
		frameT		= 0;

		// Reads GAME.cp_ranklvl[_control_no], so it must follow the _control_no lookup; it sets
		// both _ai_data and _ai_shot.
		change_ai();
	}

	//--------------------------
	//	AI実行
	//--------------------------
	public virtual void exec()
	{
		ELAPSED_TIME = Time.deltaTime;

		int i, rnd;
		i = 0;
		// One draw is shared by every routine this frame, each testing it with its own modulus.
		// Table values used as divisors must be nonzero.
		rnd = Random.Range(0, 2000000000);


		foot_attb	= player.getFootAttb();
		status		= player.getcstatus();
		status2		= player.getcstatus2();


		bool	_Flag_AIframe = false;

		frameT+=ELAPSED_TIME;
		if(frameT >0.3f)
		{
			_Flag_AIframe = true;

			frameT = 0;
		}
		//---------------------------
		//	パッドコントロール初期化
		//---------------------------
		pad.now = 0x00;

		// Off course, this returns with pad.now still zero, so the racer gets no input and no
		// timers advance.
		if(foot_attb == PlayerDataClass.FootAttrib.OTHER || foot_attb == PlayerDataClass.FootAttrib.OUT_OF_COURSE){	// 無効判定

			return;
		}
		//---------------------------
		//	挙動制御
		//---------------------------
		if((GameDefine.userBit & (1 << (_control_no & 31))) == 0 || (GAME.mode == GameDefine.MODE_DEMO))
		{
			// These run only for racers not flagged in userBit, or in demo mode. Order matters:
			// touch_tric sets ftouch_tric before tric reads it. tric's plain assignment of pad.now
			// drops the jump bit jump_course set, but the later routines OR their bits on top of
			// it.
			touch_dash(rnd);	// タッチダッシュ
			jump_course(rnd);	// ジャンプ台使用

			touch_tric(rnd);	// タッチトリック
			tric(rnd);			//	STRAIGHT以外のトリック
			if(_Flag_AIframe)
			{
				use_item(rnd);		// アイテム使用
				use_shot(rnd);		// ショット使用
			}
			avoid_shot(rnd);	// ショット回避
		}
		// Runs for every racer, so route tracking stays current even for racers controlled by a
		// person; slide returns before steering them.
		slide(rnd);							// コースに這わせる

		//ローリング後ブースト時間
		if((status2 >= PlayerDataClass.Status2.ROTATE_RIGHT) && (status2 <= PlayerDataClass.Status2.ROTATE_LEFT) && (status == PlayerDataClass.Status.UP))
		{
			roll_after_time = 0;
		}else
		{
			roll_after_time +=	ELAPSED_TIME;
		}
		
		//着地後ブースト時間
		if((status2 == PlayerDataClass.Status2.LANDING) && (status == PlayerDataClass.Status.UP))
		{
			landing_after_time = 0;
		}else
		{
			landing_after_time +=	ELAPSED_TIME;
		}

		//アイテム所持経過時間
		for(i = 0; i < 4; i++)
		{
			// i is a player index here, matching the four item_time entries.
			if(GAME.ItemUsable(i))
			{
				if(_Flag_AIframe || item_time[i] > 0) item_time[i] += ELAPSED_TIME;
			}else
			{
				item_time[i] =0;;
			}
		}

		if(_Flag_AIframe) rank = GAME.cp_rankp[_control_no];

	}

	//--------------------------
	//	タッチダッシュ
	//--------------------------
	public virtual void touch_dash(int _rand)
	{	
		// Example: touch_dash 10 gives rand % 30 == 0, about one chance in 30 per frame, while
		// neutral, moving and at 0.3 or more action scale.
		if((status2 == PlayerDataClass.Status2.NEUTRAL) && (status == PlayerDataClass.Status.UP))
		{
			if(foot_attb != PlayerDataClass.FootAttrib.MISSPASSING && foot_attb != PlayerDataClass.FootAttrib.OTHER
				&& foot_attb != PlayerDataClass.FootAttrib.OUT_OF_COURSE && player.getActScale() >= 0.3f)
			{
				if((_rand % (_ai_data.touch_dash*3)) ==  0)
				{
					player.setDashCount(5);
				}
			}
		}
	}

	//--------------------------
	//	ジャンプ台命令
	//--------------------------
	public virtual void jump_course(int _rand)
	{
		// In trick match the roll is 1 in jump_course per frame whenever dist_chr is under 7000;
		// otherwise it is 1 in jump_course*30, and only in the neutral state.
		if(GAME.mode == GameDefine.MODE_TRICKMATCH)
		{
			if(GAME.dist_chr[_control_no] < 7000){
				if((_rand % (_ai_data.jump_course)) ==  0)
				{
					pad.now = pad.now | GameDefine.PAD_B;
				}
			}
		}else if((status2 == PlayerDataClass.Status2.NEUTRAL) && (status == PlayerDataClass.Status.UP))
		{
			if((_rand % (_ai_data.jump_course*30)) ==  0)
			{
				pad.now = pad.now | GameDefine.PAD_B;
			}
		}
	}

	//--------------------------
	//	タッチトリック
	//--------------------------
	public virtual void touch_tric(int _rand)
	{

		//	タッチトリック
		if(!favoid_shot && (status2 >= PlayerDataClass.Status2.JET_NEUTRAL) && (status == PlayerDataClass.Status.UP)){

			if(GAME.IsTTouch(_control_no)){
				if(GAME.cp_ttouch[_control_no] != GameDefine.CP_TTOUCH_T_DASH){
					// A gauge of 5000 to 9999 tries the unique touch trick, when items are on. A
					// unique_tric of 0 means always try.
					if(GAME.cp_gauge[_control_no] >= 5000 && GAME.cp_gauge[_control_no] < 10000){
						if(GAME.rule_item){
							if(_ai_data.unique_tric == 0 || (_rand % (_ai_data.unique_tric*2)) == 0){
								if(GAME.TTouchForce(_control_no)) ftouch_tric = true;
							}
						}
					}else if(GAME.cp_gauge[_control_no] >= 10000){
						// At 10000 or more it tries the special trick. Trick match, a power of 0
						// or less, or a special_tric of 0 skip the roll, which also keeps the
						// modulus away from zero.
						if(GAME.mode == GameDefine.MODE_TRICKMATCH
							|| power <= 0 || _ai_data.special_tric == 0 || (_rand % (_ai_data.special_tric*power)) == 0){
							if(GAME.TTouchForce(_control_no)) ftouch_tric = true;
						}
					

					}
				}

			}
		}else{
			// Leaving the air or dodging a shot clears the flag, so tric may run again.
			ftouch_tric = false;
		}
	}

	//--------------------------
	//	ソフトトリック
	//--------------------------
	public virtual void tric(int _rand)
	{
		int	i;
		i = 0;
		float tmp = 0;
		float line = 100f;

		
		if(ftouch_tric) return; //タッチトリック
		
		if(!favoid_shot && (status2 >= PlayerDataClass.Status2.JET_NEUTRAL) && (status == PlayerDataClass.Status.UP))	//上空トリック
		{

			// Height of the racer above the course under its feet.
			tmp = player.getPos().y - player.getFootPos();
			//トリック選択
			if(tric_type < 0)
			{
				// High jumps and jump ramps use the first trick type, others the second.
				if(tmp > 200 || foot_attb == PlayerDataClass.FootAttrib.JUMP_R || foot_attb == PlayerDataClass.FootAttrib.JUMP_L)
				{
					tric_type = _ai_data.tric_type[0];
				}else
				{
					tric_type = _ai_data.tric_type[1];
				}
				//選択
	
				PlayerDataClass.AITricTable _table;
				_table = PlayerDataClass._ai_tric_table[tric_type][0];
				tric_no = 0;
				i = 0;
				// Walks cumulative percentages until rand % 100 falls under the total. Example:
				// entries 30, 50, then a negative end entry: a draw of 65 fails at 30 and passes
				// at 80, so tric_no is 1. A draw of 90 reaches the end entry and sets tric_data to
				// 3, meaning no trick.
				for(;;)
				{
					// 終端 
					if(_table.probability < 0)
					{
						tric_data = 3;
						break;
					}
					i = i + _table.probability;
					if((_rand % 100) < i)
					{
						tric_data = 0;
						tric_time = 0;
						break;
					}
					tric_no = tric_no + 1;
					_table = PlayerDataClass._ai_tric_table[tric_type][tric_no];
				}
				flanding = true;

			}else
			{

				// ブロック、着地後にトリックキャンセルされる問題修正
				if(GAME.mode == GameDefine.MODE_TRICKMATCH) line = 50;
				// Steps play only above 100 units, or 50 in trick match, or while flanding is
				// false.
				if(tmp > line || !flanding)
				{
					if(tric_data < 3)
					{
						PlayerDataClass.AITricTable _table;
						_table = PlayerDataClass._ai_tric_table[tric_type][tric_no];
						i = _table.tric[tric_data];
						// A negative step entry ends the sequence early.
						if(i < 0) tric_data = 3;
						else
						{
							PlayerDataClass.AITric _tric;
							_tric = PlayerDataClass._tric_data[i];
							if(tric_time >= 0){
								i = _tric.pad;
							}else{//キーを離すため
								i = _tric.pad & (~0xF0)
									;
							}

							pad.now	= i;	

							tric_time = tric_time + ELAPSED_TIME;
							// Example: a step time of 0.3 holds that pad for about 0.3 s. The next
							// step then runs 0.12 s with bits 0xF0 masked off before its full pad
							// is sent.
							if(tric_time >= _tric.time)
							{
								tric_time = -0.12f;
								tric_data = tric_data + 1;
							}
						}
					}
				}
			}

		}else
		{
			// Resetting here makes the next time in the air choose a new sequence.
			tric_type = -1;
		}
	}

	//--------------------------
	//	アイテム使用
	//--------------------------
	public virtual void use_item(int _rand)
	{
		float 	DIST_SHOT	= 500;		// 衝突距離
		float 	DIST_IR		= 100;		// 衝突距離

		int _a	= 0;
		int _m	= 0;
		int i;
		i = 0;
		// A percentage draw, independent of _rand: 0 to 99, or 100 when Random.value is exactly 1.
		int _r = (int)Mathf.Floor(Random.value * 100);

		int _item_no;
		Vector3	t;
		float th;
		t = new Vector3();
		th = 0f;
		PlayerDataClass.AIItem	_data    = PlayerDataClass._item_data[_ai_data.item_type];

		if(!GAME.ItemUsable(_control_no)) return;

		// _m becomes 1 if any other racer has just gained a usable item.
		for(i = 0; i < GameDefine.PLAYER_COUNT; i ++){
			if(i != _control_no){
				_m	|=	((item_time[i] == 0) && GAME.ItemUsable(i)) 
					? 1 : 0;
			}
		}

		_item_no	= GAME.cp_item[_control_no];		// アイテムNO

		//ターボ
		if(_item_no == GameDefine.ITEM_TURBO)
		{
			// Each rule below only ORs a reason into _a; any single one presses X once on this
			// tick.
			if(!player.getFlag_power_up()){
			PlayerDataClass.AIItemTurbo 	_turbo   = _data.turbo;
				if(item_time[_control_no] == 0)
				{
					// get_item fires only on the tick the item arrives, when item_time is still 0.
					_a |= (_r < _turbo.get_item) ? 0x01 : 0;
				}
				if(player.getSpeed().magnitude <= 150)
				{			
					_a |= ((_rand % (_turbo.speed*30)) == 0) ? 1 : 0;
				}
				// Counts as near the goal when foot position minus GAME.dist_end is under 100.
				if((player.getFootPos() - GAME.dist_end) < 100)
				{			
					_a |= ((_rand % (_turbo.goal*30)) == 0) ? 1 : 0;
				}

				// Fires when this tick's rank is 3 but the previous tick's was not.
				if((rank != 3) && (GAME.cp_rankp[_control_no] == 3))
				{			
					_a |= (_r < _turbo.rank_4th) ? 0x01 : 0;
				}
			
				// Positive when the racer moved to a better place since the last tick.
				if(rank - GAME.cp_rankp[_control_no] > 0)
				{
					_a |= (_r < _turbo.rank_up) ? 0x01 : 0;
				}
				// Fires only on the frame just after a landing ends.
				if(status2 != PlayerDataClass.Status2.LANDING && landing_after_time == 0)
				{			
					_a |= (_r < _turbo.jump) ? 0x01 : 0;			
				}
			}			
		}
		else if(_item_no == GameDefine.ITEM_NITRO)	// ニトロ
		{
		PlayerDataClass.AIItemNitro 	_nitro   = _data.nitro;
		
			if((player.getFlag_power_up() || player.getFlag_nitro()) == false){

				if(item_time[_control_no] == 0)
				{
					_a |= (_r < _nitro.get_item) ? 0x01 : 0;
				}
				if(player.getSpeed().magnitude >= 150){
					_a |= ((_rand % (_nitro.speed*30)) == 0) ? 1 : 0;
				}

				if((player.getFootPos() - GAME.dist_end) < 100){
					_a |= ((_rand % (_nitro.goal*30)) == 0) ? 1 : 0;
				}
				if((rank != 3) && (GAME.cp_rankp[_control_no] == 3))
				{
					_a |= (_r < _nitro.rank_4th) ? 0x01 : 0;
				}
				if(player.getFlag_shot_target()){
					_a |= ((_rand % (_nitro.shot_near*3)) == 0) ? 1 : 0;
				}
				if(status2 != PlayerDataClass.Status2.LANDING && landing_after_time == 0)
				{
					_a |= (_r < _nitro.jump) ? 0x01 : 0;
				}

			}

		}
		else if(_item_no == GameDefine.ITEM_INVISIBLE)	// インビジブル
		{
		PlayerDataClass.AIItemInvisible 	_invisible   = _data.invisible;
			
			// Checked even during power up, unlike the other invisible rules.
			if(player.getFlag_shot_target()){
				_a |= ((_rand % (_invisible.shot_near*3)) == 0) ? 1 : 0;
			}
			if(player.getFlag_power_up() == false){
				if(item_time[_control_no] == 0)
				{
					_a |= (_r < _invisible.get_item) ? 0x01 : 0;
				}

				if((player.getFootPos() - GAME.dist_end) < 100){
					_a |= ((_rand % (_invisible.goal*30)) == 0) ? 1 : 0;
				}
				if(rank - GAME.cp_rankp[_control_no] > 0){
					_a |= (_r < _invisible.rank_up) ? 0x01 : 0;
				}
				// Places 0 and 1 fire when another racer has just picked up an item.
				if((GAME.cp_rankp[_control_no] <= 1) && _m != 0){
					_a |= (_r <  _invisible.rank_1st_2nd) ? 0x01 : 0;
				}
			}

		}
		else if((_item_no == GameDefine.ITEM_MINE)	 || (_item_no == GameDefine.ITEM_WALL))	// 地雷 障壁
		{
		PlayerDataClass.AIItemMineWall 	_mine_wall   = _data.mine_wall;

			if(item_time[_control_no] == 0)
			{
				_a |= (_r < _mine_wall.get_item) ? 0x01 : 0;
			}
			// Fires when the action scale is at 0.95 or below.
			if(player.getActScale() <= 0.95f)
			{
				_a |= ((_rand % (_mine_wall.speed*30)) == 0) ? 1 : 0;
			}

			if((player.getFootPos() - GAME.dist_end) < 100){
				_a |= ((_rand % (_mine_wall.goal*30)) == 0) ? 1 : 0;
			}
			if(status2 != PlayerDataClass.Status2.LANDING && landing_after_time == 0)
			{
				_a |= (_r < _mine_wall.jump) ? 0x01 : 0;
			}
		}
		else	// その他
		{
		PlayerDataClass.AIItemEtc 	_etc   = _data.etc;
			if(item_time[_control_no] == 0)
			{
				_a |= (_r < _etc.get_item) ? 0x01 : 0;
			}
		}
		if(_a > 0){
			pad.now = pad.now | GameDefine.PAD_X;
		}
	}

	//--------------------------
	//	ショット使用
	//--------------------------
	public virtual void use_shot(int _rand)
	{
		int i;
		float near = 0;

		if(player.getShotCount() == 0) return;		//ショットがない
		// The racer in place 0 never shoots.
		if(GAME.cp_rankp[_control_no] == 0) return;		//１位
		if((_ai_shot.flag & PlayerDataClass.AIShot_ROLL_AFTER) != 0){	//回った直後は打たない
			if(roll_after_time < _time){
				return;		//回った直後は打たない
			}
		}
		if(GAME.mode == GameDefine.MODE_TRICKMATCH) return;
		near = GAME.getnear_player_distance(_control_no);
		if(near > _near && (_ai_shot.flag & PlayerDataClass.AIShot_CHAR_NEAR) != 0){
			return;//近くにいない
		}
		// Example: probability_near 2 gives 1 in 60 per tick. When the near roll fails, or the
		// rival is closer than _near2, the plain probability roll gets its own chance.
		if((_rand % (_ai_shot.probability_near*30)) == 0 && near >= _near2){
			pad.now	=	pad.now | GameDefine.PAD_A;
		}
		else if((_rand % (_ai_shot.probability*30)) == 0){
			pad.now	=	pad.now | GameDefine.PAD_A;
		}

	}
	
	//--------------------------
	//	ショット回避
	//--------------------------
	public virtual void avoid_shot(int _rand)
	{
		if(player.getFlag_shot_target())		//ロックオンされている
		{
			// The strategy stays fixed for the lock-on and is rolled only in the neutral state.
			if(fshot_stratset){
				if(fdodge_shot){	//回避行動
					pad.now	=	pad.now | GameDefine.PAD_B;
				}
				else if(favoid_shot){
					//上昇して回避
					if((status2 >= PlayerDataClass.Status2.JET_NEUTRAL) && (status == PlayerDataClass.Status.UP))	//上空トリック可能
					{
						// The climb cycle holds right for 0.5 s, or while isAirDist(20) is true.
						// It then holds jump for up to 1 s, and zeroing favoid_shotA restarts the
						// cycle.
						if(player.isAirDist(20) || favoid_shotA < 0.5){
							pad.now	=	pad.now | GameDefine.PAD_RIGHT;	//狙われたい
							favoid_shotA+=ELAPSED_TIME;
						}else if(favoid_shotH < 1){
							favoid_shotH+=ELAPSED_TIME;
							pad.now	=	pad.now | GameDefine.PAD_B;	//狙われてもあまり痛くない
							favoid_shotA = 0;
						}else favoid_shotH = 0;
					}
				}
			}else{
				if((status2 == PlayerDataClass.Status2.NEUTRAL) && (status == PlayerDataClass.Status.UP))	//上空トリック
				{
					if((_rand % (_ai_data.avoid_shot)) == 0)
					{
						// 1 in avoid_shot makes the racer both dodge and climb; otherwise there is
						// an even chance of climbing only.
						favoid_shot = fdodge_shot = true;
					}else favoid_shot = (_rand % 2) == 0;
					fshot_stratset = true;
				}
			}
		}else{
			// favoid_shotA is left as is; the climb phase clears it.
			favoid_shot		= false;
			fdodge_shot		= false;
			fshot_stratset	= false;
			favoid_shotH	= 0;
		}
	}

	//--------------------------
	//	地雷回避
	//--------------------------
	public virtual void avoid_mine(int _rand)
	{
		float _near	= 50;		// 衝突距離

		if((status2 == PlayerDataClass.Status2.NEUTRAL) && (status == PlayerDataClass.Status.UP))	//上空トリック
		{
			if(_rand % (_ai_data.avoid_mine*3) == 0)
			{
			}
		}
	}

	//--------------------------
	//	コースに這わせる
	//--------------------------
	public virtual void slide(int _rand)
	{

		AIPlayer	ci = this;
		AIRouteDataClass.AIPosition	pos = new AIRouteDataClass.AIPosition();
	
		Vector3	v1, v2, v3;			// 計算用ベクトル
		v1 = new Vector3();
		v2 = new Vector3();

		float			_nx;				// 法線ベクトル（X座標）
	
		float			_tmp;				// 高さ判定の取得
		float			_len;				// 計算用ベクトルの長さ
	
	
		// The route point being steered to this frame.
		pos = AIRouteDataClass.GetRoutePosition(_field_no, route_no,  next_position);
	
		// 終了地点
		if((pos.type & AIPosition_TERM) != 0)
		{
			// While misdirected, the target steps back one point from the end marker.
			if(foot_attb == PlayerDataClass.FootAttrib.MISSPASSING) next_position = next_position - 1;
		}
		else
		{
			v1.x	= GAME.PivotCourseX(pos.x);
			v1.y = pos.y;
			v1.z = pos.z;
			v3		= v1 - player.getPos();
			// Negative when the point lies below the racer's feet, which is how a point counts as
			// passed.
			_tmp	= v1.y - player.getFootPos();
			_len	= v3.magnitude;
	
			//----------------------------
			//	トリック促し
			//----------------------------
			if((pos.type & AIPosition_TRIC) != 0){
				// A trick point passes once below the feet and within 50 units.
				if(_tmp < 0 && _len < 50)
				{
					next_position = next_position + 1;
					pos = AIRouteDataClass.GetRoutePosition(_field_no, route_no,  next_position);
					// Example: jump_big 30 gives a 30% big jump, and a JUMP_S flag on the new
					// point forces it.
					fbig_jump = ((_rand % 100) < _ai_data.jump_big || (pos.type & this.AIPosition_JUMP_S) != 0);
						change_ai();
					change_route(_rand);
					return;
				}
			//----------------------------
			//	ジャンプ台
			//----------------------------
			}else if((pos.type & AIPosition_JUMP) != 0){
				// A jump point passes when under 50 units of height difference, at least 1 unit
				// away, and on a ramp or 3 units or more off level. The racer must also be rising,
				// or the point must ignore Y.
				if(_tmp < 50 && _len >= 1 && (_tmp >= 3
											|| _tmp <= -3
											|| foot_attb == PlayerDataClass.FootAttrib.JUMP_L
											|| foot_attb == PlayerDataClass.FootAttrib.JUMP_R
											|| foot_attb == PlayerDataClass.FootAttrib.JUMP_S_R
											|| foot_attb == PlayerDataClass.FootAttrib.JUMP_S_L)
											&& (player.getActDir().y > 0 || (pos.type & AIPosition_JUMP_NO_Y) != 0)){
	
					next_position = next_position + 1;
					pos = AIRouteDataClass.GetRoutePosition(_field_no, route_no,  next_position);
					fbig_jump = ((_rand % 100) < _ai_data.jump_big || (pos.type & this.AIPosition_JUMP_S) != 0);
					change_ai();
					change_route(_rand);
					return;
				}
			//----------------------------
			//	ゴール定義
			//----------------------------
			}else if((pos.type & AIPosition_GOAL) != 0){
				if(_len < 20)
				{
					AIRouteDataClass.AIPosition _th;
					_th = AIRouteDataClass.GetRoutePosition(_field_no, route_no,  next_position + 1);
					if((_th.type & AIPosition_TERM) == 0){
						next_position = next_position + 1;
						// A goal advance changes the data row but neither rolls a big jump nor
						// changes route.
						change_ai();
						return;
					}
				}
			}else if(_tmp < 0 && _len < 50)
			{
				next_position = next_position + 1;
				pos = AIRouteDataClass.GetRoutePosition(_field_no, route_no,  next_position);
				fbig_jump = ((_rand % 100) < _ai_data.jump_big || (pos.type & this.AIPosition_JUMP_S) != 0);
				change_ai();
				change_route(_rand);
				return;
			}
			//----------------------------
			//	コントロール無し
			//----------------------------
			if((GameDefine.userBit & (1 << (_control_no & 31))) != 0 && GAME.mode != GameDefine.MODE_DEMO) return;

			int param = _recover_param [player.getCharId() % 8];

			if((foot_attb == PlayerDataClass.FootAttrib.MISSPASSING) && (status == PlayerDataClass.Status.UP)){	// 無効判定

				// 迷わされ
				if(param == 0){
					if(confusion_pad == 0x00)
					{
						confusion_pad	= _pad_table[_rand % 3];
					}else
					{
						// The chosen pad is kept and redrawn only when GameDefine.timer is a
						// multiple of 60.
						confusion_pad	= (GameDefine.timer % 60 != 0) ? confusion_pad : _pad_table[_rand % 3];
					}
				// 回復する
				}else if(param == 1){
					if(confusion_pad == 0x00)
					{
						confusion_pad	= _pad_table[_rand % 2];

					}else
					{
						confusion_pad	= (GameDefine.timer % 60 != 0) ? confusion_pad : _pad_table[_rand % 2];
					}
				}

				pad.now	=	pad.now | this.confusion_pad;

			}

			//----------------------
			// ローリング中
			//----------------------
			if((status2 > PlayerDataClass.Status2.RAIL_SLIDE) && (status == PlayerDataClass.Status.UP)){
				return;
			}
			//----------------------
			// パッドコントロール
			//----------------------
			//direction取得（２次元）
			v2 = v3;
			v2.y = 0;
			v2.Normalize();
		
			v3 = player.getActDir();
			v3.y = 0;
			v3.Normalize();
		
			// Cosine between the wanted and the actual horizontal direction: 0.99 is about 8
			// degrees, under which no turn is pressed.
			_tmp = ci.VEC_DotProduct(v2, v3);
			if(status == PlayerDataClass.Status.UP)
			{
				if(foot_attb != PlayerDataClass.FootAttrib.MISSPASSING	// 無効判定
					|| _tmp < 0.99f)
				{
					if(_tmp < 0.99f)
					{
						v3 = player.getDir();
						
						// Turns the target direction into the racer's facing frame: x is the
						// sideways part, z the forward part. A negative x presses right.
						_nx = v2.x * -v3.z + v2.z * v3.x;		// 法線
						v2.z  = v2.x * v3.x + v2.z * v3.z;		// 法線（Z座標）
						v2.x  = _nx;							// 
						// GameDefine.timer & 0x40 alternates blocks of 64 ticks. Param 2 here maps
						// the sign the other way round from the default branch below, and param 0
						// presses nothing.
						if(status2 == PlayerDataClass.Status2.CHANGE_ACT && (GameDefine.timer & 0x40) != 0){
							if(param == 2){
								if(v2.x < 0)
								{
									pad.now	= pad.now | PlayerDataClass.PAD_LEFT;
								}else
								{
									pad.now	= pad.now | PlayerDataClass.PAD_RIGHT;
								}
							}
							else if(param == 1){
								pad.now	= pad.now | confusion_pad;
								confusion_pad = (GameDefine.timer % 60 != 0) ? confusion_pad : _pad_table[_rand % 2]; 
							}
							
						}else if(player.getFlagFog() == true && (GameDefine.timer & 0x20) != 0){
							if(param == 0)	// 迷わされ
							{
								// Under fog, param 0 redraws every 30 ticks, param 1 every 60, and
								// others press nothing.
								fog_pad = (GameDefine.timer % 30 != 0) ? fog_pad : _pad_table[_rand % 3]; 
							}else if(param == 1)	// 回復する
							{
								fog_pad = (GameDefine.timer % 60 != 0) ? fog_pad : _pad_table[_rand % 3];
							}else{
								fog_pad = 0x00;
							}
							pad.now	= pad.now | fog_pad;
						}else{
							if(v2.x < 0)
							{
								pad.now	= pad.now | PlayerDataClass.PAD_RIGHT;
							}else
							{
								pad.now	= pad.now | PlayerDataClass.PAD_LEFT;
							}
						}
						v1.x = v2.x;
						v3.x = player.getPadDir(2).x;
						// Example: with a 0.62 threshold, a sideways part of 0.7 presses Y. Y is
						// also pressed when the pad's x lags the wanted turn by at most 0.5.
						if(Mathf.Abs(v2.x) > _y_param[player.getCharId() % 8]
						|| Mathf.Abs(v1.x) - Mathf.Abs(v3.x) <= 0.5f)
						{
							if(status2 != PlayerDataClass.Status2.CHANGE_ACT && !player.getFlagFog())pad.now	= pad.now | PlayerDataClass.PAD_Y;	// 左右入力	
						}
					}
					if((pos.type & AIPosition_JUMP) != 0)
					{
						// _tmp still holds the cosine here, so a big jump waits until within about
						// 26 degrees; half rolling always jumps.
						if((fbig_jump && _tmp > 0.9f) || status2 == PlayerDataClass.Status2.HALF_ROLLING){	// ジャンプする時
							pad.now	=	pad.now | PlayerDataClass.PAD_B;	// ジャンプ入力
						}
					}
					
					if(player.getActScale() < 0.4f) fbig_jump = false;
				}

			}else{
				// Not in the air: steer only beyond about 37 degrees, with the default mapping and
				// no Y.
				if(_tmp < 0.8f)
				{
					v3 = player.getDir();
					
					_nx = v2.x * -v3.z + v2.z * v3.x;		// 法線
					v2.z  = v2.x * v3.x + v2.z * v3.z;		// 法線（Z座標）
					v2.x  = _nx;
					
					if(v2.x < 0)
					{
						pad.now	= pad.now | PlayerDataClass.PAD_RIGHT;
					}else
					{
						pad.now	= pad.now | PlayerDataClass.PAD_LEFT;
					}
				}
			}
		}
	}


//	共通処理
	public virtual void change_ai()
	{
	int 	_rank	= GAME.cp_ranklvl[_control_no];
	
		// The table holds row numbers from 1. Example: an entry of 5 selects data row 4.
		ai_data_no	=	PlayerDataClass._ai_rand_table[power][personality][_rank]-1;
	
		_ai_data = PlayerDataClass._ai_data_table[ai_data_no];
		_ai_shot = PlayerDataClass._shot_data[_ai_data.shot_type];
	}

	//--------------------------
	//	ルート変更
	//--------------------------
	public virtual void change_route(int _rand)
	{
	AIRouteDataClass.AIPosition pos = AIRouteDataClass.GetRoutePosition(_field_no, route_no,  next_position);
	int 	i, _raito;
		
		// Only acts when the point just reached carries the ROUTE flag.
		if((pos.type & AIPosition_ROUTE) == 0) return;
		
		if(_field_no != GameDefine.MAP_CH)
		{
			if(power == GameDefine.AILVL_S || power == GameDefine.AILVL_A) return;

			// Adds route[3], route[2] and so on until rand % 100 falls under the total. Example:
			// route[3] 10 and route[2] 20 with a draw of 25 pick route 2. The four entries must
			// total over 99 for the walk to stop.
			i		= 3;
			_raito	= 0;
			for(;;)
			{
				_raito = _raito + _ai_data.route[i];
				if((_rand % 100) < _raito)
				{
					break;
				}
				i = i - 1;
			}
		}else
		{
			//2こ
			i		= 2;
			_raito	= 0;
			for(;;)
			{
				_raito += (i == 0) ? 100 : (int)Mathf.Floor(100.0f/3);
				
				if((_rand % 100) < _raito)
				{
					break;
				}
				i = i - 1;
			}
		}

		route_no = i;
		i		= 0;

		// The target becomes the first point on the new route below the racer's feet, or the TERM
		// point.
		for(;;)
		{
			pos = AIRouteDataClass.GetRoutePosition(_field_no, route_no, i);
			if((pos.type & AIPosition_TERM) != 0)
			{
				break;
			}
			
			if(pos.y < player.getFootPos())
			{
				break;
			}
			
			i	= i + 1;
		}
		next_position	= i;
	}

	//リセット
	public virtual void ResetPosition()
	{
	AIRouteDataClass.AIPosition pos = new AIRouteDataClass.AIPosition();
	int	i;
		i = 0;
		for(;;)
		{
			pos = AIRouteDataClass.GetRoutePosition(_field_no, route_no,  i);
			if((pos.type & AIPosition_TERM) != 0)
			{
				break;
			}
			
			if(pos.y < player.getFootPos())
			{
				break;
			}
			i	= i + 1;
		}
		next_position	= i;
	}

	//----------------------------
	//	Next_position 設定
	//----------------------------
	public	virtual void setNextPosition(int _pos){ next_position = _pos; }

	//----------------------------
	//	Next_position 取得
	//----------------------------
	public virtual int getNextPosition() {return next_position; }

	//	内積を求める
	private float VEC_DotProduct( Vector3 v, Vector3 w)
	{
		// On the normalized horizontal vectors slide passes in, this is the cosine of the angle
		// between them.
		return (v.x * w.x + v.y * w.y + v.z * w.z);
	}

	//--------------------------
	//	実行処理
	//--------------------------
	public virtual void Main()
	{
	}
}

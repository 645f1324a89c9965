using UnityEngine;

[System.Serializable]
public class AIBoss : MonoBehaviour {
	public BossCtrl boss;
	public PlayerControl player;

	public float wall_time;
	public float div_position;
	public int wall_count;
	public int next_position;
	private int frmct;
    private float ELAPSED_TIME;

	private int _field_no;
	private GameDefine GAME;
	private GameObject gameLevel;
	private Transform bTf;
	public AIRouteDataClass.AIPosition _ai_pos;

	// ---------------------------------------------------------------
	// 旋法実行部.
	public virtual void init(PlayerControl ply){

		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		bTf = transform;
		_field_no = GAME.getFieldNo();

		boss = GetComponent("BossCtrl") as BossCtrl;
		player = ply;

		// ブロック数取得.
		int n = 0;
		// Counts route points up to the first one whose type has bit 128 set, which marks the
		// route's end; if none is found in the first 100, n stays 100. div_position is then 10000
		// split evenly over that count, e.g. 40 points give 250.
		for(n=0; n < 100; n++){
			_ai_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, n);
			if((_ai_pos.type&128) != 0){
				break;
			}
		}
		div_position = 10000.0f / (float)n;
		next_position = 0;
		wall_time = 0;
		wall_count = 0;
		frmct = 0;
	}

	// 位置を取得.
	public virtual Vector3 getPrevPos(){
		Vector3 pos = Vector3.zero;
		// At the first route point there is no previous point, so the zero vector is returned.
		if(next_position > 0){
			_ai_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, next_position-1);
			pos.x = GAME.PivotCourseX(_ai_pos.x);
			pos.y = _ai_pos.y;
			pos.z = _ai_pos.z;
		}
		return(pos);
	}

	// 位置を取得.
	public virtual Vector3 getNextPos(){
		Vector3 pos = Vector3.zero;
		_ai_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, next_position);
		// A point with type bit 1 set is passed over, and the point after it is returned.
		if((_ai_pos.type&1) != 0)
			_ai_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, next_position+1);

		pos.x = GAME.PivotCourseX(_ai_pos.x);
		pos.y = _ai_pos.y;
		pos.z = _ai_pos.z;
		return(pos);
	}

	// 方向を取得.
	public virtual Vector3 getNextDir(){
		Vector3 dir = Vector3.zero;

		_ai_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, next_position);
		// The angle ay is used in radians to build a flat unit direction in the XZ plane.
		dir.x = Mathf.Cos( _ai_pos.ay );
		dir.y = 0;
		dir.z = Mathf.Sin( _ai_pos.ay );
		return(dir);
	}

	// 位置更新.
	public virtual void setNextPosition(int p){
		next_position = p;
	}

	// 制御ルーチン.
	public virtual void exec(){
        ELAPSED_TIME = Time.deltaTime;

		float r = ( (Random.value*2000000) );
		float t = r % 100;

		// 経路情報取得.
		_ai_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, next_position);

		Vector3 pos = new Vector3();
		Vector3 dir_;
		Vector3 tv = new Vector3();
		Vector3 spd = new Vector3();
		float dot;
		float ftmp = 0f;

		// Returning here also skips the frmct increment, so the frame counter used for the wall
		// and fog timing only advances while the boss is moving.
		if(boss.status2 != BossCtrl.ST_MOVE) return;

		// 制御位置ずらし.
		if((_ai_pos.type&128) != 0)
			_ai_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, next_position-1);

		tv = (player.getPos() - boss.getPos());
		dot = tv.magnitude;

		// 発光.
		if(dot < 200.0f){
			ftmp = 1.0f;
		} else {
			ftmp = ((float)dot - 200.0f) / 300.0f;
			ftmp = ( ftmp <= 1.0f ? ftmp : 1.0f );
			ftmp = 1.0f - ftmp;
		}
		ftmp = ftmp * 127;

		// Walls are produced only after more than 5 seconds have built up. Once five walls have
		// been pushed, the timer and the count reset. The timer does not advance while walls are
		// being produced.
		if(wall_time > 5 ){
			// 壁の生成.
			if(dot > 200 && dot < 500 ){
				if(!boss.is_jump() && boss.getActScale() > 0.4f ){
					if(GAME.result == GameDefine.RESULT_YET){
						if(frmct%boss.wall_frequency==0){
							GameObject objs;
							ItemWall itm;
							objs = GAME.getWall();
							if(objs){
								itm = objs.GetComponent("ItemWall") as ItemWall;
								itm.BossInit(boss, ( boss.special_frequency == 0 ? 0 : 1 ));
								GAME.ItemPush(objs);
								wall_count++;
							}
						}
					}
				}
			}
			if(wall_count > 4){
				wall_time = 0;
				wall_count = 0;
			}
		} else {
			wall_time += ELAPSED_TIME;
		}

		// 霧の生成.
		if(dot < 200 && GAME.result == GameDefine.RESULT_YET){
			if(!player.getFlagFog()){
				if(boss.fog_frequency > 0){
					// Fog appears on frames where frmct is a multiple of fog_frequency, and only
					// while the player has no fog flag set.
					if(frmct%boss.fog_frequency < 1){
				GameObject objs;
				ItemFog itm;
				player.reset_flag_all();
				objs = GAME.getFog();
				if(objs){
					itm = objs.GetComponent("ItemFog") as ItemFog;
					itm.Init(player, 0);

					GAME.ItemPush(objs);
				}
			    	}
				}
			}
		}

		// 速度変更
		ftmp = boss.max_speed;
		if(tv.y < 0){
			boss.max_speed = 500f;
			boss.acceleration = 500f;
		} else {
			if (dot > 500.0f) {
				boss.max_speed = 100.0f;
				boss.acceleration = 100.0f;
			} else {
				if (ftmp >= 500.0f) {
					if (dot > 300.0f) {
						boss.max_speed = 220.0f;
						boss.acceleration = 220.0f;
					}
				} else {
					if (dot < 70.0f) {
						boss.max_speed = 500.0f;
						boss.acceleration = 500.0f;
					} else {
						boss.max_speed = 220.0f;
						boss.acceleration = 220.0f;
					}
				}
			}
		}

		pos.x = GAME.PivotCourseX(_ai_pos.x);
		pos.y = _ai_pos.y;
		pos.z = _ai_pos.z;
		tv = (pos - boss.getPos());

		// マーカー到達判定.
		if((_ai_pos.type&16) != 0){
			dot = tv.magnitude;
			if(dot < 20){
				_ai_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, next_position+1);
				if((_ai_pos.type&128) == 0)
					next_position++;
			}
		} else {
			if (tv.y >= 0) {
				next_position++;
				return;
			} else {
				dot = tv.magnitude;
				if(dot < 100 ){
					next_position++;
					return;
				}
			}
		}
		tv.y = 0;
		tv.Normalize();

		dir_ = boss.getActDir();
		dir_.y = 0;
		dir_.Normalize();

		dot = Vector3.Dot(tv, dir_);
		// The boss steers only when its heading is more than about 2.6 degrees off the target.
		if(dot < 0.999){
			dir_ = boss.getDir();
			dir_.y = 0;
			dir_.Normalize();
			float a1,a2;

			a1 = tv.x;
			a2 = tv.z;
			dir_.x = a1 * (-dir_.z) + a2*(dir_.x);
			dir_.z = a1 * dir_.x + a2*(dir_.z);

			dir_.x = -dir_.x;

			spd = boss.getSpeed();
			if(GAME.result == GameDefine.RESULT_YET){
				dot = spd.magnitude;
				// The speed keeps its magnitude while its direction is nudged toward the target.
				// Once the race result is decided, the speed is multiplied by 0.05 instead.
				spd = boss.getActDir() + tv * (0.2f * Mathf.Abs(dir_.x));
				spd.Normalize();
			} else {
				dot = 0.05f;
			}
			boss.setSpeed(spd * dot);
		}

		frmct++;
	}
    public virtual void Main(){}
}

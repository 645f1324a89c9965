/*
 * Tracks an AI racer's progress along route 1 of the current field's waypoint table. init must run
 * first: it caches GameDefine and PlayerControl, counts the route's points and sets the scale that
 * check_rank uses. exec runs each frame and advances next_position about 30 times a second, by
 * distance on detailed points and by foot height elsewhere, and it computes a signed steering
 * angle while drifting. The getters all read the table through next_position and mirror x through
 * GAME.PivotCourseX, so getDropPos, exec and setNextPosition change what every getter returns.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

public class AIRoute : UnityEngine.MonoBehaviour {
	private PlayerControl player;
	// プレイヤー移動比率
	public float div_position;
	// ルート上のポジション次
	public int next_position;
	// ドリフト状態
	public PlayerDataClass.FootAttrib foot_attb;
	// 目標角度
	public int toGoalAngle;
	private UnityEngine.GameObject gameLevel;
	private GameDefine GAME;
	// フィールドナンバー
	private int _field_no;
	// 経過時間 1/30秒計算用
	private float elapsed;
	/**
	 * 	初期化
	 */
	public virtual void init() {
		this.gameLevel = UnityEngine.GameObject.Find("level");
		GAME = this.gameLevel.GetComponent("GameDefine") as GameDefine;
		player = this.GetComponent("PlayerControl") as PlayerControl;
		this._field_no = GAME.getFieldNo();	// フィールドナンバー初期化
		AIRouteDataClass.AIPosition p = AIRouteDataClass.GetRoutePosition(this._field_no,	// フィールドナンバー
																		AIRouteDataClass.ROUTE_1,		// ルートナンバー
																		0);					// ルートポジション
		elapsed = 0;
		// ゴール位置のポジションを取り出す
		int i;
		// The test checks the point fetched on the previous pass, so it lags one index. With the
		// end marker at index 9 the loop exits with i = 10, and div_position becomes 10000 / 10 =
		// 1000, which is the score span of one route point in check_rank. The scan stops after 100
		// passes.
		for(i = 0; i < 100; i++) {
			if((p.type & AIRouteDataClass.ROUTE_END) != 0) break;
			p = AIRouteDataClass.GetRoutePosition(this._field_no,	// フィールドナンバー
												AIRouteDataClass.ROUTE_1, 	// ルートナンバー
												i);				// ルートポジション
		}
		// プレイヤー割合
		div_position = 10000f/UnityBuiltins.parseFloat(i);
		// １番目の位置から始める
		next_position = 0;
	}
	/**
	 * 	プレイヤー割合
	 */
	public virtual float getDivPosition() {
		return div_position;
	}
	
	/**
	 * 	ドロップ位置を取りだす
	 */
	public virtual Vector3 getDropPos(int _field_no) {
		// The method finds a landing point. It first steps back off an end marker, then steps
		// forward while point i or point i+1 carries ROUTE_JUMP, and it stops early when i+1 is
		// the end. The index it lands on becomes next_position.
		AIRouteDataClass.AIPosition route1;
		AIRouteDataClass.AIPosition route2;
		Vector3 p = Vector3.zero;
		int i = next_position;
		// プレイヤー現在地を取り出す
		route1 = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
											AIRouteDataClass.ROUTE_1, 	// ルートナンバー
											i);				// ルートポジション
		// プレイヤー現在地前を取り出す
		route2 = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
											AIRouteDataClass.ROUTE_1, 	// ルートナンバー
											i+1);				// ルートポジション
		// 地形取得のためにルート分岐をやめる
		while((route1.type & AIRouteDataClass.ROUTE_END) != 0) {
			i--;
			route1 = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
												AIRouteDataClass.ROUTE_1, 	// ルートナンバー
												i);				// ルートポジション
		}
		// ドロップ判定位置を探す
		while(((route1.type | route2.type) & AIRouteDataClass.ROUTE_JUMP) != 0) {
			i++;
			route1 = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
												AIRouteDataClass.ROUTE_1, 	// ルートナンバー
												i);				// ルートポジション
			route2 = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
												AIRouteDataClass.ROUTE_1, 	// ルートナンバー
												i+1);				// ルートポジション

			if((route2.type & AIRouteDataClass.ROUTE_END) != 0) {
				break;
			}
	
		}
		p.x = GAME.PivotCourseX(route1.x);
		p.y = route1.y;
		p.z = route1.z;
		// 次の進行方向
		this.next_position = i;
		return p;

	}
	/**
	 * 	今までの位置を返す
	 */
	public virtual Vector3 getPrevPos(int _field_no) {
		AIRouteDataClass.AIPosition route1;
		// The method returns the point just behind next_position. At 0 there is none, so the
		// result stays Vector3.zero.
		Vector3 p = Vector3.zero;
		// １以上なら次があるっ
		if(this.next_position > 0) {
			// プレイヤー現在地を取り出す
			route1 = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
													AIRouteDataClass.ROUTE_1, 	// ルートナンバー
													this.next_position-1);				// ルートポジション
			p.x = GAME.PivotCourseX(route1.x);
			p.y = route1.y;
			p.z = route1.z;
		}
		return p;
	}
	/**
	 * 	次の位置を返す
	 */
	public virtual Vector3 getNextPos(int _field_no) {
		Vector3 p = Vector3.zero;
		// プレイヤー現在地を取り出す
		AIRouteDataClass.AIPosition route = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
														AIRouteDataClass.ROUTE_1, 	// ルートナンバー
														next_position);				// ルートポジション
		
		p.x = GAME.PivotCourseX(route.x);
		p.y = route.y;
		p.z = route.z;
		return p;
	}
	/**
	 * 	次の位置へ向かう方向ベクトルをもとめる
	 */
	public virtual Vector3 getNextDir() {
		// This uses the _field_no cached by init. At next_position 0 the previous point is the
		// origin, so the direction runs from (0,0,0) to the first point.
		Vector3 dir;
		// プレイヤー現在地を取り出す
		AIRouteDataClass.AIPosition next = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
													AIRouteDataClass.ROUTE_1, 	// ルートナンバー
													next_position);				// ルートポジション
		Vector3 prev = getPrevPos(_field_no);
		// 差分ベクトル
		dir.x = GAME.PivotCourseX(next.x)-prev.x;
		dir.y = next.y-prev.y;
		dir.z = next.z-prev.z;
		dir.Normalize();
		return dir;
	}
	/**
	 * 	next_positionを返す
	 */
	public virtual int getNextPosition() {
		return this.next_position;
	}
	/**
	 * 	コース位置を進行する
	 */
	public virtual void exec() {
		// Time builds up until a thirtieth of a second has passed. elapsed is then set to 0 rather
		// than reduced, so any leftover time is dropped.
		elapsed += UnityEngine.Time.deltaTime;
		
		// 30分の1秒(0.0333333f)超えたならば処理
		if(elapsed >= 0.0333333f) {
			// 経過時間を戻す
			elapsed = 0;
			
			// 目標角度
			toGoalAngle = 0;
			// ドリフト状態
			foot_attb = player.getFootAttb();
			// ジャンプ中はコース判定を行わない
			// ブレーキ減速中はコース判定を行わない
			if(foot_attb == PlayerDataClass.FootAttrib.FA_jump
				|| foot_attb == PlayerDataClass.FootAttrib.FA_brake)
				return;
			// コンテナよりデータを取り出す
			AIRouteDataClass.AIPosition route = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
											AIRouteDataClass.ROUTE_1, 	// ルートナンバー
											next_position);				// ルートポジション
			// On detailed points, when the player is within 20 units the index advances, but never
			// onto the end marker.
			if((route.type & AIRouteDataClass.ROUTE_DETAIL) != 0) {
				// ポジションをベクトルに代入
				Vector3 v;
				v.x = GAME.PivotCourseX(route.x);
				v.y = route.y;
				v.z = route.z;
				// プレイヤーポジションとの距離
				v = v - player.getPos();
				// ベクトルの大きさを取り出す
				float l = v.magnitude;
				// ドリフト中なら目標角度算出
				if(foot_attb == PlayerDataClass.FootAttrib.FA_drift) {
					// プレイヤー方向取り出し
					Vector3 direction = player.getDir();
					// プレイヤー方向とコース上のポジション間角度を算出
					float angle = this.VEC_angle2d(direction.x,direction.z,
															   v.x, v.z, true);
					// 20度以下なら目標角度設定しない
					if(angle > 20) {
						// プレイヤーの進行方向とコース位置方向のベクトル外積
						float a = direction.z * v.x - direction.x * v.z;
						// 左右判定して目標角度保存
						if(a >= 0) {
							// The sign of the 2D cross product picks the side. An angle of 35
							// becomes +35 when a is 0 or more, and -35 otherwise. A gap of 20
							// degrees or less leaves toGoalAngle at 0.
							toGoalAngle = UnityBuiltins.parseInt(angle);
						}else {
							toGoalAngle = 0 - UnityBuiltins.parseInt(angle);
						}
					}
				}
				// ポジションの角度含めて近ければ
				if(l < 20) {
					// 次に進める
					route = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
										AIRouteDataClass.ROUTE_1, 	// ルートナンバー
										this.next_position+1);		// ルートポジション
					// ルート終端じゃないなら
					if((route.type & AIRouteDataClass.ROUTE_END) == 0) {
						next_position++;
					}
				}
			}else {
				// Away from detailed points the index is resynchronised by height, but only while
				// footPos is not negative. The search starts five points back, clamped to 0, so
				// next_position 3 starts at 0. It stops at the first point that is the end, is
				// detailed, or lies below footPos.
				float footPos = player.getFootPos();
				// 足地面以下なら
				if(footPos >= 0) {
					int s = next_position-5;
					// 現ポジションから次のデータを取り出す
					if(s < 0) {
						s = 0;
					}
					// データ探しループ
					int i;
					for(i = s;i < 1000;++i) {
						// データ取り出し
						route = AIRouteDataClass.GetRoutePosition(_field_no,	// フィールドナンバー
										AIRouteDataClass.ROUTE_1, 	// ルートナンバー
										i);							// ルートポジション
						// ルート終端なら
						if((route.type & AIRouteDataClass.ROUTE_END) != 0) {
							break;
						}
						// 詳細ルートなら
						if((route.type & AIRouteDataClass.ROUTE_DETAIL)==AIRouteDataClass.ROUTE_DETAIL) {
							break;
						}
						// Y位置がフットポジションより低ければ
						if(route.y < footPos) {
							break;
						}
					}
					next_position = i;
				}
			}
		}
	}
	/**
	 * 	２次元ベクトルの角度を求める
	 */
	private float VEC_angle2d(float x1, float y1, float x2, float y2, bool deg)
	{
		// Identical vectors, a zero-length vector, or a cosine outside [-1, 1] all return 0, so
		// Acos only gets valid input.
		float c;
		float angle;
		if (x1 == x2 && y1 == y2)
			angle = 0;
		else
		{
			// ベクトルの絶対値
			float l1 = Mathf.Pow(x1 * x1 + y1 * y1, 0.5f);
			float l2 = Mathf.Pow(x2 * x2 + y2 * y2, 0.5f);
			
			if (l1 == 0 || l2 == 0) {
				angle = 0;
			} else {
				// cosθを求める
				c = (x1 * x2 + y1 * y2) / (l1 * l2);
		
				if (c < -1 || 1 < c)
				{
				  angle = 0;
				} else
				{
					angle = deg ? Mathf.Acos(c) * 180 / Mathf.PI : Mathf.Acos(c);
				}
			}
		}
		return angle;
	}
	/**
	 * 	next_position
	 */
	public virtual void setNextPosition(int _p) {
		this.next_position = _p;
	}
	/**
	 * 	ランク点を求める
	 */
	public virtual float check_rank(int _field_no, Vector3 _this_start_pos) {
		// A smaller score means further along. The flat distance to the next point divided by the
		// segment length is capped at 1, inverted, added to next_position and scaled. For
		// next_position 3, halfway along, with div_position 1000: (0.5 + 3) × 1000 = 3500,
		// returned as 6500.
		float r;
		Vector3 pos = Vector3.zero;
		if(this.next_position > 0) {
			pos = this.getPrevPos(_field_no);
		}else {
			pos.x = _this_start_pos.x;
			pos.y = _this_start_pos.y;
			pos.z = _this_start_pos.z;
		}
		// 次へのポジション
		Vector3 next = this.getNextPos(_field_no);
		// 前へのポジションへの距離を取り出す
		Vector3 l = next - player.getPos();
		// 前のポジションから次のポジション
		Vector3 v = pos - next;
		// 次ポジションだけを比較なので無視
		l.y = 0;
		v.y = 0;
		// 大きさを取り出す
		float vl = v.magnitude;
		float ll = l.magnitude;
		// 比較
		r = ll/vl;
		// １以下
		r = r <= 1f ? r : 1f;
		r = 1f-r;
		// ベースポジション
		r += next_position;
		// 掛け算
		r *= div_position;
		// ランク形式にする
		r = 10000f-r;
		return r;
	}
}

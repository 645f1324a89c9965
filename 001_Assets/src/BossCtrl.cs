/*
 * Drives a boss that slides over the ground with a CharacterController, takes hits from a spinning
 * player and then spins, fades and hides once its hit points run out. init reads the field number
 * from the GameDefine on the "level" object and sets the per-field values. field_coli casts a ray
 * down to sample the ground height, normal and slope, then runs char_coli for contact with the
 * player. move uses that ground data in calc_pos to set speed, heading and pitch. doupdate
 * advances the state timers from ST_HIT to ST_MOVE or ST_VANISH. All three read the shared
 * ELAPSED_TIME, and move sets it.
 */
using UnityEngine;


[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class BossCtrl : MonoBehaviour
{
	
	/// <summary>
	/// FADE_IN and ST_APPEAR have no initializer, so both are 0.
	/// </summary>
	public 
	static int FADE_IN;
	public 
	static int ST_APPEAR;
	private PlayerDataClass.Status pstatus;
	private Vector3 turn_dir;
	public  Vector3 act_dir;
	public  float act_scale;
	public  Vector3 dir;
	public  Vector3 norm;
	private float coli_size;
	private bool fshot_reflect;
	private bool fshot_target;
	private float alpha = 1;
	private GameObject go;
	private Coordinate coord;
	private Vector3 foot_norm;
	private float foot_pos;
	private Vector3 foot_coord;
	private Vector3 t__v;
	private float footNormalTrue;
	private Vector3 LookAtVec;
	private float currentBarrelAngle;
	private float _curRed = 0.5f;
	public  GameObject explosion;
	public  GameObject bmodel;
	public  int status2;
	public  int pstatus2;
	/// <summary>
	/// Only speed[0] is rebuilt each calc_pos, from speed[1]. setSpeed writes both entries.
	/// </summary>
	private Vector3[] speed;
	private Transform bTf;
	public  float acceleration;
	public  float max_speed;
	public  int damage = -2500;
	public  int wall_frequency = 30;
	public  int special_frequency = 100;
	public  float fog_frequency;
	private float hit_time;
	private float vanish_time;
	private float fade_time;
	public  int hit_point;
	private bool fcomeback;
	private int fade_type;
	private float clip_y;
	private float clip_length;
	private PlayerDataClass.FootAttrib foot_attb;
	private PlayerControl _player;
	private GameDefine GAME;
	private GameObject gameLevel;
	private float ELAPSED_TIME;
	private int _field_no;
	private int bd_add_point;
	private Component[] renderers;
	public  CharacterController controller;
	private float fps30ct;
	public 
	static int FADE_OUT = 1;
	public 
	static int ST_MOVE = 1;
	public 
	static int ST_HIT = 2;
	public 
	static int ST_VANISH = 3;

	private  static float _jump_attenuation = 1000f;
	private  static float _spin_speed = 12.56637f;
	
	public virtual void Awake ()
	{
		controller = GetComponent(typeof(CharacterController)) as CharacterController;
		bTf = transform;
		go = gameObject;
		renderers = bmodel.GetComponentsInChildren(typeof(Renderer)) as Component[];
	}
	public  virtual void init (PlayerControl ply ) 
	{
		gameLevel = GameObject.Find("level");
		GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
		
		_player = ply;
		_field_no = GAME.getFieldNo();
		
		coli_size = 25f;
		clip_y = 1000f;
		clip_length = 2000f;
		
		speed = new Vector3[2];
		speed[0] = Vector3.zero;
		speed[1] = Vector3.zero;
		acceleration = 220f;
		max_speed = 220f;
		
		hit_time = 0;
		vanish_time = 1f;
		fade_time = 0;
		fade_type = FADE_IN;
		hit_point = 10000;
		// Score added roughly 30 times a second while the boss is moving. It is -11 on field 2 and
		// -7 on every other field.
		bd_add_point = _field_no == 2 ? -11 : -7;

		if( _field_no == 3 )
		{	fog_frequency = 90;
			damage = -1700;		}
				
		else if( _field_no == 0 )
			special_frequency = 0;
		
		foot_attb = (PlayerDataClass.FootAttrib) 0;
		
		dir.x = 0; dir.y = 0; dir.z = 1;
		norm.x = 0; norm.y = 1; norm.z = 0;					
		// ST_APPEAR makes move return at once, so the boss stays still until something calls
		// setStatus2 with another state.
		status2 = ST_APPEAR;
		foot_coord = Vector3.zero;
		fps30ct = 0;
		
		bTf.localRotation=Quaternion.Euler(0, 0, 0);
		
		explosion.SetActiveRecursively(false);
		bmodel.SetActiveRecursively(true);
	}
	
	public  virtual void move (  ) 
	{
		ELAPSED_TIME = Time.deltaTime;
		
		// ELAPSED_TIME is stored before this return, so doupdate still gets this frame's delta
		// during ST_APPEAR.
		if( status2 == ST_APPEAR ) return;
			
		if( GAME.result == GameDefine.RESULT_YET )
		{
			fps30ct += ELAPSED_TIME;
			// At most one point step per call. The counter is reset to 0, not reduced by 0.0333,
			// so any leftover time is dropped.
			if( fps30ct >= 0.0333333f )
			{	GAME.PointAdd(GAME.user,bd_add_point);
				fps30ct = 0;	}
		}
		
		calc_pos();
		
	}
	
	public  virtual void calc_pos (  ) 
	{
		Vector3 tv;
		Vector3 pv;
		float act, max_scl;
		float ground_pos;
		
		tv = new Vector3();
		pv = new Vector3();
		act = 0;
		max_scl = max_speed;
		ground_pos = foot_pos;

		
		tv.x = 0; tv.y = -1; tv.z = 0;
		// More than 3.5 above the ground counts as airborne. Gravity of 1000 units/s² is added to
		// speed[1], and the speed cap rises to 500.
		if( bTf.position.y > ground_pos+3.5f )
		{
			speed[0] = speed[1] + tv*_jump_attenuation*ELAPSED_TIME;
			max_scl = 500f;
		}
		else
		{
			bool ss;
			ss = (foot_attb == PlayerDataClass.FootAttrib.JUMP2 || foot_attb == PlayerDataClass.FootAttrib.ACCELERATION);
			
			// On the ground, the down vector is flattened onto the ground plane (90% for normal
			// floor) to give the downhill direction. Its remaining |y| scales the push, so steeper
			// slopes accelerate harder. On JUMP2 or ACCELERATION floor the direction is flipped
			// uphill.
			if( ss )
				tv -= foot_norm * Vector3.Dot(tv,foot_norm);
			else
				tv -= foot_norm * Vector3.Dot(tv,foot_norm) * 0.9f;
			tv.Normalize();
			
			act = Mathf.Abs(tv.y);
			if( ss ) tv = -tv;
			
			if( status2 != ST_VANISH )
				speed[0] = speed[1] + tv*(act*acceleration*ELAPSED_TIME);
			else
				speed[0] = speed[1] + tv*(act*100*ELAPSED_TIME);
		}
		
		act_scale = speed[0].magnitude;
		// The speed is turned into a 0..1 fraction of the cap. Near the ground it is clamped, and
		// values under 0.001 become 0. Example: magnitude 330 with a cap of 220 gives 1.5, clamped
		// to 1, so speed[0] becomes 220 along act_dir.
		act_scale += status2 == ST_VANISH ? -(100f*ELAPSED_TIME) : 0;
		act_scale /= max_scl;
		if( bTf.position.y <= ground_pos+5f )	
			act_scale = act_scale > 1f ? 1f : act_scale < 0.001f ? 0 : act_scale;
		
		act_dir = speed[0];
		act_dir.Normalize();
		speed[0] = act_dir*act_scale*max_scl;

		controller.Move( speed[0]*ELAPSED_TIME );
		
		LookAtVec.x = bTf.position.x + dir.x;
		LookAtVec.y = bTf.position.y+ dir.y ;
		LookAtVec.z = bTf.position.z + dir.z;               
		// LookAt resets the rotation every call, so the pitch Rotate below is applied fresh each
		// time and does not build up.
		bTf.LookAt(LookAtVec);
	
		// The pitch moves toward the sampled slope angle by 2 degrees per call when that angle is
		// 1 or more, and by 5 otherwise. It is clamped so it never passes the target.
		act = footNormalTrue >= 1 ? 2 : 5;
		if( currentBarrelAngle != footNormalTrue ){
			if(currentBarrelAngle < footNormalTrue){
				currentBarrelAngle += act;
				if(currentBarrelAngle > footNormalTrue) currentBarrelAngle = footNormalTrue; 
			}
			else{ 
				currentBarrelAngle -= act;
				if(currentBarrelAngle < footNormalTrue) currentBarrelAngle = footNormalTrue; 
			}  
		}
		bTf.Rotate(Vector3.right*currentBarrelAngle);
	
		if( bTf.position.y <= ground_pos+3.5f )
			norm = foot_norm;
		else
		{
			// In the air, act estimates how far the boss will drop soon. Example: falling straight
			// down at full scale gives 70, so below 70 units of height the normal blends toward
			// the ground normal at 0.2 × act_scale per call.
			act = Mathf.Abs(act_dir.y)*act_scale*70f;
			if( (bTf.position.y -ground_pos < act) && (act > 15f) )
			{
				tv = foot_norm - norm;
				norm += tv*0.2f*act_scale;
				norm.Normalize();
			}
			else
			{
				tv.x = 0; tv.y = 1; tv.z = 0;
				tv -= -norm;
				norm += tv*0.1f*act_scale;
				norm.Normalize();
			}
		}
		
		if( status2 == ST_MOVE )
		{
			// While moving, the heading turns 10% × act_scale of the way toward the horizontal
			// motion direction each call.
			tv = act_dir;
			tv.y = 0;
			tv.Normalize();
			tv -= dir;
			dir += tv*0.1f*act_scale;
			dir.Normalize();
		}
		else if( status2 == ST_HIT )
		{
			// While hit, the heading spins at 12.56637 rad/s, which is two turns a second.
			act = Mathf.Atan2(dir.z,dir.x);
			act += _spin_speed*ELAPSED_TIME;
			dir.x = Mathf.Cos(act);
			dir.y = 0;
			dir.z = Mathf.Sin(act);
		}
		
	}

	
	public  virtual void doupdate ( ) 
	{
		float ground_pos;
		ground_pos = foot_pos;
		
		if( status2 == ST_HIT )
		{
			// A hit that leaves 0 HP starts the explosion and the vanish state. Otherwise the boss
			// recovers to ST_MOVE after 2.5 s.
			if(hit_point <= 0)
			{	explosion.SetActiveRecursively(true);
				status2 = ST_VANISH;	}
			else
			{
				hit_time += ELAPSED_TIME;
				if( hit_time > 2.5f )
				{
					hit_time = 0;
					status2 = ST_MOVE;
				}
			}
		}
		else if( status2 == ST_VANISH )
		{
			// vanish_time starts at 1, so the model fades over one second and is then switched
			// off.
			vanish_time -= ELAPSED_TIME;
			SetTrans(vanish_time);
			if(vanish_time <= 0)
			{
				vanish_time = 0;
				bmodel.SetActiveRecursively(false);
			}
		}
		
		// Keeps the boss at least 0.5 above the sampled ground height.
		if( bTf.position.y <= ground_pos+0.5f )
		{
			float ptmp;
			Vector3 tvec;
			ptmp = ground_pos + 0.5f;
				tvec = bTf.position;
				tvec.y = ptmp;
			bTf.position = tvec;
		}
	
		if( fade_time > 0 )
		{
			fade_time -= ELAPSED_TIME;
			fade_time = fade_time > 0 ? fade_time : 0;
			if(fade_type == FADE_IN) alpha = 1-fade_time;
			else alpha = fade_time*31;
		}else alpha = 31;

	}

	public  virtual void char_coli ( ) 
	{
		float sm;
		Vector3 dis;
		float dismag;
		
		if( status2 != ST_MOVE ) return;
		
		// Contact range is coli_size + 20, which is 45 after init.
		sm = coli_size + 20f;
		dis = new Vector3();
		
		// ネコ的との当たり判定
		dis = _player.getPos() - bTf.position;
		dismag = dis.magnitude;
		
		if( dismag < sm )
		{
			Vector3 charspeed;
			charspeed = speed[0] - _player.getSpeed();
			
			// 自キャラとの競合速度が一定以上なら、衝突アニメ
			if( charspeed.magnitude > 50f )
			{
				dis.Normalize();
				dis *= sm - dismag;
				dis.y = 0;
				
				PlayerDataClass.Status pst;
				PlayerDataClass.Status2 pst2;
				float pac;
				pst = _player.getcstatus();
				pst2 = _player.getcstatus2();
				pac = _player.getActScale();
				
				if( pst == PlayerDataClass.Status.ETC && (int)pst2 <= 3 )
				{
					charspeed = Vector3.Cross(dis,_player.getDir());
					if( _player.getStance() == 1 )
						charspeed = -charspeed;
					
					if( pac > 0.7f )
						_player.setStatus2(charspeed.y < 0 ? PlayerDataClass.Status2.ROTATE_RIGHT : PlayerDataClass.Status2.ROTATE_LEFT);
					else if( pac > 0.3f )
						_player.setStatus2(charspeed.y < 0 ? PlayerDataClass.Status2.DAMAGE_BACK2 : PlayerDataClass.Status2.DAMAGE_FRONT2);
				}

			}
			
			// Hit points are only lost while the boss is no higher than 45 above the ground. A
			// spinning player deals damage; any other player is put into SIT_SLIDE.
			if( status2 == ST_MOVE && !is_jump() )
				if( _player.isSpinning() )
				{	addHitPoint(false);
					
					// 一定ダメージで終了
					if( hit_point <= 0 ) GAME.cp_bossslash++;
				}
				else 
					_player.setStatus2(PlayerDataClass.Status2.SIT_SLIDE);
		}
	}
	
	public  virtual void field_coli ( ) 
	{
		RaycastHit hit;
		hit = new RaycastHit();
		
		if( Physics.Raycast(bTf.position, -Vector3.up, out hit, Mathf.Infinity, GAME.GetFloorMask(bTf.position.y)) )
		{
			foot_pos = hit.point.y;
			foot_norm.x = hit.normal.x;
			foot_norm.y = hit.normal.y;
			foot_norm.z = hit.normal.z;
			
			// A zero foot_coord means there is no earlier sample yet. Below 0.5 horizontal travel
			// the old slope angle is kept.
			if( foot_coord != Vector3.zero )
			{
				t__v.x = hit.point.x - foot_coord.x;
				t__v.y = hit.point.y - foot_coord.y;
				t__v.z = hit.point.z - foot_coord.z;
				
				float len;
				len = Mathf.Pow(t__v.x*t__v.x+t__v.z*t__v.z,0.5f);
				if( len > 0.5f )
				{
					float tmp;
					
					tmp = t__v.y;
					// Slope from the rise against horizontal travel. Example: 10 across and 10 up
					// gives 45, negated to -45 because the ground rises.
					footNormalTrue = VEC_angle2d(len, tmp, 1, 0, true);
					if(tmp > 0)footNormalTrue = - footNormalTrue;
				}
				
			}
			foot_coord.x = hit.point.x;
			foot_coord.y = hit.point.y;
			foot_coord.z = hit.point.z;
			
			float dist;
			dist = Vector3.Distance(bTf.position, hit.point);
			// A ground point more than 10 away means the boss is airborne, so the pitch target
			// goes level.
			if( dist > 10 )
				footNormalTrue = 0;
			
		}
		
		char_coli();
	}
	
	public  virtual float VEC_angle2d (float x1 , float y1 , float x2 , float y2 , bool deg ) 
	{
		float theta;
		if( x1 == x2 && y1 == y2 )
			theta = 0;
		else
		{
			float len1;
			float len2;
			len1 = Mathf.Pow(x1*x1+y1*y1,0.5f);
			len2 = Mathf.Pow(x2*x2+y2*y2,0.5f);
			if( len1==0 || len2==0 )
				theta = 0;
			else
			{
				float c;
				c = (x1*x2 + y1*y2) / (len1*len2);
				theta = ( ( c < -1.0f ) || ( 1.0f < c ) ) ? 0 : deg ? Mathf.Acos(c) * 57.29578f : Mathf.Acos(c);
			}
		}
		return theta;
	}
	
	public  virtual Vector3 getPos (  ) 
	{	return bTf.position;	}
	public virtual float getActScale ( ) {	return act_scale;	}
	public  virtual bool is_jump (  ) 
	{	return bTf.position.y > foot_pos+45f;	}
	
	public  virtual Vector3 getActDir (  ) 
	{	return act_dir;	}
	public  virtual Vector3 getDir (  ) 
	{	return dir;	}
	public  virtual void setSpeed (Vector3 _v ) 
	{	speed[0] = speed[1] = _v;	}
	public  virtual Vector3 getSpeed (  ) 
	{	return speed[0];	}
	public  virtual void setPos (Vector3 _p ) 
	{	bTf.position = _p;	}
	public  virtual void setDir (Vector3 _dir ) 
	{	dir = _dir;	}
	public  virtual void setNorm (Vector3 _norm ) 
	{	norm = _norm;	}
	public  virtual void setStatus2 ( int s ) 
	{	status2 = s;	}
	public  virtual void setFlagComeback (bool v ) 
	{	fcomeback = v;	}
	public  virtual PlayerDataClass.FootAttrib getFootAttb (  ) 
	{	return foot_attb;	}
 
	
	public 
	virtual void addHitPoint ( bool bossKill) 
	{
		// Hits only count while GAME.result is RESULT_YET.
		if( GAME.result == GameDefine.RESULT_YET )
		{
			if( bossKill )
				hit_point = 0;
			else
			{
				// damage is negative. Example: 10000 HP at -2500 takes four hits, and at -1700 on
				// field 3 it takes six. HP is clamped at 0.
				hit_point += damage;
				hit_point = hit_point > 0 ? hit_point : 0;
			}
			
			this.setStatus2(ST_HIT);
			
			// Red rises with damage taken: 0.5 at full HP, 0.6 at 7500, 0.9 at 0.
			_curRed = 0.5f+(10000-hit_point)/10000f*0.4f;
			SetBossColor( _curRed, 0.5f, 0.5f, 1 );
		}
	}
	public  virtual void SetBossColor (float _r , float _g , float _b , float _a ) 
	{
		Renderer r;
		foreach(Component ua in renderers) 
		{
			r = ua as Renderer;
			if (r.material && r.material.HasProperty ("_Color") )
			{
				// Materials named "boss2_cmp" keep their own colour.
				if( r.material.name != "boss2_cmp"  ) 
				{
					Color col = r.material.color;
					col.r = _r;
					col.g = _g;
					col.b = _b;
					col.a = _a;
					r.material.color = col;
				}
			}
		}   	
		
	}
	public virtual void SetTrans (float _a ) 
	{
		Renderer r;
		foreach(Component ua in renderers) 
		{
			r = ua as Renderer;
			Color col = r.material.color;
			col.a = _a;
			r.material.color = col;
		}   	
		
	}

	public   virtual void HideModel(  ) 
	{	explosion.SetActiveRecursively(false);
		bmodel.SetActiveRecursively(false);	}
	public  virtual void ShowModel (  ) 
	{	explosion.SetActiveRecursively(true);
		bmodel.SetActiveRecursively(true);	}

	public  virtual Quaternion getRotation (  ) 
	{	return bTf.rotation;	}
}

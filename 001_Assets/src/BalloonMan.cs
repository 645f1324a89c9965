/*
 * Moves an object around a closed ring of waypoints on an ellipse centred where it starts, turning
 * it to face each leg. Awake builds the ring and calls PathStart for the first leg. Update moves
 * along the current leg at about 30 ticks a second and eases the yaw toward the leg's heading. At
 * the end of a leg it advances cp and np, wrapping at steps, and calls PathStart again.
 */
using UnityEngine;


[System.Serializable]
public class BalloonMan : MonoBehaviour
{
	private Transform mTf;
	public	float mEllipseX = 1000;
	public	float mEllipseY = 500;
	public	float mSpeed = 20;
	public	Vector3[] mPath;
	private int cpp;
	public	int steps = 14;
	public	float adjYRot;
	private Vector3 anchorPt;
	private int cp;
	private int np;
	public	float accel;
	private float nDist;
	private float distTrav;
	private Vector3 dir0;
	private float targRotY;
	public	float RotInc = 0.5f;
	public	float curRotY;
	
	private float elapsed = 0;
	private int frmCt = 0;


	public virtual void Awake ()
	{
		mTf = transform;
		anchorPt = mTf.position;
		
		int i = 0;
		mPath = new Vector3[steps];
		
		// With steps = 14 this is 2π/14, about 25.7 degrees. Sine feeds X and cosine feeds Z, so
		// point 0 lies at z + mEllipseY and the ring runs from +Z toward +X.
		float incr = Mathf.PI*2.0f/steps;
		float xvalue, yvalue;
		
		for(i = 0; i < steps; i++) 
		{
			xvalue = Mathf.Sin(incr*i) * mEllipseX;
			yvalue = Mathf.Cos(incr*i) * mEllipseY;
			
			mPath[i].x = mTf.position.x + xvalue;
			mPath[i].z = mTf.position.z + yvalue;
			mPath[i].y = mTf.position.y;
		}

		frmCt = 0;
		cp = 0;
		np = 1;
		PathStart();
		Vector3 euler = mTf.localEulerAngles;
		euler.y = targRotY + adjYRot;
		mTf.localEulerAngles = euler;
		curRotY = targRotY;
	}

	public	virtual void PathStart (  ) 
	{
		mTf.position = mPath[cp];
		dir0 = mPath[np] - mPath[cp];
		dir0.Normalize();
		
		float angle = 0;
		// VEC_angle2d only gives 0 to 180 degrees, so a heading with negative X is mirrored to 360
		// minus it. Example: dir0 (1,0,0) gives 90 and (-1,0,0) gives 270.
		angle = VEC_angle2d(0,1,dir0.x,dir0.z,true);
		if(dir0.x < 0)angle = 360 - angle;
		targRotY = angle;
		
	        
		nDist = Vector3.Distance(mPath[cp],mPath[np]);
		distTrav = 0;
	}

	public virtual void Update ()
	{
		if(GameDefine.IsPaused) return;

		frmCt++;
		elapsed += Time.deltaTime;
	       // Nothing happens until 0.0333 s has built up, and then the whole built-up time is used
	       // as the step, so speed stays mSpeed units per second.
	       if( elapsed < 0.0333f ) return;
		
		if( distTrav<nDist )
		{
			float tVelRatio = mSpeed*elapsed;
			mTf.position = mTf.position + dir0*tVelRatio;
			distTrav += tVelRatio;

			float angle = targRotY - curRotY;
			Vector3 euler;
			
			if(Mathf.Abs(angle) < 180) //direct回転
			{
				if(curRotY < targRotY) //plus回転
				{
					if( angle <= RotInc )
						curRotY = targRotY;
					else
						curRotY += RotInc;
						
					euler = mTf.localEulerAngles;
					euler.y = curRotY + adjYRot;
					mTf.localEulerAngles = euler;
				}
				else if(curRotY > targRotY) //minas回転
				{
					if( angle >= -RotInc )
						curRotY = targRotY;
					else
						curRotY -= RotInc;
						
					euler = mTf.localEulerAngles;
					euler.y = curRotY + adjYRot;
					mTf.localEulerAngles = euler;
				}
			}
			else //反対回転
			{
				if(angle > 0) //minus
				{
					curRotY -= RotInc;
					euler = mTf.localEulerAngles;
					euler.y = curRotY + adjYRot;
					mTf.localEulerAngles = euler;
					if(curRotY < 0) curRotY += 360;
				}
				else //plus
				{
					curRotY += RotInc;
					euler = mTf.localEulerAngles;
					euler.y = curRotY + adjYRot;
					mTf.localEulerAngles = euler;
					if(curRotY > 360) curRotY -= 360;
				}
			}
		}
		else // 他の点へ
		{
			cp++;
			np++;
			
			if(cp >= steps) cp = 0;
			if(np >= steps) np = 0;
			
			// PathStart snaps to the new start point, which drops any overshoot past the end of
			// the old leg.
			PathStart();
		}
		elapsed = 0;
	}
	
	public  virtual float VEC_angle2d (float x1 , float y1 , float x2 , float y2 , bool deg ) 
	{
		float len1;
		float len2;
		float c;
		float theta;

		if( x1 == x2 && y1 == y2 )
			theta = 0;
		else
		{
			len1 = Mathf.Pow(x1*x1+y1*y1,0.5f);
			len2 = Mathf.Pow(x2*x2+y2*y2,0.5f);
			if( len1==0 || len2==0 )
				theta = 0;
			else
			{
				// A cosine pushed outside -1..1 by rounding gives 0. 57.29578 converts radians to
				// degrees.
				c = (x1*x2 + y1*y2) / (len1*len2);
				theta = ( ( c < -1.0f ) || ( 1.0f < c ) )	? 0 
								: deg ? Mathf.Acos(c) * 57.29578f 
									: Mathf.Acos(c);
			}
		}
		return theta;
	}
}

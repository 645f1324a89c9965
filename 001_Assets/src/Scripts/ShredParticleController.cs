using System;
using UnityEngine;

[Serializable]
public class ShredParticleController : MonoBehaviour {
	/// <summary>
	/// Puff particle object created from the "puffLand" resource in PuffInit; exec moves it and
	/// switches its emitters on and off.
	/// </summary>
	private GameObject puffGO;
	/// <summary>
	/// Calls of exec left before the landing puff stops; a new puff can start only when this is
	/// back at zero.
	/// </summary>
	private int landTime;
	private Component[] particles;
	private Component[] puffs;
	private float yStart;
	private float zStart;
	private float xMove;
	private float yRotMove;
	/// <summary>
	/// Child named "shredding" found by PuffInit; exec and PuffHide need PuffInit to have set it,
	/// along with particles and puffs.
	/// </summary>
	private Transform sTF;
	public ShredParticleController()
	{
		// Local y used by exec for the shredding child, which sits lower the further the pad is
		// pushed sideways.
		this.yStart = -1f;
		this.zStart = 15.09595f;
		this.xMove = 8f;
		this.yRotMove = 20f;
	}
	/// <summary>
	/// Needs a "shredding" child under this object and a scene object named "course" with a
	/// FieldMan component.
	/// </summary>
	public virtual void PuffInit(Vector3 __tf)
	{
		this.sTF = base.transform.Find("shredding");
		this.particles = (this.sTF.gameObject.GetComponentsInChildren(typeof(ParticleEmitter)) as Component[]);
		ParticleAnimator particleAnimator = this.sTF.gameObject.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
		Color[] array = particleAnimator.colorAnimation;
		FieldMan fieldMan = GameObject.Find("course").GetComponent("FieldMan") as FieldMan;
		this.puffGO = (UnityEngine.Object.Instantiate(Resources.Load("puffLand") as GameObject) as GameObject);
		ParticleAnimator particleAnimator2 = this.puffGO.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
		Color[] array2 = particleAnimator2.colorAnimation;
		// Field numbers 3, 5 and 7 replace the puff's colours, and each writes to indexes 0 to 4,
		// so colorAnimation must have at least five entries; the same array is also given to the
		// shredding animator so both effects match.
		if (fieldMan.field_no == 3)
		{
			array2[0] = new Color(0.382353f, 0.3f, 0.162745f, 0.6f);
			array2[1] = new Color(0.6137255f, 0.5392f, 0.40588f, 0.8588f);
			array2[2] = new Color(0.898f, 0.843137f, 0.72549f, 0.95f);
			array2[3] = new Color(0.372549f, 0.3294f, 0.251f, 0.5f);
			array2[4] = new Color(0f, 0f, 0f, 0.2f);
			particleAnimator2.colorAnimation = array2;
			particleAnimator.colorAnimation = array2;
		}
		else if (fieldMan.field_no == 5)
		{
			array2[0] = new Color(0.2f, 0.2f, 0.2f, 0.2f);
			array2[1] = new Color(0.3f, 0.3f, 0.3f, 0.5f);
			array2[2] = new Color(0.5f, 0.5f, 0.5f, 0.9f);
			array2[3] = new Color(0.2f, 0.2f, 0.2f, 0.6f);
			array2[4] = new Color(0.1f, 0.1f, 0.1f, 0.1f);
			particleAnimator2.colorAnimation = array2;
			particleAnimator.colorAnimation = array2;
		}
		else if (fieldMan.field_no == 7)
		{
			array2[0] = new Color(0.3f, 0.3f, 0.3f, 0.2f);
			array2[1] = new Color(0.5f, 0.58f, 0.6f, 0.5f);
			array2[2] = new Color(0.9f, 0.95f, 0.95f, 0.9f);
			array2[3] = new Color(0.6f, 0.62f, 0.65f, 0.6f);
			array2[4] = new Color(0.2f, 0.25f, 0.3f, 0.1f);
			particleAnimator2.colorAnimation = array2;
			particleAnimator.colorAnimation = array2;
		}
		// The puff emitters are collected only after the colours are set, and both effects start
		// at the given position.
		this.puffs = (this.puffGO.GetComponentsInChildren(typeof(ParticleEmitter)) as Component[]);
		this.sTF.position = __tf;
		this.puffGO.transform.position = __tf;
	}
	public virtual void PuffHide(Transform ptf)
	{
		int i = 0;
		Component[] array = this.puffs;
		while (i < array.Length)
		{
			ParticleEmitter particleEmitter = array[i] as ParticleEmitter;
			particleEmitter.emit = false;
			i++;
		}
		int j = 0;
		Component[] array2 = this.particles;
		while (j < array2.Length)
		{
			ParticleEmitter particleEmitter2 = array2[j] as ParticleEmitter;
			particleEmitter2.emit = false;
			j++;
		}
		// The shredding child is moved to ptf one axis at a time.
		Vector3 vector = this.sTF.position;
		vector.x = (vector.x = ptf.position.x);
		this.sTF.position = vector;
		Vector3 vector2 = this.sTF.position;
		vector2.y = (vector2.y = ptf.position.y);
		this.sTF.position = vector2;
		Vector3 vector3 = this.sTF.position;
		vector3.z = (vector3.z = ptf.position.z);
		this.sTF.position = vector3;
	}
	public virtual void exec(PlayerDataClass.Status2 status2, Vector3 padDir, float speedf, bool landed, bool edging, bool isSnow)
	{
		// Edging counts only above speed 100.
		edging &= (speedf > 100f);
		// Emitters run only on snow, and only while sliding or edging.
		bool flag = (status2 == PlayerDataClass.Status2.SLIDE || edging) && isSnow;
		float x = Mathf.Abs(padDir.x);
		if (edging)
		{
			// Example: speed 150 gives 0.75, which the squaring below turns into 0.5625, so the
			// emission rate is 8.4375.
			x = speedf / 200f;
			if (x > 1)
			{
				x = 1f;
			}
		}
		else if (Mathf.Abs(padDir.x) < 0.5f)
		{
			x = 0f;
		}
		else
		{
			// Example: padDir.x of -0.6 gives local x -4.8, local y -1.6 and a y rotation of 12,
			// and the rate becomes 15 × 0.36 = 5.4.
			float x2 = this.xMove * padDir.x;
			Vector3 localPosition = this.sTF.localPosition;
			localPosition.x = x2;
			this.sTF.localPosition = localPosition;
			float y = this.yStart - Mathf.Abs(padDir.x);
			Vector3 localPosition2 = this.sTF.localPosition;
			localPosition2.y = y;
			this.sTF.localPosition = localPosition2;
			float y2 = -padDir.x * this.yRotMove;
			Vector3 localEulerAngles = this.sTF.localEulerAngles;
			localEulerAngles.y = y2;
			this.sTF.localEulerAngles = localEulerAngles;
			if (x < 0.005f)
			{
				x = 0.005f;
			}
		}
		// Squaring makes the rate grow slowly at small tilts or speeds and keeps it in 0 to 15 for
		// x in 0 to 1.
		x *= x;
		int i = 0;
		Component[] array = this.particles;
		while (i < array.Length)
		{
			ParticleEmitter particleEmitter = array[i] as ParticleEmitter;
			particleEmitter.emit = flag;
			particleEmitter.minEmission = 15f * x;
			particleEmitter.maxEmission = 15f * x;
			i++;
		}
		// Fires on the first landed call while no puff is running, so staying landed does not
		// restart it.
		if (landed && isSnow && this.landTime == 0)
		{
			this.landTime = 15;
			// Example: speed 100 puts the puff 2 units ahead along forward, with particles at a
			// local z velocity of 10.
			this.puffGO.transform.position = base.transform.position + base.transform.forward * (speedf / 50f);
			int j = 0;
			Component[] array2 = this.puffs;
			while (j < array2.Length)
			{
				ParticleEmitter particleEmitter2 = array2[j] as ParticleEmitter;
				particleEmitter2.emit = true;
				float z = speedf / 10f;
				Vector3 localVelocity = particleEmitter2.localVelocity;
				localVelocity.z = z;
				particleEmitter2.localVelocity = localVelocity;
				j++;
			}
		}
		if (this.landTime > 0)
		{
			checked
			{
				this.landTime--;
				// The countdown stops the puff emitters when it reaches zero; until then the puff
				// follows the player ahead by speed / 50.
				if (this.landTime == 0)
				{
					int k = 0;
					Component[] array3 = this.puffs;
					while (k < array3.Length)
					{
						ParticleEmitter particleEmitter3 = array3[k] as ParticleEmitter;
						particleEmitter3.emit = false;
						k++;
					}
				}
				else
				{
					this.puffGO.transform.position = base.transform.position + base.transform.forward * (speedf / 50f);
				}
			}
		}
	}
	public virtual void Main()
	{
	}
}

/*
 * Draws a jagged bolt with a LineRenderer. Each FixedUpdate adds one segment and re-rolls the
 * bolt's roll angle. A finished bolt holds for ten ticks, then restarts with a new random length.
 */
using System;

public class BendyLightning : UnityEngine.MonoBehaviour
{
	public UnityEngine.LineRenderer lineRenderer;

	public UnityEngine.Color color = UnityEngine.Color.white;

	public float width = 1;

	private float dis = 10f;

	private float jump = 0.15f;

	private UnityEngine.Vector3[] oldPos;

	private int curPos;

	private int totalPos;

	private int maxPos;

	private int hold;

	private float seglen = 1f;

	public int clockFrom = -1;

	public int clockTo = -1;

	public virtual void Start()
	{
		// SetStats has to run before Start to change the bolt's size. maxPos comes from dis /
		// seglen, and a width above 1 overrides dis to 20, which gives 20 points instead of 10.
		if (width > 1)
		{
			dis = 20;
			seglen = 1;
		}
		this.lineRenderer = (this.GetComponent(typeof(UnityEngine.LineRenderer)) as UnityEngine.LineRenderer);
		this.lineRenderer.SetColors(this.color, this.color);
		this.maxPos = (int)UnityEngine.Mathf.Round(dis / seglen);
		this.oldPos = new UnityEngine.Vector3[maxPos];
		// The integer Random.Range leaves out its maximum, so totalPos is between 3 and maxPos-1.
		// curPos stops at totalPos-1, which keeps every index inside oldPos.
		this.totalPos = UnityEngine.Random.Range(3, this.maxPos);
		this.curPos = 0;
		this.hold = 0;
	}

	public virtual void FixedUpdate()
	{
		int i = 0;
		UnityEngine.Vector3 vector;
		this.lineRenderer.SetWidth(width + 1, this.width);
		if (this.clockFrom >= 0)
		{
			// With clockFrom set, the roll is drawn from clockFrom up to clockTo-1, and each bend
			// tilts only about x.
			this.transform.localEulerAngles = new UnityEngine.Vector3(UnityEngine.Random.Range(this.clockFrom, this.clockTo), 90, 0);
			if (this.curPos < this.totalPos - 1)
			{
				vector = ((this.curPos > 0) ? this.oldPos[this.curPos - 1] : UnityEngine.Vector3.zero);
				vector.z = vector.z + this.seglen;
				vector = new UnityEngine.Quaternion(UnityEngine.Random.Range(-this.jump, this.jump), 0, 0, 1) * vector;
				this.oldPos[this.curPos] = vector;
			}
		}
		else
		{
			this.transform.localEulerAngles = new UnityEngine.Vector3(UnityEngine.Random.Range(0, 360), 90, 0);
			if (this.curPos < this.totalPos - 1)
			{
				vector = ((this.curPos > 0) ? this.oldPos[this.curPos - 1] : UnityEngine.Vector3.zero);
				vector.z = vector.z + this.seglen;
				// Without a clock range, the roll can be any whole degree from 0 to 359. Each
				// point adds seglen along z to the previous one and tilts by small random x and y
				// terms.
				vector = new UnityEngine.Quaternion(UnityEngine.Random.Range(-this.jump, this.jump), UnityEngine.Random.Range(-this.jump, this.jump), 0, 1) * vector;
				this.oldPos[this.curPos] = vector;
			}
		}
		// Vertex 0 is never set here. Points 1 to curPos come from oldPos.
		if (this.curPos > 0)
		{
			this.lineRenderer.SetVertexCount(this.curPos + 1);
			for (; i < this.curPos; i++)
			{
				this.lineRenderer.SetPosition(i + 1, this.oldPos[i]);
			}
		}
		if (this.curPos >= this.totalPos - 1)
		{
			if (this.hold < 10)
			{
				this.hold = this.hold + 1;
			}
			else
			{
				this.curPos = 0;
				this.hold = 0;
				this.totalPos = UnityEngine.Random.Range(3, this.maxPos);
			}
		}
		else
		{
			this.curPos = this.curPos + 1;
		}
	}

	public virtual void SetStats(UnityEngine.Color a, float b, float c, float d)
	{
		this.color = a;
		this.width = b;
		this.dis = c;
		this.jump = d;
	}

	public virtual void DestroySpark()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}
}

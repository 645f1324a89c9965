/*
 * Holds a node's local scale, offset and axis, its world matrix and its parent. init resets it to
 * an identity transform with unit scale and sets fcalc.
 */
using UnityEngine;

[System.Serializable]
public class Coordinate {
	public Vector3	LScale;
	public Vector3	LOffset;
	public Vector3	LAxis;
	// local/world coordinates
	public Matrix4x4 WMatrix;
	public Coordinate parent;
	
	// state
	public bool		fcalc;
	public bool		faxis;

	public virtual void init(Coordinate _parent, bool _faxis)
	{
		parent = _parent;
		LOffset=Vector3.zero;
		LAxis=Vector3.zero;
		LScale=new Vector3(1.0f,1.0f,1.0f);
		WMatrix=Matrix4x4.identity;
		fcalc =true;
		faxis=_faxis;
	}
}

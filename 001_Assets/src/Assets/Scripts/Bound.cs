/*
 * Holds a 2D rectangle as min and max corners, both starting at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Bound : object
{
	public Bound()
	{
		this.min = Vector2.zero;
		this.max = Vector2.zero;
	}
		
	public Vector2 min;
	public Vector2 max;
}

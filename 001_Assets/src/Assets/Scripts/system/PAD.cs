/*
 * Keeps three input bitmasks. Now, Old and Rel report whether any bit of key is set in the
 * matching mask, and Init clears all three.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PAD {
	public int now;
	public int old;
	public int rel;
	public int id;
	public virtual bool Now(int key) { return (now & key) != 0; }
	public virtual bool Old(int key) { return (old & key) != 0; }
	public virtual bool Rel(int key) { return (rel & key) != 0; }
	public virtual void Init(int _id) { id = _id;now=old=rel=0; }
}

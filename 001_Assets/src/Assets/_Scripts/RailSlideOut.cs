/*
 * Stores its parent's GameObject in Awake, and its trigger handler has an empty body, so a
 * collider entering changes nothing. Awake requires the object to have a parent transform.
 */
using UnityEngine;

[System.Serializable]
public class RailSlideOut : MonoBehaviour {

	GameObject slider_go;

	//======================================================================
	// Awake
	//======================================================================
	public void Awake()
	{
		slider_go = transform.parent.gameObject;
	}
	//======================================================================
	// OnTriggerEnter
	//======================================================================
	public void OnTriggerEnter(Collider col)
	{
	}
}

/*
 * Holds an empty component whose constructor, Update and Awake do nothing.
 */
using UnityEngine;

[System.Serializable]
public class StartMenuTest : MonoBehaviour {
	
	public StartMenuTest() {
	}
	
	public void Update() {
	}
	
	public void Awake() {
	}
}

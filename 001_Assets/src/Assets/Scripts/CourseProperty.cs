/*
 * Inspector data: the number of course models and each one's high and low range.
 */
using UnityEngine;

[System.Serializable]
public class CourseProperty : MonoBehaviour {
	
	public int num_models;
	public float[] model_range_highs;
	public float[] model_range_lows;
}

/*
 * Spins two child transforms, wing1/ID3 and wing2/ID3, about their z axes at separate rates while
 * the game is unpaused, and optionally destroys its own object after on_time seconds.
 */
using System;
using UnityEngine;
[Serializable]
public class HeliMan : MonoBehaviour
{
	Transform wing1;
	Transform wing2;
	float spin_speed;

	float _b = 6.283184f;
	int ticker = 0;
	float ang1 = 0;
	float ang2 = 0;
	public float ang1m=2;
	public float ang2m=2.5f;
	
	float age = 0;
	public float on_time = 0;

	
	public virtual void Awake(){
		wing1 = transform.Find("wing1/ID3");
		wing2 = transform.Find("wing2/ID3");
		
		ticker = 0;
		spin_speed = 0;
		ang1 = ang2 = 0;
		age = 0;
	}
	public virtual void Update(){
		if (GameDefine.IsPaused) return;
		
		
		// On every third unpaused frame the angles step by 10 times their multipliers; with the
		// defaults that is 20 and 25 degrees.
		if(ticker%3==0){
			
			ang1 += 10 * ang1m;
			ang2 += 10 * ang2m;
			
			ang1 %= 360;
			ang2 %= 360;
			
			Vector3 euler1 = wing1.localEulerAngles;
			euler1.z = ang1;
			wing1.localEulerAngles = euler1;
			Vector3 euler2 = wing2.localEulerAngles;
			euler2.z = ang2;
			wing2.localEulerAngles = euler2;
		}
		ticker++;
		
		// An on_time of zero keeps the object forever; age grows only on unpaused frames.
		if(on_time != 0){
			age += Time.deltaTime;
			if(age > on_time){
				Destroy (this.gameObject);
			}
		}
	}
	
	

	public virtual void Main()
	{
	}
}

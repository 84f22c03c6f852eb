/*
 * Plays AsteroidHit when an object tagged PulseProjectile enters this trigger; PlayOneShot lets
 * overlapping hits layer.
 */
using UnityEngine;

public class Test : MonoBehaviour 
{
	public AudioClip AsteroidHit;
	
	void OnTriggerEnter(Collider hit)  
	{
		if (hit.gameObject.tag == "PulseProjectile")
		{
			audio.PlayOneShot(AsteroidHit);
		}
	}
}

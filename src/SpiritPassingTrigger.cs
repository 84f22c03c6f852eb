/*
 * When an object tagged Player enters, shows SpiritPassing and plays the Clicking clip for two
 * seconds, then hides it.
 */
using UnityEngine;
using System.Collections;

public class SpiritPassingTrigger : MonoBehaviour 
{
	public GameObject SpiritPassing;
	public AudioClip Clicking;
	public bool IsPlayed;
	// Use this for initialization
	void Start () 
	{
		SpiritPassing.SetActive (false);
		IsPlayed = false;
	}
	void OnTriggerEnter (Collider hit)
	{
		if (hit.gameObject.tag =="Player" && !IsPlayed)
		{
			StartCoroutine (SpiritPassingBy());
		}
	}
	IEnumerator SpiritPassingBy()
	{
		IsPlayed = true;
		SpiritPassing.SetActive (true);
		audio.PlayOneShot (Clicking);
		yield return new WaitForSeconds(2f);
		SpiritPassing.SetActive (false);
		// The disabled collider stops the effect from repeating, because IsPlayed is cleared right
		// after.
		collider.enabled = false;
		IsPlayed = false;
	}
}

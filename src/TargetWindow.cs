/*
 * Once PrevWindow is inactive, switches the marker from blue to green and enables the trigger.
 * When the Player enters the trigger it beeps, then 0.15 s later deactivates both PrevWindow and
 * CurrWindow.
 */
using UnityEngine;
using System.Collections;

public class TargetWindow : MonoBehaviour  
{
	public GameObject TargetBlue;
	public GameObject TargetGreen;
	public GameObject PrevWindow;
	public GameObject CurrWindow;
	
	public AudioClip LowBeep;
	
	void PlayAudio()
	{
		audio.clip = LowBeep;
		audio.Play();
	}

	void Update()
	{
		if(!PrevWindow.active)
	 	{
	 		TargetBlue.active = false;
	 		TargetGreen.active = true;
			collider.enabled = true;
		}
	}
	
	/// <summary>
	/// Unity runs a trigger handler that returns IEnumerator as a coroutine, which lets it wait
	/// before hiding the windows.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider hit)  
	{
		if (hit.gameObject.tag == "Player")
		{
			PlayAudio();
			yield return new WaitForSeconds(0.15f);
			PrevWindow.active = false;
			CurrWindow.active = false;
		}
	}
}

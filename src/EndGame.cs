/*
 * When the player enters the trigger, switches from the main camera to CameraSwitch and disables
 * the MoveAround control script.
 */
using UnityEngine;
using System.Collections;

public class EndGame : MonoBehaviour {

public MoveAround script;
public GameObject CameraSwitch;
public GameObject MainCamera;

    void OnTriggerEnter(Collider hit)
	{
	if(hit.gameObject.tag == "Player")
	{
	MainCamera.active = false;
	CameraSwitch.active = true;
	script.enabled = false;
	StartCoroutine(EndOfLevel());
	}
	}
	
    IEnumerator EndOfLevel ()
    {
	yield return new WaitForSeconds (10);
 	}
}

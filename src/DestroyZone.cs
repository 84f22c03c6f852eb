/*
 * Warns the player when they come within WarningDist of this zone, and sets the shared health to
 * zero when the player enters its trigger.
 */
using UnityEngine;
using System.Collections;

public class DestroyZone : MonoBehaviour {
	
public Transform Player;
public float WarningDist = 25.0f;
public bool WarnOn;

public AudioClip AnomalyProxWarning;
public AudioClip WarningBeeps;
public GameObject APWarning;

	void Start () {
		WarnOn = false;
		APWarning.active = false;
	}
	
	void Update () {
		if(Vector3.Distance(transform.position,Player.position) < WarningDist && !WarnOn)
        StartCoroutine(WarnShip());
	}
	
    /// <summary>
    /// WarnOn stays set for 1.5 + 6 + 20 = 27.5 seconds, so while the player stays near, the
    /// warning repeats at most that often.
    /// </summary>
    IEnumerator WarnShip ()
    {
	WarnOn = true;
 	audio.PlayOneShot(WarningBeeps);
    yield return new WaitForSeconds (1.5f);
    APWarning.active = true;
    audio.PlayOneShot(AnomalyProxWarning);
    yield return new WaitForSeconds (6);
    APWarning.active = false;
    yield return new WaitForSeconds (20);
    WarnOn = false;
	}


	void OnTriggerEnter (Collider hit)
	{
	if (hit.gameObject.tag == "Player")
	{
	HealthCounter.health = 0;
	}
	}

}

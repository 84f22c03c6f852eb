/*
 * Keeps the ship's total health in a static field shared with other scripts. Each frame it turns
 * every hull section's AHit flag into a one-point loss and regenerates a point every 6 seconds
 * while health is below 100. It plays a hull warning at exactly 75, 50 or 20, and starts the
 * destruction sequence once health falls below 1.
 */
using UnityEngine;
using System.Collections;

public class HealthCounter : MonoBehaviour {


public static float health = 100;
public GameObject Sakuranbo;
public GameObject GUIHealth;
public GameObject ExplodingEffect;
public AudioClip Exploding;
public AudioClip HullAt75;
public AudioClip HullAt50;
public AudioClip HullAt20;
public GUIText GameoverText;
public GameObject HULL75;
public GameObject HULL50;
public GameObject HULL20;
public MoveAround script;
public bool RegenerateHealth = true;
static public bool ShipExp;
public bool StateHull;

	void Start () {
		GameoverText.enabled = false;
		ExplodingEffect.active = false;
		HULL75.active = false;
		HULL50.active = false;
		HULL20.active = false;
		StateHull = false;
		ShipExp = false;
	}
	
	void Update () {
		if(DamageCounterFrontHULL.AHit == true)
		{
		// A section hit costs one total point whatever the projectile, even when the section
		// itself lost only 0.4.
		health -= 1;
		DamageCounterFrontHULL.AHit = false;
		}

		if(DamageCounterLeftNacHULL.AHit == true)
		{
		health -= 1;
		DamageCounterLeftNacHULL.AHit = false;
		}

		if(DamageCounterLowerHULL.AHit == true)
		{
		health -= 1;
		DamageCounterLowerHULL.AHit = false;
		}

		if(DamageCounterRightNacHULL.AHit == true)
		{
		health -= 1;
		DamageCounterRightNacHULL.AHit = false;
		}


	// Only values below 1 trigger destruction. ShipExp is static, so Start clears it for a new run.
	if(health < 1 && ShipExp == false)
	{
	ShipExp = true;
	StartCoroutine(ShipDestroyed());
	}
	
	if(health < 100)
	{
	if(RegenerateHealth == true)
	StartCoroutine(RegenerateHull());
	}
	
	// The shown code changes health only in whole steps from 100, so exact equality can hit these
	// marks; StateHull then blocks further warnings for 2 + 5 = 7 seconds.
	if(health == 75 && StateHull == false)
	StartCoroutine(HullAtSeventyFive());
	
	if(health == 50 && StateHull == false)
	StartCoroutine(HullAtFifty());
	
	if(health == 20 && StateHull == false)
	StartCoroutine(HullAtTwenty());

	}

    IEnumerator HullAtSeventyFive ()
    {
	HULL75.active = true;
	audio.PlayOneShot(HullAt75);
	StateHull = true;
	yield return new WaitForSeconds (2);
	HULL75.active = false;
	yield return new WaitForSeconds (5);
	StateHull = false;
	} 

    IEnumerator HullAtFifty ()
    {
	HULL50.active = true;
	audio.PlayOneShot(HullAt50);
	StateHull = true;
	yield return new WaitForSeconds (2);
	HULL50.active = false;
	yield return new WaitForSeconds (5);
	StateHull = false;
	} 

    IEnumerator HullAtTwenty ()
    {
	HULL20.active = true;
	audio.PlayOneShot(HullAt20);
	StateHull = true;
	yield return new WaitForSeconds (2);
	HULL20.active = false;
	yield return new WaitForSeconds (5);
	StateHull = false;
	}   
	
		/// <summary>
		/// Clears RegenerateHealth before waiting, so Update starts only one regeneration at a
		/// time.
		/// </summary>
		IEnumerator RegenerateHull ()
 		{
        RegenerateHealth = false;
        yield return new WaitForSeconds (6.0f);
        health += 1;
        RegenerateHealth = true;
		}
	
	    /// <summary>
	    /// Hides the health readout and shows the game-over text at once, then deactivates the
	    /// Sakuranbo object after 3 seconds.
	    /// </summary>
	    IEnumerator ShipDestroyed()
		{
		ShipExp = true;
		GUIHealth.active = false;
		GameoverText.enabled = true;
		audio.PlayOneShot(Exploding);
		ExplodingEffect.active = true;
		yield return new WaitForSeconds (3);
		Sakuranbo.active = false;
		}
	
	
	/// <summary>
	/// Entering a trigger tagged WaypointDD disables the MoveAround control script.
	/// </summary>
	void OnTriggerEnter (Collider hit)
	{
	if (hit.gameObject.tag == "WaypointDD")
	{
	script.enabled = false;
	}
	}	
}

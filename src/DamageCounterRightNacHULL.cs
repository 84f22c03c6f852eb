/*
 * Tracks damage to one hull section from enemy projectile triggers, regenerating it slowly and
 * showing smoke and a green or red status icon. Each hit that lands while the section's health is
 * above zero also raises the static AHit flag, which the ship's total health counter consumes.
 */
using UnityEngine;
using System.Collections;

public class DamageCounterRightNacHULL : MonoBehaviour {
	public GameObject ShipSmoke;
	public float healthPoints = 100.0f;
	public bool RegenerateHealth = true;
	public AudioClip ShipHit;
	public GUITexture BodypartGreen;
	public GUITexture BodypartRed;
	static public bool AHit;
	static public bool RightNacDisabled;
	
	void Start () {
		RightNacDisabled = false;
	}
	
	void Update () {
		if(healthPoints < 100)
		{
		// RegenerateHull clears RegenerateHealth before its first wait, so at most one
		// regeneration runs at a time, adding one point every 5 seconds.
		if(RegenerateHealth == true)
		StartCoroutine(RegenerateHull());
		}
		
		if(healthPoints < 94)
		ShipSmoke.active = true;
		else
		if(healthPoints > 98)
		ShipSmoke.active = false;
	
	if(healthPoints <= 95)
	{
		BodypartGreen.enabled = true;
		BodypartRed.enabled = false;
	}

	// This check runs after the <=95 check, so at 90 or below the red icon wins; between 95 and 96
	// the icons keep their last state.
	if(healthPoints <= 90)
	{	
		BodypartGreen.enabled = false;
		BodypartRed.enabled = true;
	}
	
	if(healthPoints >= 96)
	{
		BodypartGreen.enabled = false;
		BodypartRed.enabled = false;
	}
		
	}
	
	void OnTriggerEnter (Collider hit)
	{
	if (hit.gameObject.tag == "PulseProjectileEnemy")
	{
	if (healthPoints > 0)
	{
	healthPoints -= 1;
	AHit = true;
	}
	}
			
	if (hit.gameObject.tag == "PulseProjectileEnemy")
		audio.PlayOneShot(ShipHit);
		
	if (hit.gameObject.tag == "DroidProjectile")
	{
	if (healthPoints > 0)
	{
	healthPoints -= 0.4f;
	AHit = true;
	}
	}
			
	if (hit.gameObject.tag == "DroidProjectile")
		audio.PlayOneShot(ShipHit);
	 }

		IEnumerator RegenerateHull ()
 		{
        RegenerateHealth = false;
        yield return new WaitForSeconds (5.0f);
        healthPoints += 1;
        RegenerateHealth = true;
		
 		}			
 }

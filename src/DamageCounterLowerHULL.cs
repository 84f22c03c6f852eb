/*
 * Tracks hull health for the object this script sits on. Enemy pulse projectiles remove 1 point
 * and droid projectiles remove 0.4, each setting the static AHit flag. A coroutine adds back one
 * point every five seconds while health is under 100. Update maps health to smoke and to a green
 * or red indicator texture.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DamageCounterLowerHULL : MonoBehaviour
{
    [NonSerialized]
    public static bool AHit;
    public GameObject ShipSmoke;
    public float healthPoints = 100f;
    public bool RegenerateHealth = true;
    public AudioClip ShipHit;
    public GUITexture BodypartGreen;
    public GUITexture BodypartRed;

    public void Update()
    {
        if (!(healthPoints >= 100) && RegenerateHealth)
            StartCoroutine(RegenerateHull());
        // Smoke turns on below 94 and off above 98, with no change in between. A ship healing from
        // 93 keeps smoking until it passes 98.
        if (!(healthPoints >= 94))
            ShipSmoke.active = true;
        else if (!(healthPoints <= 98))
            ShipSmoke.active = false;
        if (!(healthPoints >= 80))
        {
        }
        if (!(healthPoints < 95))
        {
        }
        if (!(healthPoints > 95))
        {
            BodypartGreen.enabled = true;
            BodypartRed.enabled = false;
        }
        if (!(healthPoints > 90))
        {
            BodypartGreen.enabled = false;
            BodypartRed.enabled = true;
        }
        // This check runs last, so at 96 or more it overrides the green set above and hides both
        // textures.
        if (!(healthPoints < 96))
        {
            BodypartGreen.enabled = false;
            BodypartRed.enabled = false;
        }

    }

    public void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "PulseProjectileEnemy" && !(healthPoints <= 0))
        {
            healthPoints -= 1;
            AHit = true;
        }
        if (hit.gameObject.tag == "PulseProjectileEnemy")
            audio.PlayOneShot(ShipHit);
        if (hit.gameObject.tag == "DroidProjectile" && !(healthPoints <= 0))
        {
            healthPoints -= 0.4f;
            AHit = true;
        }
        if (hit.gameObject.tag == "DroidProjectile")
            audio.PlayOneShot(ShipHit);
    }

    public IEnumerator RegenerateHull()
    {
        RegenerateHealth = false;
        yield return new WaitForSeconds(5f);
        healthPoints += 1;
        RegenerateHealth = true;
    }
}

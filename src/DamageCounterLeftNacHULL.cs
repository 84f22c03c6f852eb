/*
 * Tracks hull health for the object this script sits on. It regains one point every five seconds
 * while below 100, and shows smoke and a green or red damage texture based on the value. Enemy
 * pulse projectiles cost 1 point and droid projectiles cost 0.4, and each raises the static AHit
 * flag. No damage is taken once health is at or below zero. Start clears the static
 * LeftNacDisabled flag.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DamageCounterLeftNacHULL : MonoBehaviour
{
    [NonSerialized]
    public static bool AHit;
    public GameObject ShipSmoke;
    public float healthPoints = 100f;
    public bool RegenerateHealth = true;
    public AudioClip ShipHit;
    public GUITexture BodypartGreen;
    public GUITexture BodypartRed;
    [NonSerialized]
    public static bool LeftNacDisabled;

    public void Start()
    {
        LeftNacDisabled = false;
    }

    public void Update()
    {
        if (!(healthPoints >= 100) && RegenerateHealth)
            StartCoroutine(RegenerateHull());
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
            // Each droid hit costs 0.4, so five of them equal two pulse projectile hits.
            // Regeneration gives back one point per five seconds either way.
            healthPoints -= 0.4f;
            AHit = true;
        }
        if (hit.gameObject.tag == "DroidProjectile")
            audio.PlayOneShot(ShipHit);
    }

    public IEnumerator RegenerateHull()
    {
        // The flag is cleared before the wait, so Update, which checks it every frame, starts no
        // second timer in the meantime.
        RegenerateHealth = false;
        yield return new WaitForSeconds(5f);
        healthPoints += 1;
        RegenerateHealth = true;
    }
}

/*
 * Tracks an enemy ship's health and copies it into the static health field each frame. The ship is
 * destroyed when health reaches zero, or when it touches a hull, an asteroid or a station. Each
 * pulse projectile hit costs 20 points, so the default 100 lasts five hits. ShipDestroyed shows
 * the destroy effect, plays a sound, and deactivates EnemyShip after 0.7 seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class DamageCounterDroid : MonoBehaviour
{
    [NonSerialized]
    public static bool EnemyShipGone;
    public float healthPoints = 100f;
    [NonSerialized]
    public static object health;
    public AudioClip ShipHit;
    public AudioClip Destroyed;
    public GameObject EnemyShip;
    public GameObject DestroyEffect;

    public void Start()
    {
        EnemyShipGone = false;
        DestroyEffect.active = false;
    }

    public void Update()
    {
        health = healthPoints;
        if (!(healthPoints > 0) && !EnemyShipGone) { StartCoroutine(ShipDestroyed()); }
    }

    public void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "PulseProjectile" && !(healthPoints <= 0))
        {
            healthPoints -= 20;
        }

        if (hit.gameObject.tag == "PulseProjectile")
        {
            audio.PlayOneShot(ShipHit);
        }

        if (hit.gameObject.tag == "HULL" && !EnemyShipGone) { StartCoroutine(ShipDestroyed()); }
        if (hit.gameObject.tag == "Asteroid" && !EnemyShipGone) { StartCoroutine(ShipDestroyed()); }
        if (hit.gameObject.tag == "Station" && !EnemyShipGone) { StartCoroutine(ShipDestroyed()); }
        if (hit.gameObject.tag == "HULL" && !EnemyShipGone) { StartCoroutine(ShipDestroyed()); }
        if (hit.gameObject.tag == "Asteroid" && !EnemyShipGone) { StartCoroutine(ShipDestroyed()); }
        if (hit.gameObject.tag == "Station" && !EnemyShipGone) { StartCoroutine(ShipDestroyed()); }
    }

    public IEnumerator ShipDestroyed()
    {
        // The flag is set first, so Update and further triggers start no second destruction during
        // the 0.7-second wait. It is static, so every instance shares it, and it is cleared just
        // before the ship is deactivated.
        EnemyShipGone = true;
        DestroyEffect.active = true;
        audio.PlayOneShot(Destroyed);
        yield return new WaitForSeconds(0.7f);
        EnemyShipGone = false;
        EnemyShip.active = false;
    }
}

/*
 * Tracks front hull health, regains one point every five seconds while below 100, and drives
 * smoke, a green or red damage texture and the weapon state from that value. Enemy pulse
 * projectiles cost 1 point and droid projectiles cost 0.4, and each sets the static AHit flag. At
 * 80 or below, NotLookAtEnemyTarget is disabled, the static WeapOnline flag is cleared and an
 * offline notice shows for two seconds. At 90 or above, weapons return with an online notice.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DamageCounterFrontHULL : MonoBehaviour
{
    [NonSerialized]
    public static bool AHit;
    public GameObject ShipSmoke;
    public float healthPoints = 100f;
    public bool RegenerateHealth = true;
    public AudioClip ShipHit;
    public GUITexture BodypartGreen;
    public GUITexture BodypartRed;
    public BottomWeaponPort script1;
    public NotLookAtEnemyTarget script2;
    public GameObject WeaponsOffline;
    public GameObject WeaponsOnline;
    [NonSerialized]
    public static bool WeapOnline = true;
    public AudioClip WeapOff;
    public AudioClip WeapOn;

    public void Start()
    {
        WeaponsOffline.active = false;
        WeaponsOnline.active = false;
        WeapOnline = true;
    }

    public IEnumerator WeaponsAreOffline()
    {
        WeaponsOffline.active = true;
        audio.PlayOneShot(WeapOff);
        WeapOnline = false;
        yield return new WaitForSeconds(2);
        WeaponsOffline.active = false;
    }

    public IEnumerator WeaponsAreOnline()
    {
        WeaponsOnline.active = true;
        audio.PlayOneShot(WeapOn);
        WeapOnline = true;
        yield return new WaitForSeconds(2);
        WeaponsOnline.active = false;

    }

    public void Update()
    {
        // RegenerateHull clears RegenerateHealth, so only one regeneration timer runs at a time.
        if (!(healthPoints >= 100) && RegenerateHealth) { StartCoroutine(RegenerateHull()); }

        // Smoke turns on below 94 and off only above 98. Between those values it keeps its last
        // state, so it does not flicker.
        if (!(healthPoints >= 94)) { ShipSmoke.active = true; }
        else if (!(healthPoints <= 98)) { ShipSmoke.active = false; }

        if (!(healthPoints > 80) && !WeaponsOffline.active && WeapOnline)
        {
            script2.enabled = false;
            StartCoroutine(WeaponsAreOffline());

        }

        // The gap between 80 and 90 keeps weapons offline until health climbs back to 90. From 79
        // that takes eleven points, about 55 seconds.
        if (!(healthPoints < 90) && !WeaponsOnline.active && !WeapOnline)
        {
            script2.enabled = true;
            StartCoroutine(WeaponsAreOnline());

        }
        // Later checks override earlier ones: above 90 up to 95 green shows, 90 or less shows red,
        // and 96 or more hides both.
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
        {
            audio.PlayOneShot(ShipHit);
        }

        if (hit.gameObject.tag == "DroidProjectile" && !(healthPoints <= 0))
        {
            healthPoints -= 0.4f;
            AHit = true;
        }

        if (hit.gameObject.tag == "DroidProjectile")
        {
            audio.PlayOneShot(ShipHit);
        }
    }

    public IEnumerator RegenerateHull()
    {
        RegenerateHealth = false;
        yield return new WaitForSeconds(5f);
        healthPoints += 1;
        RegenerateHealth = true;
    }
}

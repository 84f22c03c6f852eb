/*
 * Tracks an enemy ship's health and copies it into the static health field each frame. Once health
 * is zero or less, it destroys the whole EnemyGroup and raises the static EnemyShipGone flag. Each
 * pulse projectile hit costs 3 points, so 100 health takes 34 hits. The three body-part textures
 * are hidden at start.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class DamageCounterEnemy : MonoBehaviour
{
    [NonSerialized]
    public static bool EnemyShipGone;
    public float healthPoints = 100f;
    [NonSerialized]
    public static object health;
    public AudioClip ShipHit;
    public GameObject EnemyShip;
    public GameObject EnemyGroup;
    public GUITexture BodypartBlue;
    public GUITexture BodypartGreen;
    public GUITexture BodypartRed;

    public void Start()
    {
        EnemyShipGone = false;
        BodypartBlue.enabled = false;
        BodypartGreen.enabled = false;
        BodypartRed.enabled = false;
    }

    public void Update()
    {
        health = healthPoints;
        // This runs on every frame while health is at or below zero, not just once. Unity carries
        // out Destroy at the end of the frame.
        if (!(healthPoints > 0)) { ShipDestroyed(); }
        if (!(healthPoints > 100) && !(healthPoints <= 79))
        {
        }
        if (!(healthPoints >= 80) && !(healthPoints <= 39))
        {
        }
        if (!(healthPoints >= 40) && !(healthPoints <= 0))
        {
        }
    }

    public void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "PulseProjectile" && !(healthPoints <= 0))
        {
            healthPoints -= 3;
        }

        if (hit.gameObject.tag == "PulseProjectile")
        {
            audio.PlayOneShot(ShipHit);
        }
    }

    public void ShipDestroyed()
    {
        EnemyShipGone = true;
        UnityEngine.Object.Destroy(EnemyGroup);
    }
}

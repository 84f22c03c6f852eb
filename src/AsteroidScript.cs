/*
 * Moves an asteroid by fixed amounts each frame, takes one health point per pulse projectile from
 * either side, and breaks it up once health reaches zero. Update starts the AsteroidExplodes
 * coroutine on every frame while health is at or below zero, and the AsteroidExploded flag lets
 * only the first run act. After AsteroidExplodeTime that run hides the mesh and collider, shows
 * the explosion and breakup objects, turns off WorldCollider and plays the breakup clip. After
 * AsteroidBreakupAnimation more seconds it deactivates the Asteroid object.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
    public class AsteroidScript : MonoBehaviour
    {
        public AudioClip AsteroidHit;
        public AudioClip AsteroidBreakup;
        public float SpeedX = 0.01f;
        public float SpeedY = 0.01f;
        public float SpeedZ = 0.01f;
        public float RotateX = 0.0f;
        public float RotateY = 0.0f;
        public float RotateZ = 0.0f;
                public float AsteroidExplodeTime = 1f;
        public float AsteroidBreakupAnimation = 3f;
        public GameObject Asteroid;
        public GameObject AsteroidExplosion;
        public GameObject AsteroidBreakingup;
        public GameObject WorldCollider;
        public bool AsteroidExploded;
        public float healthPoints = 10f;

        public void Start()
        {
            AsteroidExplosion.active = false;
            AsteroidBreakingup.active = false;
        }

        public void Update()
        {
            // Translate and Rotate get amounts per frame, not per second, so the drift speed
            // depends on the frame rate.
            transform.Translate(SpeedX, SpeedY, SpeedZ);
            transform.Rotate(RotateX, RotateY, RotateZ);
            if (healthPoints > 0) { 
            //DO NOTHING
            }
            else { StartCoroutine(AsteroidExplodes()); }
        }

        public void OnTriggerEnter(Collider hit)
        {
            if (hit.gameObject.tag == "PulseProjectile")
            {
                audio.PlayOneShot(AsteroidHit);
                healthPoints -= 1;
            }
        
            if (hit.gameObject.tag == "PulseProjectileEnemy")
            {
                audio.PlayOneShot(AsteroidHit);
                healthPoints -= 1;
            }
    }
        public IEnumerator AsteroidExplodes()
        {
            // The flag is set before the first wait, so every coroutine that Update starts on a
            // later frame returns at once.
            if (!AsteroidExploded) {
                AsteroidExploded = true;
                yield return new WaitForSeconds(AsteroidExplodeTime);
                collider.enabled = false;
                Asteroid.renderer.enabled = false;
                collider.enabled = false;
                AsteroidExplosion.active = true;
                AsteroidBreakingup.active = true;
                WorldCollider.active = false;
                audio.clip = AsteroidBreakup;
                audio.Play();
                yield return new WaitForSeconds(AsteroidBreakupAnimation);
                Asteroid.active = false;
            }
        }
}   

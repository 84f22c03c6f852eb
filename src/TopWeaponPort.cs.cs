/*
 * Aims and fires a turret at the current camera target. An Enemy- or Asteroid-tagged entry is
 * handled the same way: it fires if Jump is held at that moment and turns the turret toward
 * CameraTargeting.currentTarget. FireWeapons shares a cooldown flag and an energy value with
 * MoveAround through static fields.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TopWeaponPort : MonoBehaviour
{
    public Transform LookAtTarget;
    public float damp;
    public object EnemyTarget;
    public Transform Projectile;
    public bool EnemyInRange;

    public TopWeaponPort()
    {
        damp = 6f;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Enemy")
        {
            if (Input.GetButton("Jump"))
                StartCoroutine_Auto(FireWeapons());
            EnemyTarget = CameraTargeting.currentTarget;
            // The target is untyped, so the truth test, its position and the subtraction all go
            // through late-bound runtime calls.
            if (RuntimeServices.ToBool(EnemyTarget))
            {
                Quaternion rotation = Quaternion.LookRotation((Vector3) RuntimeServices.InvokeBinaryOperator("op_Subtraction",
                    UnityRuntimeServices.GetProperty(EnemyTarget, "position"),
                    transform.position));
                // Each entry makes one Slerp step: at 60 fps with damp 6, the turret turns a tenth
                // of the way toward the target.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damp);
            }
        }
        if (hit.gameObject.tag == "Asteroid")
        {
            if (Input.GetButton("Jump"))
                StartCoroutine_Auto(FireWeapons());
            EnemyTarget = CameraTargeting.currentTarget;
            if (RuntimeServices.ToBool(EnemyTarget))
            {
                Quaternion rotation = Quaternion.LookRotation((Vector3) RuntimeServices.InvokeBinaryOperator("op_Subtraction",
                    UnityRuntimeServices.GetProperty(EnemyTarget, "position"),
                    transform.position));
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damp);
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        EnemyInRange = false;
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator FireWeapons()
    {
        // Firing needs CanFire set and WeaponEnergy above 9; otherwise the coroutine ends without
        // a shot.
        if (!MoveAround.CanFire || MoveAround.WeaponEnergy <= 9)
            yield break;
        // CanFire stays false for the 0.22 s cooldown below, blocking further shots through this
        // flag.
        MoveAround.CanFire = false;
        // The projectile spawns at the object named Topspawnpoint, looked up by name on each shot.
        // It is pushed along the turret's forward direction with force 1000.
        Transform projectile = (Transform) UnityEngine.Object.Instantiate(Projectile, GameObject.Find("Topspawnpoint").transform.position, Quaternion.identity);
        projectile.rigidbody.AddForce(transform.forward * 1000);
        MoveAround.WeaponEnergy -= 2;
        yield return new WaitForSeconds(0.22f);
        MoveAround.CanFire = true;
    }

    public virtual void Main()
    {
    }
}

/*
 * Turns a weapon port toward the shared CameraTargeting.currentTarget and fires projectiles while
 * the Jump button is held. The static MoveAround.CanFire flag limits the fire rate, and a shot
 * needs MoveAround.WeaponEnergy above 9 and costs 2 energy.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BottomWeaponPort : MonoBehaviour
{
    public float damp = 10f;
    public float WeaponsRange = 25f;
    public object EnemyTarget;
    public Transform Projectile;

    public void Update()
    {
        EnemyTarget = CameraTargeting.currentTarget;
        if (Input.GetButton("Jump") && !CameraTargeting.HoldFire) { StartCoroutine(FireWeapons()); }
        if (RuntimeServices.ToBool(EnemyTarget))
        {
            Quaternion rotation = Quaternion.LookRotation((Vector3) RuntimeServices.InvokeBinaryOperator("op_Subtraction", ((UnityEngine.Component) EnemyTarget).transform.position, transform.position));
            // The slerp factor is deltaTime × damp, e.g. 0.016 × 10 = 0.16, so the port turns
            // about a sixth of the remaining angle each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damp);
        }
    }

    public IEnumerator FireWeapons()
    {
        if (MoveAround.CanFire && MoveAround.WeaponEnergy > 9)
        {
            MoveAround.CanFire = false;
            Transform projectile = (Transform)Instantiate(Projectile, GameObject.Find("Bottomspawnpoint").transform.position, Quaternion.identity);
            projectile.rigidbody.AddForce(transform.forward * 1000);
            MoveAround.WeaponEnergy -= 2;
            // CanFire stays false for 0.3 seconds, so the coroutines started on each frame in
            // between return without firing.
            yield return new WaitForSeconds(0.3f);
            MoveAround.CanFire = true;
        }
    }
}

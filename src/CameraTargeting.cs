/*
 * Picks the target held in the shared static currentTarget. When ThirdCamera is active, it places
 * this camera behind the player, looking at that target. Each frame it scans objects tagged Enemy
 * and then objects tagged Asteroid, keeps the nearest by squared distance, and assigns the best so
 * far on the frame T is pressed. With no target it falls back to the Player transform. HoldFire is
 * raised while the target is the player, so BottomWeaponPort does not fire.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CameraTargeting : MonoBehaviour
{
    public Transform Player;
    public GameObject MainCamera;
    public GameObject ThirdCamera;
    public float damp = 3f;
    public float distance;
    public GameObject[] targetList;
    [NonSerialized]
    public static bool HoldFire;
    [NonSerialized]
    public static object currentTarget;

    public void Update()
    {
        // HoldFire is computed before the target is updated below, so it reflects the target from
        // the previous frame.
        if (RuntimeServices.EqualityOperator(currentTarget, Player))
        {
            HoldFire = true;
        }
        else
        {
            HoldFire = false;
        }
        targetList = GameObject.FindGameObjectsWithTag("Enemy");
        float bestSqrDistance = Mathf.Infinity;
        int index = 0;
        int length = targetList.Length;
        Transform bestTarget = null;
        for (; index < length; ++index)
        {
            GameObject enemy = targetList[index];
            Vector3 position = enemy.transform.position;
            float sqrDistance = (position - transform.position).sqrMagnitude;
            // Squared distances order objects the same way as real distances but need no square
            // root. The strict comparison keeps the earlier object when two are tied.
            if (!(sqrDistance >= bestSqrDistance))
            {
                bestTarget = enemy.transform;
                bestSqrDistance = sqrDistance;
            }
            // The check sits inside the loop, so on a T press currentTarget ends up as the best
            // object after the last element. An empty list leaves it unchanged.
            if (Input.GetKeyDown("t"))
            {
                currentTarget = bestTarget;
            }
        }
        // bestTarget is not reset here, so with no asteroids the nearest enemy stays chosen; the
        // search goes on from that enemy's distance, so an asteroid wins only if nearer.
        GameObject[] asteroidList = GameObject.FindGameObjectsWithTag("Asteroid");
        int index2 = 0;
        int length2 = asteroidList.Length;
        for (; index2 < length2; ++index2)
        {
            GameObject asteroid = asteroidList[index2];
            Vector3 position = asteroid.transform.position;
            float sqrDistance = (position - transform.position).sqrMagnitude;
            if (!(sqrDistance >= bestSqrDistance))
            {
                bestTarget = asteroid.transform;
                bestSqrDistance = sqrDistance;
            }
            if (Input.GetKeyDown("t"))
            {
                currentTarget = bestTarget;
            }
        }
        if (RuntimeServices.EqualityOperator(currentTarget, null))
        {
            currentTarget = Player;
        }
        if (ThirdCamera.active)
        {
            transform.rotation = Quaternion.Lerp(Player.transform.rotation, Player.transform.rotation, Time.deltaTime * 0f);
            UnityRuntimeServices.Invoke(transform, "LookAt", new object[] {
                currentTarget
            }, typeof (MonoBehaviour));
            // Sets the camera back by distance units along its own forward, which now points at
            // the target, so the player sits between camera and target.
            transform.position = Player.transform.position - transform.forward * distance;
        }
    }
}

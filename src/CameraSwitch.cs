/*
 * Each press of V steps the view from the third-person camera to the first-person camera to the
 * main camera and back again, activating exactly one of the three. Each step also moves a camera
 * to CameraLink and chooses the aiming script: BottomWeaponPort runs only in third-person, and
 * NotLookAtEnemyTarget runs in the other two views. While DamageCounterFrontHULL.WeapOnline is
 * false, NotLookAtEnemyTarget is switched off on every frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CameraSwitch : MonoBehaviour
{
    public Transform Player;
    public GameObject FirstCamera;
    public GameObject ThirdCamera;
    public GameObject MainCamera;
    public Transform CameraLink;
    public BottomWeaponPort script2;
    public NotLookAtEnemyTarget script3;

    public void Start()
    {
    }

    public void Update()
    {
        // The branches are chained with else-if, so one key press advances only one step. If the
        // active states match none of the three patterns, V does nothing.
        if (Input.GetKeyDown("v") && !MainCamera.active && !FirstCamera.active && ThirdCamera.active)
        {
            CameraTargeting.currentTarget = null;
            MainCamera.transform.position = CameraLink.position;
            FirstCamera.active = true;
            ThirdCamera.active = false;
            MainCamera.active = false;
            script2.enabled = false;
            script3.enabled = true;
        }
        else if (Input.GetKeyDown("v") && !MainCamera.active && FirstCamera.active && !ThirdCamera.active)
        {
            FirstCamera.active = false;
            ThirdCamera.active = false;
            MainCamera.active = true;
            ThirdCamera.transform.position = CameraLink.position;
            script2.enabled = false;
            script3.enabled = true;
        }
        else if (Input.GetKeyDown("v") && MainCamera.active && !FirstCamera.active && !ThirdCamera.active)
        {
            ThirdCamera.active = true;
            MainCamera.active = false;
            FirstCamera.active = false;
            ThirdCamera.transform.position = CameraLink.position;
            script2.enabled = true;
            script3.enabled = false;
        }
        if (!DamageCounterFrontHULL.WeapOnline)
            script3.enabled = false;
    }
}

/*
 * Opens a door once, on the first Trigger-tagged entry after FuseActiveMain's static DoorUnlocked
 * has been set. Entries before the unlock are ignored, and the door never closes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DoorOpeningMain : MonoBehaviour
{
    public object DoorOpening;
    public AudioClip DoorOpen;
    public bool DoorIsOpened;

    public DoorOpeningMain()
    {
    }

    public virtual void Start()
    {
        this.DoorOpening = GetComponent("Animator");
        DoorIsOpened = false;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag != "Trigger" || DoorIsOpened || !FuseActiveMain.DoorUnlocked)
            return;
        RuntimeServices.SetProperty(this.DoorOpening, "enabled", true);
        audio.PlayOneShot(DoorOpen);
        DoorIsOpened = true;
    }

    public virtual void Main()
    {
    }
}

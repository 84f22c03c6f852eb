/*
 * Opens a door once when a Trigger-tagged collider enters, but only after FuseActive's static
 * DoorUnlocked is set and while FlashProp is inactive. Entries that fail these checks change
 * nothing, so a later entry can still open the door.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DoorOpeningStorage : MonoBehaviour
{
    public object DoorOpening;
    public AudioClip DoorOpen;
    public bool DoorIsOpened;
    public GameObject FlashProp;

    public DoorOpeningStorage()
    {
    }

    public virtual void Start()
    {
        this.DoorOpening = GetComponent("Animator");
        DoorIsOpened = false;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag != "Trigger" || DoorIsOpened || !FuseActive.DoorUnlocked || FlashProp.active)
            return;
        RuntimeServices.SetProperty(this.DoorOpening, "enabled", true);
        audio.PlayOneShot(DoorOpen);
        DoorIsOpened = true;
    }

    public virtual void Main()
    {
    }
}

/*
 * Toggles a door open or shut each time a Trigger-tagged collider enters. It plays the Animator
 * forward or backward for one second with a sound, then freezes it.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DoorOpening : MonoBehaviour
{
    public object DoorAnimator;
    public AudioClip DoorOpen;
    public bool DoorIsOpened;

    public DoorOpening()
    {
    }

    public virtual void Start()
    {
        // The Animator is looked up by type name into an untyped field, so its properties are set
        // below through late-bound runtime calls.
        DoorAnimator = GetComponent("Animator");
        DoorIsOpened = false;
    }

    public virtual IEnumerator OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Trigger" && !DoorIsOpened)
        {
            // This collider stays off for the one-second swing, so no entry can start a second
            // toggle mid-animation.
            collider.enabled = false;
            RuntimeServices.SetProperty(DoorAnimator, "enabled", true);
            RuntimeServices.SetProperty(DoorAnimator, "speed", 1f);
            audio.PlayOneShot(DoorOpen);
            DoorIsOpened = true;
            yield return new WaitForSeconds(1f);
            RuntimeServices.SetProperty(DoorAnimator, "enabled", false);
            collider.enabled = true;
        }
        else if (hit.gameObject.tag == "Trigger" && DoorIsOpened)
        {
            collider.enabled = false;
            RuntimeServices.SetProperty(DoorAnimator, "enabled", true);
            // Speed -1 plays the opening animation in reverse, which closes the door.
            RuntimeServices.SetProperty(DoorAnimator, "speed", -1f);
            audio.PlayOneShot(DoorOpen);
            DoorIsOpened = false;
            yield return new WaitForSeconds(1f);
            RuntimeServices.SetProperty(DoorAnimator, "enabled", false);
            collider.enabled = true;
        }
    }

    public virtual void Main()
    {
    }
}

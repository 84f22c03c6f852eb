/*
 * Runs a fuse box for one door. Entering while the fuse pickup is still active shows a get-fuse
 * message for 3 s. Entering after the pickup has been deactivated places the fuse, plays a sound
 * and shows a have-fuse message. It also sets the static DoorUnlocked that DoorOpeningStorage
 * reads.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FuseActive : MonoBehaviour
{
    public GameObject fuse;
    public GameObject fuseIn;
    public AudioClip PickupSound;
    public GUIText GUIGetFuse;
    public GUIText GUIHaveFuse;
    [NonSerialized]
    public static bool DoorUnlocked;
    public bool DoorLocked;

    public FuseActive()
    {
        DoorLocked = true;
    }

    static FuseActive()
    {
    }

    public virtual void Start()
    {
        fuse.SetActive(true);
        fuseIn.SetActive(false);
        GUIGetFuse.enabled = false;
        GUIHaveFuse.enabled = false;
        DoorUnlocked = false;
        DoorLocked = true;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        // The two checks exclude each other on fuse.activeInHierarchy, so an entry starts at most
        // one coroutine. DoorUnlocked keeps HavingFuse from running twice.
        if (hit.gameObject.tag == "Trigger" && !fuse.activeInHierarchy && !DoorUnlocked)
            StartCoroutine_Auto(HavingFuse());
        if (!(hit.gameObject.tag == "Trigger") || !fuse.activeInHierarchy || !DoorLocked)
            return;
        StartCoroutine_Auto(GettingFuse());
    }

    public virtual System.Collections.IEnumerator GettingFuse()
    {
        // DoorLocked stays false during the 3 s message, so re-entering does not start overlapping
        // messages.
        DoorLocked = false;
        GUIGetFuse.enabled = true;
        yield return new WaitForSeconds(3f);
        GUIGetFuse.enabled = false;
        DoorLocked = true;
    }

    public virtual System.Collections.IEnumerator HavingFuse()
    {
        DoorUnlocked = true;
        fuseIn.SetActive(true);
        audio.PlayOneShot(PickupSound);
        yield return new WaitForSeconds(0.15f);
        GUIHaveFuse.enabled = true;
        yield return new WaitForSeconds(3f);
        GUIHaveFuse.enabled = false;
    }

    public virtual void Main()
    {
    }
}

/*
 * Runs a fuse box that needs two fuses. Both must be deactivated before an entry places them and
 * sets the static DoorUnlocked that DoorOpeningMain reads. The fuses start active but unseen, and
 * the first get-fuse visit makes them visible.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FuseActiveMain : MonoBehaviour
{
    public GameObject fuseM1;
    public GameObject fuseM2;
    public GameObject fuseInM1;
    public GameObject fuseInM2;
    public GUIText GUIGetFuse;
    public GUIText GUIHaveFuse;
    public AudioClip PickupSound;
    [NonSerialized]
    public static bool DoorUnlocked;
    public bool DoorLocked;

    public FuseActiveMain()
    {
        DoorLocked = true;
    }

    static FuseActiveMain()
    {
    }

    public virtual void Start()
    {
        fuseM1.SetActive(true);
        fuseM2.SetActive(true);
        // With the renderers off and the objects still active, the fuses are invisible yet still
        // count as not collected in the activeInHierarchy checks.
        fuseM1.renderer.enabled = false;
        fuseM2.renderer.enabled = false;
        fuseInM1.SetActive(false);
        fuseInM2.SetActive(false);
        GUIGetFuse.enabled = false;
        GUIHaveFuse.enabled = false;
        DoorUnlocked = false;
        DoorLocked = true;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        // If only one fuse has been deactivated, neither condition holds, so entering does nothing
        // until the second one is gone too.
        if (hit.gameObject.tag == "Trigger" && !fuseM1.activeInHierarchy && !fuseM2.activeInHierarchy && !DoorUnlocked)
            StartCoroutine_Auto(HavingFuse());
        if (!(hit.gameObject.tag == "Trigger") || !fuseM1.activeInHierarchy || !fuseM2.activeInHierarchy || !DoorLocked)
            return;
        StartCoroutine_Auto(GettingFuse());
    }

    public virtual System.Collections.IEnumerator GettingFuse()
    {
        // Clearing DoorLocked during the 3 s message stops re-entries from stacking messages. The
        // fuse renderers stay on after it.
        DoorLocked = false;
        GUIGetFuse.enabled = true;
        fuseM1.renderer.enabled = true;
        fuseM2.renderer.enabled = true;
        yield return new WaitForSeconds(3f);
        GUIGetFuse.enabled = false;
        DoorLocked = true;
    }

    public virtual System.Collections.IEnumerator HavingFuse()
    {
        DoorUnlocked = true;
        fuseInM1.SetActive(true);
        fuseInM2.SetActive(true);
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

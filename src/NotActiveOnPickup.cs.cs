/*
 * When a Trigger-tagged collider enters, hides Item's renderer at once, plays a pickup sound and
 * deactivates Item 0.15 s later. No flag guards re-entry, so each entry starts another run.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class NotActiveOnPickup : MonoBehaviour
{
    public GameObject Item;
    public AudioClip PickupSound;

    public NotActiveOnPickup()
    {
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (!(hit.gameObject.tag == "Trigger"))
            return;
        StartCoroutine_Auto(Action());
    }

    public virtual System.Collections.IEnumerator Action()
    {
        Item.renderer.enabled = false;
        audio.PlayOneShot(PickupSound);
        yield return new WaitForSeconds(0.15f);
        Item.SetActive(false);
    }

    public virtual void Main()
    {
    }
}

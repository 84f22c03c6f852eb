/*
 * The first time the player enters, swaps two ceiling lights from their off models to their on
 * models and plays a sound. Start resets them to off, and the trigger collider is turned off after
 * use, so this fires once per scene start.
 */
using System;
using UnityEngine;

[Serializable]
public class LightTrigger : MonoBehaviour
{
    public GameObject CelingLight1On;
    public GameObject CelingLight2On;
    public GameObject CelingLight1Off;
    public GameObject CelingLight2Off;
    public AudioClip LightSound;

    public LightTrigger()
    {
    }

    public virtual void Start()
    {
        CelingLight1On.SetActive(false);
        CelingLight2On.SetActive(false);
        CelingLight1Off.SetActive(true);
        CelingLight2Off.SetActive(true);
        collider.enabled = true;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (!(hit.gameObject.tag == "Player"))
            return;
        audio.PlayOneShot(LightSound);
        CelingLight1On.SetActive(true);
        CelingLight2On.SetActive(true);
        CelingLight1Off.SetActive(false);
        CelingLight2Off.SetActive(false);
        collider.enabled = false;
    }

    public virtual void Main()
    {
    }
}

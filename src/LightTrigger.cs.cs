using System;
using UnityEngine;

/// <summary>
/// Switches two ceiling lights from their off models to their on models the first time the player
/// enters.
/// </summary>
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
        ((Component) this).collider.enabled = true;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (!(((Component) hit).gameObject.tag == "Player"))
            return;
        ((Component) this).audio.PlayOneShot(LightSound);
        CelingLight1On.SetActive(true);
        CelingLight2On.SetActive(true);
        CelingLight1Off.SetActive(false);
        CelingLight2Off.SetActive(false);
        ((Component) this).collider.enabled = false;
    }

    public virtual void Main()
    {
    }
}

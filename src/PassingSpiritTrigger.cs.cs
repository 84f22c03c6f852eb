/*
 * Keeps SpiritPassingTrigger inactive until Slendernote4 becomes inactive. It checks every frame
 * and from then on activates the trigger each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class PassingSpiritTrigger : MonoBehaviour
{
    public GameObject Slendernote4;
    public GameObject SpiritPassingTrigger;

    public PassingSpiritTrigger()
    {
    }

    public virtual void Start()
    {
        this.SpiritPassingTrigger.SetActive(false);
    }

    public virtual void Update()
    {
        if (Slendernote4.active)
            return;
        this.SpiritPassingTrigger.SetActive(true);
    }

    public virtual void Main()
    {
    }
}

/*
 * Each frame adds a random offset of up to 0.02 units per axis to ChosenCamera's position. The
 * offsets add up over time, making the camera jitter while this component is enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraShaking : MonoBehaviour
{
    public Transform ChosenCamera;

    public CameraShaking()
    {
    }

    public virtual void Update()
    {
        float x = UnityEngine.Random.Range(0.02f, -0.02f);
        float y = UnityEngine.Random.Range(0.02f, -0.02f);
        float z = UnityEngine.Random.Range(0.02f, -0.02f);
        ChosenCamera.transform.position = ChosenCamera.transform.position + new Vector3(x, y, z);
    }

    public virtual void Main()
    {
    }
}

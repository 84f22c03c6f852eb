/*
 * Scrolls this object's texture by setting its offset each physics step to elapsed time times a
 * per-axis speed. At 0.2, the horizontal offset reaches 1.0 after 5 s, and otherSpeed starts at 0.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoTextureMove : MonoBehaviour
{
    public float scrollSpeed;
    public float otherSpeed;

    public AutoTextureMove()
    {
        scrollSpeed = 0.2f;
    }

    public virtual void FixedUpdate()
    {
        float offset = Time.time * scrollSpeed;
        float offset2 = Time.time * otherSpeed;
        renderer.material.mainTextureOffset = new Vector2(offset, offset2);
    }

    public virtual void Main()
    {
    }
}

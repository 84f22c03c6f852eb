/*
 * Scrolls this object's texture diagonally by setting its offset each physics step to elapsed time
 * times both speeds. At 0.2 each, the offset is (1, 1) after 5 s.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class TextureRotation : MonoBehaviour
{
    public float scrollSpeed;
    public float otherSpeed;

    public TextureRotation()
    {
        scrollSpeed = 0.2f;
        otherSpeed = 0.2f;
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

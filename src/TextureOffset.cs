/*
 * Scrolls the material's main texture on both axes, each offset being elapsed time times its
 * speed.
 */
using UnityEngine;

public class TextureOffset : MonoBehaviour
{
    public float scrollSpeed = 0.2F;
    public float otherSpeed = 0.2F;
    void FixedUpdate()
    {
        float offset = Time.time * scrollSpeed;
        float offset2 = Time.time * otherSpeed;
        renderer.material.mainTextureOffset = new Vector2(offset, offset2);
    }
}

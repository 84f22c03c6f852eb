/*
 * Fades a GUI texture toward clear each frame. It then restores near-opaque black (alpha 0.95) and
 * deactivates the object, so re-enabling it plays the fade again.
 */
using System;
using UnityEngine;

[Serializable]
public class BlackScreenFaderRepeat : MonoBehaviour
{
    public float fadeSpeed;
    private bool sceneStarting;

    public BlackScreenFaderRepeat()
    {
        fadeSpeed = 1f;
        sceneStarting = true;
    }

    public virtual void Awake()
    {
        sceneStarting = true;
    }

    public virtual void Update()
    {
        if (!sceneStarting)
            return;
        StartScene();
    }

    public virtual void FadeToClear()
    {
        // Lerp closes a fadeSpeed*deltaTime fraction of the remaining gap, so alpha decays
        // exponentially: at fadeSpeed 1, 0.95 falls to 0.05 in about 2.9 s.
        guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    public virtual void StartScene()
    {
        FadeToClear();
        if (!(guiTexture.color.a > 0.05f))
        {
            guiTexture.color = Color.clear;
            Color color = guiTexture.color;
            color.a = 0.95f;
            guiTexture.color = color;
            gameObject.SetActive(false);
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * Stretches a GUI texture over the whole screen and fades it to clear, disabling it once alpha is
 * 0.05 or less. EndScene fades toward black instead and loads level 0 once alpha reaches 0.95.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeScreen : MonoBehaviour
{
    public float fadeSpeed;
    private bool sceneStarting;

    public FadeScreen()
    {
        fadeSpeed = 1f;
        sceneStarting = true;
    }

    public virtual void Awake()
    {
        guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }

    public virtual void Update()
    {
        if (!sceneStarting)
            return;
        StartScene();
    }

    public virtual System.Collections.IEnumerator FadeToClear()
    {
        yield return new WaitForSeconds(1f);
        guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    public virtual void FadeToBlack()
    {
        guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
    }

    public virtual void StartScene()
    {
        // A new FadeToClear coroutine starts every frame while sceneStarting holds. Each waits 1 s
        // and then applies one Lerp step, so fading begins about a second in and ends once the
        // check below passes.
        StartCoroutine_Auto(FadeToClear());
        if (!(guiTexture.color.a > 0.05f))
        {
            guiTexture.color = Color.clear;
            guiTexture.enabled = false;
            sceneStarting = false;
        }
    }

    public virtual void EndScene()
    {
        guiTexture.enabled = true;
        FadeToBlack();
        if (!(guiTexture.color.a < 0.95f))
            Application.LoadLevel(0);
    }

    public virtual void Main()
    {
    }
}

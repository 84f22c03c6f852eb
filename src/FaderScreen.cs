using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the full-screen texture from its start colour to clear, then disables it.
/// </summary>
public class FaderScreen : MonoBehaviour {

	public float fadeSpeedtoClear = 1.0f;
	public float fadeSpeedtoBlack = 1.0f;
 	private bool sceneStarting = true;

    void Awake ()
    {
        // Set the texture so that it is the the size of the screen and covers it
        guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
    }


    void Update ()
    {
        // If the scene is starting...
        if(sceneStarting)
            // Call the StartScene function.
            StartScene ();
    }


	IEnumerator FadeToClear ()
	{
		// Each call lerps once, 5 seconds after it was started; because StartScene starts one
		// every frame, the fade runs continuously from then on.
		yield return new WaitForSeconds (5.0f);
        	// Lerp the colour of the texture between itself and transparent.
        	guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeedtoClear * Time.deltaTime);
	}
	

	public void FadeToBlack ()
    {
        // Lerp the colour of the texture between itself and black.
        guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeedtoBlack * Time.deltaTime);
    }


    public void StartScene ()
    {
        // Fade the texture to clear.
        StartCoroutine(FadeToClear());
        
        // If the texture is almost clear...
        if(guiTexture.color.a <= 0.05f)
        {
            // ... set the colout to clear and disable the GUITexture.
            guiTexture.color = Color.clear;
            guiTexture.enabled = false;
            
            // The scene is no longer starting.
            sceneStarting = false;
        }
    }


    public void EndScene ()
    {
	        // Make sure the texture is enabled.
        guiTexture.enabled = true;
        
        // Start fading towards black.
        FadeToBlack();
    }

}

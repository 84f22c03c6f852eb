/*
 * Runs a one-time timed intro. Start hides the group and every caption while showing the black
 * screen and music, and Update launches IntroScript while Starting is true. The coroutine then
 * turns captions on and off between waits, reveals the group, ends on a bang and loads Level1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroText : UnityEngine.MonoBehaviour {
	public GameObject BigGroup;
	public bool Starting = true;
	public GUIText DateOnScreen;
	public GUIText NewDate;
	public GUIText Fellowplayer;
	public GUIText Prophetical;
	public GameObject BlackScreen;
	public GameObject Music;
	public AudioClip Screams;
	public AudioClip Bang;
	public virtual void  Start() {
		BigGroup.active = false;
		Starting = true;
		BlackScreen.active = true;
		Music.active = true;
		DateOnScreen.enabled = false;
		NewDate.enabled = false;
		Fellowplayer.enabled = false;
		Prophetical.enabled = false;
	}
	public virtual void  Update() {
		if (Starting == true)
			this.StartCoroutine(IntroScript());
	}
	public virtual IEnumerator IntroScript() {
		// Cleared before the first yield, so Update sees false on the next frame and no second
		// copy of the sequence starts.
		Starting = false;
		BlackScreen.active = true;
		audio.PlayOneShot(Screams);
		yield return new WaitForSeconds( 2.5f );
		Fellowplayer.enabled = true;
		yield return new WaitForSeconds( 3.3f );
		Fellowplayer.enabled = false;
		yield return new WaitForSeconds( 1 );
		Prophetical.enabled = true;
		yield return new WaitForSeconds( 4 );
		Prophetical.enabled = false;
		yield return new WaitForSeconds( 2 );
		DateOnScreen.enabled = true;
		yield return new WaitForSeconds( 4 );
		DateOnScreen.enabled = false;
		yield return new WaitForSeconds( 2 );
		BigGroup.active = true;
		yield return new WaitForSeconds( 1 );
		BlackScreen.active = false;
		yield return new WaitForSeconds( 22.5f );
		Music.active = false;
		BlackScreen.active = true;
		BigGroup.active = false;
		audio.PlayOneShot(Bang);
		yield return new WaitForSeconds( 3 );
		NewDate.enabled = true;
		yield return new WaitForSeconds( 4 );
		NewDate.enabled = false;
		yield return new WaitForSeconds( 2 );
		// Reached about 51.3 seconds after the coroutine starts, which is the sum of all its
		// waits.
		Application.LoadLevel("Level1");
	}
}

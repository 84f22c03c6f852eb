/*
 * Shows a random quote object for six seconds between one-second pauses, then loads IntroAttack.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroWords : UnityEngine.MonoBehaviour {
	public GameObject[] Quotes = new GameObject[4];
	public object QuoteDisplay;
	public virtual void  Start() {
		this.StartCoroutine(Quoting());
	}
	public virtual IEnumerator Quoting() {
		yield return new WaitForSeconds( 1 );
		// Integer Random.Range excludes its upper bound, so the index is 0 to 3.
		QuoteDisplay = Quotes[Random.Range(0, 4)];
		((GameObject)QuoteDisplay).active = true;
		yield return new WaitForSeconds( 6 );
		((GameObject)QuoteDisplay).active = false;
		yield return new WaitForSeconds( 1 );
		Application.LoadLevel("IntroAttack");
	}
}

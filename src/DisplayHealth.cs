using UnityEngine;

public class DisplayHealth : MonoBehaviour {
	
public int Health;
public GUIText healthtext;
	
	void Update () {
		// Copies the shared static health each frame, and the cast drops any fraction.
		Health = (int)HealthCounter.health;
		healthtext.text = Health.ToString ();
	}
}

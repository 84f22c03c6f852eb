/*
 * FinishGame is static, so Start clears it for each scene; the first player entry sets it and
 * deactivates this zone.
 */
using UnityEngine;

public class EndZone : MonoBehaviour {
	
	static public bool FinishGame;
	
	// Use this for initialization
	void Start () {
		FinishGame = false;
	}
	
	void OnTriggerEnter (Collider hit)
	{
	if (hit.gameObject.tag == "Player" && FinishGame == false)
	{
	FinishGame = true;
	EndGameNow();
	}
	}
	
	public void EndGameNow()
	{
		gameObject.active = false;
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the main menu 3 seconds after the player object is deactivated; PlayerDead keeps the load
/// from being queued twice.
/// </summary>
public class GameOver : MonoBehaviour {

	public GameObject Player;
	public bool PlayerDead;
	// Use this for initialization
	void Start () {
	PlayerDead = false;
	}
	
	// Update is called once per frame
	void Update () {
	if(!Player.active && PlayerDead == false)
	{
	PlayerDead = true;
	StartCoroutine(DeadShip());
	}
	}
	
    IEnumerator DeadShip ()
    {
	yield return new WaitForSeconds (3);
   	Application.LoadLevel ("MainMenu");
	
 	}
}

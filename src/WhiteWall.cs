/*
 * Plays an ending when an object tagged Player enters. It switches to the elevator camera,
 * disables the CharacterMotor and PlayerControl scripts, shows two timed sets of GUIText and then
 * loads MainMenu. AllDone stops a second entry from restarting the sequence.
 */
using UnityEngine;
using System.Collections;

public class WhiteWall : MonoBehaviour 
{
	public GUIText YouDont;
	public GUIText AndForThat;
	public GUIText ThankYou;
	public GUIText Name;
	public GUIText Youtube;
	public GameObject ElevatorCamera;
	public GameObject MainCamera;
	public bool AllDone;
	public CharacterMotor script;
	public PlayerControl script2;
	// Use this for initialization
	void Start () 
	{
		AllDone = false;
	}
	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag =="Player" && !AllDone)
		{
			StartCoroutine(FinalMessage());
		}
	}
	IEnumerator FinalMessage()
	{
		MainCamera.SetActive (false);
		ElevatorCamera.SetActive (true);
		script.enabled = false;
		script2.enabled = false;
		AllDone = true;
		ElevatorCamera.transform.position = new Vector3 (80, 50, 0);
		// The first texts appear at 3 s and hide at 11 s, the second texts appear at 13 s and hide
		// at 21 s, and the menu loads at 24 s.
		yield return new WaitForSeconds(3f);
		YouDont.enabled = true;
		AndForThat.enabled = true;
		ThankYou.enabled = true;
		yield return new WaitForSeconds(8f);
		YouDont.enabled = false;
		AndForThat.enabled = false;
		ThankYou.enabled = false;
		yield return new WaitForSeconds(2f);
		Name.enabled = true;
		Youtube.enabled = true;
		yield return new WaitForSeconds(8f);
		Name.enabled = false;
		Youtube.enabled = false;
		yield return new WaitForSeconds(3f);
		Application.LoadLevel ("MainMenu");
	}
}

/*
 * Runs a short scare when an object tagged Player enters the trigger. The Spirit object shows with
 * the clicking clip for 1.5 s, then a black screen appears, and the Torch object's active state
 * picks the outcome. An active torch leads to EndGame, which plays the attack, moves the player
 * and loads MainMenu. An inactive one leads to AnotherChance, which clears the overlays and
 * re-arms the trigger. IsSpiritThere and the disabled collider keep the sequence from overlapping.
 */
using UnityEngine;
using System.Collections;

public class SpiritTrigger : MonoBehaviour 
{
	public Transform Player;
	public GameObject Spirit;
	public GameObject BlackScreen;
	public GameObject SpiritAttack;
	public GameObject StaticScreen;
	public AudioClip StaticNoise;
	public AudioClip SpiritGotYou;
	public AudioClip ClickingNoise;
	public GameObject Torch;
	public bool IsSpiritThere;
	public bool GameOver;
	// Use this for initialization
	void Start () 
	{
		Spirit.SetActive (false);
		BlackScreen.SetActive (false);
		SpiritAttack.SetActive (false);
		StaticScreen.SetActive (false);
		collider.enabled = true;
		IsSpiritThere = false;
		GameOver = false;
	}
	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag =="Player" && !IsSpiritThere)
		{
			StartCoroutine (SpiritIsHere());
		}
	}
	IEnumerator SpiritIsHere()
	{
		IsSpiritThere = true;
		collider.enabled = false;
		Spirit.SetActive (true);
		audio.clip = ClickingNoise;
		audio.Play ();
		yield return new WaitForSeconds(1.5f);
		audio.Stop ();
		Spirit.SetActive (false);
		BlackScreen.SetActive (true);
		if (Torch.active == true && !GameOver)
			StartCoroutine (EndGame ());
		else if (!Torch.active)
			StartCoroutine(AnotherChance());
	}
	IEnumerator AnotherChance()
	{
		// The overlays clear and the trigger re-arms together, 3 s after the black screen appears.
		yield return new WaitForSeconds(3f); 
		Spirit.SetActive (false);
		StaticScreen.SetActive (false);
		BlackScreen.SetActive (false);
		SpiritAttack.SetActive (false);
		collider.enabled = true;
		IsSpiritThere = false;
	}
	IEnumerator EndGame()
	{
		GameOver = true;
		yield return new WaitForSeconds(3f);
		BlackScreen.SetActive (false);
		SpiritAttack.SetActive (true);
		audio.PlayOneShot (SpiritGotYou);
		yield return new WaitForSeconds(0.5f);
		SpiritAttack.SetActive (false);
		audio.PlayOneShot (StaticNoise);
		Torch.SetActive (false);
		Player.transform.position = new Vector3 (0, 50, 0);
		StaticScreen.SetActive (true);
		yield return new WaitForSeconds(3f);
		Application.LoadLevel ("MainMenu");
		GameOver = false;
	}
}

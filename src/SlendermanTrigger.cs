/*
 * Runs a scare when an object tagged Player enters this trigger. It shows Slenderman with static
 * and flashing overlays, then a black screen, and the Torch object's active state picks the
 * outcome. With the torch active, EndGame plays the attack, moves the player and loads MainMenu.
 * With it inactive, AnotherChance clears the overlays and re-arms the trigger after six seconds.
 * IsSlenderThere and the disabled collider stop a second entry from starting the sequence while
 * one runs, and GameOver stops EndGame from starting twice.
 */
using UnityEngine;
using System.Collections;

public class SlendermanTrigger : MonoBehaviour 
{
	public Transform Player;
	public GameObject Slenderman;
	public GameObject FlashingScreen;
	public GameObject StaticScreen;
	public GameObject BlackScreen;
	public GameObject SlendermanAttack;
	public AudioClip SlenderGotYou;
	public AudioClip StaticNoise;
	public GameObject Torch;
	public bool IsSlenderThere;
	public bool GameOver;
	// Use this for initialization
	void Start () 
	{
		// All overlays start hidden; the scare sequence turns them on in turn.
		Slenderman.SetActive (false);
		FlashingScreen.SetActive (false);
		StaticScreen.SetActive (false);
		BlackScreen.SetActive (false);
		SlendermanAttack.SetActive (false);
		collider.enabled = true;
		IsSlenderThere = false;
		GameOver = false;
	}
	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag =="Player" && !IsSlenderThere)
		{
			StartCoroutine (SlendermanIsHere());
		}
	}
	IEnumerator SlendermanIsHere()
	{
		IsSlenderThere = true;
		// With the collider off, OnTriggerEnter is not called again until AnotherChance turns it
		// back on.
		collider.enabled = false;
		Slenderman.SetActive (true);
		StaticScreen.SetActive (true);
		audio.clip = StaticNoise;
		audio.Play ();
		// A static burst and four flashes alternate with the static clip; the waits add up to
		// 0.2+0.1+0.1+0.1+0.2+0.3+0.3+0.1+0.1 = 1.5 s before the black screen.
		yield return new WaitForSeconds(0.2f);
		StaticScreen.SetActive (false);
		audio.Stop ();
		yield return new WaitForSeconds(0.1f);
		audio.clip = StaticNoise;
		audio.Play ();
		FlashingScreen.SetActive (true);
		yield return new WaitForSeconds(0.1f);
		FlashingScreen.SetActive (false);
		audio.Stop ();
		yield return new WaitForSeconds(0.1f);
		audio.clip = StaticNoise;
		audio.Play ();
		FlashingScreen.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		FlashingScreen.SetActive (false);
		audio.Stop ();
		yield return new WaitForSeconds(0.3f);
		audio.clip = StaticNoise;
		audio.Play ();
		FlashingScreen.SetActive (true);
		yield return new WaitForSeconds(0.3f);
		FlashingScreen.SetActive (false);
		audio.Stop ();
		yield return new WaitForSeconds(0.1f);
		audio.clip = StaticNoise;
		audio.Play ();
		FlashingScreen.SetActive (true);
		yield return new WaitForSeconds(0.1f);
		FlashingScreen.SetActive (false);
		audio.Stop ();
		Slenderman.SetActive (false);
		BlackScreen.SetActive (true);
		// If the torch is active and GameOver is already set, neither branch runs, so the trigger
		// stays disabled.
		if (Torch.active == true && !GameOver)
			StartCoroutine (EndGame ());
		else if (!Torch.active)
			StartCoroutine(AnotherChance());
	}
	IEnumerator AnotherChance()
	{
		// The overlays clear after 3 s and the trigger re-arms 3 s later, so the scare can repeat
		// 6 s after the black screen.
		yield return new WaitForSeconds(3f); 
		Slenderman.SetActive (false);
		FlashingScreen.SetActive (false);
		StaticScreen.SetActive (false);
		BlackScreen.SetActive (false);
		SlendermanAttack.SetActive (false);
		yield return new WaitForSeconds(3f);
		IsSlenderThere = false;
		collider.enabled = true;
	}
	IEnumerator EndGame()
	{
		GameOver = true;
		yield return new WaitForSeconds(3f);
		BlackScreen.SetActive (false);
		SlendermanAttack.SetActive (true);
		audio.PlayOneShot (SlenderGotYou);
		yield return new WaitForSeconds(0.5f);
		SlendermanAttack.SetActive (false);
		audio.PlayOneShot (StaticNoise);
		Torch.SetActive (false);
		Player.transform.position = new Vector3 (0, 50, 0);
		StaticScreen.SetActive (true);
		yield return new WaitForSeconds(3f);
		Application.LoadLevel ("MainMenu");
		// LoadLevel takes effect at the end of the frame, so this reset still runs on this
		// instance.
		GameOver = false;
	}
}

/*
 * Holds the opening scene until either the YouAreSlenderman or the IDontKnow prompt is disabled,
 * then starts play. Update checks both prompts each frame and calls Bad or Good. Each of these
 * hides the prompts, swaps the start camera for the player, turns on the ambient music and enables
 * the IntroScript, activating its own ending object. Beginning keeps the switch from running
 * twice.
 */
using UnityEngine;

public class StartingTheGame : MonoBehaviour 
{
	public GUIText YouAreSlenderman;
	public GUIText IDontKnow;
	public GUIText AskAQuestion;
	public GUIText YourChoice;
	public GameObject BadEnding;
	public GameObject GoodEnding;
	public GameObject Player;
	public GameObject StartCamera;
	public GameObject AmbientMusic;
	public IntroScript script;
	public bool Beginning;
	// Use this for initialization
	void Start () 
	{
		YouAreSlenderman.enabled = true;
		IDontKnow.enabled = true;
		AskAQuestion.enabled = true;
		YourChoice.enabled = true;
		BadEnding.SetActive (false);
		GoodEnding.SetActive (false);
		Player.SetActive (false);
		StartCamera.SetActive (true);
		AmbientMusic.SetActive (false);
		script.enabled = false;
		Beginning = false;
	}
	// Update is called once per frame
	void Update () 
	{
		// If both prompts are disabled in the same frame, Bad runs first and sets Beginning, so
		// Good is skipped.
		if (YouAreSlenderman.enabled == false && Beginning == false)
			Bad();
		if (IDontKnow.enabled == false && Beginning == false)
			Good();
	}
	public void Good()
	{
		Beginning = true;
		GoodEnding.SetActive (true);
		AmbientMusic.SetActive (true);
		StartCamera.SetActive (false);
		Player.SetActive (true);
		YouAreSlenderman.enabled = false;
		IDontKnow.enabled = false;
		AskAQuestion.enabled = false;
		YourChoice.enabled = false;
		script.enabled = true;
	}
		
	public void Bad()
	{
		Beginning = true;
		BadEnding.SetActive (true);
		AmbientMusic.SetActive (true);
		StartCamera.SetActive (false);
		Player.SetActive (true);
		YouAreSlenderman.enabled = false;
		IDontKnow.enabled = false;
		AskAQuestion.enabled = false;
		YourChoice.enabled = false;
		script.enabled = true;
	}
}

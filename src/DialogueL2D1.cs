using System.Collections;
using UnityEngine;

// Dialogue alternations is a system to allow a very simple dialogue system such as having mulitple characters say lines 
// of dialogue in turns, and to allow scene/cutscene changes while the dialogue happens with no extra scripting like 
// this example
// Requisites: None

// (Optional) It helps to know the basics of C#/JavaScript

[System.Serializable]
public class DialogueL2D1 : MonoBehaviour
{

	//Main bool command for the script
	public bool EndingScene = false;
	public bool FadeScreen = false;
	
	
	//This script is enabled when level is finished
	public FaderScreen FaderScreen;
	
	//All the dialogue in this script
	public GameObject ju;
	public GameObject DialogueL2D2;
	public GameObject DialogueL2D3;
	public GameObject DialogueL2D4;
	public GameObject DialogueL2D5;
	
	//Text material for the end text
	public GameObject Text;
	
	//GUI text to display the in-game date
	public GUIText DateInGame;
	
	//All the Audioclips for script
	public AudioClip L2D1HesHeading;
	public AudioClip L2D2PilotWeve;
	public AudioClip L2D3MultipleD;
	public AudioClip L2D4WeCanTry;
	public AudioClip L2D5WhatAreYour;
	public AudioClip WarningBeeps;

	public virtual void  Start (){
		//Resets the ending scene, sets the fadescreen to false and disables all the text
		this.EndingScene = false;
		this.FadeScreen = false;
		Text.active = false;
		DateInGame.enabled = false;
	}
	
	public virtual void  Update (){
		//Here's the bool if go through, which starts the end scene
		if(!EndingScene){ StartCoroutine( EndOfLevel1());}
		
		
		// Once FadeScreen is set, EndScene is called again on every frame until the level unloads,
		// not just once.
		if(this.FadeScreen == true){FadingScreen();}

	}
	
	//Function to fade screen to black
	public virtual void  FadingScreen (){
		this.FaderScreen.EndScene();
	}

	/// <summary>
	/// The whole sequence takes about 3+3.5+4 s, then 2+3+3 s, then the lines and their gaps, then
	/// 8 s of fade and 10 s of end text, before the main menu loads.
	/// </summary>
	public virtual IEnumerator  EndOfLevel1 (){
		// EndingScene is set before the first yield so that Update does not start a second copy of
		// this coroutine on the next frame.
		this.EndingScene = true;
		yield return new WaitForSeconds (3);

		//Show the date in the game
		DateInGame.enabled = true;

		yield return new WaitForSeconds (3.5f);

		//Hide the date in the game
		DateInGame.enabled = false;

		yield return new WaitForSeconds (4);
		ju.active = true;
		audio.PlayOneShot(L2D1HesHeading);
		yield return new WaitForSeconds (2);
		ju.active = false;
		yield return new WaitForSeconds (3);
		audio.PlayOneShot(WarningBeeps);
		yield return new WaitForSeconds (3);
		DialogueL2D2.active = true;
		audio.PlayOneShot(L2D2PilotWeve);
		yield return new WaitForSeconds (2);
		DialogueL2D2.active = false;
		yield return new WaitForSeconds (2);
		DialogueL2D3.active = true;
		audio.PlayOneShot(L2D3MultipleD);
		yield return new WaitForSeconds (6);
		DialogueL2D3.active = false;
		yield return new WaitForSeconds (2);
		DialogueL2D4.active = true;
		audio.PlayOneShot(L2D4WeCanTry);
		yield return new WaitForSeconds (5);
		DialogueL2D4.active = false;
		yield return new WaitForSeconds (3);
		DialogueL2D5.active = true;
		audio.PlayOneShot(L2D5WhatAreYour);
		yield return new WaitForSeconds (2);
		DialogueL2D5.active = false;
		yield return new WaitForSeconds (5);

		//Window fades to black
		this.FadeScreen = true;

		yield return new WaitForSeconds (8);

		//End text is displayed
		Text.active = true;

		//Text stays for a bit till it continues to main menu
		yield return new WaitForSeconds (10);
		
		//Screen changes to main menu
		Application.LoadLevel("MainMenu");	
	}

	public virtual void  Main (){}
	
}

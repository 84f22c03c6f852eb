using System.Collections;
using UnityEngine;

// Dialogue alternations is a system to allow a very simple dialogue system such as having mulitple characters say lines 
// of dialogue in turns, and to allow scene/cutscene changes while the dialogue happens with no extra scripting like 
// this example
// Requisites: None

// (Optional) It helps to know the basics of C#/JavaScript

[System.Serializable]
public class DialogueD2 : MonoBehaviour
{

	/// <summary>
	/// Each Update branch starts a coroutine only while NextDialogue is true, and every coroutine
	/// clears it first, so one frame starts at most one sequence and it cannot start again on the
	/// next frame.
	/// </summary>
	public bool StartDialogue = true;
	public bool NextDialogue = true;
	public bool WaypointCSHit = false;
	public bool EngageEnemy = false;
	public bool DryDockWP = false;
	public bool AnomAppear = false;
	/// <summary>
	/// This is static, so it keeps its value across scene loads. Start clears it so a value left
	/// from an earlier run cannot trigger DialogueD3 early.
	/// </summary>
	[System.NonSerialized]
	public static bool Dialogue03Start = false;
	public BottomWeaponPort script2;
	public NotLookAtEnemyTarget script3; 

	//Camera Variables
	
	//Main Camera from the player
	public GameObject MainCamera;
	
	//Camera A B and C in C-cipher
	public GameObject FirstCamera;
	public GameObject TargetCamera;
	public GameObject KansaiiCamera;
	public GameObject CargoCamera;
	public GameObject GUIDisplay;
	public MoveAround script;
	
	//All the dialogue
	public GameObject Dialogue11;
	public GameObject Dialogue12;
	public GameObject Dialogue13;
	public GameObject Dialogue14;
	public GameObject Dialogue15;
	public GameObject Dialogue16;
	public GameObject Dialogue161;
	public GameObject Dialogue17;
	public GameObject Dialogue18;
	public GameObject Dialogue19;
	public GameObject Dialogue20;
	public GameObject Dialogue201;
	public GameObject DialogueEnd;

	//Object groups
	public GameObject AsteroidGroup;
	public GameObject CargoshipGroup;
	public GameObject EnemyShipGroup;
	public GameObject WaypointCS;
	public GameObject WaypointDD;
	public GameObject WaypointGroup;
	
	//Audio Clips
	public AudioClip D11Incoming;
	public AudioClip D12ACargo;
	public AudioClip D13YouTook;
	public AudioClip D14NotVery;
	public AudioClip D15AlrightLets;
	public AudioClip D16Attention;
	public AudioClip D161DontPanic;
	public AudioClip D17TheyHave;
	public AudioClip D18HoldYour;
	public AudioClip D19TheEnemy;
	public AudioClip D20TheCargo;
	public AudioClip D201ReturnToDry;
	public AudioClip DEnding;
	public AudioClip Transmission1;

	/// <summary>
	/// Start hides every subtitle, the cargo and enemy groups and both waypoints. Update reads the
	/// active state of these objects as progress, so they must begin hidden.
	/// </summary>
	public virtual void  Start (){
		//Disable all the materials at start, so no bugs like overlap
		Dialogue11.active = false;
		Dialogue12.active = false;
		Dialogue13.active = false;
		Dialogue14.active = false;
		Dialogue15.active = false;
		Dialogue16.active = false;
		Dialogue161.active = false;
		Dialogue17.active = false;
		Dialogue18.active = false;
		Dialogue19.active = false;
		Dialogue20.active = false;
		Dialogue201.active = false;
		
		//DialogueEnd is the same as the object name, fading out after the
		//materials ends the C-Scene
		DialogueEnd.active = false;
		KansaiiCamera.active = false;
		CargoCamera.active = false;
		MainCamera.active = true;
		FirstCamera.active = false;
		TargetCamera.active = false;
		
		//To make this script/part start
		this.NextDialogue = true;
		this.StartDialogue = true;
		this.WaypointCSHit = false;
		this.EngageEnemy = false;
		this.DryDockWP = false;
		this.AnomAppear = false;
		//To make sure the dialogue hasn't had it's moment yet
		
		//This variable is present in Dialogue_D3 script as well,
		//and is set to start that script, but is dissabled to make
		//sure the script doesn't play whenever through the game, so
		//I did not appear as a bug in this level
		Dialogue03Start = false;
		CargoshipGroup.active = false;
		EnemyShipGroup.active = false;
		WaypointCS.active = false;
		WaypointDD.active = false;
		
	}
	
	public virtual void  Update (){

		//Below is the starting script for the different interactions that
		//are happening during the gameplay
		if(!AsteroidGroup.active && NextDialogue == true && StartDialogue == true){
		StartCoroutine( DialogueOne());
		}

		if(!WaypointCS.active && NextDialogue == true && CargoshipGroup.active == true && WaypointCSHit == false){
		StartCoroutine( DialogueTwo());
		}

		if(ShipReachedPoint.AtPointOne == true && NextDialogue == true && EngageEnemy == false && !EnemyShipGroup.active){
		StartCoroutine( DialogueThree());
		}

		if(NextDialogue == true && DamageCounterEnemy.EnemyShipGone == true && EngageEnemy == true && DryDockWP == false){
		StartCoroutine( DialogueFour());
		}
		
		if(ShipReachedPoint.ObjectiveDone == true && NextDialogue == true && DryDockWP == true){
		StartCoroutine( DialogueFive());
		}

	}



	/// <summary>
	/// The timing is 4 s of wait, then 3+3+13+2 s of lines, then 13 s on the cargo camera, then 3+2
	/// s. The waypoint appears about 43 s after the asteroids are cleared.
	/// </summary>
	public virtual IEnumerator  DialogueOne (){
		this.StartDialogue = false;
		this.NextDialogue = false;
		yield return new WaitForSeconds (4);
		Dialogue11.active = true;
		audio.PlayOneShot(D11Incoming);
		yield return new WaitForSeconds (3);
		Dialogue11.active = false;
		audio.PlayOneShot(Transmission1);
		yield return new WaitForSeconds (3);
		CargoshipGroup.active = true;
		Dialogue12.active = true;
		audio.PlayOneShot(D12ACargo);
		yield return new WaitForSeconds (13);
		Dialogue12.active = false;
		yield return new WaitForSeconds (2);
		
		//In this interaction we change camera to a camera that is placed near where the
		//dialogue happens
		
		Dialogue13.active = true;
		audio.PlayOneShot(D13YouTook);
		GUIDisplay.active = false;
		// Turn on the cutscene camera before turning the main one off, so there is never a frame
		// with no active camera. The same order is used for every camera switch below.
		CargoCamera.active = true;
		MainCamera.active = false;
		FirstCamera.active = false;
		TargetCamera.active = false;
		// Player movement and the weapon port are turned off for the cutscene. Only movement is
		// turned back on afterwards.
		script.enabled = false;
		script2.enabled = false;
		script3.enabled = true;
		yield return new WaitForSeconds (13);
		//A extra line to make sure the dialogue ends, as the there's no
		//Line to disable it automatically, encase it might be missed
		Dialogue13.active = false;
		GUIDisplay.active = true;
		MainCamera.active = true;
		CargoCamera.active = false;
		FirstCamera.active = false;
		TargetCamera.active = false;
		script.enabled = true;
		//Camera, change complete
		
		//dialogue continue
		yield return new WaitForSeconds (3);
		Dialogue14.active = true;
		audio.PlayOneShot(D14NotVery);
		yield return new WaitForSeconds (2);
		Dialogue14.active = false;
		WaypointCS.active = true;
		// Setting NextDialogue again hands control back to Update. It must come after WaypointCS
		// is activated, or the DialogueTwo check would see the hidden waypoint as already reached.
		NextDialogue = true;
			
	}
	

	//Waypoint 2
	public virtual IEnumerator  DialogueTwo (){
		this.NextDialogue = false;
		Dialogue15.active = true;
		audio.PlayOneShot(D15AlrightLets);
		yield return new WaitForSeconds (7);
		Dialogue15.active = false;
		this.NextDialogue = true;
		// WaypointCSHit stops DialogueTwo from restarting, because WaypointCS stays inactive after
		// it has been reached.
		this.WaypointCSHit = true;
			
	}

	//Here the next interaction happens with camera changes and player has to fight a enemy
	public virtual IEnumerator  DialogueThree (){
		this.NextDialogue = false;
		Dialogue16.active = true;
		audio.PlayOneShot(D16Attention);
		yield return new WaitForSeconds (8);
		Dialogue16.active = false;
		yield return new WaitForSeconds (3);
		EnemyShipGroup.active = true;
		Dialogue161.active = true;
		KansaiiCamera.active = true;
		MainCamera.active = false;
		FirstCamera.active = false;
		TargetCamera.active = false;
		script.enabled = false;
		this.GUIDisplay.active = false;
		audio.PlayOneShot(D161DontPanic);
		yield return new WaitForSeconds (9);
		//Another extra check
		Dialogue161.active = false;
		yield return new WaitForSeconds (2);
		this.GUIDisplay.active = true;
		KansaiiCamera.active = false;
		MainCamera.active = true;
		FirstCamera.active = false;
		TargetCamera.active = false;
		// These script2 and script3 assignments are repeated a few lines further down. Removing
		// either pair does not change the final state.
		script2.enabled = false;
		script3.enabled = true;
		Dialogue17.active = true;
		script.enabled = true;
		script2.enabled = false;
		script3.enabled = true;
		audio.PlayOneShot(D17TheyHave);
		yield return new WaitForSeconds (5);
		Dialogue17.active = false;
		NextDialogue = true;
		// EngageEnemy is set in the same frame as NextDialogue. This stops Update from starting
		// DialogueThree again while AtPointOne is still true.
		EngageEnemy = true;
			
	}
	
	
	//End scene check
	public virtual IEnumerator  DialogueFour (){
		this.NextDialogue = false;
		Dialogue18.active = true;
		audio.PlayOneShot(D18HoldYour);
		yield return new WaitForSeconds (2);
		Dialogue18.active = false;
		yield return new WaitForSeconds (1);
		Dialogue19.active = true;
		audio.PlayOneShot(D19TheEnemy);
		yield return new WaitForSeconds (7);
		Dialogue19.active = false;
		yield return new WaitForSeconds (4);
		NextDialogue = true;
		DryDockWP = true;
			
	}
	
	/// <summary>
	/// NextDialogue stays false after this sequence, which freezes every Update branch in this
	/// script. DialogueD3 takes over through Dialogue03Start.
	/// </summary>
	public virtual IEnumerator  DialogueFive (){
		this.NextDialogue = false;
		Dialogue20.active = true;
		audio.PlayOneShot(D20TheCargo);
		yield return new WaitForSeconds (11);
		Dialogue20.active = false;
		yield return new WaitForSeconds (2);

		//This makes the last waypoint activate
		this.WaypointGroup.active = true;

		Dialogue201.active = true;
		audio.PlayOneShot(D201ReturnToDry);
		this.WaypointDD.active = true;
		yield return new WaitForSeconds (5);
		Dialogue201.active = false;
		
		//Lastely the anomaly, which will occur in the next
		//Dialogue script
		AnomAppear = true;
		//And the next dialogue script is enabled
		Dialogue03Start = true;
	
			
	}

	public virtual void  Main (){}
	
}

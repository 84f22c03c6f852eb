/*
 * Runs a scripted sequence in which Update polls flags and object states every frame and starts
 * coroutines that show dialogue objects, play clips, switch cameras and toggle the control
 * scripts. Nothing starts until DialogueD2.Dialogue03Start is set and WayPointDD is inactive.
 * DialogueFirst sets SwitchDialogue and InvadersHere, which lead to DialogueSecond and the first
 * drone wave. Clearing droids 1–4 runs WaveOneDefeated and the second wave, clearing droids 5–10
 * runs WaveTwoDefeated, and that leads to DialogueThird and then DialogueForth. Each coroutine
 * clears its own trigger flag before its first yield, so Update does not start a second copy on
 * the next frame.
 */
using System.Collections;
using UnityEngine;

// Dialogue alternations is a system to allow a very simple dialogue system such as having mulitple characters say lines 
// of dialogue in turns, and to allow scene/cutscene changes while the dialogue happens with no extra scripting like 
// this example
// Requisites: None

// (Optional) It helps to know the basics of C#/JavaScript

[System.Serializable]
public class DialogueD3 : MonoBehaviour
{
	
	//Bool set of commands
	public bool StartDialogue = true;
	public bool AnomalySeen = false;
	public bool ShipDetected = false;
	public bool SwitchDialogue = false;
	public bool jumpingtime = false;
	public bool Endscript = false;
	public bool InvadersHere = false;
	public bool WaveOneDestroyed = false;
	public bool WaveTwoDestroyed = false;
	/// <summary>
	/// WaveOne and WaveTwo mark a drone wave as live. The matching Destroyed flags are what
	/// actually start the defeat coroutines from Update.
	/// </summary>
	public bool WaveOne = false;
	public bool WaveTwo = false;
	[System.NonSerialized]
	public static bool EnemyJumping = false;
	[System.NonSerialized]
	public static bool SakuranboJumping = false;
	
	//GameObjects in the scene
	public GameObject CalmMusic;
	public GameObject BattleMusic;
	public GameObject Droid1;
	public GameObject Droid2;
	public GameObject Droid3;
	public GameObject Droid4;
	public GameObject Droid5;
	public GameObject Droid6;
	public GameObject Droid7;
	public GameObject Droid8;
	public GameObject Droid9;
	public GameObject Droid10;
	public GameObject TargetWaypoint1;
	public GameObject TargetWaypoint2;
	public GameObject TargetAnom;
	public GameObject JumpPoint;
	public GameObject PinkAnomaly;
	public GameObject WayPointDD;
	public GameObject AnomalyActEff;
	public GameObject WhiteScreen;
	public GameObject EnemyShip;
	
	//Various camera angles
	public GameObject MainCamera;
	public GameObject TargetCamera;
	public GameObject FirstCamera;
	public GameObject DroidCamera;
	public GameObject AnomalyCamera;
	public GameObject RunningCamera;
	public GameObject JumpingCamera;
	public GameObject SakJumpCamera;
	
	//Control scripts
	public MoveAround script;
	/// <summary>
	/// Kept disabled from Start until DialogueForth enables it for the final jump.
	/// </summary>
	public AutoMoveSakuranbo script2;
	public BottomWeaponPort script3;
	public NotLookAtEnemyTarget script4;
	
	//All dialogues
	public GameObject Dialogue31;
	public GameObject Dialogue32;
	public GameObject Dialogue33;
	public GameObject Dialogue34;
	public GameObject Dialogue35;
	public GameObject Dialogue36;
	public GameObject Dialogue37;
	public GameObject Dialogue370;
	public GameObject Dialogue371;
	public GameObject Dialogue372;
	public GameObject Dialogue373;
	public GameObject Dialogue374;
	public GameObject Dialogue375;
	public GameObject Dialogue38;
	public GameObject Dialogue39;
	public GameObject Dialogue391;
	public GameObject Dialogue392;
	public GameObject Dialogue3921;
	
	public AudioClip D31Sensorsare;
	public AudioClip D32Whatonearth;
	public AudioClip D33Pilotiwill;
	public AudioClip D34Yeahokwell;
	public AudioClip D35Pilotyouhave;
	public AudioClip D36Yourshipscom;
	public AudioClip D37Yeahwaitwhat;
	public AudioClip D370RunningScan;
	public AudioClip D371SensorsAre;
	public AudioClip D372TheirEnergy;
	public AudioClip D373TheyreMove;
	public AudioClip D374ASecondWave;
	public AudioClip D375ThatsTheLast;
	public AudioClip D38Hangonpilot;
	public AudioClip D39YouAreOrdered;
	public AudioClip D391Hesjumping;
	public AudioClip D392Maindrive;
	public AudioClip D3921ThatPirate;
	public AudioClip PAnomalySound;
	public AudioClip AnomalyAppear;
	public AudioClip MainEngineBurn;

	/// <summary>
	/// Hides every droid, dialogue, waypoint and cutscene camera and resets all flags, so each
	/// stage appears only when its coroutine turns it on.
	/// </summary>
	public virtual void  Start (){
		
		//Mainly camera angles are set to the right distinct settings
		
		//Enemy drones
		Droid1.active = false;
		Droid2.active = false;
		Droid3.active = false;
		Droid4.active = false;
		Droid5.active = false;
		Droid6.active = false;
		Droid7.active = false;
		Droid8.active = false;
		Droid9.active = false;
		Droid10.active = false;
		
		//All the dialogue
		Dialogue31.active = false;
		Dialogue32.active = false;
		Dialogue33.active = false;
		Dialogue34.active = false;
		Dialogue35.active = false;
		Dialogue36.active = false;
		Dialogue37.active = false;
		Dialogue370.active = false;
		Dialogue371.active = false;
		Dialogue372.active = false;
		Dialogue373.active = false;
		Dialogue374.active = false;
		Dialogue375.active = false;
		Dialogue38.active = false;
		Dialogue39.active = false;
		Dialogue391.active = false;
		Dialogue392.active = false;
		Dialogue3921.active = false;
		
		//Controlling waypoints and anomaly fields
		TargetWaypoint1.active = false;
		TargetWaypoint2.active = false;
		TargetAnom.active = false;
		PinkAnomaly.active = false;
		JumpPoint.active = false;
		AnomalyActEff.active = false;
		WhiteScreen.active = false;
		WaveOne = false;
		WaveTwo = false;
		EnemyShip.active = false;
		
		//Starting conditions
		this.AnomalySeen = false;
		this.ShipDetected = false;
		this.SwitchDialogue = false;
		this.Endscript = false;
		this.StartDialogue = true;
		EnemyJumping = false;
		SakuranboJumping = false;
		this.jumpingtime = false;
		this.InvadersHere = false;
		this.WaveOneDestroyed = false;
		this.WaveTwoDestroyed = false;
		
		//Camera settings
		AnomalyCamera.active = false;
		RunningCamera.active = false;
		JumpingCamera.active = false;
		SakJumpCamera.active = false;
		DroidCamera.active = false;
		// Disabled here and enabled only in DialogueForth, after the other control scripts have
		// been turned off.
		script2.enabled = false;
	}
	
	//Starting all of the scripts when they are supposed to appear
	public virtual void  Update (){

		// StartDialogue is cleared synchronously inside DialogueFirst, so this condition holds for
		// just one frame.
		if(DialogueD2.Dialogue03Start == true && StartDialogue == true && !(WayPointDD.active)){
		StartCoroutine( DialogueFirst());
		}

		// TargetAnom is activated at the end of DialogueFirst. This waits until that object
		// becomes inactive again while both flags are still set.
		if(SwitchDialogue == true && !(TargetAnom.active) && InvadersHere == true){
		StartCoroutine( DialogueSecond());
		}

		// Flags wave one as cleared once droids 1–4 are all inactive. WaveOne is set in the same
		// step that activates them, so this cannot fire before they exist.
		if(!(Droid1.active) && !(Droid2.active) && !(Droid3.active) && !(Droid4.active) && WaveOne == true){
		this.WaveOneDestroyed = true;
		}

		// WaveOneDefeated clears WaveOne and WaveOneDestroyed before its first yield, so this runs
		// once per wave.
		if(!(Droid1.active) && !(Droid2.active) && !(Droid3.active) && !(Droid4.active) && WaveOneDestroyed == true){
		StartCoroutine( WaveOneDefeated());
		}

		if(!(Droid5.active) && !(Droid6.active) && !(Droid7.active) && !(Droid8.active) && !(Droid9.active) && !(Droid10.active) && WaveTwo == true){
		this.WaveTwoDestroyed = true;
		}

		// WaveOneDefeated sets WaveTwoDestroyed to true directly, so this starts WaveTwoDefeated
		// as soon as droids 5–10 are all inactive.
		if(!(Droid5.active) && !(Droid6.active) && !(Droid7.active) && !(Droid8.active) && !(Droid9.active) && !(Droid10.active) && WaveTwoDestroyed == true){
		StartCoroutine( WaveTwoDefeated());
		}

		// After DialogueFirst, the DialogueSecond condition above is also true. That check comes
		// first, and it clears SwitchDialogue synchronously, so this one fails in the same frame.
		// While wave two is live, WaveTwoDestroyed is true, which blocks this check until
		// WaveTwoDefeated clears it.
		if(ShipDetected == false && !(TargetAnom.active) && SwitchDialogue == true && WaveTwoDestroyed == false){
		StartCoroutine( DialogueThird());
		}

		// JumpPoint is activated together with both flags at the end of DialogueThird. This waits
		// for JumpPoint to be deactivated.
		if(Endscript == true && jumpingtime == true && !(JumpPoint.active)){
		StartCoroutine( DialogueForth());
		}


	}


	/// <summary>
	/// Summing its waits, about 64.5 seconds pass between this coroutine starting and TargetAnom
	/// being turned on at its end.
	/// </summary>
	public virtual IEnumerator  DialogueFirst (){
		this.StartDialogue = false;
		this.AnomalySeen = true;
		yield return new WaitForSeconds (1);
		Dialogue31.active = true;
		audio.PlayOneShot(D31Sensorsare);
		yield return new WaitForSeconds (5);
		Dialogue31.active = false;
		yield return new WaitForSeconds (2);

		//Here starts the Anomaly part, where sakuranbos sensors pick up
		//new anomaly field
		this.script.enabled = false;
		this.AnomalyCamera.active = true;
		this.MainCamera.active = false;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		this.script3.enabled = false;
		this.script4.enabled = false;
		// The effect appears 0.5 s after the cut. The white screen comes 1.5 s later and covers
		// the swap from AnomalyActEff to PinkAnomaly.
		yield return new WaitForSeconds (.5f);
		AnomalyActEff.active = true;
		audio.PlayOneShot(AnomalyAppear);
		yield return new WaitForSeconds (1.5f);
		WhiteScreen.active = true;
		AnomalyActEff.active = false;
		PinkAnomaly.active = true;
		yield return new WaitForSeconds (3);
		WhiteScreen.active = false;
		// WhiteScreen is destroyed after use. The field then refers to a destroyed object, so
		// later code must not touch it.
		Destroy (WhiteScreen);
		yield return new WaitForSeconds (1);

		Dialogue32.active = true;
		audio.PlayOneShot(D32Whatonearth);
		yield return new WaitForSeconds (9);
		Dialogue32.active = false;
		yield return new WaitForSeconds (1);
		Dialogue33.active = true;
		audio.PlayOneShot(D33Pilotiwill);
		yield return new WaitForSeconds (8);
		Dialogue33.active = false;
		yield return new WaitForSeconds (2);
		
		//Back to normal when the scene is finished
		this.AnomalyCamera.active = false;
		this.MainCamera.active = true;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		yield return new WaitForSeconds (.5f);
		// script4 is turned back on here while script3 stays off, the same pairing every later
		// camera return uses.
		this.script.enabled = true;
		this.script3.enabled = false;
		this.script4.enabled = true;
		
		Dialogue34.active = true;
		audio.PlayOneShot(D34Yeahokwell);
		yield return new WaitForSeconds (6);
		Dialogue34.active = false;
		yield return new WaitForSeconds (8);
		Dialogue35.active = true;
		audio.PlayOneShot(D35Pilotyouhave);
		yield return new WaitForSeconds (7);
		Dialogue35.active = false;
		yield return new WaitForSeconds (1);
		Dialogue36.active = true;
		audio.PlayOneShot(D36Yourshipscom);
		yield return new WaitForSeconds (5);
		Dialogue36.active = false;
		
		Dialogue37.active = true;
		audio.PlayOneShot(D37Yeahwaitwhat);
		yield return new WaitForSeconds (3);
		Dialogue37.active = false;
		
		// These three assignments hand control back to Update, which will start DialogueSecond
		// once TargetAnom goes inactive.
		TargetAnom.active = true;
		SwitchDialogue = true;
		InvadersHere = true;
			
	}



	public virtual IEnumerator  DialogueSecond (){
		// Both trigger flags are cleared before any yield, so neither DialogueSecond nor
		// DialogueThird can start from them in this frame.
		this.SwitchDialogue = false;
		this.InvadersHere = false;
		Dialogue370.active = true;
		audio.PlayOneShot(D370RunningScan);
		yield return new WaitForSeconds (1);
		Dialogue370.active = false;
		yield return new WaitForSeconds (7);
		
		//When the dialogue starts, we cut to another camera
		this.script.enabled = false;
		
		this.DroidCamera.active = true;
		this.MainCamera.active = false;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		this.script3.enabled = false;
		this.script4.enabled = false;
		
		//And here we begin a battle event where we activate flocks of
		//drone ships that pilot has to defeat
		
		Droid1.active = true;
		Droid2.active = true;
		Droid3.active = true;
		Droid4.active = true;
		// Set in the same step as activating Droid1–4, so the wave-one check in Update never sees
		// an empty wave with WaveOne true.
		this.WaveOne = true;
		yield return new WaitForSeconds (1);
		Dialogue371.active = true;
		audio.PlayOneShot(D371SensorsAre);
		yield return new WaitForSeconds (7);
		Dialogue371.active = false;
		yield return new WaitForSeconds (2);
		Dialogue372.active = true;
		audio.PlayOneShot(D372TheirEnergy);
		// BattleMusic starts here and CalmMusic stops 10 s later, so both music objects are active
		// during that gap.
		this.BattleMusic.active = true;
		yield return new WaitForSeconds (10);
		this.CalmMusic.active = false;
		Dialogue372.active = false;
		yield return new WaitForSeconds (1.5f);
		
		//Camera get's changed to player's again
		
		this.DroidCamera.active = false;
		this.MainCamera.active = true;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		this.script.enabled = true;
		this.script3.enabled = false;
		this.script4.enabled = true;
		yield return new WaitForSeconds (.5f);
		
		Dialogue373.active = true;
		audio.PlayOneShot(D373TheyreMove);
		yield return new WaitForSeconds (7);
		Dialogue373.active = false;
		
	}



	public virtual IEnumerator  WaveOneDefeated (){
		// Clears both wave-one flags first so Update does not start this coroutine again.
		this.WaveOne = false;
		this.WaveOneDestroyed = false;
		
		Dialogue374.active = true;
		audio.PlayOneShot(D374ASecondWave);
		this.Droid5.active = true;
		this.Droid6.active = true;
		this.Droid7.active = true;
		this.Droid8.active = true;
		this.Droid9.active = true;
		this.Droid10.active = true;
		yield return new WaitForSeconds (5);
		Dialogue374.active = false;
		// Setting WaveTwoDestroyed together with WaveTwo means Update's second defeat check
		// depends only on droids 5–10 being inactive.
		this.WaveTwoDestroyed = true;
		this.WaveTwo = true;

	}

	//Here the battle is finished after
	public virtual IEnumerator  WaveTwoDefeated (){
		// Clears both wave-two flags first. With WaveTwoDestroyed false again, the DialogueThird
		// check in Update is no longer blocked.
		this.WaveTwo = false;
		this.WaveTwoDestroyed = false;
		
		Dialogue375.active = true;
		audio.PlayOneShot(D375ThatsTheLast);
		// CalmMusic returns 5 s before BattleMusic is turned off, the reverse of the overlap in
		// DialogueSecond.
		this.CalmMusic.active = true;
		yield return new WaitForSeconds (5);
		this.BattleMusic.active = false;
		yield return new WaitForSeconds (5);
		Dialogue375.active = false;
		yield return new WaitForSeconds (6);
		// Set 16 s after the wave ends. With ShipDetected false and TargetAnom still inactive,
		// this lets Update start DialogueThird.
		SwitchDialogue = true;
		
		this.ShipDetected = false;
		
	}



	public virtual IEnumerator  DialogueThird (){
		// SwitchDialogue is cleared and ShipDetected is set before the first yield; either change
		// alone stops Update restarting this.
		SwitchDialogue = false;
		this.ShipDetected = true;
		yield return new WaitForSeconds (.5f);
		Dialogue38.active = true;
		audio.PlayOneShot(D38Hangonpilot);
		yield return new WaitForSeconds (1);
		this.RunningCamera.active = true;
		this.MainCamera.active = false;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		this.EnemyShip.active = true;
		this.script.enabled = false;
		this.script3.enabled = false;
		this.script4.enabled = false;
		yield return new WaitForSeconds (5);
		Dialogue38.active = false;
		yield return new WaitForSeconds (1);
		this.RunningCamera.active = false;
		this.MainCamera.active = true;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		this.script.enabled = true;
		this.script3.enabled = false;
		this.script4.enabled = true;
		yield return new WaitForSeconds (1);
		Dialogue39.active = true;
		audio.PlayOneShot(D39YouAreOrdered);
		yield return new WaitForSeconds (5);
		Dialogue39.active = false;
		yield return new WaitForSeconds (7);
		
		// Second cutscene: the view moves to JumpingCamera and all control scripts are turned off
		// while the enemy jumps.
		this.MainCamera.active = false;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		this.JumpingCamera.active = true;
		this.script.enabled = false;
		this.script3.enabled = false;
		this.script4.enabled = false;
		yield return new WaitForSeconds (1);
		
		Dialogue391.active = true;
		audio.PlayOneShot(D391Hesjumping);
		yield return new WaitForSeconds (1);
		audio.PlayOneShot(MainEngineBurn);
		// Set 1 s after D391Hesjumping starts playing, at the same moment MainEngineBurn plays.
		EnemyJumping = true;
		yield return new WaitForSeconds (3);
		
		this.MainCamera.active = true;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		this.JumpingCamera.active = false;
		this.script.enabled = true;
		this.script3.enabled = false;
		this.script4.enabled = true;
		
		
		//The enemy ship is removed once it has jumped away
		Destroy (EnemyShip);
		
		
		EnemyJumping = true;
		Dialogue391.active = false;
		yield return new WaitForSeconds (2);
		Dialogue3921.active = true;
		audio.PlayOneShot(D3921ThatPirate);
		yield return new WaitForSeconds (5);
		Dialogue3921.active = false;

		//Jump point pops out from the enemy ship
		this.Endscript = true;
		this.JumpPoint.active = true;
		this.jumpingtime = true;
		
	}


	public virtual IEnumerator  DialogueForth (){
		// Clearing jumpingtime stops Update from starting this again, since Endscript stays true.
		this.jumpingtime = false;
	
		Dialogue392.active = true;
		audio.PlayOneShot(D392Maindrive);
		yield return new WaitForSeconds (1);
		// script2 is enabled while the player's movement and weapon scripts are disabled, so they
		// do not run together during the jump.
		this.script2.enabled = true;
		this.script.enabled = false;
		this.script3.enabled = false;
		this.script4.enabled = false;
		this.SakJumpCamera.active = true;
		this.MainCamera.active = false;
		this.FirstCamera.active = false;
		this.TargetCamera.active = false;
		yield return new WaitForSeconds (3);
		
		Dialogue392.active = false;
		yield return new WaitForSeconds (.5f);
		// Set 4.5 s after this coroutine starts. Nothing here turns it off or switches the camera
		// back from SakJumpCamera.
		SakuranboJumping = true;
		yield return new WaitForSeconds (1);
		audio.PlayOneShot(MainEngineBurn);
		yield return new WaitForSeconds (2);
			
	}

	public virtual void  Main (){}
	
}

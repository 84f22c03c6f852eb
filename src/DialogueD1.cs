/*
 * Runs a scripted tutorial as a chain of coroutines that show caption objects, play voice clips
 * and unlock ship controls at timed steps. Update polls scene state each frame and starts the next
 * stage when its goal is met: the first and second target windows, the waypoint, the 't' key, then
 * all nine asteroids gone. NextDialogue gates every stage check: each stage started from Update
 * clears it before its first wait and sets it again when its last line ends, so stages never
 * overlap.
 */
using UnityEngine;
using System.Collections;

public class DialogueD1 : MonoBehaviour 
{
	public MoveAround scriptmove;
	public BottomWeaponPort script2;
	public NotLookAtEnemyTarget script3;
	public CameraSwitch script4;
	public CameraSwitch script5;
	public CameraSwitch script6;
	public Transform Player;
	public GameObject MainCamera;
	public GameObject TargetCamera;
	public GameObject FirstCamera;
	public GameObject Dialogue1;
	public GameObject Dialogue2;
	public GameObject Dialogue3;
	public GameObject Dialogue4;
	public GameObject Dialogue5;
	public GameObject Dialogue6;
	public GameObject Dialogue7;
	public GameObject Dialogue701;
	public GameObject Dialogue702;
	public GameObject Dialogue703;
	public GameObject Dialogue704;
	public GameObject Dialogue8;
	public GameObject Dialogue9;
	public GameObject Dialogue10;
	public GameObject Dialogue1011;
	public GameObject Dialogue1022;
	public GameObject Dialogue1033;
	public AudioClip D1WelcomePilot;
	public AudioClip D2LetMeIntro;
	public AudioClip D3BasicFlight;
	public AudioClip D4ToExcelerate;
	public AudioClip D5GotThat;
	public AudioClip D6FlightControl;
	public AudioClip D7WellDoneThere;
	public AudioClip D701DamageCon;
	public AudioClip D702IfYouTake;
	public AudioClip D703YourShip;
	public AudioClip D704WhenUsing;
	public AudioClip D8WellDone;
	public AudioClip D9FlightTrain;
	public AudioClip D10BasicWeapon;
	public AudioClip D1011PressVTo;
	public AudioClip D1022OnceTarget;
	public AudioClip D1033ToReset;
	public GameObject TargetWindow1;
	public GameObject FinalTarget1;
	public GameObject TargetWindow2;
	public GameObject FinalTarget2;
	public GameObject Waypoint1;
	
	public GameObject WaypointGroup;
	public GameObject AsteroidGroup;
	public GameObject Asteroids;
	public GameObject Asteroid1;
	public GameObject Asteroid2;
	public GameObject Asteroid3;
	public GameObject Asteroid4;
	public GameObject Asteroid5;
	public GameObject Asteroid6;
	public GameObject Asteroid7;
	public GameObject Asteroid8;
	public GameObject Asteroid9;
	
	/// <summary>
	/// The gate shared by all stage checks in Update. It starts false and stays false while any
	/// stage's lines are playing; DialogueOne first sets it true after its 59 seconds of waits.
	/// </summary>
	public bool NextDialogue = false;
	/// <summary>
	/// Set only at the end of the weapon briefing, so the 't' key is ignored until then. It is
	/// cleared as soon as the key starts the targeting lines, so those lines play once.
	/// </summary>
	public bool TargetingSystem = false;
	/// <summary>
	/// Latches true once weapon training begins. The waypoint check needs it false because the
	/// waypoint group stays active afterwards.
	/// </summary>
	public bool WeaponTraining = false;

	/// <summary>
	/// Update also calls this on a new game, so it serves as the full reset as well as the first
	/// setup.
	/// </summary>
	void Start ()
	{
		MainCamera.active = true;
		FirstCamera.active = false;
		TargetCamera.active = false;
		WeaponTraining = false;
		
		Dialogue1.active = false;
		Dialogue2.active = false;
		Dialogue3.active = false;
		Dialogue4.active = false;
		Dialogue5.active = false;
		Dialogue6.active = false;
		Dialogue701.active = false;
		Dialogue702.active = false;
		Dialogue703.active = false;
		Dialogue704.active = false;
		Dialogue7.active = false;
		Dialogue8.active = false;
		Dialogue9.active = false;
		Dialogue10.active = false;
		Dialogue1011.active = false;
		Dialogue1022.active = false;
		Dialogue1033.active = false;
		TargetWindow1.active = false;
		TargetWindow2.active = false;
		
		WaypointGroup.active = false;
		AsteroidGroup.active = true;
		Waypoint1.active = true;
		// These scripts stay off until the last line of DialogueOne; only script3 is left on.
		scriptmove.enabled = false;
		script2.enabled = false;
		script4.enabled = false;
		script5.enabled = false;
		script6.enabled = false;
		script3.enabled = true;
		StartCoroutine(DialogueOne());
	}
	
	void Update ()
	{
		// A new game from Intro clears the flag first so the intro restarts once, not every frame;
		// the stages already running stop and the tutorial starts over from its first state.
		if(Intro.startgame == true)
		{
			Intro.startgame = false;
			Player.transform.position = new Vector3(15,0,0);
			// StopAllCoroutines ends whichever stage is mid-wait, so its later lines can't bring
			// captions back after the reset.
			StopAllCoroutines();
			NextDialogue = false;
			TargetingSystem = false;
			Start();
		}
		// A key press starts exactly one run, because TargetingSystemWork clears both flags before
		// its first wait.
		if(Input.GetKeyDown("t") && TargetingSystem == true && NextDialogue == true)
			StartCoroutine(TargetingSystemWork());
		
		// Each coroutine runs synchronously up to its first yield, so DialogueTwo has already
		// hidden the window and cleared NextDialogue before the checks below run. This check and
		// the ones after it therefore fail for the rest of this frame.
		if(TargetWindow1.active == true && !FinalTarget1.active && NextDialogue == true)
			StartCoroutine(DialogueTwo());
		
		if(TargetWindow2.active == true && !FinalTarget2.active && NextDialogue == true)
			StartCoroutine(DialogueThree());
		
		// The waypoint counts as reached when Waypoint1 goes inactive. WeaponTraining keeps this
		// check from firing again, because the group stays active afterwards.
		if(WaypointGroup.active == true && !Waypoint1.active && NextDialogue == true && !WeaponTraining)
			StartCoroutine(DialogueFour());
		
		// All nine asteroids inactive ends weapon training. DialogueFive turns AsteroidGroup off
		// at once, so this check fires once.
		if(AsteroidGroup.active == true && 
		   Asteroids.active == true &&
		   NextDialogue == true &&
		   !Asteroid1.active && 
		   !Asteroid2.active &&  
		   !Asteroid3.active &&  
		   !Asteroid4.active &&  
		   !Asteroid5.active &&  
		   !Asteroid6.active &&  
		   !Asteroid7.active &&  
		   !Asteroid8.active &&  
		   !Asteroid9.active)
			StartCoroutine(DialogueFive());
	}
	
	IEnumerator DialogueOne()
	{	
		MainCamera.active = true;
		FirstCamera.active = false;
		TargetCamera.active = false;
		scriptmove.enabled = false;
		script2.enabled = false;
		script3.enabled = true;
		script4.enabled = false;
		script5.enabled = false;
		script6.enabled = false;
		yield return new WaitForSeconds(2);
		Dialogue1.active = true;
		audio.PlayOneShot(D1WelcomePilot);
		yield return new WaitForSeconds(13);
		Dialogue1.active = false;
		Dialogue2.active = true;
		audio.PlayOneShot(D2LetMeIntro);
		yield return new WaitForSeconds(11);
		Dialogue2.active = false;
		Dialogue3.active = true;
		audio.PlayOneShot(D3BasicFlight);
		yield return new WaitForSeconds(12);
		Dialogue3.active = false;
		Dialogue4.active = true;
		audio.PlayOneShot(D4ToExcelerate);
		yield return new WaitForSeconds(9);
		Dialogue4.active = false;
		Dialogue6.active = true;
		// The first target window appears and the controls unlock together with the last line, so
		// the player can fly while it plays.
		TargetWindow1.active = true;
		scriptmove.enabled = true;
		script2.enabled = true;
		script3.enabled = true;
		script4.enabled = true;
		script5.enabled = true;
		script6.enabled = true;
		audio.PlayOneShot(D6FlightControl);
		yield return new WaitForSeconds(12);
		Dialogue6.active = false;
		NextDialogue = true;
	}
	
	/// <summary>
	/// The waits total 10 + 3 + 6 + 1 + 8 + 1 + 10 + 1 + 12 = 52 seconds. The one- and three-second
	/// gaps leave the screen without a caption between lines.
	/// </summary>
	IEnumerator DialogueTwo() 
	{
		TargetWindow1.active = false;
		NextDialogue = false;
		Dialogue7.active = true;
		// Showing the second window here arms the DialogueThree check once NextDialogue returns.
		TargetWindow2.active = true;
		audio.PlayOneShot(D7WellDoneThere);
		yield return new WaitForSeconds(10);
		Dialogue7.active = false;
		yield return new WaitForSeconds(3);
		Dialogue701.active = true;
		audio.PlayOneShot(D701DamageCon);
		yield return new WaitForSeconds(6);
		Dialogue701.active = false;
		yield return new WaitForSeconds(1);
		Dialogue702.active = true;
		audio.PlayOneShot(D702IfYouTake);
		yield return new WaitForSeconds(8);
		Dialogue702.active = false;
		yield return new WaitForSeconds(1);
		Dialogue703.active = true;
		audio.PlayOneShot(D703YourShip);
		yield return new WaitForSeconds(10);
		Dialogue703.active = false;
		yield return new WaitForSeconds(1);
		Dialogue704.active = true;
		audio.PlayOneShot(D704WhenUsing);
		yield return new WaitForSeconds(12);
		Dialogue704.active = false;
		NextDialogue = true;
	}
	
	IEnumerator DialogueThree()
	{
		TargetWindow2.active = false;
		Dialogue8.active = true;
		audio.PlayOneShot(D8WellDone);
		NextDialogue = false;
		yield return new WaitForSeconds(2);
		Dialogue8.active = false;
		yield return new WaitForSeconds(3);
		Dialogue9.active = true;
		// Waypoint1 is set active again, so the DialogueFour check waits until it is switched off.
		Waypoint1.active = true;
		audio.PlayOneShot(D9FlightTrain);
		WaypointGroup.active = true;
		yield return new WaitForSeconds(7);
		Dialogue9.active = false;
		NextDialogue = true;
	}
	
	/// <summary>
	/// WeaponTraining is set first, so the waypoint check can't start this stage twice. After 12 +
	/// 6 seconds this stage arms the 't' key stage.
	/// </summary>
	IEnumerator DialogueFour()
	{
		WeaponTraining = true;
		Dialogue10.active = true;
		audio.PlayOneShot(D10BasicWeapon);
		AsteroidGroup.active = true;
		// Asteroids must be active for the DialogueFive check, so it is switched on here.
		Asteroids.active = true;
		NextDialogue = false;
		WaypointGroup.active = true;
		yield return new WaitForSeconds(12);
		Dialogue10.active = false;
		Dialogue1011.active = true;
		audio.PlayOneShot(D1011PressVTo);
		yield return new WaitForSeconds(6);
		Dialogue1011.active = false;
		NextDialogue = true;
		TargetingSystem = true;
	}
	
	/// <summary>
	/// Clearing TargetingSystem before the first wait stops repeat presses from starting this
	/// again. Its two lines take 7 + 6 seconds.
	/// </summary>
	IEnumerator TargetingSystemWork()
	{
		TargetingSystem = false;
		NextDialogue = false;
		Dialogue1022.active = true;
		audio.PlayOneShot(D1022OnceTarget);
		yield return new WaitForSeconds(7);
		Dialogue1022.active = false;
		Dialogue1033.active = true;
		audio.PlayOneShot(D1033ToReset);
		yield return new WaitForSeconds(6);
		Dialogue1033.active = false;
		NextDialogue = true;
	}
	
	/// <summary>
	/// Plays through the source's own clip slot instead of PlayOneShot, so it replaces the clip
	/// assigned there. NextDialogue comes back after 2 seconds.
	/// </summary>
	IEnumerator DialogueFive()
	{
		AsteroidGroup.active = false;
		audio.clip = D8WellDone;
		audio.Play();
		Dialogue8.active = true;
		NextDialogue = false;
		yield return new WaitForSeconds(2);
		Dialogue8.active = false;
		NextDialogue = true;
		yield return new WaitForSeconds(2);
		
	}
}

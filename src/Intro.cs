/*
 * Plays a scripted opening of about 56 seconds before play begins. Start resets the shared health
 * and the startgame flag, hides the dialogue panels and D1 to D3, disables the three control
 * scripts and selects the intro camera. Update starts the firstpart coroutine once, and moves the
 * player along world forward while either moving flag is set. firstpart steps through dialogue
 * lines, camera cuts and light flickers by timed waits, then enables D1 to D3, script4 and the
 * shipyard collider, sets startgame and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {

public MoveAround script;
public BottomWeaponPort script3;
public NotLookAtEnemyTarget script4;

public GameObject CalmMusic;
public GameObject BattleMusic;

public GameObject Dialogue01;
public GameObject Dialogue02;
public GameObject Dialogue03;
public GameObject Dialogue04;
public GameObject Dialogue05;
public GameObject Dialogue06;
public GameObject Dialogue07;

public AudioClip D01Venusdrydock;
public AudioClip D02Shipintell;
public AudioClip D03Mainengines;
public AudioClip D04Subsystems;
public AudioClip D05Command;
public AudioClip D06Takingtheship;
public AudioClip D07Begintraining;
public AudioClip SystemSounds;

public GameObject Player;
public GameObject MainCamera;
public GameObject FirstCamera;
public GameObject TargetingCamera;
public GameObject IntroCamera;
public GameObject RemoveOneCamera;
public GameObject RemoveTwoCamera;
public GameObject RemoveThreeCamera;
public GameObject MovingOutCamera;
public GameObject BeginGameCamera;

public GameObject WindowLightsOn;
public GameObject WindowLightsOff;
public GameObject NacelleRightLightsOn;
public GameObject NacelleRightLightsOff;
public GameObject NacelleLeftLightsOn;
public GameObject NacelleLeftLightsOff;
public GameObject ShipLightsOn;
public GameObject BlinkingLights;

public GameObject ShipyardCollider;
public GameObject D1;
public GameObject D2;
public GameObject D3;

public bool firstpartPlay = true;

public bool movingforward;
public bool movingforwardfaster;

static public bool startgame;

	void Start () {
	
	// health is static and keeps its value across scene loads, so it is reset here.
	HealthCounter.health = 100;
	
	CalmMusic.active = true;
	BattleMusic.active = false;
	
	Dialogue01.active = false;
	Dialogue02.active = false;
	Dialogue03.active = false;
	Dialogue04.active = false;
	Dialogue05.active = false;
	Dialogue06.active = false;
	Dialogue07.active = false;
	D1.active = false;
	D2.active = false;
	D3.active = false;
	
	script.enabled = false;
	script3.enabled = false;
	script4.enabled = false;
	BlinkingLights.active = false;
	
	WindowLightsOn.active = false;
 	WindowLightsOff.active = true;
 	NacelleRightLightsOn.active = false;
 	NacelleRightLightsOff.active = true;
	NacelleLeftLightsOn.active = false;
 	NacelleLeftLightsOff.active = true;
 	ShipLightsOn.active = false;
 	BlinkingLights.active = false;
	ShipyardCollider.collider.enabled = false;
	MainCamera.active = false;
	FirstCamera.active = false;
	TargetingCamera.active = false;
	IntroCamera.active = true;
 	RemoveOneCamera.active = false;
	RemoveTwoCamera.active = false;
	RemoveThreeCamera.active = false;
	MovingOutCamera.active = false;
 	BeginGameCamera.active = false;
	
	firstpartPlay = true;
	
	// startgame is static, so it is cleared here and set true only at the end of firstpart.
	startgame = false;
 
	}

    IEnumerator firstpart ()
    {	
	
	// Cleared before the first wait so that Update, which runs every frame, starts this sequence
	// only once.
	firstpartPlay = false;
	script.enabled = false;
	script3.enabled = false;
	script4.enabled = false;
    // The waits add up to 5, then 6 + 3 + 4 + 3 + 1 for 22 s in total before the engine lights,
    // and the whole sequence ends about 55.9 s after it starts.
    yield return new WaitForSeconds (5);

	Dialogue01.active = true;
 	audio.PlayOneShot(D01Venusdrydock);
 	yield return new WaitForSeconds (6);
 	Dialogue01.active = false;
 	
 	yield return new WaitForSeconds (3);
	Dialogue02.active = true;
 	audio.PlayOneShot(D02Shipintell);
 	yield return new WaitForSeconds (4);
 	Dialogue02.active = false;

 	yield return new WaitForSeconds (3);
  	// Each camera cut turns one camera off and the next on in the same frame, so only one of these
  	// cameras is active at a time.
  	IntroCamera.active = false;
	RemoveOneCamera.active = true;
 	yield return new WaitForSeconds (1);
   	
	Dialogue03.active = true;
 	audio.PlayOneShot(D03Mainengines);
	
	// Toggles the On and Off pairs with short waits so that each nacelle flickers before it stays
	// lit.
	NacelleRightLightsOn.active = true;
 	NacelleRightLightsOff.active = false;
	audio.PlayOneShot(SystemSounds);
	yield return new WaitForSeconds (0.5f);
	NacelleRightLightsOn.active = false;
 	NacelleRightLightsOff.active = true;
	yield return new WaitForSeconds (0.2f);
	audio.PlayOneShot(SystemSounds);
 	NacelleRightLightsOn.active = true;
 	NacelleRightLightsOff.active = false;	
	yield return new WaitForSeconds (0.3f);
	audio.PlayOneShot(SystemSounds);
	NacelleLeftLightsOn.active = true;
 	NacelleLeftLightsOff.active = false;
	yield return new WaitForSeconds (0.2f);
	NacelleLeftLightsOn.active = false;
	 	NacelleLeftLightsOff.active = true;
	yield return new WaitForSeconds (0.2f);
	audio.PlayOneShot(SystemSounds);
	NacelleLeftLightsOn.active = true;
 	NacelleLeftLightsOff.active = false;
	yield return new WaitForSeconds (1);

 	Dialogue03.active = false;	
	RemoveOneCamera.active = false;
	RemoveTwoCamera.active = true;
 	yield return new WaitForSeconds (0.7f);

 	Dialogue04.active = true;
 	audio.PlayOneShot(D04Subsystems);
 	audio.PlayOneShot(SystemSounds);
 	WindowLightsOn.active = true;
 	WindowLightsOff.active = false;
	yield return new WaitForSeconds (0.5f);
	audio.PlayOneShot(SystemSounds);
 	ShipLightsOn.active = true;
 		
	yield return new WaitForSeconds (1);
	Dialogue04.active = false;
	
 	yield return new WaitForSeconds (0.5f);
 	ShipLightsOn.active = false;
 	WindowLightsOn.active = false;
 	WindowLightsOff.active = true;
	RemoveTwoCamera.active = false;
	RemoveThreeCamera.active = true;
 	yield return new WaitForSeconds (0.7f);

 	Dialogue05.active = true;
 	audio.PlayOneShot(D05Command);
 	audio.PlayOneShot(SystemSounds);
 	ShipLightsOn.active = true;
 	WindowLightsOn.active = true;
 	WindowLightsOff.active = false;
	yield return new WaitForSeconds (2);
 	Dialogue05.active = false;
 	yield return new WaitForSeconds (1);

 	Dialogue06.active = true;
 	audio.PlayOneShot(D06Takingtheship);
 	yield return new WaitForSeconds (2);
 	// Update switches BlinkingLights off in any frame where both moving flags are false, so the
 	// lights stay on here only because movingforward is set next.
 	BlinkingLights.active = true;
 	movingforward = true;

 	yield return new WaitForSeconds (6);
 	Dialogue06.active = false;
 	
 	yield return new WaitForSeconds (5);
 	// movingforwardfaster is set before movingforward is cleared, so the two flags are never both
 	// false and the lights keep blinking.
 	movingforwardfaster = true;
 	movingforward = false;
	RemoveThreeCamera.active = false;
	MovingOutCamera.active = true;
 	
 	BlinkingLights.active = true;
 	yield return new WaitForSeconds (5);
 	
 	Dialogue07.active = true;
 	audio.PlayOneShot(D07Begintraining);

 	yield return new WaitForSeconds (3);
 	Dialogue07.active = false;
 	
 	yield return new WaitForSeconds (4);
	BeginGameCamera.active = true;
	MovingOutCamera.active = false;
	D1.active = true;
	D2.active = true;
	D3.active = true;
	// MoveAround and BottomWeaponPort stay disabled; only NotLookAtEnemyTarget is turned on here.
	script.enabled = false;
	script3.enabled = false;
	script4.enabled = true;
	yield return new WaitForSeconds (0.1f);
	ShipyardCollider.collider.enabled = true;
	startgame = true;
	// Destroying this object stops its Update, so the player is no longer moved and the moving
	// flags no longer matter.
	Destroy (gameObject);
	
 	}

	void Update () {
		if(firstpartPlay == true)
		StartCoroutine(firstpart());

	if(movingforward == false && movingforwardfaster == false)
	BlinkingLights.active = false;

	// Space.World moves the player along the world z axis whatever the ship's rotation: deltaTime
	// / 8 gives 0.125 units per second, and the faster phase's / 4 gives 0.25.
	if(movingforward == true)	
	Player.transform.Translate(Vector3.forward * Time.deltaTime / 8, Space.World);
	
	if(movingforwardfaster == true)
	Player.transform.Translate(Vector3.forward * Time.deltaTime / 4, Space.World);

	}
}

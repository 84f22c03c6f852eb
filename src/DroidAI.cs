using UnityEngine;
using System.Collections;

/// <summary>
/// Moves a droid forward for AutomoveTimer seconds. After that it chases the player with weapons
/// flagged on once it is beyond MaxDist, and flies straight away once inside the TurnDistClose to
/// TurnDistFar band, pitching randomly for a second at each turn.
/// </summary>
public class DroidAI : MonoBehaviour {
	
public Transform Player;
public Transform LookAtTarget;
public float MoveSpeed = 3.0f;
public float TurnDistFar = 4.0f;
public float TurnDistClose = 3.0f;
public float MaxDist = 15.0f;
public float AutomoveTimer = 10.0f;
public float damp = 6.0f;
public bool Retreat;
public bool TurnShip;
public bool AutoMove = true;
public bool FireWeapons;
	
	void Start () {
		Retreat = true;
		TurnShip = false;
		FireWeapons = false;
		AutoMove = true;
	}
	
	void Update () {
		// While AutoMove is set, each frame starts another coroutine that moves one step and then
		// waits, so the droid advances every frame until the first coroutine clears AutoMove after
		// AutomoveTimer seconds.
		if(AutoMove == true)
		StartCoroutine(AutoMoveForward());
				
	if(Vector3.Distance(transform.position,Player.position) > MaxDist && Retreat == true && AutoMove == false)
	Retreat = false;
		
	if(Retreat == false)
	{
	FireWeapons = true;
	GotoPlayer();
	}
	
	if(Vector3.Distance(transform.position,Player.position) < TurnDistFar &&
	Vector3.Distance(transform.position,Player.position) > TurnDistClose)
	{
	Retreat = true;
	TurnShip = true;
	}

	if(TurnShip == true)
	TurningShip();

	if(Retreat == true)
	{
	FireWeapons = false;
	AwayFromPlayer();
	}		
	}
	
	public void GotoPlayer()
	{
	 if(LookAtTarget)
    {
    transform.position +=  transform.forward * MoveSpeed * Time.deltaTime;
    var rotation = Quaternion.LookRotation(LookAtTarget.position-transform.position);		
    transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * damp);
    }
	}

    IEnumerator AutoMoveForward ()
    {
	transform.position +=  transform.forward * MoveSpeed * Time.deltaTime;
    yield return new WaitForSeconds (AutomoveTimer);
    AutoMove = false;
	}

	public void TurningShip()
	{
		// Random.Range with ints excludes the upper bound, so the target pitch is 90 to 179
		// degrees, drawn anew each frame the turn lasts.
		Quaternion fromValue = Quaternion.Euler(Random.Range(90,180),0,0);
		transform.rotation = Quaternion.Slerp(transform.rotation, fromValue, Time.deltaTime);
		StartCoroutine(QuitTurn());
	}

    IEnumerator QuitTurn ()
    {
	yield return new WaitForSeconds (1);
	TurnShip = false;
 	}
 	
 	public void AwayFromPlayer()
	{
		transform.position += transform.forward * (MoveSpeed) * Time.deltaTime;
	}	
}

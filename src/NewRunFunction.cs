using UnityEngine;

/// <summary>
/// Running: holding "left shift" raises the character's speed to RunSpeed with the running sound,
/// and letting it go sets it back to WalkSpeed.
/// </summary>
public class NewRunFunction : MonoBehaviour {
	
public CharacterMotor script;
public WalkingSound script2;
public float WalkSpeed = 6.0f;
public float RunSpeed = 12.0f;
	
	void Update () {
	if(Input.GetKeyDown("left shift"))
	{
	script.speed = RunSpeed;
	script2.SoundRunning();
	}
	
	if(Input.GetKeyUp("left shift"))
	script.speed = WalkSpeed;
	}
}

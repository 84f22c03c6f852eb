/*
 * Moves the object forward along its facing while WaypointCS is inactive, showing the four engine
 * objects only while it moves. Every frame it also turns toward LookAtTarget. Its x position sets
 * shared flags: below 60 it has passed the first point; below 6 it has arrived and Ship is
 * switched off. Start clears the flags, so they hold only the current run's progress.
 */
using UnityEngine;

public class ShipReachedPoint : MonoBehaviour 
{
	public GameObject WaypointCS;
	public GameObject Ship;
	public GameObject LeftBottomEngine;
	public GameObject LeftTopEngine;
	public GameObject RightBottomEngine;
	public GameObject RightTopEngine;
	/// <summary>
	/// These flags are static, so one value is shared by every instance and can be read without a
	/// reference.
	/// </summary>
	public static bool AtPointOne;
	public static bool AtEndPoint;
	public static bool ObjectiveDone;
	
	public Transform LookAtTarget;
	public float MoveSpeed = 4;
	public float damp = 1;
	
	void Start ()
	{
		AtPointOne = false;
		AtEndPoint = false;
		ObjectiveDone = false;
		LeftBottomEngine.active = false;
		LeftTopEngine.active = false;
		RightBottomEngine.active = false;
		RightTopEngine.active = false;
	}
	
	void Update () 
	{
		if(!WaypointCS.active)
		{
			transform.position += transform.forward * MoveSpeed * Time.deltaTime;
			LeftBottomEngine.active = true;
			LeftTopEngine.active = true;
			RightBottomEngine.active = true;
			RightTopEngine.active = true;
		}
		
		else if(WaypointCS.active == true)
		{
			LeftBottomEngine.active = false;
			LeftTopEngine.active = false;
			RightBottomEngine.active = false;
			RightTopEngine.active = false;
		}
		
		if(LookAtTarget)
		{
			// Slerp by Time.deltaTime * damp turns a fraction of the remaining angle each frame,
			// about 1/60 at 60 fps with damp 1, so the turn eases out.
			var rotation = Quaternion.LookRotation(LookAtTarget.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damp);
		}
		
		if(transform.position.x < 60)
			AtPointOne = true;
		
		// Any x below 6 is also below 60, so AtPointOne is set as well by then.
		if(transform.position.x < 6)
		{
			AtEndPoint = true;
			ObjectiveDone = true;
			Ship.active = false;
		}
	}
}

/*
 * Steers an enemy by distance bands around the player, testing each band against a freshly
 * measured distance. Between TurnDist and SensorDist it flies forward and turns toward
 * LookAtTarget at rate damp. Between MinDist and TurnDist it turns at the slower dampcircle.
 * Inside MinDist it flies forward and upward without turning.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
	
public Transform Player;
public float MoveSpeed = 4.0f;
public float ShootDist = 10.0f;
public float MaxDist = 11.0f;
public float MinDist = 5.0f;
public float TurnDist = 6.0f;
public float SensorDist = 50.0f;
public float damp = 1.0f;
public float dampzero;
public float dampcircle = 0.5f;
public bool FireWeapons;
public Transform Projectile;
public float savedTime;
public Transform LookAtTarget;
	
	void Update () {	
		if(Vector3.Distance(transform.position,Player.position) > TurnDist && Vector3.Distance(transform.position,Player.position) < MaxDist)
		{
        transform.position +=  transform.forward * MoveSpeed * Time.deltaTime;
       	if(LookAtTarget)
       	{
        var rotation = Quaternion.LookRotation(LookAtTarget.position-transform.position);		
        // Slerp with t = deltaTime × damp closes a fraction of the remaining angle each frame:
        // with damp 1 at 60 frames per second, that is about 1.7% per frame.
        transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * damp);
      	}       
		}
		
 		if(Vector3.Distance(transform.position,Player.position) > MinDist && Vector3.Distance(transform.position,Player.position) < TurnDist)
		{
        transform.position +=  transform.forward * MoveSpeed * Time.deltaTime;
       	if(LookAtTarget)
       	{
        var rotation = Quaternion.LookRotation(LookAtTarget.position-transform.position);		
        transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * dampcircle);
      	}       
		}
		
 		// Each enemy holds its own FireWeapons. At exactly ShootDist it is left unchanged.
 		if(Vector3.Distance(transform.position,Player.position) < ShootDist)
        FireWeapons = true;
                
        if(Vector3.Distance(transform.position,Player.position) > ShootDist)
        FireWeapons = false;
		
		// Below MinDist the climb rate is MoveSpeed / 1.2, so the default speed of 4 gives about
		// 3.3 units per second upward.
		if(Vector3.Distance(transform.position,Player.position) < MinDist)
		{
        transform.position +=  transform.forward * MoveSpeed * Time.deltaTime;
		transform.position +=  transform.up * MoveSpeed * Time.deltaTime / 1.2f;
		}

 		// At exactly a band boundary such as 6 or 11, or beyond SensorDist, none of the movement
 		// blocks match and the enemy stays still that frame.
 		if(Vector3.Distance(transform.position,Player.position) > MaxDist && Vector3.Distance(transform.position,Player.position) < SensorDist)
		{
        transform.position +=  transform.forward * MoveSpeed * Time.deltaTime;
       	if(LookAtTarget)
       	{
        var rotation = Quaternion.LookRotation(LookAtTarget.position-transform.position);		
        transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * damp);
      	}       
		} 
	}
}

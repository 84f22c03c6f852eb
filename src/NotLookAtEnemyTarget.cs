using UnityEngine;

/// <summary>
/// The weapon port outside targeting view: it turns back to the ship's heading instead of a target.
/// </summary>
public class NotLookAtEnemyTarget : MonoBehaviour {
	
public Transform Player;
public float damp = 10.0f;
	
	void Update () {
	transform.rotation = Quaternion.Slerp(transform.rotation, Player.rotation, Time.deltaTime * damp);
	}
}

using UnityEngine;

/// <summary>
/// Moves forward at MoveSpeed units per second, forever.
/// </summary>
public class AutoMove1: MonoBehaviour {
	
	public float MoveSpeed = 5.0f;
	
	// Update is called once per frame
	void Update () {
		transform.position +=  transform.forward * MoveSpeed * Time.deltaTime;
		
		}
	}

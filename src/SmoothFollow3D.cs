/*
 * Eases the object toward target's position and aircraft's rotation after every Update has run.
 * With speed 5 at 60 fps it closes about 8% of the gap each frame.
 */
using UnityEngine;

public class SmoothFollow3D : MonoBehaviour 
{
	public Transform target;
	public Transform aircraft;
	public float speed = 5;
	
	void LateUpdate () 
	{
		transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * speed);
		transform.rotation = transform.rotation = Quaternion.Lerp(transform.rotation, aircraft.rotation, speed * Time.deltaTime);
	}
}

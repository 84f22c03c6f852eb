/*
 * Orbits the camera about the world up axis through (posx, posy, posz) at roty degrees per second.
 */
using UnityEngine;

public class IntroCamera : MonoBehaviour {
	
public float posx = 1.0f;
public float posy = 1.0f;
public float posz = 1.0f;
public int roty = 1;

void Update () {
transform.RotateAround(new Vector3(posx,posy,posz),Vector3.up,roty * Time.deltaTime);
	}
}

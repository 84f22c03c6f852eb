/*
 * Flashes ib on a fixed cycle: on for LightPatternOn, then off for LightPatternOff. The defaults
 * give a 0.2 s flash every 2 s.
 */
using UnityEngine;
using System.Collections;

public class ShipBlinkingLights : MonoBehaviour
{
	public GameObject ib;
	public float LightPatternOn = 0.2f;
	public float LightPatternOff = 1.8f;
	public bool LightsOn = false;
	
	/// <summary>
	/// A new cycle starts only when none is running, because the coroutine sets LightsOn before its
	/// first wait.
	/// </summary>
	void Update()
	{
		if(!LightsOn)
			StartCoroutine(BlinkingLights());
	}
	
	IEnumerator BlinkingLights()
	{
		if(!LightsOn)
		{
			LightsOn = true;
			ib.active = true;
			yield return new WaitForSeconds(LightPatternOn);
			ib.active = false;
			yield return new WaitForSeconds(LightPatternOff);
			LightsOn = false;
		}
	}
}

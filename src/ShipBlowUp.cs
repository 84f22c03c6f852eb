/*
 * Shows Explosion the first frame Ship is found inactive. Explode latches, so the explosion is
 * turned on only once.
 */
using UnityEngine;

public class ShipBlowUp : MonoBehaviour
{
	public GameObject Ship;
	public GameObject Explosion;
	
	public bool Explode;
	
	void Start () 
	{
		Explosion.active = false;
		Explode = false;
	}
	
	void Update () 
	{
		if(!Ship.active && !Explode)
		{
			Explode = true;
			ExplodingEffect();
		}
	}
	
	public void ExplodingEffect()
	{
		Explosion.active = true;
	}
}

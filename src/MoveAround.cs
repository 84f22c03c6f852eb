using UnityEngine;

/// <summary>
/// The player ship's flight control: "Vertical" moves it along its heading, "Horizontal" turns it,
/// and the weapon energy that both weapon ports spend recharges here. Cutscenes disable it.
/// </summary>
public class MoveAround : MonoBehaviour {
	
public float MoveSpeed = 10.0f;
public float TurnSpeed = 60.0f;
public float EnergyRecharge = 2.0f;
static public bool CanFire = true;
static public float WeaponEnergy = 100.0f;
	
	void Start () {
		// Both are static, so a new run sets them back.
		CanFire = true;
		WeaponEnergy = 100.0f;
	}
	
	void Update () {
	transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * MoveSpeed * Time.deltaTime);
	transform.Rotate(0, Input.GetAxis("Horizontal") * TurnSpeed * Time.deltaTime, 0);
	
	if(WeaponEnergy < 100)
	WeaponEnergy += EnergyRecharge * Time.deltaTime;
	}
}

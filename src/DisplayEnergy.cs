using UnityEngine;

public class DisplayEnergy : MonoBehaviour {
	
public int WeaponEnergy;
public GUIText energytext;
	
	void Update () {
		// The cast truncates toward zero, so 42.9 energy shows as 42.
		WeaponEnergy = (int)MoveAround.WeaponEnergy;
		energytext.text = WeaponEnergy.ToString ();
	}
}

using UnityEngine;

/// <summary>
/// The torch: the "f" key turns it on or off. SlendermanTrigger and SpiritTrigger test whether it
/// is on.
/// </summary>
public class PlayerControl : MonoBehaviour {
	
public GameObject Torch;
	
	void Update () {
	if(Input.GetKeyDown("f"))
	Torch.active = !Torch.active;
	}
}

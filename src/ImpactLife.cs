/*
 * Removes its object lifetime seconds after Awake, 0.5 by default.
 */
using UnityEngine;

public class ImpactLife : MonoBehaviour {
	public float lifetime = 0.5f;

	void Awake () {
		Destroy (gameObject, lifetime);
	}
}

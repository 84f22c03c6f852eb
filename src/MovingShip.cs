/*
 * Moves Player along its local up axis at one unit per second.
 */
using UnityEngine;

[System.Serializable]
public class MovingShip : UnityEngine.MonoBehaviour {
	public GameObject Player;
	public virtual void  Update() {
		Player.transform.Translate(Vector3.up * Time.deltaTime);
	}
}

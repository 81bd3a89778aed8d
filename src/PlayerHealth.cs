/*
 * Health starts at 100, and TakeBlood adds its amount with no clamp or floor.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {

	public float health = 100;

	// callers pass -damage
	public void TakeBlood (float amount) {
		health += amount;
	}
}

/*
 * vypni2 deactivates the assigned prefab object, which must already be set.
 */
using UnityEngine;

public class zapniPrefab : MonoBehaviour {

	public GameObject prefab;

	public void vypni2 () {
		prefab.SetActive (false);
	}
}

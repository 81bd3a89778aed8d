/*
 * Holds one float; the tests read it as the bar's health fraction.
 */
using UnityEngine;

public class saveValue : MonoBehaviour {

	public float value;
}

/*
 * Holds tag names as string constants, so each tag is spelled in one place; const values are
 * copied into any code that uses them.
 */
using UnityEngine;

public class Tags : MonoBehaviour {

	public const string player = "PlayerNinja";
	public const string siren = "Siren";
	public const string mainLight = "MainLight";
	public const string enemy = "Enemy";
	public const string gameController = "GameController";
	public const string environment = "Environment";
	public const string sword = "Sword";
	public const string fader = "Fader";
	public const string boss = "Boss";
	/// <summary>
	/// The value is MainCamera, which differs from this field's name.
	/// </summary>
	public const string playerCamera = "MainCamera";
	public const string salesMan = "SalesMan";
}

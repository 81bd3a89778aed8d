// Plays Unity's part: builds one small scene in code, as a level holds it, and runs its frames.
// The tests build the same level.
using System;
using AIBehavior;
using AIBehaviorExamples;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Builds every object in the static Scene.objects through Make, so each Level adds to whatever
/// scene is already there; the tests call Scene.Clear before building one.
/// </summary>
public class Level
{
	/// <summary>
	/// References kept so the example and the tests can reach these objects without searching the
	/// scene.
	/// </summary>
	public GameObject player, enemy, skill;
	public PlayerHealth health;
	public nguiskript ui;
	public AIBehaviors fsm;
	public ExampleGotHitComponent gotHit;
	public ExampleAttackComponent attack;
	internal UnityAdsPlay ads;

	// prefabs are inactive objects
	public static GameObject Make (string name, float x = 0, float z = 0, bool active = true, string tag = "Untagged")
	{
		// Every object sits at height 1, so every distance between objects depends only on x and
		// z.
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.position = new Vector3 (x, 1, z);
		o.SetActive (active);
		return o;
	}

	public Level ()
	{
		Make ("HUD").AddComponent<HUDRoot> ();
		GameObject camera = Make ("Camera", 0, -10, true, Tags.playerCamera);
		camera.AddComponent<Camera> ();
		camera.AddComponent<Shooter> ();
		player = Make ("Player", 3, -3, true, Tags.player);
		health = player.AddComponent<PlayerHealth> ();
		ui = player.AddComponent<nguiskript> ();
		player.AddComponent<SphereCollider> ();

		enemy = Make ("Minion", 0, 0, true, Tags.enemy);
		enemy.AddComponent<CapsuleCollider> ();
		fsm = enemy.AddComponent<AIBehaviors> ();
		gotHit = enemy.AddComponent<ExampleGotHitComponent> ();
		// The bar prefab is inactive, so Scene.Frame runs none of its components; only its clones,
		// which the stub Instantiate makes active, run.
		gotHit.prefab = Make ("HealthBar", 0, 0, false);
		gotHit.prefab.AddComponent<HUDText> ();
		gotHit.prefab.AddComponent<saveValue> ();
		gotHit.prefab.AddComponent<UISlider> ().value = 1;
		gotHit.target = enemy.transform;
		gotHit.coins = Make ("Coins", 0, 0, false);
		gotHit.golem = new GameObject[2];
		gotHit.zapniPrefabb = Make ("Spawner").AddComponent<zapniPrefab> ();
		// The spawner's prefab is the enemy itself, so its vypni2 switches the enemy off, which
		// Main reports at the end.
		gotHit.zapniPrefabb.prefab = enemy;

		attack = enemy.AddComponent<ExampleAttackComponent> ();
		attack.particle = Make ("Sparks", 0, 0, false);
		attack.projectilePrefab = Make ("Fireball", 0, 0, false);
		attack.projectilePrefab.AddComponent<Rigidbody> ();
		attack.projectilePrefab.AddComponent<SphereCollider> ().isTrigger = true;
		ExampleProjectile projectile = attack.projectilePrefab.AddComponent<ExampleProjectile> ();
		// A fireball that lands takes the player from 100 to 85.
		projectile.damage = 15;
		projectile.BloodPrefab = Make ("Blood", 0, 0, false);
		projectile.explosionPrefab = Make ("Explosion", 0, 0, false);
		// The launch point is 1.5 units along x from the enemy at the origin, at (1.5, 1, 0).
		attack.launchPointWeapon = Make ("LaunchPoint", 1.5f, 0).transform;

		skill = Make ("Skill", -5, 0);
		// The skill starts 5 units from the enemy and moves at 10 units a second, so it reaches
		// the enemy in about half a second.
		skill.AddComponent<Rigidbody> ().velocity = new Vector3 (10, 0, 0);
		SkillEffect effect = skill.AddComponent<SkillEffect> ();
		effect.radius = 0.5f;
		effect.skillEffectPrefab = Make ("Burst", 0, 0, false);
		ads = Make ("Ads").AddComponent<UnityAdsPlay> ();
	}

	public static void Run (float seconds)
	{
		// Each step matches Scene.deltaTime, so Run (1) gives about 50 frames; float rounding of t
		// can add one more.
		for (float t = 0; t < seconds; t += 0.02f)
			Scene.Frame ();
	}

	// a weapon of that tag, a trigger on a Rigidbody, touches the enemy for one frame
	public void Strike (string tag)
	{
		GameObject weapon = Make ("Weapon", 0, 0, true, tag);
		// The weapon is placed on the enemy's centre so the two spheres overlap at once, and its
		// Rigidbody lets the stub Scene send the trigger message.
		weapon.transform.position = enemy.transform.position;
		weapon.AddComponent<Rigidbody> ();
		weapon.AddComponent<SphereCollider> ().isTrigger = true;
		Scene.Frame ();
		// Switched off after one frame so it takes no part in later frames' collisions; it stays
		// in Scene.objects.
		weapon.SetActive (false);
	}

	static void Main ()
	{
		Advertisement.isSupported = true;
		ObscuredPrefs.SetInt ("_crystal", 5);
		ObscuredPrefs.SetString ("activeWeapon", "sword");
		ObscuredPrefs.SetFloat ("sword", 0.25f);
		Level level = new Level ();

		// One frame first, so every component gets Awake and Start before the ad and the attacks.
		Scene.Frame ();
		level.ads.ShowUnityAd ();
		// the AI asset's part: it calls the attacks
		level.attack.MeleeAttack (new AttackData { target = level.player.transform, damage = 10 });
		level.attack.RangedAttack (new AttackData { target = level.player.transform, damage = 15 });
		// Stands for a left click; Scene.Frame clears it at the end of the next frame.
		Input.buttonDown = 0;
		Run (1);
		// Each Strike runs one frame; the loop stops once the state's name reads "Dead".
		while (level.fsm.currentState.ToString () != "Dead")
			level.Strike ("MinionDamage");
		// Five more seconds let the delayed effects of the kill run, such as switching the enemy
		// off.
		Run (5);

		// The bar is found by its clone name, which the stub Instantiate forms by adding
		// "(Clone)".
		GameObject bar = Scene.objects.Find (o => o.name == "HealthBar(Clone)");
		Console.WriteLine ("Player health: " + level.health.health);
		Console.WriteLine ("Enemy health: " + level.fsm.health + ", bar: " + bar.GetComponent<saveValue> ().value + ", slider: " + bar.GetComponent<UISlider> ().value);
		Console.WriteLine ("XP: " + level.ui.xp + ", minions for the quest: " + level.ui.minions);
		Console.WriteLine ("Skill effect burst: " + Scene.objects.Exists (o => o.name == "Burst(Clone)") + ", skill gone: " + !Scene.objects.Contains (level.skill));
		Console.WriteLine ("Enemy switched off: " + !level.enemy.activeSelf);
	}
}

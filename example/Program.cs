// Plays Unity's part: builds one small scene in code, as a level holds it, and runs its frames.
// The tests build the same level.
using System;
using AIBehavior;
using AIBehaviorExamples;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;

public class Level
{
	public GameObject camera, player, enemy, skill;
	public PlayerHealth health;
	public nguiskript ui;
	public AIBehaviors fsm;
	public ExampleGotHitComponent gotHit;
	public ExampleAttackComponent attack;
	internal UnityAdsPlay ads;

	// prefabs are inactive objects
	public static GameObject Make (string name, string tag, float x, float z, bool active = true)
	{
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.position = new Vector3 (x, 1, z);
		o.SetActive (active);
		return o;
	}

	public Level ()
	{
		Make ("HUD", "Untagged", 0, 0).AddComponent<HUDRoot> ();
		camera = Make ("Camera", Tags.playerCamera, 0, -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<Shooter> ();
		player = Make ("Player", Tags.player, 3, -3);
		health = player.AddComponent<PlayerHealth> ();
		ui = player.AddComponent<nguiskript> ();
		player.AddComponent<SphereCollider> ();

		enemy = Make ("Minion", Tags.enemy, 0, 0);
		enemy.AddComponent<CapsuleCollider> ();
		fsm = enemy.AddComponent<AIBehaviors> ();
		gotHit = enemy.AddComponent<ExampleGotHitComponent> ();
		gotHit.prefab = Make ("HealthBar", "Untagged", 0, 0, false);
		gotHit.prefab.AddComponent<HUDText> ();
		gotHit.prefab.AddComponent<saveValue> ();
		gotHit.prefab.AddComponent<UISlider> ();
		gotHit.target = enemy.transform;
		gotHit.coins = Make ("Coins", "Untagged", 0, 0, false);
		gotHit.golem = new GameObject[2];
		gotHit.zapniPrefabb = Make ("Spawner", "Untagged", 0, 0).AddComponent<zapniPrefab> ();
		gotHit.zapniPrefabb.prefab = enemy;

		attack = enemy.AddComponent<ExampleAttackComponent> ();
		attack.particle = Make ("Sparks", "Untagged", 0, 0, false);
		attack.projectilePrefab = Make ("Fireball", "Untagged", 0, 0, false);
		attack.projectilePrefab.AddComponent<Rigidbody> ();
		attack.projectilePrefab.AddComponent<SphereCollider> ().isTrigger = true;
		ExampleProjectile projectile = attack.projectilePrefab.AddComponent<ExampleProjectile> ();
		projectile.damage = 15;
		projectile.BloodPrefab = Make ("Blood", "Untagged", 0, 0, false);
		projectile.explosionPrefab = Make ("Explosion", "Untagged", 0, 0, false);
		attack.launchPointWeapon = Make ("LaunchPoint", "Untagged", 1.5f, 0).transform;

		skill = Make ("Skill", "Untagged", -5, 0);
		skill.AddComponent<Rigidbody> ().velocity = new Vector3 (10, 0, 0);
		SkillEffect effect = skill.AddComponent<SkillEffect> ();
		effect.radius = 0.5f;
		effect.skillEffectPrefab = Make ("Burst", "Untagged", 0, 0, false);
		ads = Make ("Ads", "Untagged", 0, 0).AddComponent<UnityAdsPlay> ();
	}

	public static void Run (float seconds)
	{
		for (float t = 0; t < seconds; t += 0.02f)
			Scene.Frame ();
	}

	// a weapon of that tag, a trigger on a Rigidbody, touches the enemy for one frame
	public void Strike (string tag)
	{
		GameObject weapon = Make ("Weapon", tag, 0, 0);
		weapon.transform.position = enemy.transform.position;
		weapon.AddComponent<Rigidbody> ();
		weapon.AddComponent<SphereCollider> ().isTrigger = true;
		Scene.Frame ();
		weapon.SetActive (false);
	}

	static void Main ()
	{
		Advertisement.isSupported = true;
		ObscuredPrefs.SetInt ("_crystal", 5);
		ObscuredPrefs.SetString ("activeWeapon", "sword");
		ObscuredPrefs.SetFloat ("sword", 0.25f);
		Level level = new Level ();

		Scene.Frame ();
		level.ads.ShowUnityAd ();
		// the AI asset's part: it calls the attacks
		level.attack.MeleeAttack (new AttackData { target = level.player.transform, damage = 10 });
		level.attack.RangedAttack (new AttackData { target = level.player.transform, damage = 15 });
		Input.buttonDown = 0;
		Run (1);
		while (level.fsm.currentState.ToString () != "Dead")
			level.Strike ("MinionDamage");
		Run (5);

		GameObject bar = Scene.objects.Find (o => o.name == "HealthBar(Clone)");
		Console.WriteLine ("Player health: " + level.health.health);
		Console.WriteLine ("Enemy health: " + level.fsm.health + ", bar: " + bar.GetComponent<saveValue> ().value + ", slider: " + bar.GetComponent<UISlider> ().value);
		Console.WriteLine ("XP: " + level.ui.xp + ", minions for the quest: " + level.ui.minions);
		Console.WriteLine ("Skill effect burst: " + Scene.objects.Exists (o => o.name == "Burst(Clone)") + ", skill gone: " + !Scene.objects.Contains (level.skill));
		Console.WriteLine ("Enemy switched off: " + !level.enemy.activeSelf);
	}
}

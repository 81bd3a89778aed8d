/*
 * Runs the game's scripts in the stub Scene and checks the numbers they leave behind. xUnit builds
 * a new GameTests for every test, and its constructor empties the static Scene, zeroes the crystal
 * count, blanks the active weapon and builds a fresh Level, so no test sees another's objects.
 * Tests move time with Scene.Frame, Level.Run and Level.Strike, then read fields such as
 * fsm.health, the bar's saveValue and UISlider, and ui.xp. Because the scene and the prefs are
 * static, parallel runs are turned off for the whole assembly.
 */
using System;
using System.IO;
using AIBehavior;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	Level level;

	public GameTests ()
	{
		// Without this, objects from earlier tests would stay in the static list, and Find could
		// return them.
		Scene.Clear ();
		// ObscuredPrefs keeps its values across tests, so the keys Main or other tests may have
		// set are reset here.
		ObscuredPrefs.SetInt ("_crystal", 0);
		ObscuredPrefs.SetString ("activeWeapon", "");
		level = new Level ();
	}

	static GameObject Find (string name) => Scene.objects.Find (o => o.name == name);

	/// <summary>
	/// The bar clone must already exist; otherwise Find gives null and GetComponent throws.
	/// </summary>
	static T Bar<T> () where T : Component => Find ("HealthBar(Clone)").GetComponent<T> ();

	/// <summary>
	/// Each row gives the crystals, weapon, tag and expected damage. For example, damage 30 leaves
	/// health at 70 and the bar at 0.7.
	/// </summary>
	[Theory]
	[InlineData (5, "axe", "MinionDamage", 30)]
	[InlineData (6, "", "MinionDamage", 10)]
	[InlineData (0, "hammer", "MinionDamage", 15)]
	[InlineData (0, "sword", "MinionDamage", 15)]
	[InlineData (5, "", "Spell1", 100)]
	[InlineData (6, "", "Spell2", 200)]
	[InlineData (6, "", "Spell3", 200)]
	[InlineData (5, "axe", "Respawn", 0)]
	public void HitCostsItsDamageWithTheBonusesAndTheBarShowsIt (int crystal, string weapon, string tag, float damage)
	{
		ObscuredPrefs.SetInt ("_crystal", crystal);
		ObscuredPrefs.SetString ("activeWeapon", weapon);
		ObscuredPrefs.SetFloat (weapon, 0.5f);
		level.Strike (tag);
		Assert.Equal (100 - damage, level.fsm.health);
		Assert.Equal ((100 - damage) / 100, Bar<saveValue> ().value);
	}

	[Fact]
	public void SwordKillPaysOnceAndIsSwitchedOffAfterThreeSeconds ()
	{
		// Ten health makes one sword strike fatal.
		level.fsm.health = 10;
		level.Strike ("MinionDamage");
		Assert.Equal (0, Bar<UISlider> ().value);
		Assert.False (level.enemy.GetComponent<CapsuleCollider> ().enabled);
		Level.Run (1.5f);
		// A second strike 1.5 seconds after the kill must pay nothing more: still 50 XP, one
		// minion and one coin clone.
		level.Strike ("MinionDamage");
		Assert.Equal (50, level.ui.xp);
		Assert.Equal (1, level.ui.minions);
		Assert.Single (Scene.objects, o => o.name == "Coins(Clone)");
		Assert.True (level.enemy.activeSelf);
		// The enemy stays on until a total of 3 seconds has passed, then it is switched off rather
		// than removed.
		Level.Run (1.5f);
		Assert.False (level.enemy.activeSelf);
	}

	[Fact]
	public void SpellKillIsFoundByDeadCheckASecondLater ()
	{
		level.Strike ("Spell1");
		// A spell kill pays nothing on the strike frame itself.
		Assert.Equal (0, level.ui.xp);
		Level.Run (1);
		Assert.Equal (50, level.ui.xp);
		Assert.Equal (0, Bar<UISlider> ().value);
	}

	[Fact]
	public void GolemFallsToPiecesAndIsGoneAfterFiveSeconds ()
	{
		// The name GOLEM makes the hit take the golem path that this test checks.
		level.enemy.name = "GOLEM";
		GameObject pieces = Level.Make ("Pieces", 0, 0, false), body = Level.Make ("Body");
		pieces.AddComponent<Animation> ();
		level.gotHit.golem = new[] { pieces, body };
		level.fsm.health = 10;
		level.Strike ("MinionDamage");
		Assert.True (pieces.activeSelf);
		Assert.Equal ("fallIntoPieces", pieces.GetComponent<Animation> ().playing);
		Assert.False (body.activeSelf);
		Level.Run (4.5f);
		Assert.True (level.enemy.activeSelf);
		Level.Run (0.6f);
		// Unlike the sword kill, the golem is removed from the scene after about 5 seconds.
		Assert.DoesNotContain (level.enemy, Scene.objects);
	}

	[Fact]
	public void HealthBarFollowsTheEnemy ()
	{
		// One frame first so the components start and the bar clone exists; after the move, one
		// more frame lets it follow.
		Scene.Frame ();
		level.enemy.transform.position = new Vector3 (5, 1, 5);
		Scene.Frame ();
		Assert.Equal (5, Bar<UISlider> ().transform.position.x);
	}

	[Fact]
	public void WithoutHudRootTheComponentGoesAndHitsGoUnhandled ()
	{
		// Turned off before the first frame, so HUDRoot.Awake never runs and HUDRoot.go stays null
		// after Scene.Clear.
		Find ("HUD").SetActive (false);
		Scene.Frame ();
		level.Strike ("MinionDamage");
		Assert.Null (level.gotHit.gameObject.GetComponent<AIBehaviorExamples.ExampleGotHitComponent> ());
		Assert.Equal (100, level.fsm.health);
	}

	[Fact]
	public void MeleeAttackCostsThePlayerTheDamageAndShowsTheParticle ()
	{
		Scene.Frame ();
		level.attack.MeleeAttack (new AttackData { target = level.player.transform, damage = 10 });
		Assert.Equal (90, level.health.health);
		Assert.True (level.attack.particle.activeSelf);
		// The particle is gone after about half a second.
		Level.Run (0.52f);
		Assert.False (level.attack.particle.activeSelf);
	}

	[Fact]
	public void ProjectileLeavesTheLaunchPointAndHitsThePlayer ()
	{
		Scene.Frame ();
		// The damage is left at 0, yet health drops by the fireball's own 15, from 100 to 85.
		level.attack.RangedAttack (new AttackData { target = level.player.transform });
		Level.Run (1);
		Assert.Equal (85, level.health.health);
		Assert.NotNull (Find ("Blood(Clone)"));
		Assert.NotNull (Find ("Explosion(Clone)"));
		Assert.Null (Find ("Fireball(Clone)"));
	}

	[Fact]
	public void SolidProjectilePassesAMinionAndStopsAtAnythingElse ()
	{
		level.attack.projectilePrefab.GetComponent<SphereCollider> ().isTrigger = false;
		// (2.25, -1.5) is exactly the midpoint between the launch point (1.5, 0) and the player
		// (3, -3), so the solid fireball must pass through this Minion to land near the player.
		Level.Make ("Other", 2.25f, -1.5f, true, "Minion").AddComponent<SphereCollider> ();
		Scene.Frame ();
		level.attack.RangedAttack (new AttackData { target = level.player.transform });
		Level.Run (1);
		Assert.True ((Find ("Explosion(Clone)").transform.position - level.player.transform.position).magnitude < 1.1f);
		Assert.Null (Find ("Fireball(Clone)"));
	}

	[Fact]
	public void UnhitProjectileIsGoneAfterTenSeconds ()
	{
		Scene.Frame ();
		// The target is 50 units away, so the fireball hits nothing and is expected to vanish
		// between 9.9 and 10.1 seconds.
		level.attack.RangedAttack (new AttackData { target = Level.Make ("Nowhere", 50, 0).transform });
		Level.Run (9.9f);
		Assert.NotNull (Find ("Fireball(Clone)"));
		Level.Run (0.2f);
		Assert.Null (Find ("Fireball(Clone)"));
	}

	[Fact]
	public void ShooterFiresFromTheScreenCentreOnAClickAndTheBarShowsTheHit ()
	{
		// Half a second with no click leaves no shot in the scene.
		Level.Run (0.5f);
		Assert.Null (Find ("Sphere"));
		Input.buttonDown = 0;
		Scene.Frame ();
		// CreatePrimitive names the shot "Sphere", and firing through the screen centre from the
		// camera at x 0 keeps it at x 0.
		Assert.Equal (0, Find ("Sphere").transform.position.x);
		Level.Run (1);
		Assert.Equal (90, level.fsm.health);
		// A 10-point hit leaves 90 health, shown as 0.9 on both bar components.
		Assert.Equal (0.9f, Bar<saveValue> ().value);
		Assert.Equal (0.9f, Bar<UISlider> ().value);
	}

	[Fact]
	public void SkillEffectBurstsWhereItTouchesASolidCollider ()
	{
		// Within one second the skill, moving from x -5 at 10 units a second, meets the enemy at x
		// 0.
		Level.Run (1);
		Assert.DoesNotContain (level.skill, Scene.objects);
		Assert.True ((Find ("Burst(Clone)").transform.position - level.enemy.transform.position).magnitude <= 1);
	}

	[Fact]
	public void SkillEffectPassesTriggersAndIgnoredLayers ()
	{
		level.enemy.layer = 8;
		// The mask 1 << 8, or 256, covers the enemy's layer 8.
		level.skill.GetComponent<SkillEffect> ().ignoreLayers = 1 << 8;
		// A trigger placed on the skill's path at x -3 must not stop it either.
		Level.Make ("Trigger", -3, 0).AddComponent<SphereCollider> ().isTrigger = true;
		Level.Run (1);
		Assert.Contains (level.skill, Scene.objects);
		Assert.Null (Find ("Burst(Clone)"));
	}

	[Theory]
	[InlineData (true, "Ad shown")]
	[InlineData (false, "Platform not supported")]
	public void AdsShowOnlyWhereSupported (bool supported, string log)
	{
		Advertisement.isSupported = supported;
		StringWriter output = new StringWriter ();
		// Debug.Log in the stub writes to Console, so the ad message lands in this writer.
		Console.SetOut (output);
		Scene.Frame ();
		level.ads.ShowUnityAd ();
		Assert.Contains (log, output.ToString ());
		Assert.Equal (supported, output.ToString ().Contains ("Ad shown"));
	}
}

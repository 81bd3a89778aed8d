using AIBehavior;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	Level level;

	public GameTests ()
	{
		Scene.Clear ();
		ObscuredPrefs.SetInt ("_crystal", 0);
		ObscuredPrefs.SetString ("activeWeapon", "");
		level = new Level ();
	}

	static GameObject Find (string name) => Scene.objects.Find (o => o.name == name);

	static T Bar<T> () where T : Component => Find ("HealthBar(Clone)").GetComponent<T> ();

	[Fact]
	public void MeleeAttackCostsThePlayerTheDamageAndShowsTheParticle ()
	{
		Scene.Frame ();
		level.attack.MeleeAttack (new AttackData { target = level.player.transform, damage = 10 });
		Assert.Equal (90, level.health.health);
		Assert.True (level.attack.particle.activeSelf);
		Level.Run (0.52f);
		Assert.False (level.attack.particle.activeSelf);
	}

	[Fact]
	public void ShooterFiresFromTheScreenCentreOnAClickAndTheBarShowsTheHit ()
	{
		Level.Run (0.5f);
		Assert.Null (Find ("Sphere"));
		Input.buttonDown = 0;
		Scene.Frame ();
		Assert.Equal (0, Find ("Sphere").transform.position.x);
		Level.Run (1);
		Assert.Equal (90, level.fsm.health);
		Assert.Equal (0.9f, Bar<saveValue> ().value);
		Assert.Equal (0.9f, Bar<UISlider> ().value);
	}
}

using AIBehavior;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	Level level;

	public GameTests ()
	{
		Scene.Clear ();
		level = new Level ();
	}

	[Fact]
	public void MeleeAttackCostsThePlayerTheDamage ()
	{
		Scene.Frame ();
		level.attack.MeleeAttack (new AttackData { target = level.player.transform, damage = 10 });
		Assert.Equal (90, level.health.health);
	}
}

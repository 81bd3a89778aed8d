using AIBehavior;
using AIBehaviorExamples;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void MeleeAttackCostsThePlayerTheDamage ()
	{
		Scene.Clear ();
		GameObject player = new GameObject ("Player");
		PlayerHealth health = player.AddComponent<PlayerHealth> ();
		new GameObject ("Enemy").AddComponent<ExampleAttackComponent> ().MeleeAttack (new AttackData { target = player.transform, damage = 10 });
		Assert.Equal (90, health.health);
	}
}

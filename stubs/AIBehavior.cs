// Stand-in for the AI Behavior asset, not its code: the members the game's scripts call.
using UnityEngine;

namespace AIBehavior
{
	public class BaseState
	{
		public string name;
		public BaseState (string name) { this.name = name; }
		public override string ToString () => name;
	}

	public class DefendState { }

	public class AttackData
	{
		public Transform target;
		public float damage;
	}

	public class AIBehaviors : MonoBehaviour
	{
		public float health = 100, maxHealth = 100;
		public BaseState currentState = new BaseState ("Idle");
		public void GotHit (float damage)
		{
			health -= damage;
			if (health <= 0)
				currentState = new BaseState ("Dead");
		}
	}
}

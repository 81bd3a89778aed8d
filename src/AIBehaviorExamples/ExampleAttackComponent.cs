using UnityEngine;
using AIBehavior;

namespace AIBehaviorExamples
{
	/// <summary>
	/// Example implmenting an the Attake command:
	/// Tie the script, weapon and equipment that plays the attack animation
	/// and play sounds here
	/// </summary>

	public class ExampleAttackComponent : MonoBehaviour 
	{
		public GameObject projectilePrefab;
		public Transform launchPointWeapon;
		public GameObject particle;

		/// <summary>
		/// Damage is passed to TakeBlood negated, and the target must carry a PlayerHealth
		/// component.
		/// </summary>
		public void MeleeAttack(AttackData attackData)
		{
			if (particle != null) 
			{
				particle.SetActive (true);
				// The particle is switched off again half a second later by vypniParticle.
				Invoke ("vypniParticle",0.5f);
			}
			attackData.target.GetComponent<PlayerHealth> ().TakeBlood (-attackData.damage);
		}

		void vypniParticle()
		{
			particle.SetActive (false);
		}

		public void RangedAttack(AttackData attackData)
		{
			if(attackData.target!=null)
			{
				// The launch point is aimed at the target so the projectile spawns facing it and
				// is pushed along that rotation.
				launchPointWeapon.LookAt(attackData.target);			
				GameObject.Instantiate(projectilePrefab,launchPointWeapon.position,launchPointWeapon.rotation);		
			}
			
		}
	}
}

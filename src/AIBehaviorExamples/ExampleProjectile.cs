using UnityEngine;

namespace AIBehaviorExamples
{
	public class ExampleProjectile : MonoBehaviour 
	{
		public float power = 1000.0f;
		public float damage;
		public GameObject BloodPrefab;
		
		public	GameObject explosionPrefab;
		public string hitTag = "PlayerNinja";

		void Awake()
		{
			// The force is applied once at spawn along the local forward axis, which comes from
			// the spawn rotation.
			GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * power);
			// A projectile that hits nothing is removed after ten seconds.
			Destroy(gameObject,10.0f);
		}
	
		void OnTriggerEnter(Collider col)
		{
		if(col.gameObject.tag == hitTag)
			{
				SpawnFlames();
				// This isn't a good way to get a reference to an attached object. You need to make this more general.
				col.GetComponent<PlayerHealth>().TakeBlood(-damage); 
				Instantiate(BloodPrefab,transform.position,Quaternion.identity);
			}
		}

		void OnCollisionEnter(Collision col)
		{
			// Hitting a Minion does not end the projectile.
			if (col.gameObject.tag != "Minion") {
				SpawnFlames();
			}
		}

		void SpawnFlames()
		{
			// Create special effects
			Destroy(gameObject);
			// Destroy takes effect at the end of the frame, so transform.position is still valid
			// here.
			Instantiate(explosionPrefab,transform.position,Quaternion.identity);
		}
	}
}

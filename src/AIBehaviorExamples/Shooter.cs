/*
 * Each left click spawns a small sphere one unit in front of the main camera, aimed through the
 * screen centre, and pushes it forward; its ProjectileCollider makes ExampleGotHitComponent apply
 * projectileDamage.
 */
using UnityEngine;

namespace AIBehaviorExamples
{
	public class Shooter : MonoBehaviour 
	{
		void Update () 
		{
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width*0.5f,Screen.height*0.5f));
				GameObject sphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
				sphere.transform.position = ray.origin + ray.direction*1;
				// As a trigger, the sphere raises OnTriggerEnter on what it hits instead of
				// bouncing off.
				sphere.GetComponent<SphereCollider>().isTrigger = true;
				sphere.transform.localScale *= 0.25f;
				sphere.GetComponent<Renderer>().useLightProbes = true;
				Rigidbody rigid = sphere.AddComponent<Rigidbody>();
				rigid.AddForce(ray.direction*1500);
				sphere.AddComponent<ProjectileCollider>();
				sphere.tag = "Respawn";
			}
		}
	}
}

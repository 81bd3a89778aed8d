/*
 * An empty MonoBehaviour with no fields, methods or messages.
 */
using UnityEngine;

namespace AIBehaviorExamples
{
	public class ProjectileCollider : MonoBehaviour 
	{
	}
}

// Stand-in for the Unity engine, not Unity's code: only the members the game's scripts call, and
// Scene, a small loop that plays the engine's part for the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		/// <summary>
		/// A zero vector gives NaN here, unlike Unity, which returns the zero vector.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}
		static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask mask) => mask.value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
	}

	public enum PrimitiveType { Sphere }

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Input
	{
		// the mouse button pressed this frame, -1 for none; whoever plays the scene sets it
		public static int buttonDown = -1;
		public static bool GetMouseButtonDown (int button) => button == buttonDown;
	}

	public class Object
	{
		public string name;
		/// <summary>
		/// The object stays a non-null reference after removal, unlike Unity, where a destroyed
		/// object compares equal to null.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) => Scene.destroys.Add ((obj, Scene.time + t));
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The clone is always active, and its components are shallow copies whose references
			// still point at the original's objects, unlike Unity, which keeps the original's
			// active state and remaps references inside the copy.
			GameObject o = (GameObject)original, copy = new GameObject (o.name + "(Clone)") { tag = o.tag, layer = o.layer };
			copy.components.Clear ();
			foreach (Component c in o.components) {
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				copy.components.Add (k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoke, started;
		public void Invoke (string methodName, float time) => Scene.invokes.Add ((this, methodName, Scene.time + time));
		public void CancelInvoke (string methodName) => Scene.invokes.RemoveAll (i => i.b == this && i.method == methodName);
		internal void Send (string message, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters ().Length == args.Length)
				m.Invoke (this, args);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new ();
		public Transform transform => GetComponent<Transform> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Scene.objects.Add (this);
		}
		/// <summary>
		/// This only sets the flag and sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// Searches only this object's own components, unlike Unity, which also searches its
		/// children.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component => GetComponent<T> ();
		public static GameObject FindGameObjectWithTag (string tag) => Scene.objects.Find (o => o.activeSelf && o.tag == tag);
		public static GameObject CreatePrimitive (PrimitiveType type)
		{
			GameObject o = new GameObject (type.ToString ());
			o.AddComponent<SphereCollider> ();
			o.AddComponent<Renderer> ();
			return o;
		}
		internal void Send (string message, params object[] args)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				if (activeSelf)
					b.Send (message, args);
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public void LookAt (Transform target)
		{
			// the shortest turn of forward onto the target; straight behind, a half turn
			Vector3 d = (target.position - position).normalized, h = (Vector3.forward + d).normalized;
			// Unity's LookAt keeps the world up axis; this turn can roll the object about its view
			// axis.
			rotation = d.z < -0.9999f ? new Quaternion { y = 1 } : new Quaternion { x = -h.y, y = h.x, w = h.z };
		}
	}

	// every collider is a sphere of its radius times the largest scale
	public class Collider : Component
	{
		public bool isTrigger, enabled = true;
		public float radius = 0.5f;
		internal float size => radius * Math.Max (transform.localScale.x, Math.Max (transform.localScale.y, transform.localScale.z));
		internal bool Touches (Vector3 centre, float r) => (transform.position - centre).magnitude <= r + size;
	}

	public class SphereCollider : Collider { }

	public class CapsuleCollider : Collider { }

	/// <summary>
	/// Nothing applies gravity here, unlike Unity, where useGravity is on by default.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce (Vector3 force) => velocity = velocity + force * (Scene.deltaTime / mass);
		public void AddRelativeForce (Vector3 force) => AddForce (transform.rotation * force);
	}

	public class Renderer : Component
	{
		public bool useLightProbes;
	}

	public class Animation : Component
	{
		public string playing;
		public void Play (string animation) => playing = animation;
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
		public Ray ScreenPointToRay (Vector2 pixel)
		{
			float f = (float)Math.Tan (Math.PI / 6) / (Screen.height * 0.5f);
			Vector3 d = new Vector3 ((pixel.x - Screen.width * 0.5f) * f, (pixel.y - Screen.height * 0.5f) * f, 1);
			return new Ray (transform.position, transform.rotation * d);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask) =>
			Scene.Colliders ().Where (c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Touches (position, radius)).ToArray ();
	}

	public static class Scene
	{
		public static List<GameObject> objects = new ();
		public static float time;
		internal const float deltaTime = 0.02f;
		internal static List<(MonoBehaviour b, string method, float time)> invokes = new ();
		internal static List<(Object obj, float time)> destroys = new ();
		static HashSet<(Collider, Collider)> touching = new ();

		static List<T> Live<T> () => objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).ToList ();
		internal static IEnumerable<Collider> Colliders () => Live<Collider> ().Where (c => c.enabled);

		public static void Frame ()
		{
			time += deltaTime;
			List<MonoBehaviour> live = Live<MonoBehaviour> ();
			foreach (MonoBehaviour b in live.Where (b => !b.awoke)) {
				b.awoke = true;
				b.Send ("Awake");
			}
			foreach (MonoBehaviour b in live.Where (b => b.gameObject.activeSelf)) {
				if (!b.started) {
					b.started = true;
					b.Send ("Start");
				}
				b.Send ("Update");
			}

			// Bodies move once per frame after every Update, unlike Unity, which steps physics on
			// a fixed timestep before Update.
			foreach (Rigidbody r in Live<Rigidbody> ())
				r.transform.position = r.transform.position + r.velocity * deltaTime;
			HashSet<(Collider, Collider)> now = new ();
			Collider[] cs = Colliders ().ToArray ();
			foreach (Collider a in cs)
				foreach (Collider b in cs)
					if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody> () ?? b.GetComponent<Rigidbody> ()) != null
						&& a.Touches (b.transform.position, b.size) && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						// Nothing stops or bounces solid bodies on contact, unlike Unity's solver.
						if (a.isTrigger || b.isTrigger)
							a.gameObject.Send ("OnTriggerEnter", b);
						else
							a.gameObject.Send ("OnCollisionEnter", new Collision { gameObject = b.gameObject });
					}
			touching = now;

			foreach (var i in invokes.Where (i => i.time <= time).ToList ())
				if (invokes.Remove (i))
					i.b.Send (i.method);
			foreach (var d in destroys.Where (d => d.time <= time).ToList ()) {
				destroys.Remove (d);
				if (d.obj is GameObject g)
					objects.Remove (g);
				else
					((Component)d.obj).gameObject.components.Remove ((Component)d.obj);
				invokes.RemoveAll (i => i.b == d.obj || i.b.gameObject == d.obj);
			}
			Input.buttonDown = -1;
		}

		// a new play session: an empty scene and the stand-ins' own state reset
		public static void Clear ()
		{
			objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			touching.Clear ();
			time = 0;
			HUDRoot.go = null;
			Advertisement.initialized = false;
		}
	}
}

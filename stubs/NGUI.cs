// Stand-in for NGUI and its HUD Text add-on, not their code: the members the game's scripts call.
using UnityEngine;

public class HUDRoot : MonoBehaviour
{
	public static GameObject go;
	void Awake () => go = gameObject;
}

public class HUDText : MonoBehaviour { }

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
	void Update () => transform.position = target.position;
}

public static class NGUITools
{
	// the stand-in has no hierarchy: the child is an instance of the prefab at the parent
	public static GameObject AddChild (GameObject parent, GameObject prefab) =>
		(GameObject)Object.Instantiate (prefab, parent.transform.position, Quaternion.identity);
}

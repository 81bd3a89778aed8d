using UnityEngine;

public class SkillEffect : MonoBehaviour {
    public LayerMask ignoreLayers;
	public GameObject skillEffectPrefab;
	public float radius;
	
	public bool collided;
	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		// check for collision
        Collider[] overlaps = Physics.OverlapSphere(transform.position, radius, ~((int)ignoreLayers));
		
		// The layer mask is inverted, so every layer except ignoreLayers is tested; trigger
		// colliders never count as contact.
		foreach (Collider other in overlaps) {
			if (other.isTrigger) 
				continue; // if trigger do nothing
			
            collided = true;
        }
        if (collided) 
		{	
            // Destroy takes effect after this frame, so transform is still valid for spawning the
            // effect.
            Destroy(gameObject);
            // make effkect
            Instantiate(skillEffectPrefab, transform.position, transform.rotation);
        }
	}
}

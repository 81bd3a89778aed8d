using UnityEngine;
using AIBehavior;
using CodeStage.AntiCheat.ObscuredTypes;

namespace AIBehaviorExamples
{
	/// <summary>
	/// Example implementing the GotHit event
	/// This will allow you to add GotHit animation or sounds for each different attack
	/// *** NOTE: this script is tied to the play making collider trigger sounds in the ExamplePlayerSenses script ***
	/// </summary>
	public class ExampleGotHitComponent : MonoBehaviour 
	{
		public GameObject particle;
		public float projectileDamage = 10f;
		public float swordHitDamage = 10f;
		public float spell1HitDamage = 100f;
		public float spell2HitDamage = 100f;
		public float spell3HitDamage = 100f;
		AIBehavior.AIBehaviors fsm;
		public GameObject coins;
		bool dead;
		HUDText mText;
		public GameObject prefab;
		public Transform target;
		public int XPZaMiniona = 50;
		float maxHealth;
		public GameObject[] golem;
		nguiskript hrac;
		public zapniPrefab zapniPrefabb;

		// Example Demo specific to prefab used. You will probably need a much more elegant way to make specific hit animations
		void Awake () 
		{
			// Awake requires an object tagged PlayerNinja that has an nguiskript component.
			hrac = GameObject.FindGameObjectWithTag ("PlayerNinja").GetComponent<nguiskript> ();
			fsm = GetComponent<AIBehaviors>();
		}

		void Start()
		{
			// Used to instantiate the child hud object.
			// You will probably need to change this in your game
			// This is just how one of the test meshes is instantiated.
			if(HUDRoot.go == null)
			{
				// Without a HUD root this component removes itself, so hits on this enemy are
				// never handled.
				Destroy(this);
				return;
			}

			// The maximum is read once. Bar value is health / maxHealth, e.g. 30 of 120 gives
			// 0.25.
			maxHealth = fsm.maxHealth;

			GameObject child = NGUITools.AddChild(HUDRoot.go, prefab);
			mText = child.GetComponentInChildren<HUDText>();
			UIFollowTarget follow = child.AddComponent<UIFollowTarget>();
			follow.target = target;			
		}
		
		void OnTriggerEnter( Collider col )
		{
			// Bonuses go into local copies so the inspector values stay the base values.
			float swordDamage = swordHitDamage;
			float spell1Damage = spell1HitDamage;
			float spell2Damage = spell2HitDamage;
			float spell3Damage = spell3HitDamage;

			// Crystal bonuses come before the weapon factor, e.g. base 10 with crystal 5 and axe
			// 0.5 gives 10 * 2 * 1.5 = 30.
			if (ObscuredPrefs.GetInt ("_crystal") == 5)
			{				
				swordDamage = swordDamage * 2;
			}

			if (ObscuredPrefs.GetInt ("_crystal") == 6)
			{
				spell1Damage = spell1Damage * 2;
				spell2Damage = spell2Damage * 2;
				spell3Damage = spell3Damage * 2;
			}

			if (ObscuredPrefs.GetString("activeWeapon") == "axe")
			{
				swordDamage = swordDamage * (1 + ObscuredPrefs.GetFloat ("axe"));
			}
			else if(ObscuredPrefs.GetString("activeWeapon") == "hammer")
			{
				swordDamage = swordDamage * (1 + ObscuredPrefs.GetFloat ("hammer"));
			}
			else if(ObscuredPrefs.GetString("activeWeapon") == "sword")
			{
				swordDamage = swordDamage * (1 + ObscuredPrefs.GetFloat ("sword"));
			}

			// Set damge based on who hit them. This could be variable and get passed in
			if(col.tag == "MinionDamage" )
			{
				fsm.GotHit(swordDamage);
				CancelInvoke ("deadCheck"); //ruším invokovaný check smrti, pokud byl prerušený - kvůli nerovnoměrnému animování (pokud mám 2 studý a rychle za sebema)
				Invoke ("deadCheck",1f);
				// The dead flag makes sure experience, quest progress and coins are granted only
				// once, whether here or in deadCheck.
				if (fsm.currentState.ToString () == "Dead" && dead != true) 
				{					
					dead = true;
					Invoke ("Vypnuti",3f); 
					hrac.updateXpProgress (XPZaMiniona);
					hrac.questUpdateMinion ();
					if(mText != null)
					{
						mText.GetComponentInChildren<UISlider>().value = 0;
					}
					Instantiate(coins, gameObject.transform.position, Quaternion.identity);
					GetComponent<CapsuleCollider> ().enabled = false;
					// golem[0] is expected to hold a fallIntoPieces animation and golem[1] must
					// exist. The whole object is destroyed five seconds later.
					if (golem [0] != null) {
						golem [0].SetActive (true);
						golem [0].GetComponent<Animation> ().Play ("fallIntoPieces");
						golem [1].SetActive (false);
						Invoke ("DestroGolem", 5);
					}
				}
				// Here you can find if there is a specific bone or collider you want to apply do different animations etc..
				if(particle != null)
				{
					particle.SetActive (true);
					Invoke ("vypniPartikly", 2f);
				}
			}
			else if (col.tag == "Spell1")
			{
				fsm.GotHit(spell1Damage);
				CancelInvoke ("deadCheck");
				Invoke ("deadCheck",1f);
			}
			else if (col.tag == "Spell2")
			{
				fsm.GotHit(spell2Damage);
				CancelInvoke ("deadCheck");
				Invoke ("deadCheck",1f);
			}
			else if (col.tag == "Spell3")
			{
				fsm.GotHit(spell3Damage);
				CancelInvoke ("deadCheck");
				Invoke ("deadCheck",1f);
			}

			//update damage
			// This can also be broken up and assigned per 
			if(col.GetComponent<ProjectileCollider>() != null)
			{
				fsm.GotHit(projectileDamage);
			}

			//update HUD,
			mText.GetComponent<saveValue> ().value = fsm.health / maxHealth;
			// Once the enemy is Dead the slider is left alone, so the zero set on death stays.
			if(fsm.currentState.ToString() != "Dead" && mText.GetComponentInChildren<UISlider>() != null)
			mText.GetComponentInChildren<UISlider>().value = (fsm.health/maxHealth);

		}

		void deadCheck()
		{
			if (fsm.currentState.ToString () == "Dead" && dead != true) 
			{
				dead = true;
				Invoke ("Vypnuti",3f); 
				hrac.updateXpProgress (XPZaMiniona);
				hrac.questUpdateMinion ();
				if(mText.GetComponentInChildren<UISlider>()!=null)
				{
					mText.GetComponentInChildren<UISlider>().value = 0;
				}
				Instantiate(coins, gameObject.transform.position, Quaternion.identity);
				GetComponent<CapsuleCollider> ().enabled = false;
				if (golem [0] != null) {
					golem [0].SetActive (true);
					golem [0].GetComponent<Animation> ().Play ("fallIntoPieces");
					golem [1].SetActive (false);
					Invoke ("DestroGolem", 5);
				}
			}
		}

		void Vypnuti()
		{
			// An object named exactly GOLEM does not call vypni2.
			if (gameObject.name != "GOLEM") 
			{
				zapniPrefabb.GetComponent<zapniPrefab> ().vypni2 ();
			}
		}

		void vypniPartikly()
		{
			particle.SetActive (false);
		}

		void DestroGolem()
		{
			Destroy (gameObject);
		}

		public void OnStartDefending( DefendState defendState )
		{
			// Put additional gethit animations or script here for starting to defend	
		}

		public void OnStopDefending( DefendState defendState )
		{
			// Put any addition gethit animations or script here for stoping to defend	
		}





	}
}

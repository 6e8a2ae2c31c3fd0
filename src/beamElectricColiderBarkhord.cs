/*
 * Handles a hit on the player when its trigger is entered, but only while turbo is not active. It
 * counts the hit and plays a fresh explosion sound at the player. Without a shield it takes
 * damage; under a shield it awards score instead. In both cases it then asks the GameManager to
 * react and shake the camera.
 */
using UnityEngine;

public class beamElectricColiderBarkhord : MonoBehaviour {
	
	public GameManager Manager;
	
	public GameObject ExploDamage;
	public GameObject ExploScore;
	public GameObject ExploShield;
	
	public AudioSource MyExploSound;
	public SoundManager SoundMgr;
	public int damage = 1;
	public int score = 1;
	
	// Use this for initialization
	void Start () {
		// The manager is found by tag when not assigned. OnTriggerEnter repeats the lookup for the
		// case where a trigger fires before Start.
		if (Manager == null) {
			Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other) {
		if (Manager == null) {
			Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
		if (!Manager.IsTurboStart) {
			if (other.tag == "Player") {
				
				Manager.mydata.EsabatCount ++;
				
				if (SoundMgr == null) {
					SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
				}
				// Each hit gets its own sound instance parented beside this object, so sounds from
				// separate hits can overlap.
				MyExploSound = Instantiate(SoundMgr.PickExploSound()) as AudioSource;
				MyExploSound.gameObject.transform.parent = gameObject.transform.parent;
				MyExploSound.transform.position = other.transform.position;
				MyExploSound.Play();
				
				if (!Manager.mydata.IsShield) {
					Manager.CurMushak.health -= damage;
					Manager.mydata.Damage.Add(damage);
					// The clone copies the template's parent, local rotation and scale. It is
					// activated explicitly because a clone keeps its template's active state.
					GameObject insExplo = (GameObject)Instantiate(ExploDamage);
					insExplo.transform.parent = ExploDamage.transform.parent;
					insExplo.transform.position = other.transform.position;
					insExplo.transform.localRotation = ExploDamage.transform.localRotation;
					insExplo.transform.localScale = ExploDamage.transform.localScale;
					insExplo.SetActive(true);
				} else {
					Manager.mydata.Score.Add(score);
					//score animation
					GameObject insExplo = (GameObject)Instantiate(ExploShield);
					insExplo.transform.parent = ExploShield.transform.parent;
					insExplo.transform.position = other.transform.position;
					insExplo.transform.localRotation = ExploShield.transform.localRotation;
					insExplo.transform.localScale = ExploShield.transform.localScale;
					insExplo.SetActive(true);
				}
				// Runs for shielded and unshielded hits alike.
				Manager.TakeDamage();
				Manager.CamShake();
			}
		}
	}
}

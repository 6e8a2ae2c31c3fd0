/*
 * Controls one target building on the route. An animation event calls Attack, which sets the game
 * speed to 8, ends the enemy manager's launches and starts a coroutine. That coroutine fires
 * copies of Mushak from MushakPlace at the player until EndAttack or a pause clears Fire.
 * DestroyThisbuilding ends the attack and hands control to the GameManager, either to the
 * explosion approach or to a ring course. Explode then swaps intact models for wrecked ones and
 * releases more enemies. Rings passed, counted in GoInside, raise the move speed and are mirrored
 * on the manager's labels.
 */
using UnityEngine;
using System.Collections;

public class buildingScript : MonoBehaviour {
	
	public bool IsVasati = true;
	public GameObject Mushak;
	public GameObject MushakPlace;
	public GameObject DestroyPlace;
	
	public GameManager manager;
	public EnemyManager enemyMgr;
	
	private float startTime;
	/// <summary>
	/// Seconds between shots, measured against startTime, which pause and resume shift.
	/// </summary>
	public float rateOfFire;
	private bool Fire;
	
	public GameObject[] ExplodeParticles;
	public GameObject[] SalemBuildings;
	public GameObject[] DestroyBuildings;
	
	public GroundFollowingMislleScript[] StartAttackObjsD;
	public GroundMisleScript[] StartAttackObjs;
	
	public GameObject[] MustGoInsidePlanes;
	/// <summary>
	/// Rings passed so far; OnPlayerDead resets it to 0.
	/// </summary>
	public int GoInside;
	
	public Animator MyBuildAnim;
	public GameObject CamPlace;
	
	public bool IsLastEntered;
	public bool paused;
	private float diffrence;
	
	/// <summary>
	/// Added to manager.MoveSpeed on every ring but the last. From a speed of 5, a value of 2 gives
	/// 7, 9, 11 on successive rings.
	/// </summary>
	public float rateOfIncSpeed = 2;
	
	public GameObject StartPoint;
	public EnMgrScript[] EnemyToAdd;
	public GameObject[] EnemyToEnable;
	
	public SoundManager SoundMgr;
	public AudioSource MyExploSound;
	
	// Use this for initialization
	void Start () {
		manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		enemyMgr = GameObject.FindGameObjectWithTag("EnemyManager").GetComponent<EnemyManager>();
		manager.MyHalghe.text = (GoInside).ToString();
		manager.TotalHalghe.text = (MustGoInsidePlanes.Length).ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Attack() { //Animation event from buildingScript
		if (manager == null) {
			manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
		if (enemyMgr == null) {
			enemyMgr = GameObject.FindGameObjectWithTag("EnemyManager").GetComponent<EnemyManager>();
		}
		
		manager.TotalHalghe.text = (MustGoInsidePlanes.Length).ToString();
		
		manager.TurboGUI.GetComponent<TweenPosition>().PlayReverse();
		
		Fire = true;
		enemyMgr.EndLunch();
		manager.MoveSpeed = 8;
		StartCoroutine(startAttack());
		
		for (int i = 0; i < StartAttackObjsD.Length; i++) {
			StartAttackObjsD[i].StartWar = true;
		}
	}
	
	IEnumerator startAttack() {
		startTime = Time.time;
		if (manager == null) {
			manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
		manager.MoveSpeed = 8;
		if (enemyMgr == null) {
			enemyMgr = GameObject.FindGameObjectWithTag("EnemyManager").GetComponent<EnemyManager>();
		}
		enemyMgr.EndLunch();
		if (Mushak != null) {
			// The loop yields once per fixed step and fires once more than rateOfFire seconds have
			// passed, so the first shot comes rateOfFire after the start. It exits when Fire is
			// cleared. If Mushak is null, nothing fires.
			while(Fire) {
				if (!paused) {
					yield return new WaitForFixedUpdate();
					if (Time.time - startTime > rateOfFire) {
						startTime = Time.time;
						GameObject insMushak = (GameObject)Instantiate(Mushak);

						insMushak.transform.position = MushakPlace.transform.position;
						
						// Each missile is aimed at where the player is at the moment it spawns.
						insMushak.transform.LookAt(manager.CurMushak.gameObject.transform);
						
						insMushak.SetActive(true);
					}
				}
			}
		}
	}
	
	public void EndAttack() { //Animation event from buildingScript
		Fire = false;
		
		for (int i = 0; i < StartAttackObjsD.Length; i++) {
			StartAttackObjsD[i].StartWar = false;
		}
	}
	
	public void DestroyThisbuilding() {
		Fire = false;
		
		EndAttack();
		
		// When IsVasati is set, forward movement stops and the manager is sent to DestroyPlace.
		// Otherwise speed drops to 5 and the manager gets the last entry of MustGoInsidePlanes,
		// which therefore must not be empty.
		if (IsVasati) {
			if (manager == null) {
				manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
			}
			manager.MoveSpeed = 0;
			
			manager.GoToExplodeVasatia(DestroyPlace.transform, this);
		} else {
			if (manager == null) {
				manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
			}
			manager.MoveSpeed = 5;
			
			manager.StartDalunMarg(MustGoInsidePlanes[MustGoInsidePlanes.Length - 1].transform, DestroyPlace.transform, this, StartPoint.transform);
		}
	}
	
	public void Explode() { //Will be called from building Object
		//Explosion Sound Effect
		//Explosion Particle
		StartCoroutine(Explo());
	}
	
	IEnumerator Explo() {
		for (int i = 0; i < ExplodeParticles.Length; i++) {
			ExplodeParticles[i].SetActive(true);
		}
		
		if (SoundMgr == null) {
			SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		}
		MyExploSound = Instantiate(SoundMgr.PickBuildingExploSound()) as AudioSource;
		MyExploSound.gameObject.transform.parent = gameObject.transform.parent;
		MyExploSound.transform.localPosition = Vector3.zero;
		MyExploSound.Play();
		
		// The particles and sound start 0.2 seconds before the intact models are swapped for the
		// destroyed ones.
		yield return new WaitForSeconds(0.2f);
		
		for (int i = 0; i < SalemBuildings.Length; i++) {
			SalemBuildings[i].SetActive(false);
		}
		
		for (int i = 0; i < DestroyBuildings.Length; i++) {
			DestroyBuildings[i].SetActive(true);
		}
		
		if (MyBuildAnim != null) {
			MyBuildAnim.SetTrigger("Destroy");
		}
		
		// Each of these objects must carry an EnMgrScript, or the GetComponent call returns null
		// here.
		for (int i = 0; i < EnemyToEnable.Length; i++) {
			EnemyToEnable[i].SetActive(true);
			EnemyToEnable[i].GetComponent<EnMgrScript>().StartLunch();
		}
		
		for (int i = 0; i < EnemyToAdd.Length; i++) {
			EnemyToAdd[i].AddEnemy();
		}
		
		SoundMgr.EnterToDestroyBuildingZone.Stop();
		SoundMgr.PickTargetDestroyedSound().Play();
		
		// Resumes the launches that Attack ended with EndLunch.
		enemyMgr.StartLunch();
	}
	
	public void GoInsideOfPlane() {
		GoInside ++;
		if (manager == null) {
			manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
		manager.MoveSpeed += rateOfIncSpeed;
		
		// Shows the rings entered, as Start and OnPlayerDead do.
		manager.MyHalghe.text = (GoInside).ToString();
	}
	
	public void GoInsideOfPlaneLastOne() {
		// Marks IsLastEntered and, unlike GoInsideOfPlane, leaves the speed unchanged.
		GoInside ++;
		IsLastEntered = true;
		manager.MyHalghe.text = (GoInside).ToString();
	}
	
	void OnPauseGame() {
		paused = true;
		// Example: last shot at 10 s and a pause at 12 s stores 2. A resume at 30 s sets startTime
		// to 28, so the timer keeps the 2 seconds already elapsed.
		diffrence = Time.time - startTime;
		Fire = false;
	}
	
	void OnResumeGame() {
		paused = false;
		startTime = Time.time - diffrence;
		Fire = true;
	}
	
	void OnPlayerDead() {
		GoInside = 0;
		manager.MyHalghe.text = (GoInside).ToString();
	}
}

/*
 * Handles a collectable pickup. On enable, it moves to a random spawn point and sets its reward
 * from the player's upgrade level: turbo and health add 1, and shield adds 5. On contact with the
 * Player tag, it hands the reward to GameManager, plays the matching animation, particle and
 * sound, and destroys itself after 3 seconds. An uncollected pickup destroys itself 30 seconds
 * after enabling, and pause time does not count toward that limit.
 */
using UnityEngine;

public class CatchObjectScript : MonoBehaviour {

	public GameManager Manager;

	public GameObject[] SpawnPlace;
	public float StartSpeed = 5;
	public float EndSpeed = 10;

	public bool IsTurbo;
	public bool IsHealth;
	public bool IsShield;

	public int Turbo;
	public int Health;
	public int Shield;
	private float Speed;

	public GameObject MyParticle;
	public Animator MyAnim;
	
	private float startTime;
	private float deadTime = 30f;
	
	private bool paused;
	private float diffrence;
	
	public SoundManager SoundMgr;
	public AudioSource MyExploSound;
	
	bool IsExploSoundPlayed;

	// Use this for initialization
	void Start () {
		if(SoundMgr == null)
		{
			SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		}
	}
	
	void OnEnable () {
		Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		int R = Random.Range(0, SpawnPlace.Length);

		transform.position = SpawnPlace[R].transform.position;

		Speed = Random.Range(StartSpeed, EndSpeed);
		// Only the first true flag gets its amount set here, although OnTriggerEnter checks each
		// flag separately.
		if(IsTurbo)
		{
			Turbo = Manager.MyDB.PlayerUpgCatchTurbo()+1;
		}
		else if(IsHealth)
		{
			Health = Manager.MyDB.PlayerUpgCatchHealth()+1;
		}
		else if(IsShield)
		{
			Shield = Manager.MyDB.PlayerUpgCatchShield()+5;
		}
		startTime = Time.time;
	}

	void Update () {
		if(!paused)
		{
			if(Time.time - startTime>deadTime)
				Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(Manager == null)
		{
			Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
		if(SoundMgr == null)
		{
			SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		}

		if(other.tag=="Player")
		{
			if(SoundMgr == null)
			{
				SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
			}

			// Turning off the collider stops a second trigger from handing out the reward again
			// during the 3-second destroy delay.
			GetComponent<Collider>().enabled = false;

			if(IsTurbo)
			{
				Manager.CatchedTurbo(Turbo);
				MyAnim.Play("TurboCatched",0);

				MyParticle.SetActive(true);
				// The sound index is 0 for turbo, 1 for health and 2 for shield. The copy is
				// parented here so it is destroyed along with the pickup.
				MyExploSound = (AudioSource)Instantiate(SoundMgr.PickCatchObjectSound(0));
				MyExploSound.gameObject.transform.parent = this.gameObject.transform;
				MyExploSound.transform.localPosition = Vector3.zero;
				MyExploSound.Play();
			}
			if(IsHealth)
			{
				Manager.CatchedHealth(Health);
				MyAnim.Play("HealthCatched",0);

				MyParticle.SetActive(true);
				MyExploSound = (AudioSource)Instantiate(SoundMgr.PickCatchObjectSound(1));
				MyExploSound.gameObject.transform.parent = this.gameObject.transform;
				MyExploSound.transform.localPosition = Vector3.zero;
				MyExploSound.Play();
			}
			if(IsShield)
			{
				Manager.CatchedShield(Shield);
				MyAnim.Play("ShieldCatched",0);

				MyParticle.SetActive(true);
				MyExploSound = (AudioSource)Instantiate(SoundMgr.PickCatchObjectSound(2));
				MyExploSound.gameObject.transform.parent = this.gameObject.transform;
				MyExploSound.transform.localPosition = Vector3.zero;
				MyExploSound.Play();
			}

			Destroy(this.gameObject,3);
		}
	}
	void OnPauseGame()
	{
		paused = true;
		// The elapsed lifetime is saved so that resuming can shift startTime forward.
		diffrence = Time.time-startTime;
		if(MyExploSound!=null)
		{
			if(MyExploSound.isPlaying)
			{
				IsExploSoundPlayed = true;
				MyExploSound.Pause();
			}
		}
	}
	
	void OnResumeGame()
	{
		paused = false;
		// For example, if the pickup is enabled at t=10, paused at t=25 and resumed at t=40,
		// startTime becomes 25, and the 30-second limit ends at t=55 instead of t=40.
		startTime = Time.time - diffrence;
		if(IsExploSoundPlayed)
		{
			IsExploSoundPlayed = false;
			MyExploSound.Play();
		}
	}
}

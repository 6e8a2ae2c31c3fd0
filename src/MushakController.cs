/*
 * Sets up the player's object. On enable it registers itself as ControllManager's target and loads
 * full health as the base value plus the upgrade from the Dbmanager on the GameManager-tagged
 * object. On Start it makes its own copies of the idle, forward and backward engine sounds, which
 * JoyController switches as the stick moves and which pause and resume stop and restart. It also
 * cycles through MyCams.
 */
using UnityEngine;

public class MushakController : MonoBehaviour {

	public ControllManager MyController;
	public float maxturbo;
	public ParticleSystem AtishParticle;//80
	public ParticleSystem SmokeParticle;//50
	public ParticleSystem TurboParticle;
	public Dbmanager Mydb;
	public string MushakName;
	public GameObject ShieldObj;
	public GameObject Target;
	public int health=1;
	public int maxHealth=1;
	public GameObject[] MyCams;
	public int CamIndex;

	public AudioSource PlayerIdle;
	public AudioSource PlayerForward;
	public AudioSource PlayerBackWard;
	public SoundManager SoundMgr;
		// Use this for initialization
	void Start () {
		if(SoundMgr==null)
		{
			SoundMgr=GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		}
		PlayerIdle=Instantiate(SoundMgr.PlayerIdle)as AudioSource;
		PlayerForward=Instantiate(SoundMgr.PlayerForward)as AudioSource;
		PlayerBackWard=Instantiate(SoundMgr.PlayerBackWard)as AudioSource;
		PlayerIdle.Play();

	}


	void OnEnable() {
		MyController.ControllerTarget=gameObject;
		Mydb=GameObject.FindGameObjectWithTag("GameManager").GetComponent<Dbmanager>();
		// OnEnable runs before Start, and every re-enable resets health to the full value.
		maxHealth=health=Mydb.SelectMushakHealth(MushakName)+Mydb.SelectMushakUpgHealth(MushakName);
	}
	void OnDestroy() {
		if(PlayerIdle!=null)
		{Destroy(PlayerIdle.gameObject);
		Destroy(PlayerForward.gameObject);
		Destroy(PlayerBackWard.gameObject);}
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void HealthChanged()
	{}
	public void ActiveCam()
	{
		MyCams[CamIndex].SetActive(true);
	}
	public void ChangeCam()
	{
		MyCams[CamIndex].SetActive(false);
		// Wraps around; with three cameras, index 2 goes back to 0.
		CamIndex++;
		if(CamIndex>MyCams.Length-1)
		{
			CamIndex=0;
		}
		MyCams[CamIndex].SetActive(true);
	}

	private void OnPauseGame(){
		if(PlayerIdle!=null)
		{
			PlayerIdle.Pause();
			
			PlayerForward.Pause();
			PlayerBackWard.Pause();
		}
		
	}

	
	private void OnResumeGame(){
		// Volume is applied again from SoundMgr.EffectVolum. Only idle restarts, and forward and
		// backward wait for the next stick move.
		PlayerIdle.volume=SoundMgr.EffectVolum;
		PlayerForward.volume=SoundMgr.EffectVolum;
		PlayerBackWard.volume=SoundMgr.EffectVolum;
		PlayerIdle.Play();
		PlayerForward.Pause();
		PlayerBackWard.Pause();
	}

}

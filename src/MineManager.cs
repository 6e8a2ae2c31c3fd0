/*
 * Runs one mine. Each unpaused frame it measures the distance to Manager.insmushak. Inside
 * FirstDistance it turns red, spins faster and grows ShakhakHa, and moving back out reverses this.
 * Inside SecoundDistance it explodes once. Without a shield, the explosion takes health from
 * CurMushak and counts EsabatCount; with mydata.IsShield it adds Score instead. The trigger
 * scripts call the same two steps, and nothing reacts while Manager.IsTurboStart is true. The mine
 * also destroys itself after deadTime seconds, and pause and resume shift startTime so paused time
 * does not count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MineManager : MonoBehaviour {

	public int Damage=5;
	public int Score=5;
	public SlowRotate MyRotation;
	public GameObject ShakhakHa;
	public Light[] MyLights;
	public Renderer LightsGhab;
	public Material RefMat;
	public GameManager Manager;
	public float FirstDistance;
	public float SecoundDistance;
	bool isInFirstTrigger;
	bool isTerkid;
	public SoundManager SoundMgr;
	public AudioSource MyExploSound;
	public GameObject ExploDamage;
	public GameObject ExploShield;
	public bool paused;
	float diffrence;
	float startTime;
	public float deadTime=10;
	public EnMgrScript MyEnemyManager;
	public GameObject spawnPlace;
	public List<EnemyBarkhord> barkhord;
	// Use this for initialization
	void Start () {
		MyRotation.rotateSpeed=30;
		// materials returns a copy of the array, so the copy is changed and assigned back; the
		// later color writes go to the instantiated material.
		Material[] mats=LightsGhab.materials;
		mats[1]=Instantiate(RefMat)as Material;
		LightsGhab.materials=mats;
		// ShakhakHa starts hidden at scale zero so that the grow coroutine starts from nothing.
		ShakhakHa.transform.localScale=Vector3.zero;
		startTime=Time.time;
	}
	// Update is called once per frame
	void Update () {

		if(Manager.insmushak!=null)
		{
			if(!paused)
			{
				if(Vector3.Distance(transform.position,Manager.insmushak.transform.position)<FirstDistance)
				{
					// This is called on every frame while the target is inside, not only on first
					// entry.
					EnterdedToFirstTrigger();
				}
				else if(Vector3.Distance(transform.position,Manager.insmushak.transform.position)>FirstDistance)
				{
					// isInFirstTrigger makes the reverse step run once on leaving rather than
					// every frame outside.
					if(isInFirstTrigger)
					{
						RevEnterdedToFirstTrigger();
					}
				}

				if(Vector3.Distance(transform.position,Manager.insmushak.transform.position)<SecoundDistance)
				{
					EnteredToSecoundTrigger();
				}

				// For example, with deadTime 10 and a pause after 4 s, diffrence is 4. On resume
				// startTime becomes now minus 4, leaving 6 more seconds.
				if(Time.time - startTime >deadTime)
				{
					Destroy(gameObject);
				}

			}
		}
		
	}

	public void EnterdedToFirstTrigger()
	{
		isInFirstTrigger=true;

		if(Manager.IsTurboStart==false)
		{
			if(LightsGhab!=null)
			{
				MyRotation.rotateSpeed=100;
				LightsGhab.materials[1].color=Color.red;
				for (int i = 0; i < MyLights.Length; i++) {
					MyLights[i].color=Color.red;
				}
				StartCoroutine(ShakhakhaBirun());
			}
	
		}

	}

	IEnumerator ShakhakhaBirun()
	{
		float rate=0.01f;
		// Grows by 0.01 per fixed step until x reaches 0.8, which is about 80 steps from zero. All
		// three axes take x + rate, so the scale stays uniform.
		while(ShakhakHa.transform.localScale.x<0.8f)
		{

			ShakhakHa.transform.localScale=new Vector3(ShakhakHa.transform.localScale.x+rate,ShakhakHa.transform.localScale.x+rate,ShakhakHa.transform.localScale.x+rate);
			yield return new WaitForFixedUpdate();
		}
	}

	public void RevEnterdedToFirstTrigger()
	{
		isInFirstTrigger=false;
		if(Manager.IsTurboStart==false)
		{
			if(LightsGhab!=null)
			{
				MyRotation.rotateSpeed=30;
				LightsGhab.materials[1].color=Color.yellow;
				for (int i = 0; i < MyLights.Length; i++) {
					MyLights[i].color=Color.yellow;
				}
				StartCoroutine(RevShakhakhaBirun());
			}
	
		}

	}

	IEnumerator RevShakhakhaBirun()
	{
		float rate=0.01f;
		if(ShakhakHa!=null)
		{
			// Shrinks by 0.01 per fixed step while x is above zero.
			while(ShakhakHa.transform.localScale.x>0)
			{
				
				ShakhakHa.transform.localScale=new Vector3(ShakhakHa.transform.localScale.x-rate,ShakhakHa.transform.localScale.x-rate,ShakhakHa.transform.localScale.x-rate);
				yield return new WaitForFixedUpdate();
			}
				
		}
	
	}
	

	public void EnteredToSecoundTrigger()
	{
		if(Manager.IsTurboStart==false)
		{
			// Manager is looked up again by the GameManager tag before use.
			Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
			
			if(Manager.mydata.IsShield==false)
			{
				// isTerkid keeps the explosion to once, since both Update and MineTriggerDakheli
				// can call this step.
				if(!isTerkid)
				{
					LightsGhab.enabled=false;
					ShakhakHa.SetActive(false);
					
					for (int i = 0; i < MyLights.Length; i++) {
						MyLights[i].gameObject.SetActive(false);
					}
					isTerkid=true;
					Manager.CurMushak.health-=Damage;
					Manager.mydata.Damage.Add(Damage);
					Manager.TakeDamage();
					if(SoundMgr==null)
					{
						SoundMgr=GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
					}
					MyExploSound=Instantiate(SoundMgr.PickExploSound())as AudioSource;	
					// The sound is parented to the mine's parent, not the mine, and placed at that
					// parent's origin.
					MyExploSound.gameObject.transform.parent=gameObject.transform.parent;
					MyExploSound.transform.localPosition=Vector3.zero;
					MyExploSound.Play();
					Destroy(MyExploSound.gameObject,3);
					
					Manager.mydata.EsabatCount++;
					ExploDamage.SetActive(true);
					// The three-second delay lets ExploDamage show. Update keeps running until
					// then, but isTerkid blocks a second explosion.
					Destroy(gameObject,3);
					
				}
			}
			else
			{
				if(!isTerkid)
				{
					isTerkid=true;
					LightsGhab.enabled=false;
					ShakhakHa.SetActive(false);
					
					for (int i = 0; i < MyLights.Length; i++) {
						MyLights[i].gameObject.SetActive(false);
					}
					if(SoundMgr==null)
					{
						SoundMgr=GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
					}
					MyExploSound=Instantiate(SoundMgr.PickExploSound())as AudioSource;	
					MyExploSound.gameObject.transform.parent=gameObject.transform.parent;
					MyExploSound.transform.localPosition=Vector3.zero;
					MyExploSound.Play();
					Destroy(MyExploSound.gameObject,3);
					// With the shield on, there is no damage; the blast shows ExploShield and
					// awards Score instead.
					ExploShield.SetActive(true);
					Manager.mydata.Score.Add(Score);
					Manager.ScoreChange();
					Destroy(gameObject,3);
				}
			}
		}

	}

	private void OnPauseGame(){
		paused = true;
		diffrence = Time.time - startTime;
	}
	
	private void OnResumeGame(){
		paused = false;
		startTime = Time.time - diffrence;
	}
}

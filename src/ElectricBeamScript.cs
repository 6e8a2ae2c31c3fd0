using UnityEngine;
 
public class ElectricBeamScript : MonoBehaviour {
	
	public GameManager manager;
	public EnMgrScript EnemyManager;
	public GameObject spawnPlace;
	public GameObject []TargetPlace;
	public GameObject Trail;
	public GameObject MyTarget;
	public float speed=0.2f;
	
	public float DeadTime=20; //time to dead 
	public bool paused=false; //detect that game is paused
	private float diffrence=0; // calculate the difference time of start and pause . It is a way to pause game in this code
	private float startTime;
	public GameObject LightVasat; //light mushak
	
	public EnemyBarkhord[] barkhord;
	
	private int curTargetIndex=1;
	private bool IsGoToTarget=true;
	// Use this for initialization
	void Start() {
		// Starts at index 1, so TargetPlace must hold at least two entries.
		MyTarget=TargetPlace[1]; //target for 2 above points
	
		for (int i=0;i<TargetPlace.Length;i++){
			if(TargetPlace[i].GetComponent<beamElectricColiderBarkhord>()!=null){
				// Each beam collider takes its damage and score from the enemy manager's slot
				// MyIndex.
				TargetPlace[i].GetComponent<beamElectricColiderBarkhord>().damage=manager.mydata.EnemyMgr.Damage[EnemyManager.MyIndex];
				TargetPlace[i].GetComponent<beamElectricColiderBarkhord>().score=manager.mydata.EnemyMgr.Score[EnemyManager.MyIndex];
				
			}
		}
		
		//select random place to sapwn 
		int randPlace=Random.Range(0,EnemyManager.MushakSpawnPlace.Length);
		spawnPlace=EnemyManager.MushakSpawnPlace[randPlace];
		
	
		// The beam is reparented under the shared enemies parent and placed at a random spawn
		// point of its launcher.
		transform.parent=manager.EnemiesParent.transform;
		transform.position=spawnPlace.transform.position;//spawn an instance at spawn place
		//turn off the target collider
		for (int i=0;i<TargetPlace.Length;i++){
			if(TargetPlace[i].collider!=null){
				TargetPlace[i].collider.enabled=false;
			}
		}
	
		startTime=Time.time;
		
		// With two or fewer targets the beam is static: no trail, the middle light on, and
		// SlowRotate turned on in Update.
		if(TargetPlace.Length<=2){
			
			if(GetComponent<SlowRotate>()!=null)
				GetComponent<SlowRotate>().enabled=false;
			
			Trail.SetActive(false);
			LightVasat.SetActive(true);
		}
		else{
			Trail.SetActive(true);
			LightVasat.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!paused){
			if(TargetPlace.Length>2){
				// Lerp with a fixed fraction per frame only approaches the target, so arrival is
				// tested with a 0.1 distance threshold.
				Trail.transform.position=Vector3.Lerp(Trail.transform.position,MyTarget.transform.position,speed);
				if(Vector3.Distance(Trail.transform.position,MyTarget.transform.position)<0.1f){
					
					curTargetIndex+=1;
					//turn off previous collider
					if(MyTarget.collider!=null){
						MyTarget.collider.enabled=false;
					}
					//if past last index back to first index
					if(curTargetIndex >= TargetPlace.Length-0){
						// Wraps around so the trail cycles through all targets; only the current
						// target's collider is enabled.
						curTargetIndex=0;
					}
					MyTarget=TargetPlace[curTargetIndex];//change current target  
					//turn on current Target collider
					if(MyTarget.collider!=null){
						MyTarget.collider.enabled=true;
					}
					
				}
			
			}
			else{
				if(MyTarget.collider!=null){
						MyTarget.collider.enabled=true;
					}
				
				if(GetComponent<SlowRotate>()!=null)
					GetComponent<SlowRotate>().enabled=true;
			}
				//destroy instance due to time
			if(Time.time-startTime> DeadTime){ 
				Destroy(gameObject);
			}
		}
		
	}
	
	void OnPauseGame(){
		paused=true;
		// Stores elapsed lifetime so that resume can shift startTime and the pause does not count
		// toward DeadTime.
		diffrence=Time.time-startTime;
		// An infinite trail time keeps the trail from fading while paused.
		Trail.GetComponent<TrailRenderer>().time=Mathf.Infinity;
	}
	
	void OnResumeGame(){
		paused=false;
		startTime=Time.time - diffrence;
		Trail.GetComponent<TrailRenderer>().time=0.5f;
	}
	
	void OnPlayerDead(){
		Destroy(this.gameObject);
	}
}//end class

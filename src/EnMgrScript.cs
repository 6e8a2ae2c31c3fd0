using UnityEngine;
using System.Collections.Generic;
 
public class EnMgrScript : MonoBehaviour {
	
	public GameObject []MushakSpawnPlace;
	public GameObject[]mushakTarget;
	public List<GameObject>mushak;
	public List<GameObject>mushakDef;
	

	public GameManager manager;
	public float lunchRate; //rate to mushak lunch after that
	public float startTime; 
	public bool StartWar=false;
	public float RateOfIncreaseDiff=10; //rate of increase lunch speed equal to RateOfIncreaseDiff on lunch rate
	public float lunchRateDef;
	public bool paused=false; //detect that game is paused
	private float diffrence=0; // calculate the difference time of start and pause . It is a way to pause game in this code
	private float StartTimeOfDif=0;
	private float diffrenceOfDiff=0;
	/// <summary>
	/// Declared as float, and the loop runs while i is below it, so 1.5 would launch two.
	/// </summary>
	public float LanchAtSameTimeCount=1; //number of enemy that wanna lunch at same time
	public float LanchAtSameTimeCountDef=1;
	public float RateOfIncreaseLunchAtSameTime=10; //Rate to increase LanchAtSameTimeCount
	private float StartTimeOfLunchAtSameTime=0;
	private float diffrenceOfLunchAtSameTime=0;
	public int MyIndex;
	public bool IsChangeParent=true;
	private int LastIndexDef=0;
	// Use this for initialization
	void Start () {
		lunchRateDef=lunchRate;
		LanchAtSameTimeCountDef=LanchAtSameTimeCount;
		LastIndexDef=mushak.Count-1;
		
		StartLunch();
	}
	
	// Update is called once per frame
	void Update () {
		if(StartWar){
			if(!paused){
				if(manager.insmushak!=null){
					//spawn instances each lunchRate seconds
					if(Time.time-startTime > lunchRate ){
						for(int i=0;i<LanchAtSameTimeCount;i++){
							startTime=Time.time;
							int rndBarType;
							 rndBarType=Random.Range(0,mushak.Count);
							GameObject Mushak=(GameObject)Instantiate(mushak[rndBarType]);
							
							if (IsChangeParent)
								Mushak.transform.parent=manager.EnemiesParent.transform;
							
							Mushak.SetActive(true);
						}
					}
					//Jam Afzayande
					if(Time.time-StartTimeOfDif > RateOfIncreaseDiff){
						StartTimeOfDif=Time.time;
						// The launch interval drops by 0.1 every RateOfIncreaseDiff seconds but
						// stops once it is at or below 1, e.g. 2.0 reaches 1.0 after ten steps.
						if(lunchRate>1){
							lunchRate-=0.1f;
						}
					}
					//dar Yek Zaman n Dar yek dane
					if(Time.time-StartTimeOfLunchAtSameTime > RateOfIncreaseLunchAtSameTime){
						StartTimeOfLunchAtSameTime=Time.time;
					}
				}
			}
		}
	}
	
	
	public void StartLunch(){
		StartWar=true;
		// Setting startTime into the future delays the first volley by twice lunchRate.
		startTime=Time.time+lunchRate;//restart time
		StartTimeOfDif=Time.time+lunchRateDef;
		StartTimeOfLunchAtSameTime=Time.time+lunchRate;
	}
	
	public void EndLunch(){
		StartWar=false;
	}
	
	
	void OnPauseGame(){
		paused=true;
		diffrence=Time.time-startTime;
		// All three timers are saved as elapsed offsets so they resume where they stopped.
		diffrenceOfDiff=Time.time-StartTimeOfDif;
		diffrenceOfLunchAtSameTime=Time.time-StartTimeOfLunchAtSameTime;
	}
	
	void OnResumeGame(){
		paused=false;
		startTime=Time.time - diffrence;
		StartTimeOfDif=Time.time-diffrenceOfDiff;
		StartTimeOfLunchAtSameTime=Time.time-diffrenceOfLunchAtSameTime;
	}
	
	void OnResetGame(){
		lunchRate=lunchRateDef;
		LanchAtSameTimeCount=LanchAtSameTimeCountDef;
	}
	
	public void AddEnemy(){
		// Adds the next entry from mushakDef to the launch pool, one per call, until mushakDef is
		// exhausted.
		if(LastIndexDef<mushakDef.Count-1){
			LastIndexDef++;
			mushak.Add(mushakDef[LastIndexDef]);
		}
	}
}//end class

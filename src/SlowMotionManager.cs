/*
 * Runs the slow-motion meter. While the game is neither paused nor slowed, Update reverses one
 * SlowInd alpha tween every SlowMotionEachPeaceFullTime seconds until mydata.SlowCount reaches 10.
 * At 10, SlowMotionFull adds one to the database count and plays the TweenPosition forward.
 * SlowStart broadcasts OnSlowMotionStart to every GameObject. SlowStartAnim then replays the
 * indicators one per SlowMotionEachPeaceDuration and broadcasts OnSlowMotionEnd. The pause, death
 * and reset messages keep startTime and the shared counters in step.
 */
using UnityEngine;
using System.Collections;

public class SlowMotionManager : MonoBehaviour {
	public dataManager mydata;
	Dbmanager MyDB;
	public GameObject[] SlowInd;

	public bool IsFull;
	
	public bool IsSlow;
	float startTime ;
	
	bool IsAnim = false;
	bool paused;
	float diffrence;
	public GameObject btnPress;
	void Start () {

		mydata=GameObject.FindGameObjectWithTag("GameManager").GetComponent<dataManager>();
		MyDB = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Dbmanager> ();

		for(int i=0;i<SlowInd.Length;i++)
		{
			SlowInd[i].GetComponent<TweenAlpha>().PlayForward();
		}
		GetComponent<TweenPosition>().PlayReverse();

		
		
		// Level "01" starts at 9 with all but the last indicator reversed, so the first refill
		// step completes the meter.
		if (mydata.LevelName == "01") {
			mydata.SlowCount=9;
			for(int i=0;i<SlowInd.Length-1;i++)
			{
				SlowInd[i].GetComponent<TweenAlpha>().PlayReverse();
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
						// startTime is not set in Start, so it begins at 0. The first step comes
						// once Time.time exceeds SlowMotionEachPeaceFullTime.
						if (!paused && !IsSlow && mydata.SlowCount < 10 && Time.time - startTime > mydata.SlowMotionEachPeaceFullTime) {
								startTime = Time.time;
								mydata.SlowCount++;
								SlowInd [mydata.SlowCount - 1].GetComponent<TweenAlpha> ().PlayReverse ();
								if (mydata.SlowCount == 10) {

										SlowMotionFull ();


								}
								
						
						}
		
		
	}



	public void SlowMotionFull ()
	{
				int oldCount = MyDB.PlayerSlowFullCount ();
				IsFull = true;
		
				oldCount++;
				MyDB.UpdateSlowFullCount (oldCount.ToString ());


				GetComponent<TweenPosition>().PlayForward();
	}
	
	IEnumerator SlowFullAnim ()
	{
		IsAnim = true;
		IsFull = true;
		mydata.IsSlowMotionFull = true;

		for(int i=0;i<SlowInd.Length;i++)
		{
			SlowInd[i].GetComponent<TweenAlpha>().PlayForward();
			yield return new WaitForSeconds (0.1f);
		}






		
		IsAnim = false;
		
	}
	
	
	
	public void SlowStart ()
	{

		GameObject[] go = (GameObject[]) GameObject.FindObjectsOfType (typeof(GameObject));
		
		foreach (GameObject gameo in go) {
			
			
			gameo.SendMessage ("OnSlowMotionStart", SendMessageOptions.DontRequireReceiver);
			
			
		}
		// The button's collider is re-enabled only when SlowStartAnim finishes, or on death or
		// reset.
		btnPress.collider.enabled=false;
		StartCoroutine (SlowStartAnim ());
	}
	
	
	IEnumerator SlowStartAnim ()
	{
		IsAnim = true;
		IsSlow = true;
		yield return new WaitForSeconds (0.1f);
		// Walks from the last indicator down. While paused, the i++ cancels the i-- below, so the
		// same indicator is retried after each physics step.
		int i = SlowInd.Length - 1;
		while (i>= 0) {
			if(!paused)
			{
				SlowInd [i].GetComponent<TweenAlpha> ().PlayForward ();

				
				yield return new WaitForSeconds (mydata.SlowMotionEachPeaceDuration);

			}
			else
			{
				i++;
				yield return new WaitForFixedUpdate();
			}
			i--;


		}
		btnPress.collider.enabled=true;
		mydata.SlowCount = 0;
		startTime = Time.time;
		IsAnim = false;
		IsSlow = false;
		IsFull = false;
		mydata.IsSlowMotionFull = false;


		GetComponent<TweenPosition>().PlayReverse();
		GameObject[] go = (GameObject[]) GameObject.FindObjectsOfType (typeof(GameObject));
		
		foreach (GameObject gameo in go) {
			
			gameo.SendMessage ("OnSlowMotionEnd", SendMessageOptions.DontRequireReceiver);
			
		}
	}






	void OnPauseGame ()
	{
				paused = true;
				diffrence = Time.time - startTime;

				GetComponent<TweenPosition>().PlayReverse();
		}

	void OnResumeGame ()
	{
		paused = false;
		startTime = Time.time - diffrence;
		if (IsFull) {
			GetComponent<TweenPosition>().PlayForward();
		}



	}

	/// <summary>
	/// Plays forward every indicator from SlowCount-1 down to 0 and zeroes the counters in memory
	/// and in the database. It then reuses OnPauseGame to freeze the meter until OnPlayerRestart
	/// resumes it.
	/// </summary>
	void OnPlayerDead ()
	{
		for(int i=mydata.SlowCount-1;i>=0;i--)
		{
			SlowInd[i].GetComponent<TweenAlpha> ().PlayForward ();
		}
		btnPress.collider.enabled = true;
		MyDB.UpdateInGameSlowCount(0);
		mydata.SlowCount = 0;
		startTime = Time.time;
		IsAnim = false;
		IsSlow = false;
		IsFull = false;
		mydata.IsSlowMotionFull = false;
		OnPauseGame ();
		}

		void OnPlayerRestart ()
		{
			OnResumeGame ();
		}

		void OnResetGame ()
		{
			Debug.Log ("x");
		for(int i=mydata.SlowCount-1;i>=0;i--)
		{
			SlowInd[i].GetComponent<TweenAlpha> ().PlayForward ();
		}
		btnPress.collider.enabled=true;
		MyDB.UpdateInGameSlowCount(0);
		mydata.SlowCount=0;
		startTime = Time.time;
		IsAnim = false;
		IsSlow = false ;
		IsFull = false;
		mydata.IsSlowMotionFull=false;
		}

}

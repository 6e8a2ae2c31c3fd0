/*
 * Keeps mydata.TurboCount between 0 and 10, adding one every TurboEachPeaceFullTime seconds or on
 * CatchedTurbo and fading in one SabzInd indicator per unit. At 10, TurboFull records the event in
 * the database and swaps the Sabz indicators for the Abi ones. TurboStart broadcasts OnTurboStart
 * and drains the indicators one per TurboEachPeaceDuration, then clears the count and flags. Death
 * and reset restore the same empty state directly.
 */
using UnityEngine;
using System.Collections;

public class TurboManager : MonoBehaviour {

	public dataManager mydata;
	public GameManager manager;
	private	Dbmanager	MyDB;
	
	public GameObject[] SabzInd;
	public GameObject[] AbiInd;
	public GameObject AbiPress;
	public GameObject SabzPress;
	
	public bool IsFull;
	public bool IsTurbo;
	private float startTime;
	private	bool	IsAnim;
	private	bool	paused;
	
	private	float		diffrence;
	// Use this for initialization
	void Start () {
		mydata = GameObject.FindGameObjectWithTag("GameManager").GetComponent<dataManager>();
		MyDB = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Dbmanager>();
		manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		SabzPress.SetActive(true);
		AbiPress.SetActive(false);
		for (int i = 0; i < SabzInd.Length; i++) {
						SabzInd[i].GetComponent<TweenAlpha>().PlayForward();
				}
		for (int i = 0; i < AbiInd.Length; i++) {
			AbiInd[i].GetComponent<TweenAlpha>().PlayForward();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Filling stops while a turbo runs or the count is 10; startTime restarts after each unit.
		if(!paused && IsTurbo == false && mydata.TurboCount < 10 && Time.time - startTime > mydata.TurboEachPeaceFullTime)
		{
			startTime = Time.time;
			mydata.TurboCount++;	
			// The count goes 0 to 1 and fades SabzInd[0]; reaching 10 uses index 9, so SabzInd
			// needs at least ten entries.
			SabzInd[mydata.TurboCount-1].GetComponent<TweenAlpha>().PlayReverse();
			if(mydata.TurboCount == 10)
			{	
				TurboFull();
			}
			
		}
	}

	public void CatchedTurbo(int value)
	{
		// The loop runs value+1 times, each adding one only below 10; from 8 with value 3, it adds
		// two and calls TurboFull once.
		for(int i = mydata.TurboCount+value,j = mydata.TurboCount;j<=i;j++)
		{
		
				if(mydata.TurboCount < 10)
				{
					startTime = Time.time;
					mydata.TurboCount++;	
					SabzInd[mydata.TurboCount-1].GetComponent<TweenAlpha>().PlayReverse();
					if(mydata.TurboCount == 10)
					{	
						TurboFull();
					}
					
				}
			
			
		}

	}

	public void TurboFull()
	{
		int count = MyDB.PlayerTurboFullCount();
		count ++;
		MyDB.UpdateTurboFullCount(count.ToString());

		StartCoroutine(TurboFullAnim());
	}
	
	IEnumerator TurboFullAnim()
	{
		
		IsAnim = true;
		IsFull = true;
		mydata.IsTurboFull = true;
		SabzPress.SetActive(false);
		AbiPress.SetActive(true);
		
		// AbiInd is indexed by the same i, so it must be at least as long as SabzInd.
		for(int i = 0;i<SabzInd.Length;i++)
		{
			
			SabzInd[i].GetComponent<TweenAlpha>().PlayForward();
			AbiInd[i].GetComponent<TweenAlpha>().PlayReverse();
			yield return new WaitForSeconds(0.1f);
			
		}
		IsAnim = false;

	}
	
	public	void		TurboStart()
	{
		// Only a count above 1 starts a turbo.
		if(mydata.TurboCount > 1)
		{
			GameObject[] objects = (GameObject[])UnityEngine.GameObject.FindObjectsOfType(typeof(GameObject));
			foreach( GameObject go in objects ) 
			{
				// DontRequireReceiver lets objects without an OnTurboStart handler be skipped
				// without an error.
				go.SendMessage("OnTurboStart", SendMessageOptions.DontRequireReceiver);
			}
			
			// Disabling both press colliders keeps the turbo from being started again while it
			// drains.
			SabzPress.collider.enabled=false;
			AbiPress.collider.enabled=false;
			StartCoroutine(TurboStartAnim());

		}


	
	}
	IEnumerator	TurboStartAnim()
	{
		
		IsAnim = true;
		IsTurbo = true;
		yield return new WaitForSeconds (1f);
		if(IsFull == true)
		{
			for(int i = SabzInd.Length-1;i>=0;i--)
			{
				if(!paused)
				{
					AbiInd[i].GetComponent<TweenAlpha>().PlayForward();
					yield return new WaitForSeconds(mydata.TurboEachPeaceDuration);
				}
				else
				{
					// While paused, i++ undoes the loop's i--, so the same indicator is retried
					// after the next fixed update and none is skipped.
					i++;
					yield return new WaitForFixedUpdate();
				}
				
			}
			
		}
		else
		{
			// Without a full bar, only the filled SabzInd indicators are drained, from the highest
			// down.
			for(int i = mydata.TurboCount-1;i>=0;i--)
			{
				if(!paused)
				{
					SabzInd[i].GetComponent<TweenAlpha>().PlayForward();
					yield return new WaitForSeconds(mydata.TurboEachPeaceDuration);
				}
				else
				{
					i++;
					yield return new WaitForFixedUpdate();
				}
				
			}
		}
		
		
		SabzPress.SetActive(true);
		AbiPress.SetActive(false);
		SabzPress.collider.enabled=true;
		AbiPress.collider.enabled=true;
		mydata.TurboCount = 0;
		startTime = Time.time;
		IsAnim = false;
		IsTurbo = false;
		IsFull = false;
		mydata.IsTurboFull = false;
	}

	void OnPauseGame()
	{
		paused = true;
		
		diffrence = Time.time - startTime;
		// Pausing plays the panel's position tween backwards; resuming plays it forward unless the
		// manager reports IsAttackToBuilding.
		this.GetComponent<TweenPosition>().PlayReverse();
		
	}
	
	void  OnResumeGame()
	{
		paused = false;
		
		startTime = Time.time - diffrence;
		
		if(!manager.IsAttackToBuilding)
			this.GetComponent<TweenPosition>().PlayForward();

	}
	void	OnPlayerDead()
	{

		for(int i = SabzInd.Length - 1;i >= 0;i--)
		{	
			AbiInd[i].GetComponent<TweenAlpha>().PlayForward();
		}
		for(int i = mydata.TurboCount - 1;i >= 0;i--)
		{	
			SabzInd[i].GetComponent<TweenAlpha>().PlayForward();
		}
		SabzPress.SetActive(true);
		AbiPress.SetActive(false);
		SabzPress.collider.enabled=true;
		AbiPress.collider.enabled=true;
		MyDB.UpdateInGameTurboCount(0);
		mydata.TurboCount = 0;
		startTime = Time.time;
		IsAnim = false;
		IsTurbo = false;
		IsFull = false;
		mydata.IsTurboFull = false;
		// The reset ends with a pause, so the panel is hidden and the fill timer frozen until
		// OnPlayerRestart resumes it.
		OnPauseGame ();
	}
	void	OnPlayerRestart()
	{
		OnResumeGame ();
	}
	void	OnResetGame()
	{
		// Same reset as on death, but without pausing.
		for(int i = SabzInd.Length - 1;i >= 0;i--)
		{	
			AbiInd[i].GetComponent<TweenAlpha>().PlayForward();
		}
		for(int i = mydata.TurboCount - 1;i >= 0;i--)
		{	
			SabzInd[i].GetComponent<TweenAlpha>().PlayForward();
		}
		SabzPress.SetActive(true);
		AbiPress.SetActive(false);
		SabzPress.collider.enabled=true;
		AbiPress.collider.enabled=true;
		MyDB.UpdateInGameTurboCount(0);
		mydata.TurboCount = 0;
		startTime = Time.time;
		IsAnim = false;
		IsTurbo = false;
		IsFull = false;
		mydata.IsTurboFull = false;
	}

}

/*
 * Every CreateTime seconds while not paused, creates an active copy of MyCol under ColPar at the
 * trail's local position, leaving a chain of copies along the trail. Pause and resume shift
 * startTime so the current interval carries over.
 */
using UnityEngine;

public class TrailBuildingColider : MonoBehaviour {


	public	GameObject	MyCol;
	public	TrailRenderer	tr;
	public	GameObject	ColPar;
	public bool paused;
	private float diffrence;
	public	float		CreateTime = 0.1f;
	private	float		startTime;

	public	float		deadTime = 1.0f;

	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(paused == false && Time.time - startTime > CreateTime)
		{

			startTime = Time.time;
			var clone = (GameObject)Instantiate(MyCol);
			// Parenting comes before setting localPosition, so the position is read in ColPar's
			// space.
			clone.transform.parent = ColPar.transform;
			clone.transform.localPosition = tr.transform.localPosition;
			clone.SetActive(true);
			
		}
	}

	void OnPauseGame()
	{
		paused = true;
		
		diffrence = Time.time - startTime;
	}
	
	void  OnResumeGame()
	{
		paused = false;
		
		startTime = Time.time - diffrence;
	}
}

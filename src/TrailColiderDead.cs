/*
 * Destroys its own GameObject after DeadTime seconds of unpaused time. Pause saves the age and
 * resume backdates startTime, so time spent paused does not count.
 */
using UnityEngine;

public class TrailColiderDead : MonoBehaviour {

	public bool paused;
	private float diffrence;
		
	public	float		DeadTime = 4f;
	private	float		startTime;

		
		// Use this for initialization
		void Start () {
			startTime = Time.time;
		}
		
		// Update is called once per frame
		void Update () {
			
			if(!paused && Time.time - startTime > DeadTime)
			{
				Destroy(gameObject);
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

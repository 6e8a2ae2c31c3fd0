/*
 * While the game moves faster than 5, spawns cloud copies at random spawn points on a random
 * interval. Each copy is parented to the manager's AbrParent and destroyed after 50 seconds.
 */
using UnityEngine;

public class cloudSystemScript : MonoBehaviour {
	
	public GameObject[] SpawnPlace;
	public GameObject[] abr;
	public float minRate;
	public float maxRate;
	public float rate;
	private float startTime;
	private bool paused;
	private float diffrence;
	
	public GameManager manager;
	
	// Use this for initialization
	void Start () {
		int Gquality = manager.mydata.graphicQuality;
		// Graphic quality 1 to 4 picks the interval range in seconds. Any other value keeps the
		// minRate and maxRate set in the inspector.
		if (Gquality == 1) {
			minRate = 10;
			maxRate = 15;
		} else if (Gquality == 2) {
			minRate = 15;
			maxRate = 20;
		} else if (Gquality == 3) {
			minRate = 20;
			maxRate = 25;
		} else if (Gquality == 4) {
			minRate = 25;
			maxRate = 30;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!paused) {
			if (manager.MoveSpeed > 5) {
				if (Time.time - startTime > rate) {
					startTime = Time.time;
					rate = Random.Range(minRate, maxRate);
					int spawn = Random.Range(0, SpawnPlace.Length);
					int select = Random.Range(0, abr.Length);
					// The template is switched on only while it is copied, so the clone starts
					// active, and is then switched off again.
					abr[select].SetActive(true);
					GameObject insAbr = (GameObject)Instantiate(abr[select], SpawnPlace[spawn].transform.position, Quaternion.identity);
					insAbr.transform.parent = manager.AbrParent.transform;
					Destroy(insAbr, 50);
					abr[select].SetActive(false);
				}
			}
		}
	}
	
	void OnPauseGame() {
		paused = true;
		diffrence = Time.time - startTime;
	}
	
	void OnResumeGame() {
		paused = false;
		startTime = Time.time - diffrence;
	}
	
	/// <summary>
	/// Stops spawning until OnResumeGame; unlike OnPauseGame, it stores no elapsed time.
	/// </summary>
	void OnDalunEnter() {
		paused = true;
	}
}

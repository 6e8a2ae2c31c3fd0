using UnityEngine;

public class Bullet : MonoBehaviour {
	private float startTime;
	
	// Use this for initialization
	void Start () {
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		// Real time ignores timeScale, so the lifetime stays two seconds even when movement slows.
		if (Time.realtimeSinceStartup - startTime < 2){
			transform.Translate( new Vector3(0,0,1)*0.8f*Time.deltaTime);
		}
		else{
			Destroy(gameObject);
		}
	}
}

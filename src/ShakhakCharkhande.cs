/*
 * Drives a spiked hazard. It grows its ShakhakHa children while Manager.insmushak is within
 * Distance, shrinks them back when it leaves, and destroys itself deadTime seconds after Start.
 * Start gathers every EnemyBarkhord found on the direct children of each ShakhakHa entry. When the
 * parent carries an EnMgrScript, Start copies that enemy index's damage and score into them.
 * IsKuchik records which animation last ran, so a coroutine starts only when the range state
 * changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShakhakCharkhande : MonoBehaviour {

	public GameObject[] ShakhakHa;
	public float Distance;
	public bool paused;
	float diffrence;
	float startTime;
	public float deadTime=10;
	bool IsKuchik=true;

	public GameManager Manager; 
	public List<EnemyBarkhord> barkhord;
	public EnMgrScript EnemyMgr;
	// Use this for initialization
	void Start () {
		Manager=GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startTime=Time.time;
		EnemyMgr=transform.parent.gameObject.GetComponent<EnMgrScript>();
		for (int i = 0; i < ShakhakHa.Length; i++) {
			for (int j = 0; j < ShakhakHa[i].transform.childCount; j++) {
				if(ShakhakHa[i].transform.GetChild(j).gameObject.GetComponent<EnemyBarkhord>()!=null){
					barkhord.Add(ShakhakHa[i].transform.GetChild(j).gameObject.GetComponent<EnemyBarkhord>());
				}
			}
		}

		for (int i = 0; i < barkhord.Count; i++) {
			if(EnemyMgr!=null)
			{
				barkhord[i].damage=Manager.mydata.EnemyMgr.Damage[EnemyMgr.MyIndex];
				barkhord[i].score=Manager.mydata.EnemyMgr.Score[EnemyMgr.MyIndex];
			}
		}
	}

	// Update is called once per frame
	void Update () {


		if(Manager!=null)
			Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		if (Manager.insmushak != null && !paused) {

						if (Vector3.Distance (this.transform.position, Manager.insmushak.transform.position) < Distance) {
								if (IsKuchik) {
										// Stopping the opposite coroutine by name first keeps
										// growing and shrinking from fighting over the same scale.
										StopCoroutine ("RevShakhakhaBirun");
										StartCoroutine ("ShakhakhaBirun");
										IsKuchik = false;
								}
						} else {
								if (!IsKuchik) {
										StopCoroutine("ShakhakhaBirun");
										StartCoroutine ("RevShakhakhaBirun");
										IsKuchik = true;
								}
						}

						if (Time.time - startTime > deadTime) {
								Destroy (this.gameObject);
						}
				}
	}

	IEnumerator ShakhakhaBirun ()
	{
		float rate = 0.1f;
		
		bool IsEnd = false;
		while (!IsEnd) {
			for (int i =0; i < ShakhakHa.Length; i++) {
				// Adds 0.1 to the x scale and applies it to all three axes, waiting one physics
				// step after each spike. The loop ends once the first spike passes 1, so starting
				// from 0 it stops just above 1.
				ShakhakHa [i].transform.localScale = new Vector3 (ShakhakHa [i].transform.localScale.x + rate, ShakhakHa [i].transform.localScale.x + rate, ShakhakHa [i].transform.localScale.x + rate);
				yield return new WaitForFixedUpdate();
			}
			if(ShakhakHa[0].transform.localScale.x>1)
			{
				IsEnd=true;
			}
		
		}
	}
	
	/// <summary>
	/// Mirror of the growth, held at 0: stops once the first spike's scale reaches 0.
	/// </summary>
	IEnumerator RevShakhakhaBirun ()
	{
		float rate = 0.1f;
		
		bool IsEnd = false;
		while (!IsEnd) {
			for (int i =0; i < ShakhakHa.Length; i++) {
				ShakhakHa [i].transform.localScale = new Vector3 (Mathf.Clamp01 (ShakhakHa [i].transform.localScale.x - rate), Mathf.Clamp01 (ShakhakHa [i].transform.localScale.x - rate), Mathf.Clamp01 (ShakhakHa [i].transform.localScale.x - rate));
				yield return new WaitForFixedUpdate();
			}
			if(ShakhakHa[0].transform.localScale.x<=0)
			{
				IsEnd=true;
			}
			
		}
	}

	/// <summary>
	/// Saves the elapsed time on pause so OnResumeGame can rebuild startTime from it. With deadTime
	/// 10 and 4 seconds elapsed before the pause, 6 seconds remain after resuming.
	/// </summary>
	void OnPauseGame ()
	{
		paused = true;
		diffrence = Time.time - startTime;
	}

	void OnResumeGame ()
	{
		paused = false;
		startTime = Time.time - diffrence;
	}
	
}

/*
 * Counts player exits from this trigger and calls the manager's Dead once the count falls below
 * one; OnPlayerDead restores the count from DefExit.
 */
using UnityEngine;
 
public class DeadZoneTrigger : MonoBehaviour {
	
	public GameManager Manager;
	public int CountOfExitToDead=2;
	public int DefExit=2;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerExit(Collider other){
		if(Manager == null){
			// The manager is looked up on the first exit through the object tagged GameManager.
			Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
		if(other.tag == "Player"){
			CountOfExitToDead--;
			// With the default 2, the second exit reaches 0 and calls Dead, and each later exit
			// calls it again until the reset.
			if(CountOfExitToDead < 1){
				Manager.Dead();
			}
		}
	}
	
	void OnPlayerDead(){
		CountOfExitToDead=DefExit;
	}
}//end class

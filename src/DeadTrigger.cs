using UnityEngine;
 
public class DeadTrigger : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		// Anything tagged other than "Ground" that enters this trigger is destroyed, the player
		// included.
		if(other.tag != "Ground"){
			Destroy(other.gameObject);
		}	
	}
}//end class

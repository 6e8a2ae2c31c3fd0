using UnityEngine;
 
public class EndBuildingTriger : MonoBehaviour {
	public buildingScript MyBuilding; //mabde all funcyion for building that in this game has akkumulator
	public bool Isvasati=true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag.ToLower()=="player") {
			// The collider is disabled first so the building is destroyed only once even if the
			// player re-enters.
			collider.enabled=false;
			MyBuilding.DestroyThisbuilding();
			
			
		}
	}
	
	
	
}

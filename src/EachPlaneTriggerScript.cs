using UnityEngine;
 
public class EachPlaneTriggerScript : MonoBehaviour {
	public buildingScript MyBuilding;
	public bool IsLast=false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player") {
			
			// Only the plane marked IsLast reports the final step; every other plane reports an
			// ordinary pass through the building.
			if(!IsLast)
				MyBuilding.GoInsideOfPlane();
			else
				MyBuilding.GoInsideOfPlaneLastOne();
			
		}
	}
	
}//end class

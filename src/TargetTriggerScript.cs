using UnityEngine;

public class TargetTriggerScript : MonoBehaviour {

	public	float Distance;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{

		// Holds the distance to whichever collider entered or stayed last. Nothing resets it when
		// that collider leaves.
		Distance = Vector3.Distance(other.gameObject.transform.position,this.gameObject.transform.position);
	}
	void OnTriggerStay(Collider other)
	{
		Distance = Vector3.Distance(other.gameObject.transform.position,this.gameObject.transform.position);

	}


}

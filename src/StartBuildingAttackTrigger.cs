/*
 * Fires once, when a collider tagged "player" in any letter case enters. It disables this trigger,
 * broadcasts OnPlayerAttackToBuilding to every GameObject, then calls MyBuilding.Attack.
 */
using UnityEngine;

public class StartBuildingAttackTrigger : MonoBehaviour {
	public buildingScript MyBuilding;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag.ToLower () == "player") {

			collider.enabled=false;
			GameObject[] go = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
			foreach(GameObject gameo in go)
					{
							gameo.SendMessage("OnPlayerAttackToBuilding", SendMessageOptions.DontRequireReceiver);
					}
						MyBuilding.Attack();
				}
		
	}
}

/*
 * Calls the mine's explode step when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class MineTriggerDakheli : MonoBehaviour {

	public MineManager Mine;

	void OnTriggerEnter(Collider other) {

		if(other.tag=="Player")
		{

			Mine.EnteredToSecoundTrigger();


		}
	}
}

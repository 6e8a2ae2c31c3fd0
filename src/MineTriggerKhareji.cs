/*
 * Calls the mine's first-trigger step when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class MineTriggerKhareji : MonoBehaviour {
	public MineManager Mine;

	void OnTriggerEnter(Collider other) {

		if(other.tag=="Player")
		{
			Mine.EnterdedToFirstTrigger();


		}
	}

}

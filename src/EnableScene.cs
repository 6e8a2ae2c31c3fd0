using UnityEngine;
 
public class EnableScene : MonoBehaviour {
	
	public GameObject Scene;
	// Use this for initialization
	void Start () {
		// Activates the assigned scene object at startup.
		Scene.SetActive(true);
	}
	
}//end class

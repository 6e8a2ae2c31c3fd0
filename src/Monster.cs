using UnityEngine;

public class Monster : MonoBehaviour {

	public GameObject enemy;

	// Events subscription
	void OnEnable () {
		EasyTouch.On_TouchStart += On_TouchStart;
	}

	void OnDisable () {
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	// Touch Stat on screen, if the touch is on a Moster it will be destroyed and another monster instantiate
	void On_TouchStart(Gesture gesture)
	{
		// Capture the raycast touch
		if (gesture.pickObject  != null) {
			// Destroy the Monster touched
			Destroy (gesture.pickObject);
			// Create a new Monster
			CreateMonster();
		}
	}

	// Create new Monster
	private void CreateMonster(){
		// A monster is created position randomly
		if (enemy != null){
			// Spawns at a random x on the top screen edge, at twice the near clip distance in
			// front of the camera.
			Instantiate (enemy, Camera.main.ScreenToWorldPoint( new Vector3(Random.Range(0,Screen.width), Screen.height,Camera.main.nearClipPlane*2)) , Quaternion.identity);		
		}
		
	}
}

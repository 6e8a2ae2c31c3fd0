/*
 * Turns the object about its Y axis at rotateSpeed degrees per second, picking at start a speed in
 * MinRotateSpeed..-40 or 40..MaxRotateSpeed, or one random fixed Y angle when IsStatic.
 */
using UnityEngine;

public class SlowRotate : MonoBehaviour {

	public float rotateSpeed;
	public float MinRotateSpeed;
	public float MaxRotateSpeed;
	public bool RotateAtFirst;
	public bool IsStatic;
	public bool HasRandomSpeed;
	public bool paused;

	// Use this for initialization
	void Start () {
		if (!IsStatic)
		{

			if (!HasRandomSpeed)
			{
				// Integer Range excludes the maximum, so this yields 0 or 1.
				int RandomSign = Random.Range (0, 2);
				if (RandomSign == 0) {
					
					rotateSpeed = Random.Range(MinRotateSpeed, -40);
					
				} else {
					
					rotateSpeed = Random.Range(40, MaxRotateSpeed);
				
				}
			}
			
		}else{
			int StaticRotate = Random.Range(0,360);
			transform.Rotate(new Vector3(0,StaticRotate,0));
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!RotateAtFirst  && !paused)
			transform.Rotate(new Vector3(0,rotateSpeed,0)*Time.deltaTime);
	}

	private void OnPauseGame() {
		// Stops Update's rotation until OnResumeGame clears it.
		paused = true;
	}

	private void OnResumeGame() {
		paused = false;
	}
}

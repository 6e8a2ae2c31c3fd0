/*
 * Makes the light pulse by ramping its intensity up and down between 0 and 1. It starts by falling
 * from the light's initial intensity.
 */
using UnityEngine;

public class CheshmakZanLightScript : MonoBehaviour {

	public Light MyLight;

	private float LightShedat;

	private bool IsGoingHigh;
	// Use this for initialization
	void Start () {
		MyLight = GetComponent<Light>();
		LightShedat = MyLight.intensity;
	}
	
	// Update is called once per frame
	void Update () {
		if(IsGoingHigh)
		{
			LightShedat += 0.01f;
			MyLight.intensity = LightShedat;

			// At 0.01 per frame, a full sweep takes about 100 frames, so the pulse speed follows
			// the frame rate.
			if(LightShedat >= 1)
			{
				IsGoingHigh = false;
			}
		}
		else
		{
			LightShedat -= 0.01f;
			MyLight.intensity = LightShedat;
			
			if(LightShedat <= 0)
			{
				IsGoingHigh = true;
			}
		}
	}
}

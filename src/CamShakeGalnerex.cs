/*
 * Shakes the camera by jittering the components of its rotation quaternion, in two modes. DoShake
 * starts a one-off shake that Update decays frame by frame. StartTurboShake runs a coroutine that
 * holds full intensity until EndTurboShake, then decays it the same way. Both end by restoring the
 * fixed local pose in Pos and Rot. DoShake is ignored while a turbo shake runs. OnPauseGame and
 * OnResumeGame freeze only the turbo coroutine.
 */
using UnityEngine;
using System.Collections;

public class CamShakeGalnerex : MonoBehaviour {

	public bool Shaking;
	public float ShakeDecay;
	public float ShakeIntensity;
	private float _ShakeDecay;
	private float _ShakeIntensity;
	private Vector3 OriginalPos;
	private Quaternion OriginalRot;

	public Vector3 Pos;
	public Vector3 Rot;

	private bool IsTurbo;
	public bool IsTurboEnd;

	private bool paused;

	public bool isSet = true;

	// Use this for initialization
	void Start()
	{
		Shaking = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Each frame subtracts the decay, so intensity 0.5 with decay 0.05 shakes for about 10
		// frames.
		if (_ShakeIntensity > 0)
		{
			isSet = false;
			transform.rotation = new Quaternion(OriginalRot.x + Random.Range(-_ShakeIntensity, _ShakeIntensity) * .2f,
			                                    OriginalRot.y + Random.Range(-_ShakeIntensity, _ShakeIntensity) * .2f,
			                                    OriginalRot.z + Random.Range(-_ShakeIntensity, _ShakeIntensity) * .2f,
			                                    OriginalRot.w + Random.Range(-_ShakeIntensity, _ShakeIntensity) * .2f);
			
			_ShakeIntensity -= _ShakeDecay;
		}
		else if(Shaking)
		{
			// isSet makes the pose restore happen only once per shake.
			if(!isSet)
			{
				isSet = true;
				transform.localPosition = Pos;
				transform.localRotation = Quaternion.Euler(Rot);
			}
			Shaking = false;
		}

	}
	
	public void DoShake ()
	{
		if(!IsTurbo)
		{
			isSet = false;
			OriginalPos = transform.position;
			OriginalRot = transform.rotation;
			
			
			_ShakeIntensity = ShakeIntensity;
			_ShakeDecay = ShakeDecay;
			Shaking = true;
		}
	}

	public void GotoPose()
	{
		transform.localPosition = Pos;
		transform.localRotation = Quaternion.Euler(Rot);
	}

	public void StartTurboShake ()
	{
		StartCoroutine (CamShakeForTurbo ());
	}

	public void EndTurboShake ()
	{
		IsTurboEnd = true;
	}

	IEnumerator CamShakeForTurbo()
	{
		IsTurbo = true;
		IsTurboEnd = false;
		
		OriginalPos = transform.position;
		OriginalRot = transform.rotation;
		float ShInt = ShakeIntensity;
		float ShDe = ShakeDecay;
		
		// While turbo is held, intensity does not decay. The loop waits for EndTurboShake to set
		// IsTurboEnd.
		while (!IsTurboEnd)
		{
			if(!paused)
			{
				
				transform.rotation = new Quaternion(OriginalRot.x + Random.Range(-ShInt, ShInt) * .2f,
				                                                   OriginalRot.y + Random.Range(-ShInt, ShInt) * .2f,
				                                                   OriginalRot.z + Random.Range(-ShInt, ShInt) * .2f,
				                                                   OriginalRot.w + Random.Range(-ShInt, ShInt) * .2f);
			}
			yield return new WaitForFixedUpdate();
		}
		
		
		while (ShInt > 0)
		{
			if(!paused)
			{
				transform.rotation = new Quaternion(OriginalRot.x + Random.Range(-ShInt, ShInt) * .2f,
				                                                   OriginalRot.y + Random.Range(-ShInt, ShInt) * .2f,
				                                                   OriginalRot.z + Random.Range(-ShInt, ShInt) * .2f,
				                                                   OriginalRot.w + Random.Range(-ShInt, ShInt) * .2f);
				// Decay is skipped while paused, so a pause lengthens the fade-out instead of
				// cutting it short.
				ShInt -= ShDe;
			}
			yield return new WaitForFixedUpdate();
		}
		
		transform.localPosition = Pos;
		transform.localRotation = Quaternion.Euler(Rot);

		// IsTurbo stays true for one more fixed step after the pose is restored, so a DoShake in
		// that step is still ignored.
		yield return new WaitForFixedUpdate();

		IsTurbo = false;
		IsTurboEnd = true;
	}

	void OnPauseGame()
	{
		paused = true;
	}
	
	void OnResumeGame()
	{
		paused = false;
	}
	
}

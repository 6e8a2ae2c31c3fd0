using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RadarScript : MonoBehaviour
{
	/// <summary>
	/// Scene objects tracked on the radar; index i here pairs with RadarTargets[i], which Start
	/// builds one per entry.
	/// </summary>
	public List<GameObject> Targets;

	public GameObject player;
	public GameObject  StartLevel;
	public GameObject  EndLevel ;
	public List<GameObject>  RadarTargets ;
	public GameObject  Radarplayer;
	public GameObject  RadarStartLevel;
	public GameObject  RadarEndLevel;

	public GameObject ActiveTargetRef;

	//TotalRadarDistance distance in Radar Field 
	//TotalRealDistance distance in Real Map of Level
	public float TotalRealDistance;
	/// <summary>
	/// The two lengths give the map-to-radar scale; StartLevel and EndLevel must not coincide,
	/// since Update divides by TotalRealDistance.
	/// </summary>
	public float TotalRadarDistance;

	/// <summary>
	/// Dead band for marker adjustment, kept above the target step of 0.005 per frame so a marker
	/// settles instead of flipping back and forth.
	/// </summary>
	public float Tollerance = 0.01f;

	public TweenPosition GoInsideTweenPosition;
	public TweenPosition GoOutSideTweenPosition;

	void Start()
	{

		// Both tweens play forward at start, and StartFirstTime reverses them 20 seconds later
		// unless GoOutSide or GoInSide is called first.
		GoInsideTweenPosition.PlayForward();
		GoOutSideTweenPosition.PlayForward();

		TotalRealDistance = Vector3.Distance(StartLevel.transform.position , EndLevel.transform.position);
		TotalRadarDistance = Vector3.Distance(RadarStartLevel.transform.position , RadarEndLevel.transform.position);
			
		for (int i =0 ; i<Targets.Count ; i++ )
		{
			// Each clone copies the template's parent and local transform, so every marker starts
			// at the template's spot and Update then walks it out.
			RadarTargets.Add( (GameObject) Instantiate( ActiveTargetRef)) ;
			RadarTargets[RadarTargets.Count-1].transform.parent = ActiveTargetRef.transform.parent;
			RadarTargets[RadarTargets.Count-1].transform.localPosition= ActiveTargetRef.transform.localPosition;
			RadarTargets[RadarTargets.Count-1].transform.localRotation= ActiveTargetRef.transform.localRotation;
			RadarTargets[RadarTargets.Count-1].transform.localScale= ActiveTargetRef.transform.localScale;
			RadarTargets[RadarTargets.Count-1].SetActive(true);

			float distanceReal = Vector3.Distance(StartLevel.transform.position , Targets[i].transform.position);
			float distanceRadar = distanceReal *TotalRadarDistance / TotalRealDistance;
		}
		//Start At least One Time In Game
		StartCoroutine("StartFirstTime");
	}

	void OnEnable()
	{
	}
	void Update()
	{
		TotalRealDistance = Vector3.Distance(StartLevel.transform.position , EndLevel.transform.position);
		TotalRadarDistance = Vector3.Distance(RadarStartLevel.transform.position , RadarEndLevel.transform.position);
		// Markers are not placed directly: each frame they step along their own local y axis until
		// their distance from RadarStartLevel is within Tollerance of the scaled real distance,
		// matching distance only, not direction.
		for (int i =0 ; i<Targets.Count ; i++ )
		{
			// Destroyed or unset targets are skipped, and their markers stay where they last were.
			if (Targets[i] !=null)
			{
				float distanceReal = Vector3.Distance(StartLevel.transform.position , Targets[i].transform.position);
				// Example: real span 100, radar span 2, target 25 from StartLevel gives 25 * 2 /
				// 100 = 0.5 on the radar.
				float distanceRadar = distanceReal *TotalRadarDistance / TotalRealDistance;
	
				float AcrtualRadarDistance = Vector3.Distance(RadarStartLevel.transform.position , RadarTargets[i].transform.position);
	
				if (Mathf.Abs(AcrtualRadarDistance - distanceRadar) > Tollerance)
				{
					if ( AcrtualRadarDistance < distanceRadar)
						{
							// At 0.005 per frame a gap of 0.05 closes in about ten frames; this
							// moves outward only if the marker's local y points away from
							// RadarStartLevel.
							RadarTargets[i].transform.Translate( new Vector3(0.000f,+0.005f,0.0f) ); 
						}
						else if ( AcrtualRadarDistance > distanceRadar )
						{
							RadarTargets[i].transform.Translate( new Vector3(0.000f,-0.005f,0.0f) ); 
						}
				}
			}
		}

		float  distancePlayer = Vector3.Distance(StartLevel.transform.position , player.transform.position);
		float distancePlayerRadar = distancePlayer * TotalRadarDistance /   TotalRealDistance;

		float AcrtualRadarDistanceForPlayer = Vector3.Distance(RadarStartLevel.transform.position , Radarplayer.transform.position);
		if (Mathf.Abs(AcrtualRadarDistanceForPlayer - distancePlayerRadar) > Tollerance)
		{
			if ( AcrtualRadarDistanceForPlayer < distancePlayerRadar)
			{
				// The player marker steps 0.001 per frame, five times smaller, against the same
				// Tollerance, so it moves more slowly but more finely.
				Radarplayer.transform.Translate( new Vector3(0.000f,+0.001f,0.0f) ); 
			}
			else if ( AcrtualRadarDistanceForPlayer > distancePlayerRadar )
			{
				Radarplayer.transform.Translate( new Vector3(0.000f,-0.001f,0.0f) ); 
			}
		}
	}

	IEnumerator StartFirstTime()
	{
		// Go inSide and OutSide
		yield return new WaitForSeconds(20);
		GoInsideTweenPosition.PlayReverse();
		GoOutSideTweenPosition.PlayReverse();
	}
	
	
	public void GoOutSide()
	{
		// Stopping by name works because Start launched the coroutine by the same string, and it
		// cancels the pending automatic reverse.
		StopCoroutine("StartFirstTime");
		GoInsideTweenPosition.PlayForward();
		GoOutSideTweenPosition.PlayForward();
	}
	
	public void GoInSide()
	{
		StopCoroutine("StartFirstTime");
		GoInsideTweenPosition.PlayReverse();
		GoOutSideTweenPosition.PlayReverse();
	}
}

/*
 * Builds a radial loading ring each time the object is enabled. OnEnable destroys the previous
 * copies, resets the Ind template to zero rotation and starts StartLoad. StartLoad clones Ind step
 * by step around its z axis and sets IsEnd once the ring is complete.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackToLifeLoadingScript : MonoBehaviour {

	public GameObject Ind;

	public List<GameObject> Objs;

	public float EndTime = 5;

	public bool IsEnd;

	public float seed;

	public UILabel price;

	void OnEnable()
	{
		Ind.transform.rotation = Quaternion.identity;
		for(int i=0; i<Objs.Count; i++)
		{
			Destroy(Objs[i].gameObject);
		}
		// Clearing after destroying keeps Objs from holding references to the destroyed copies
		// before new ones are added.
		Objs.Clear ();
		IsEnd = false;
		StartCoroutine (StartLoad ());
	}

	// Use this for initialization
	void Start () {
		if (Objs == null)
		{
			Objs = new List<GameObject>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator StartLoad()
	{
		// 90 steps of 4 degrees each add up to one full 360-degree circle.
		for(int i=0; i<90; i++)
		{
			Ind.transform.localRotation = Quaternion.Euler (0,0, Ind.transform.localRotation.eulerAngles.z);
			// Each copy inherits the template's parent and local transform, so it sits at the
			// template's current angle.
			Objs.Add ((GameObject)Instantiate(Ind, Ind.transform.position, Ind.transform.rotation));
			Objs[Objs.Count-1].transform.parent = Ind.transform.parent;
			Objs[Objs.Count-1].transform.localPosition = Ind.transform.localPosition;
			Objs[Objs.Count-1].transform.localRotation = Ind.transform.localRotation;
			Objs[Objs.Count-1].transform.localScale = Ind.transform.localScale;
			Objs[Objs.Count-1].SetActive(true);
			Ind.transform.Rotate(new Vector3(0f,0f,1), 4);
			Ind.transform.localRotation = Quaternion.Euler (0,0, Ind.transform.localRotation.eulerAngles.z);

			// The delay per copy is the current frame's deltaTime times seed, so a larger seed
			// slows the ring.
			yield return new WaitForSeconds(Time.deltaTime*seed);

		}
		IsEnd = true;
	}
}

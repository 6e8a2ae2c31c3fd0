using UnityEngine;

public class CloudsGenerator : MonoBehaviour {

	public GameObject mainClouds;
	public GameObject scatteringClouds;
	public bool CloudsGenerated;

	public Renderer[] renderers;
	public Renderer[] renderersMain;

	/// <summary>
	/// Values set in the Inspector replace these defaults after serialization.
	/// </summary>
	public int generationTime = 15;
	public bool switchOn = true;

	// Use this for initialization
	void Start () {

	}


	// Update is called once per frame
	void Update () {

	}


}

/*
 * Once dataManager reports CanEnableCity, activates a random share of this object's child
 * buildings and gives each one that has a Renderer its own material with a random color, detail
 * texture and tiling. The work runs in Update only once, and then the component disables itself.
 * At graphicQuality 1, every child is also activated.
 */
using UnityEngine;

public class BuildingRandomizer : MonoBehaviour {

	public dataManager Mydata;

	public int RandomThreshold;

	public Color[] MyColors;

	public Texture2D[] DiffDetail;

	public int buildingToEnable;

	bool StartEn = false;
	bool EnableEnd = false;

	public float minTilling = 1;
	public float maxTilling = 5;

	// Use this for initialization
	void Start () {
		Mydata = GameObject.FindGameObjectWithTag("GameManager").GetComponent<dataManager>();
	}
	
	// Update is called once per frame
	void Update () {

		if(Mydata.CanEnableCity) 
		{
			if(!StartEn)
			{
				StartEn = true;

				RandomThreshold = this.transform.childCount;
				// Integer division sets the number of picks, for example 40 children at quality 2
				// gives 20 picks.
				buildingToEnable = RandomThreshold/Mydata.graphicQuality;

				for(int Ii = 0; Ii < buildingToEnable ; Ii++)
				{

					// Picks are drawn with replacement, so the same child can be chosen twice and
					// fewer distinct buildings may end up active.
					int RandBuild = Random.Range(0, transform.childCount);
					int RandDete = Random.Range(0, DiffDetail.Length);
					float RandomTillingX = Random.Range (minTilling, maxTilling);
					float RandomTillingY = Random.Range (minTilling, maxTilling);

					GameObject tempBuild = transform.GetChild(RandBuild).gameObject;
					tempBuild.SetActive(true);
					
					if(tempBuild.GetComponent<Renderer>() != null)
					{
						Renderer tempBRenderer = tempBuild.GetComponent<Renderer>();

						// Copying the material keeps the color and texture changes from reaching
						// other buildings that share the original.
						Material newBMatirial = (Material)Instantiate(tempBRenderer.material);

						int RandMCo = Random.Range(0, MyColors.Length);
						newBMatirial.color = MyColors[RandMCo];
						newBMatirial.SetTexture("_Detail", DiffDetail[RandDete]);
						newBMatirial.SetTextureScale("_Detail", new Vector2(RandomTillingX, RandomTillingY));
						tempBRenderer.material = newBMatirial;
					}
				}
				
				EnableEnd = true;
			}
		}

		// This check runs every frame until the component disables itself, even before
		// CanEnableCity becomes true.
		if (Mydata.graphicQuality == 1) {
			for (int i=0; i<transform.childCount; i++) {
				GameObject tempBuild = transform.GetChild(i).gameObject;
				tempBuild.SetActive(true);
			}
		}

		if(EnableEnd)
		{
			// Disabling happens only after the randomizing pass has run.
			this.enabled = false;
		}
	}
}

using UnityEngine;

public class TreeManager : MonoBehaviour {
	public	GameManager	MyManager;
	// Use this for initialization
	void Start () {

	}
	void OnEnable()
	{
		TreeSetUp ();
	}
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Quality 1 keeps every tree. Quality 2 or 3 activates Length/graphicQuality random picks and
	/// destroys the rest. Anything higher destroys all of them.
	/// </summary>
	public void TreeSetUp()
	{
		// A MissingReferenceException ends setup silently, leaving whatever was done so far.
		try{
			// Children are copied first because DestroyImmediate detaches them and shifts GetChild
			// indices.
			var	childObjects = new GameObject[ transform.childCount ];
			for( int i=0; i<transform.childCount; i++ )
			{
				childObjects[i] = transform.GetChild(i).gameObject;
			}

			MyManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
			int graphicQuality = MyManager.mydata.MyDB.SelectGraphicQuality();
			if(graphicQuality==1)
			{
				for( int i=0; i<childObjects.Length; i++ )
				{
					childObjects[i].SetActive(true);
				}	
			}
			else if(graphicQuality<4)
			{
				for(int i = 0;i<(childObjects.Length/graphicQuality);i++)
				{
					// Picks can repeat, so 30 trees at quality 2 keep at most 15.
					int x = Random.Range(0,childObjects.Length);
					childObjects[x].SetActive(true);
				}
				for( int i=0; i<childObjects.Length; i++ )
				{
					// Any child already active before the picks also survives.
					if(!childObjects[i].activeInHierarchy)
					{
						DestroyImmediate(childObjects[i]);
					}
				}
			}
			else
			{
				for( int i=0; i<childObjects.Length; i++ )
				{
					childObjects[i].SetActive(false);
					DestroyImmediate(childObjects[i]);
				}
			}
		}catch(MissingReferenceException)
		{

		}
	}

}

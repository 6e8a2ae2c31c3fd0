/*
 * Aims Gonbazi and Lule each frame at the GameManager's CurMushak target and, on a timer, spawns
 * copies of Mushak at SpawnPlace while insmushak is closer than FireDistance. Pause and resume
 * messages freeze that timer by saving the elapsed time and rebuilding startTime from it.
 */
using UnityEngine;

public class TankAI : MonoBehaviour {

	

	// Object references
	public GameManager Manager;
	
	// Configuration
	
	public float RateOfFire	= 5.0f;
	public float FireDistance = 100f;
	
	// Unity objects
	public	GameObject	Gonbazi;
	public	GameObject Lule;
	public	GameObject	SpawnPlace;
	public	GameObject	Mushak;
	/// <summary>
	/// Time of the last shot; it starts at 0, so the first shot can come once Time.time passes
	/// RateOfFire.
	/// </summary>
	private	float		startTime;

	public bool IsTank;
	public bool IsZedeHavai;
	public bool paused;
	private float diffrence;
	void Start ()
	{
		Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void Update ()
	{
		if(Manager == null)
		{
			Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}

		if (Manager.insmushak != null && paused==false)
		{
			if(IsTank)
			{
				Gonbazi.transform.LookAt(Manager.CurMushak.Target.transform.position);
				var Gonbazirotation = Gonbazi.transform.localRotation;
				// LookAt turns the whole turret, then only its yaw is kept and turned a further
				// 180 degrees, so Gonbazi swings flat; a yaw of 30 becomes 210.
				Gonbazirotation = Quaternion.Euler(0f,Gonbazirotation.eulerAngles.y+180,0f);
				Gonbazi.transform.localRotation = Gonbazirotation;
				
				Lule.transform.LookAt(Manager.CurMushak.Target.transform.position);
				var lulerotation = Lule.transform.localRotation;
				
				// Lule keeps only its pitch plus 180 degrees, with yaw and roll zeroed, so it
				// tilts in its parent's frame while Gonbazi does the turning.
				lulerotation = Quaternion.Euler(lulerotation.eulerAngles.x+180,0f,0f);
				Lule.transform.localRotation = lulerotation;

			}
			else if (IsZedeHavai)
			{
				Gonbazi.transform.LookAt(Manager.CurMushak.Target.transform.position);
				var Gonbazirotation = Gonbazi.transform.localRotation;
				Gonbazirotation = Quaternion.Euler(0f,Gonbazirotation.eulerAngles.y+180,0f);
				Gonbazi.transform.localRotation = Gonbazirotation;
				
				Lule.transform.LookAt(Manager.CurMushak.Target.transform.position);
				var lulerotation = Lule.transform.localRotation;
				
				// Same aiming as above, but the pitch offset here is 90 degrees instead of 180.
				lulerotation = Quaternion.Euler(lulerotation.eulerAngles.x+90f,0f,0f);
				Lule.transform.localRotation = lulerotation;
			}


			if(Time.time - startTime > RateOfFire && Vector3.Distance(transform.position,Manager.insmushak.transform.position)<FireDistance)
			{
				startTime = Time.time;
				var clone = (GameObject)Instantiate(Mushak,SpawnPlace.transform.position,SpawnPlace.transform.rotation);
				// spawnPlace is set before SetActive, so the copy's component has it when it
				// becomes active.
				clone.GetComponent<MushakDonbalKonande>().spawnPlace = SpawnPlace;
				clone.SetActive(true);
			}
		
			

		}
	}
	void OnPauseGame()
	{
		paused = true;
		
		diffrence = Time.time - startTime;
	}
	
	void  OnResumeGame()
	{
		paused = false;
		
		// A shot at Time 10 and a pause at 13 give diffrence 3; resuming at 20 sets startTime to
		// 17, so the 3 seconds already waited still count.
		startTime = Time.time - diffrence;
	}
}

/*
 * Steers a homing projectile toward the player's CurMushak. Start copies this enemy's damage and
 * score onto its EnemyBarkhord parts, places it at a spawn point and faces it at the player.
 * Update then turns it gradually toward its target while moving it forward, until deadTime seconds
 * have passed. Messages for pause, player death and restart freeze and resume both the motion and
 * the lifetime clock.
 */
using UnityEngine;

public class MushakDonbalKonande : MonoBehaviour {

    //------------------------------------
    public GameManager manager;
    public EnMgrScript EnemyManager;
    public GameObject spawnPlace;
    //-------------------------------------
    public GameObject target;
    public EnemyBarkhord[] barkhord;
    //-------------------------------------
    bool Stop = false;
    public bool paused = false;
    float diffrence;
    public float Speed = 10f;
    public float deadTime = 10f;
    float startTime;

    public float SpeedOfRotation = 10f;
    Quaternion lookAtRotation;

    bool IsPlayerAlive = true;

	// Use this for initialization
	void Start () {

        manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        startTime = Time.time;

        for (int i = 0; i < barkhord.Length; i++)
        {
            // The Damage and Score arrays must hold an entry at EnemyManager.MyIndex.
            barkhord[i].damage = manager.mydata.EnemyMgr.Damage[EnemyManager.MyIndex];
            barkhord[i].score = manager.mydata.EnemyMgr.Score[EnemyManager.MyIndex];
        }

        target = manager.CurMushak.gameObject;

        // A spawn point set in the inspector is kept; otherwise one is chosen at random from
        // MushakSpawnPlace.
        if (spawnPlace == null)
        {
            int indx = Random.Range(0, EnemyManager.MushakSpawnPlace.Length);
            spawnPlace = EnemyManager.MushakSpawnPlace[indx];
        }

        transform.position = spawnPlace.transform.position;
        transform.LookAt(manager.CurMushak.transform);
	}



	// Update is called once per frame
	void Update ()
    { 
           if (!paused && IsPlayerAlive)
           {
               if ((Time.time - startTime) > deadTime)
               {
                   Destroy(gameObject);
               }

               if (target != null)
               {
                   lookAtRotation = Quaternion.LookRotation(target.transform.position - transform.position);
                   // The Slerp factor is SpeedOfRotation times deltaTime, e.g. 10 × 0.02 = 0.2 of
                   // the remaining angle per frame, so turning slows as the missile lines up;
                   // since Slerp clamps the factor, a value of 1 or more snaps straight to the
                   // target.
                   transform.rotation = Quaternion.Slerp(transform.rotation, lookAtRotation, SpeedOfRotation * Time.deltaTime);

                   transform.Translate(Vector3.forward * Speed * Time.deltaTime);
               }
               else
               {
                   transform.Translate(Vector3.forward * Speed * Time.deltaTime);
               }
           }
	}


    void OnPauseGame()
    {
        paused = true;
        // The elapsed lifetime is saved so resume can rebase startTime, e.g. paused at 4 s of life
        // and resumed at Time.time 50 gives startTime 46.
        diffrence = Time.time - startTime;
    }

    void OnResumeGame()
    {
        paused = false;
        startTime = Time.time - diffrence;
    }




    /// <summary>
    /// While the player is dead, Update skips both movement and the lifetime check, so the
    /// projectile holds still.
    /// </summary>
    void OnPlayerDead()
    {
        IsPlayerAlive = false;
    }
    void OnPlayerRestart()
    {
        target = manager.CurMushak.gameObject;
        IsPlayerAlive = true;
    }
}

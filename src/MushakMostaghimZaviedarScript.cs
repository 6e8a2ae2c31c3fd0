/*
 * Places a projectile at a random spawn point and aims it, with even odds, at a random target from
 * EnemyManager or at the player's CurMushak. Start also copies this enemy's damage and score to
 * its EnemyBarkhord parts. Update does not move the object; it only destroys it once deadTime
 * seconds of unpaused time have passed.
 */
using UnityEngine;

public class MushakMostaghimZaviedarScript : MonoBehaviour {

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

	// Use this for initialization
	void Start () {
        startTime = Time.time;

        for (int i = 0; i < barkhord.Length; i++)
        {
            barkhord[i].damage = manager.mydata.EnemyMgr.Damage[EnemyManager.MyIndex];
            barkhord[i].score = manager.mydata.EnemyMgr.Score[EnemyManager.MyIndex];
        }

        int index = Random.Range(0, EnemyManager.mushakTarget.Length);
        target = EnemyManager.mushakTarget[index];

        int indx = Random.Range(0, EnemyManager.MushakSpawnPlace.Length);
        spawnPlace = EnemyManager.MushakSpawnPlace[indx];
        transform.position = spawnPlace.transform.position;


        // Values 0 to 4 aim at the chosen target, and 5 to 9 aim at the player.
        int tesadofi = Random.Range(0, 10);

        if (tesadofi < 5)
        {
            transform.LookAt(target.transform);
        }
        else
        {
            transform.LookAt(manager.CurMushak.transform);
        }
	}

	// Update is called once per frame
	void Update () {
        if (!paused)
        {
            if ((Time.time - startTime) > deadTime)
            {
                Destroy(gameObject);
            }
        }
	}

    void OnPauseGame()
    {
        paused = true;
        // Saving the elapsed time here, then rebasing startTime on resume, keeps paused time out
        // of the lifetime count.
        diffrence = Time.time - startTime;
    }

    void OnResumeGame()
    {
        paused = false;
        startTime = Time.time - diffrence;
    }

}

/*
 * Flies a projectile straight along its starting facing until deadTime seconds of unpaused time
 * have passed. When haveTarget is set, Start copies damage and score to its EnemyBarkhord parts,
 * picks a random spawn point and a random target from EnemyManager, and aims at that target or at
 * the player's CurMushak with even odds. When haveTarget is cleared, position, facing and hit
 * values stay as set in the scene.
 */
using UnityEngine;

public class MushakMostaghimScript : MonoBehaviour {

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
    public bool haveTarget = true;

	// Use this for initialization
	void Start () {
        startTime = Time.time;

        if (haveTarget)
        {
            for (int i = 0; i < barkhord.Length; i++)
            {
                barkhord[i].damage = manager.mydata.EnemyMgr.Damage[EnemyManager.MyIndex];
                barkhord[i].score = manager.mydata.EnemyMgr.Score[EnemyManager.MyIndex];
            }

            int mleIndex = Random.Range(0, EnemyManager.MushakSpawnPlace.Length);
            spawnPlace = EnemyManager.MushakSpawnPlace[mleIndex];
            transform.position = spawnPlace.transform.position;

            int index = Random.Range(0, EnemyManager.mushakTarget.Length);
            target = EnemyManager.mushakTarget[index];

            // The integer Random.Range excludes its upper bound, so values 0 to 4 aim at the
            // chosen target and 5 to 9 at the player.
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
	}

	// Update is called once per frame
	void Update () {
        if (!Stop && !paused)
        {
            transform.Translate(Vector3.forward * Speed * Time.deltaTime);

            if ((Time.time - startTime) > deadTime)
            {
                Destroy(gameObject);
            }
        }
	}

    void OnPauseGame()
    {
        paused = true;
        // The saved elapsed time lets resume shift startTime, so paused time never counts toward
        // deadTime.
        diffrence = Time.time - startTime;
    }

    void OnResumeGame()
    {
        paused = false;
        startTime = Time.time - diffrence;
    }

}

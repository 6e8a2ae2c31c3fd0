/*
 * Reacts when a collider tagged Player or Bullet enters this object's trigger while the manager's
 * IsTurboStart is false. It plays a new explosion sound, updates counters, score or damage in the
 * GameManager's mydata, shows one of three effect objects, hides itself and destroys itself three
 * seconds later. Start looks up the GameManager and SoundManager by tag, sets the particle count
 * on its particle systems, and picks up prebuilt effect children by tag; an effect still missing
 * is instantiated from the EnemyManager reference prefabs when first needed. The other message
 * handlers tear the object down without scoring, and the pause pair suspends and restarts the last
 * explosion sound.
 */
using UnityEngine;

public class EnemyBarkhord : MonoBehaviour {

    public GameManager Manager;
    //---------------------------------------
    public GameObject ExploDamage;
    public GameObject ExploScore;
    public GameObject ExploShield;
    public GameObject MushakSmoke;
    public AudioSource MyExploSound;

    /// <summary>
    /// The missile scripts overwrite both values in their Start from the Damage and Score arrays
    /// reached through manager.mydata.EnemyMgr, indexed by the enemy's MyIndex.
    /// </summary>
    public int damage = 1;
	public int score = 1;

    public ParticleSystem[] MyParticles; 

    /// <summary>
    /// Start uses this value for both emission rate and particle cap, e.g. 60 gives 60 particles
    /// per second with at most 60 alive at once.
    /// </summary>
    public int CountOfParticles = 60;

    //----------------------------------------------------------
    public SoundManager SoundMgr;
    //----------------------------------------------------------
    public bool IsShowAfterHit = false;
    public bool IsStickFromParent = false;
    //----------------------------------------------------------
    private bool IsExploSoundPlayed = false;
    //-----------------------------------------------------------

    void Start ()
    {
        // Start requires objects tagged GameManager and SoundManager to exist in the scene.
        Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();

        // Replaces whatever MyParticles held in the inspector, and includes particle systems on
        // this object itself as well as on all its descendants.
        MyParticles = GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < MyParticles.Length; i++)
        {
            MyParticles[i].emissionRate = CountOfParticles;
            MyParticles[i].maxParticles = CountOfParticles;
        }


        // Only direct children are searched, and if several share a tag the last one wins; an
        // effect not found keeps its inspector value or stays null until a hit creates it.
        for(int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.tag == "ExploDamage")
            {
                ExploDamage = transform.GetChild(i).gameObject;
            }
            else if (transform.GetChild(i).gameObject.tag == "ExploShield")
            {
                ExploShield = transform.GetChild(i).gameObject;
            }
            else if (transform.GetChild(i).gameObject.tag == "ExploScore")
            {
                ExploScore = transform.GetChild(i).gameObject;
            }
        }


	}


    /// <summary>
    /// Does nothing while IsTurboStart is set, or for any tag other than Player or Bullet.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (Manager == null)
        {
            Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        }

        if (!Manager.IsTurboStart)
        {
            if(other.tag == "Player")
            {
                if(!IsShowAfterHit && collider != null)
                    collider.enabled = false;

                if (MushakSmoke != null)
                    MushakSmoke.SetActive(false);

                if (SoundMgr == null)
                    SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();

                // The sound goes under this object's parent at that parent's origin. It is not
                // placed at the hit point, and it is removed after the same three seconds as this
                // object.
                MyExploSound = (AudioSource)Instantiate(SoundMgr.PickExploSound());
                MyExploSound.gameObject.transform.parent = gameObject.transform.parent;
                MyExploSound.transform.localPosition = Vector3.zero;
                MyExploSound.Play();
                Destroy(MyExploSound.gameObject, 3f);


                Manager.mydata.EsabatCount++;
                
                // Without a shield the player's CurMushak loses health and the damage is recorded;
                // with a shield the player instead gains double score, e.g. score 3 adds 6.
                if (!Manager.mydata.IsShield)
                {
                    Manager.CurMushak.health -= damage;

                    Manager.mydata.Damage.Add(damage);

                    // Created once from the EnemyManager prefab at this object's origin, then
                    // reused if the trigger fires again while IsShowAfterHit keeps the collider
                    // on.
                    if (ExploDamage == null)
                    {
                        ExploDamage = (GameObject)Instantiate(Manager.EnemyMGR.ExploDamageRef);
                        ExploDamage.transform.parent = transform;
                        ExploDamage.transform.localPosition = Vector3.zero;
                        ExploDamage.transform.localRotation = Quaternion.identity;
                    }

                    ExploDamage.SetActive(true);

////////////////////////////////////////////لرزش/////////////////////////////////////
                    Handheld.Vibrate();
/////////////////////////////////////////////لرزش/////////////////////////////////////
                }
                else
                {
                    if (ExploShield == null)
                    {
                        ExploShield = (GameObject)Instantiate(Manager.EnemyMGR.ExploShieldRef);
                        ExploShield.transform.parent = transform;
                        ExploShield.transform.localPosition = Vector3.zero;
                        ExploShield.transform.localRotation = Quaternion.identity;
                    }

                    ExploShield.SetActive(true);

                    Manager.mydata.Score.Add(score*2);
                    Manager.ScoreChange();
                }

                Manager.TakeDamage();
                Manager.CamShake(); 



                // With IsShowAfterHit false the collider and renderer are switched off, so the
                // object vanishes but lives on for three seconds while its effect plays; with it
                // true, the object stays visible and hittable.
                if (!IsShowAfterHit)
                {
                    GetComponent<Renderer>().enabled = false;
                }

                // With IsStickFromParent false the object is unparented, so it stays where it was
                // hit instead of following its parent.
                if (!IsStickFromParent)
                {
                    transform.parent = null;
                }

                // The delay lets the effects parented to this object play before they are
                // destroyed along with it.
                Destroy(gameObject, 3f);
            }
            else if(other.tag == "Bullet")
            {
                // A bullet hit adds the plain score once and counts the kill, with no damage,
                // shake or vibration.
                if (!IsShowAfterHit && collider != null)
                    collider.enabled = false;

                if (MushakSmoke != null)
                    MushakSmoke.SetActive(false);

                if (SoundMgr == null)
                    SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();

                MyExploSound = (AudioSource)Instantiate(SoundMgr.PickExploSound());
                // Here the sound is parented to this object itself, so it follows it and is
                // destroyed with it after three seconds.
                MyExploSound.gameObject.transform.parent = gameObject.transform;
                MyExploSound.transform.localPosition = Vector3.zero;
                MyExploSound.Play();


                // This adds half of what a shielded player hit gives for the same score value.
                Manager.mydata.Score.Add(score);
                Manager.mydata.JakhaliCount++;
                Manager.CatchScore();

                if (!IsShowAfterHit)
                {
                    GetComponent<Renderer>().enabled = false;
                }

                if (ExploScore == null)
                {
                    ExploScore = (GameObject)Instantiate(Manager.EnemyMGR.ExploScoreRef);
                    ExploScore.transform.parent = transform;
                    ExploScore.transform.localPosition = Vector3.zero;
                    ExploScore.transform.localRotation = Quaternion.identity;
                }

                ExploScore.SetActive(true);

                if (!IsStickFromParent)
                {
                    transform.parent = null;
                }

                Destroy(gameObject, 3f);                
            }
        }
    }

    /// <summary>
    /// These four handlers run the same teardown with no sound, score or damage, and the collider
    /// is disabled unconditionally. ExploDamage is shown only if it exists, either from a tagged
    /// child or from an earlier player hit.
    /// </summary>
    void OnPlayerDead()
    {
        if (collider != null)
            collider.enabled = false;

        if (MushakSmoke != null)
            MushakSmoke.SetActive(false);

        if (!IsShowAfterHit)
        {
            GetComponent<Renderer>().enabled = false;
        }

        if (ExploDamage != null)
            ExploDamage.SetActive(true);

        if (!IsStickFromParent)
        {
            transform.parent = null;
        }

        Destroy(gameObject, 3f);
    }

    void OnQteStart()
    {
        if (collider != null)
            collider.enabled = false;

        if (MushakSmoke != null)
            MushakSmoke.SetActive(false);

        if (!IsShowAfterHit)
        {
            GetComponent<Renderer>().enabled = false;
        }

        if (ExploDamage != null)
            ExploDamage.SetActive(true);

        if (!IsStickFromParent)
        {
            transform.parent = null;
        }

        Destroy(gameObject, 3f);
    }

    void OnDalunEnter()
    {
        if (collider != null)
            collider.enabled = false;

        if (MushakSmoke != null)
            MushakSmoke.SetActive(false);

        if (!IsShowAfterHit)
        {
            GetComponent<Renderer>().enabled = false;
        }

        if (ExploDamage != null)
            ExploDamage.SetActive(true);

        if (!IsStickFromParent)
        {
            transform.parent = null;
        }

        Destroy(gameObject, 3f);
    }

    void OnVasatiEnter()
    {
        if (collider != null)
            collider.enabled = false;

        if (MushakSmoke != null)
            MushakSmoke.SetActive(false);

        if (!IsShowAfterHit)
        {
            GetComponent<Renderer>().enabled = false;
        }

        if (ExploDamage != null)
            ExploDamage.SetActive(true);

        if (!IsStickFromParent)
        {
            transform.parent = null;
        }

        Destroy(gameObject, 3f);
    }


    void OnPauseGame()
    {
        // A sound that has finished or been destroyed leaves the flag false, so resuming does
        // nothing.
        if (MyExploSound != null && MyExploSound.isPlaying)
        {
            // The flag makes OnResumeGame restart only a sound that this pause interrupted.
            IsExploSoundPlayed = true;
            MyExploSound.Pause();
        }
    }

    void OnResumeGame()
    {
        if(IsExploSoundPlayed)
        {
            IsExploSoundPlayed = false;
            MyExploSound.Play();
        }
    }
}

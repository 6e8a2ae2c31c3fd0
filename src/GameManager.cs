/*
 * Runs one level of play. It clones the chosen missile template into a playable copy, scrolls the
 * rig forward, spawns pickups on a timer, and tracks health, lives, score, turbo and shield. Start
 * plays an intro camera sequence, or SkipIntro shortcuts it, then starts enemy launching, first
 * running a help chain on a first visit to level "01". Points gathered in mydata.Score are folded
 * into the Dbmanager's stored score and the list is cleared at pause, death, building attacks,
 * back-to-life purchase and level end, so the list holds only unsaved points. Death either
 * respawns through StartNewMushak or ends in GameOver. Building attacks end in an explosion and
 * the end-level star tally. Events such as OnPlayerDead, OnPlayerRestart and OnQteStart are
 * broadcast with SendMessage to every active GameObject found.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    //Parents
    public GameObject CatchObjectParent;
    public GameObject EnemiesParent;
    public GameObject AbrParent;
    public Dbmanager MyDB;
    public dataManager mydata;
    public QTEManager QteMgr;
    public TurboManager MyTurboManager;
    public GameObject LifeGui;
    public GameObject DeadGui;
    public float camRightEnd;
    public float camLeftEnd;
    public float MoveSpeed;
    public float TurboSpeed = 80;
    public float fuel;
    public float CatchItemRate = 20;
    public GameObject Zelzal;
    public GameObject Zolfaghar;
    public GameObject Sejil;
    public GameObject BaseMushak;
    public MushakController CurMushak;
    public GameObject insmushak;
    public GameObject MainCam;
    /// <summary>
    /// Scratch rotation reused by the homing loops in GotoTarget and GotoTargetVasatia.
    /// </summary>
    Quaternion lookAtRotation;
    public float camSpeed;
    public EnemyManager EnemyMGR;
    public ControllManager CntrlMgr;
    public int score;
    public UISlider HealthUI;
    public UILabel ScoreUI;
    public bool CanStreetBuild;
    public Animator CameraAnim;
    public AnimationClip CameraAnimationClip;
    public AnimationClip CameraAnimationClipStartQte;
    public AnimationClip CameraAnimationClipBackToDefPos;
    public CamShakeGalnerex MyShake;
    public GameObject[] StarParticles;
    public GameObject[] DoreParticles;
    public GameObject[] Starts;
    /// <summary>
    /// Speed saved by OnPauseGame and put back by OnResumeGame.
    /// </summary>
    private float preMoveSpeed;
    /// <summary>
    /// Speed before turbo began; the turbo ramp-down decelerates until MoveSpeed is no longer above
    /// it.
    /// </summary>
    float preTurboMoveSpeed;
    /// <summary>
    /// Overwritten in Start as 300 times the numeric level name, so level "03" gives 900.
    /// </summary>
    public int backToLifePrice = 300;
    /// <summary>
    /// Multiplier on backToLifePrice, raised after each purchase. With a price of 300, the first
    /// revive costs 300 and the second costs 600.
    /// </summary>
    public int BackToLifeusageCount = 1;
    /// <summary>
    /// Time the current turbo began; OnResumeGame shifts it forward so paused time does not count
    /// toward turbo duration.
    /// </summary>
    private float startTime;
    public bool paused = false;
    /// <summary>
    /// Elapsed turbo time captured at pause, used to rebuild startTime on resume.
    /// </summary>
    private float diffrence;

    public GameObject MainGui;
    public GameObject TurboGUI;

    public bool IsDead;
    bool IsRespawned;
    public bool BackToGame;
    /// <summary>
    /// One entry per QTE outcome, appended in GotoTarget: true for a win, false for a loss.
    /// </summary>
    public List<bool> QtesWin;
    public bool IsAttackToBuilding;

    public float PlayingStartTime;
    public float PlayingStartTimeDiffrence;
    public float PlaySecound;
    /// <summary>
    /// While true, Update stops advancing PlaySecound. It is set by pause and by the end of
    /// GotoTarget.
    /// </summary>
    bool Timerpause;
    public GameObject EndLevelGui;
    public UILabel TestLable;

    public GameObject[] Abrs;
    public GameObject[] CatchedObjs;
    /// <summary>
    /// Time of the last pickup spawn. Start sets it 10 s in the future, so the first pickup appears
    /// CatchItemRate + 10 seconds after start.
    /// </summary>
    public float CatchedItemStartTime;
    private float CatchedItemDiffrence;

    /// <summary>
    /// Shield timing follows the same pause-shift scheme as the other timers: elapsed time is saved
    /// at pause and the start is rebuilt on resume.
    /// </summary>
    private float StartTimeOfShield;
    private float diffrenceTimeOfShield;
    public float ShieldTime;

    /// <summary>
    /// IsGoingToDalun covers the camera transition into the Dalun sequence; IsInDAlun is set once
    /// the player controls the clone inside it.
    /// </summary>
    public bool IsInDAlun;
    public bool IsGoingToDalun;
    public bool IsTurboStart = false;

    public UILabel lblMaxLife;
    public UILabel lblLifeCount;
    public UILabel lblMaxTarget;
    public UILabel lbltargetCount;
    public UILabel lblBackTolifePrice;
    public GameObject BackToLifeWin;

    int preScore;

    public PauseManager Mypause;
    public bool IsTakeDamage;
    public bool IsLooseLife;
    public bool IsTakeAllPlanes;

    public GameObject PrefectGUI;
    public float eachStarScore = 100;
    public float PrefectScore = 1000;
    public GameObject SkipBtn;
    public GameObject Radar;


    public TweenPosition lblLastScoreTweenPosition;
    public UILabel lblLastScore;


    public GameObject NextLevelBtn;
    public GameObject ResetLevelBtn;
    public GameObject BackToMenuLevelBtn;
    public string NextLevelName;

    /// <summary>
    /// Set on any death during the level; it cancels the perfect bonus in StartStars even after a
    /// successful revive.
    /// </summary>
    bool IsEverDead;
    public GameObject HalgheCounter;
    public UILabel TotalHalghe;
    public UILabel MyHalghe;

    public GameObject PauseNormal;
    public GameObject PauseDead;
    public GameObject CharkhdandeGhermez;
    public GameObject CharkhdandeAbi;

    public SoundManager SoundMgr;

    public GameObject DeadPlane;

    public GameObject ExitWin;
    public GameObject ResetWin;

    public GameObject LoadPage;
    public UILabel LevelName;
    public UILabel LevelNo;

    public GameObject PauseGameBtn;

    public GameObject MainHelp;
    public GameObject PauseMenuHelp;
    public GameObject PauseOptionsHelp;
    public GameObject CatchObjectHelp;

    public PauseManager pauseMgr;
    /// <summary>
    /// While true, Update does nothing, so the rig stays still during the help panels.
    /// </summary>
    bool IsHelp;
	// Use this for initialization
	void Start ()
	{
        // The pause button is looked up by name and its collider disabled so the intro cannot be
        // paused; the intro coroutines turn it back on at their end.
        PauseGameBtn = GameObject.Find("BtnPause");
        PauseGameBtn.collider.enabled = false;
        // Frees unused assets and forces a collection before play begins; Destroyedground repeats
        // the same cleanup later.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (SoundMgr == null)
	    {
	        SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
	    }

        HalgheCounter.GetComponent<TweenPosition>().PlayReverse();

        SkipBtn.SetActive(true); 
        PlayingStartTime = Time.time;

        // The stored count of games played goes up by one on every level start, including reloads
        // from ResetGame.
        int ingameCount = MyDB.PlayerPlayingGameCount();
        ingameCount++;
        MyDB.UpdatePlayingGameCount(ingameCount.ToString());


        preScore = MyDB.PlayerScoreCount();
        MainGui.GetComponent<TweenPosition>().PlayReverse();
        MainGui.GetComponent<TweenAlpha>().PlayReverse();
        TurboGUI.GetComponent<TweenPosition>().PlayReverse();
        mydata = GetComponent<dataManager>();
        MyDB = GetComponent<Dbmanager>();
        // Convert.ToInt32 parses the level name, so "01" gives a price of 300. A non-numeric level
        // name throws a FormatException here.
        backToLifePrice = 300 * System.Convert.ToInt32(mydata.LevelName);
        lblBackTolifePrice.text = (backToLifePrice*BackToLifeusageCount).ToString();
        lblMaxLife.text = lblLifeCount.text = mydata.MaxLife.ToString();
        lblMaxTarget.text = mydata.MaxTargets.ToString();
        lbltargetCount.text = "0";
        // A sleepTimeout of -1 keeps the screen awake for the whole run.
        Screen.sleepTimeout = -1;
        Screen.SetResolution(720, 1280, true);
        // Controls are paused and the rig only creeps at speed 1 until the intro finishes and sets
        // mydata.gameSpeed.
        CntrlMgr.OnPauseGame();
        MoveSpeed = 1;
        CameraAnim.enabled = false;
        EnemyMGR.EndLunch();
        // The template is picked by name. If no branch matches, BaseMushak keeps whatever was
        // assigned in the inspector.
        if (mydata.MushakName == "Zelzal")
        {
            BaseMushak = Zelzal;
        }
        else if (mydata.MushakName == "Zolfaghar")
        {
            BaseMushak = Zolfaghar;
        }
        else if (mydata.MushakName == "Sejil")
        {
            BaseMushak = Sejil;
        }

        // The playable clone gets the template's parent and local transform and stays inactive
        // until the intro reveals it. BaseMushak remains in the scene as a position and camera
        // reference.
        insmushak = (GameObject)Instantiate(BaseMushak);
        CurMushak = insmushak.GetComponent<MushakController>();
        insmushak.transform.parent = BaseMushak.transform.parent;
        insmushak.transform.localPosition = BaseMushak.transform.localPosition;
        insmushak.transform.localRotation = BaseMushak.transform.localRotation;
        insmushak.transform.localScale = BaseMushak.transform.localScale;
        insmushak.SetActive(false);
        CanStreetBuild = true;
        // Started by string name so that SkipIntro can stop it by the same name.
        StartCoroutine("startGameWithAnim");
        CatchedItemStartTime = Time.time + 10f;
        // Shows the stored score plus any pending points before play starts.
        CatchScore();
	    // Resets the per-level destroyed-target counter to zero.
	    MyDB.UpdateInGameTargetCount(0);

    }

    public void ResetGame()
    {
        // The loading page appears with blank labels, and the scene reload follows 3 seconds
        // later.
        LoadPage.SetActive(true);
        LevelName.text = string.Empty;
        LevelNo.text = string.Empty;
        StartCoroutine(ResetGames());
    }

    IEnumerator ResetGames()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel(Application.loadedLevelName);
    }
    public void BackToMenu()
    {
        LoadPage.SetActive(true);
        LevelName.text = string.Empty;
        LevelNo.text = string.Empty;
        StartCoroutine(BackTMenu());
    }
    IEnumerator BackTMenu()
    {
        yield return new WaitForSeconds(3);
        // Build index 1 is loaded as the menu scene.
        Application.LoadLevel(1);
    }
    IEnumerator startGameWithAnim()
    {
        if (SoundMgr == null)
        {
            SoundMgr = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        }
        // The clone's collider stays off through the intro so nothing can damage it before control
        // starts.
        CurMushak.gameObject.collider.enabled = false;
        // The extra 3-second wait happens only when a start image exists; that image is then
        // hidden.
        if (MyDB.StartImage != null)
        {
            yield return new WaitForSeconds(3);
        }

	    if (MyDB.StartImage != null)
	    {
            MyDB.StartImage.SetActive(false);
	    }
        CameraAnim.enabled = true;
        CameraAnim.Play("cameraAnim01", 0, 0);
        insmushak.SetActive(true);
        // Waits exactly the intro clip's length before handing speed and control to the player.
        yield return new WaitForSeconds(CameraAnimationClip.length);
        MoveSpeed = mydata.gameSpeed;
        CurMushak.gameObject.collider.enabled = true;
        CameraAnim.enabled = false;
        CntrlMgr.OnResumeGame();

        MainGui.GetComponent<TweenPosition>().PlayForward();
        MainGui.GetComponent<TweenAlpha>().PlayForward();
        SkipBtn.SetActive(false);

        // Every Abrs object is hidden once play begins.
        for (int i = 0; i < Abrs.Length; i++)
        {
            Abrs[i].SetActive(false);
        }


        yield return new WaitForSeconds(1f);
        TurboGUI.GetComponent<TweenPosition>().PlayForward();
        MyShake.GotoPose();
        yield return new WaitForSeconds(2f);
        // The radar is shown only if the player did not pause during the preceding waits.
        if (!paused)
        {
            Radar.SetActive(true);
        }
        insmushak.transform.rotation = Quaternion.identity;
        BaseMushak.transform.rotation = Quaternion.identity;
        DeadPlane.SetActive(true);
        yield return new WaitForSeconds(2f);
        PauseGameBtn.collider.enabled = true;

        // The help chain runs only on level "01", and only until ShowMainHelp writes the
        // PlayerPrefs key. Later runs go straight to enemy launching.
        if (!PlayerPrefs.HasKey("ShowHelpInGame") && mydata.LevelName == "01")
        {
            IsHelp = true;
            ShowMainHelp();
        }
        else
        {
            IsHelp = false;
            EnemyMGR.enabled = true;
            EnemyMGR.StartLunch();
        }
    }

    public void ShowMainHelp()
    {
        // Writing the key makes the help a one-time event; MoveSpeed 0 halts the rig while the
        // panel is open.
        PlayerPrefs.SetInt("ShowHelpInGame", 1);
        MoveSpeed = 0f;
        MainHelp.SetActive(true);
    }

    /// <summary>
    /// Help steps run in order: ShowMainHelp, ShowPauseMenuHelp, ShowPauseOptionsHelp,
    /// ShowCatchObjectHelp, EndHelp. Each step hides the previous panel and shows the next one
    /// after a delay.
    /// </summary>
    public void ShowPauseMenuHelp()
    {
        MainHelp.SetActive(false);
        pauseMgr.PausePressed();
        pauseMgr.DeActiveColider();
        // The pause-menu help panel appears 1 s after the real pause menu is opened beneath it.
        Invoke("ShowPauseMenuHelpPr2",1f);
    }
    void ShowPauseMenuHelpPr2()
    {
        PauseMenuHelp.SetActive(true);
    }
    public void ShowPauseOptionsHelp()
    {
        PauseMenuHelp.SetActive(false);
        pauseMgr.OpenSetting();
        Invoke("ShowPauseOptionsHelpPr2", 1f);
    }
    void ShowPauseOptionsHelpPr2()
    {
        PauseOptionsHelp.SetActive(true);
    }
    public void ShowCatchObjectHelp()
    {
        PauseOptionsHelp.SetActive(false);
        pauseMgr.ActiveColider();
        pauseMgr.resume();
        // Play resumes here, and the catch-object panel appears 3 s later.
        Invoke("ShowCatchObjectHelpPr2", 3f);
    }
    void ShowCatchObjectHelpPr2()
    {
        CatchObjectHelp.SetActive(true);
    }
    /// <summary>
    /// Closing the last panel starts enemies, restores game speed and clears IsHelp, so Update
    /// resumes.
    /// </summary>
    public void EndHelp()
    {
        CatchObjectHelp.SetActive(false);
        EnemyMGR.enabled = true;
        EnemyMGR.StartLunch();
        MoveSpeed = mydata.gameSpeed;
        IsHelp = false;
    }

    public void SkipIntro()
    {
        SkipBtn.SetActive(false);
        // This works only because startGameWithAnim was started by name; SkipInt then runs the
        // same end-of-intro steps without the long camera clip.
        StopCoroutine("startGameWithAnim");
        StartCoroutine(SkipInt());
    }
    IEnumerator SkipInt()
    {
        if (MyDB.StartImage != null)
        {
            MyDB.StartImage.SetActive(false);
        }
        CameraAnim.enabled = true;
        insmushak.SetActive(true);
        CurMushak.gameObject.collider.enabled = true;
        // Jumps the camera with the QteBackToDefPos clip instead of the intro clip and turns off
        // FastBloom. Speed is restored immediately rather than after the animation.
        CameraAnim.Play("QteBackToDefPos", 0, 0);
        MainCam.GetComponent<FastBloom>().enabled = false;
        MoveSpeed = mydata.gameSpeed;
        // Waits 0.1 s less than the clip before disabling the Animator.
        yield return new WaitForSeconds(CameraAnimationClipBackToDefPos.length - 0.1f);
        CameraAnim.enabled = false;
        CntrlMgr.OnResumeGame();

        MainGui.GetComponent<TweenPosition>().PlayForward();
        MainGui.GetComponent<TweenAlpha>().PlayForward();

        yield return new WaitForSeconds(1f);
        TurboGUI.GetComponent<TweenPosition>().PlayForward();
        MyShake.GotoPose();
        yield return new WaitForSeconds(2f);
        insmushak.transform.rotation = Quaternion.identity;
        BaseMushak.transform.rotation = Quaternion.identity;
        if (!paused)
        {
            Radar.SetActive(true);
        }
        DeadPlane.SetActive(true);
        yield return new WaitForSeconds(2f);
        PauseGameBtn.collider.enabled = true;
        if (!PlayerPrefs.HasKey("ShowHelpInGame") && mydata.LevelName == "01")
        {
            IsHelp = true;
            ShowMainHelp();
        }
        else
        {
            IsHelp = false;
            EnemyMGR.enabled = true;
            EnemyMGR.StartLunch();
        }

    }
    
	// Update is called once per frame
	void Update () 
    {
        // All per-frame work stops while dead, without a clone, paused, or showing help. Only the
        // Escape check below still runs.
        if (!IsDead && CurMushak != null && !paused && !IsHelp)
	    {
	        // Inside the Dalun sequence, the rig does not move and the main camera is pinned to
	        // the clone's active camera.
	        if (IsInDAlun)
	        {
                MainCam.transform.position = CurMushak.MyCams[CurMushak.CamIndex].transform.position;
                MainCam.transform.rotation = CurMushak.MyCams[CurMushak.CamIndex].transform.rotation;
	        }
	        else if (!IsInDAlun && !IsGoingToDalun)
	        {
                // Otherwise the whole rig moves forward at MoveSpeed units per second; at speed 20
                // and 60 fps that is about 0.33 units per frame.
                transform.Translate(Vector3.forward * MoveSpeed * Time.deltaTime);

                // A pickup spawns once more than CatchItemRate seconds have passed since the last
                // one. The prefab is chosen at random from CatchedObjs, which must not be empty.
                if (Time.time - CatchedItemStartTime > CatchItemRate)
                {
                    CatchedItemStartTime = Time.time;
                    int RandNum = Random.Range(0, CatchedObjs.Length);
                    GameObject CatchedItemClone = (GameObject)Instantiate(CatchedObjs[RandNum]);
                    CatchedItemClone.transform.parent = CatchObjectParent.transform;
                    CatchedItemClone.SetActive(true);
                }
            }
	        
	        if (!Timerpause)
	        {
	            // Once more than a second has passed since PlayingStartTime, PlaySecound grows by
	            // one on every unpaused frame.
	            if (Time.time - PlayingStartTime > 1)
	            {
	                PlaySecound ++;
	            }
	        }
	    }
        // Escape works only while the pause button's collider is enabled. The first press pauses;
        // a press while paused opens the exit window.
        if (Input.GetKeyDown(KeyCode.Escape) && PauseGameBtn.collider.enabled)
        {
            if (!paused)
            {
                Mypause.PausePressed();
            }
            else
            {
                ExitWin.SetActive(true);
            }
        }
	}

    public void Destroyedground()
    {
        // Runs the asset unload and garbage collection 2 s later, off the current frame.
        StartCoroutine(Optimize());

    }

    IEnumerator Optimize()
    {
        yield return new WaitForSeconds(2f);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }


    public void CloseExitWin()
    {
        ExitWin.SetActive(false);
    }
    public void OpenExitWin()
    {
        ExitWin.SetActive(true);
    }

    public void CloseResetWin()
    {
        ResetWin.SetActive(false);
    }
    public void OpenResetWin()
    {
        ResetWin.SetActive(true);
    }


    public void CamShake()
    {
        MyShake.DoShake();
    }

    public void TakeDamage()
    {

        // Health is rebuilt from the whole Damage list on every call. With maxHealth 100 and
        // damages [30, 25], the slider shows 0.45.
        float damage_total = 0;

        for (int i = 0; i < mydata.Damage.Count; i++)
        {
            damage_total += mydata.Damage[i];

        }

        float Health = CurMushak.maxHealth - damage_total;

        Health = Health/CurMushak.maxHealth;
        HealthUI.value = Health;

        // Heartbeat sounds follow two thresholds: below 0.4 the slow beat plays, below 0.2 the
        // fast beat replaces it, and at 0.4 or above both stop.
        if (HealthUI.value < 0.4)
        {
			if(!SoundMgr.HeartBeatSlow.isPlaying)
			{
            	SoundMgr.HeartBeatSlow.Play();
			}
        }
		else
		{
			if(SoundMgr.HeartBeatSlow.isPlaying)
			{
				SoundMgr.HeartBeatSlow.Stop();
				SoundMgr.HeartBeatSFast.Stop();
			}
		}
        if (HealthUI.value < 0.2)
        {
			if(!SoundMgr.HeartBeatSFast.isPlaying)
			{
            	SoundMgr.HeartBeatSlow.Stop();
            	SoundMgr.HeartBeatSFast.Play();
			}
			
        }
		else
		{
			if(SoundMgr.HeartBeatSFast.isPlaying)
			{
				SoundMgr.HeartBeatSFast.Stop();
			}
		}


        // Death triggers when the summed damage reaches maxHealth; an empty Damage list always
        // gives full health.
        if (Health <= 0)
        {
            IsDead = true;
            Dead();
        }
    }

    public void CatchScore()
    {
        // The doubling here applies to the stored score as well as the pending points, unlike
        // ScoreChange. With 100 stored and 10 pending, this shows 220 while ScoreChange shows 120.
        preScore = MyDB.PlayerScoreCount();
        float score_total = preScore;

        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];

        }
        if (mydata.IsDouble)
        {
            score_total *= 2;
        }
        ScoreUI.text = score_total.ToString();
        
    }

    public void Dead()
    {
        IsDead = true;
        Handheld.Vibrate();
        IsEverDead = true;

        // During a Dalun run the camera snaps to the template's camera at the clone's camera
        // index, because the clone is hidden below.
        if (IsInDAlun || IsGoingToDalun)
        {
            MainCam.transform.position = BaseMushak.GetComponent<MushakController>().MyCams[CurMushak.CamIndex].transform.position;
            MainCam.transform.rotation = BaseMushak.GetComponent<MushakController>().MyCams[CurMushak.CamIndex].transform.rotation;
           
        }

        Radar.SetActive(false);
        IsLooseLife = true;

        LifeGui.SetActive(false);
        DeadGui.SetActive(true);

        // Pending points, doubled when IsDouble, are added to the stored score and the list is
        // cleared. With 500 stored and pending [5, 5], doubling saves 520.
        preScore = MyDB.PlayerScoreCount();
        float score_total = 0;
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];

        }
        if (mydata.IsDouble)
        {
            score_total *= 2;
        }
        score_total += preScore;
        MyDB.UpdateScoreCount(score_total.ToString());
        mydata.Score.Clear();
        MoveSpeed = 0.0f;
        insmushak.SetActive(false);

        int DieCount = MyDB.PlayerDieCount();
        DieCount++;
        MyDB.UpdateDieCount(DieCount.ToString());
        // The turbo panel stays visible during a building attack and slides away in every other
        // case.
        if (!IsAttackToBuilding)
        {
            TurboGUI.GetComponent<TweenPosition>().PlayReverse();
        }
        // Broadcasts OnPlayerDead to every active GameObject; receivers are optional.
        GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in objects)
        {
            go.SendMessage("OnPlayerDead", SendMessageOptions.DontRequireReceiver);
        }
        
        // The stored in-game life count drops by one. At zero or below the run goes to GameOver;
        // otherwise a new clone is built.
        int LifeCount = MyDB.SelectInGameLifeCount();
        LifeCount--;
        MyDB.UpdateInGameLifeCount(LifeCount);
        lblLifeCount.text = LifeCount.ToString();
        if(LifeCount <= 0)
        {
            //game over
            GameOver();
        }
        else
        {
            StartCoroutine(StartNewMushak());
        }
        
        HealthUI.GetComponent<UISlider>().ForceUpdate();
    }
    /// <summary>
    /// Respawn sequence: destroy the old clone, wait, build a fresh one from the template with its
    /// collider off, then re-enable control after another second, or once a pause meanwhile ends.
    /// </summary>
    IEnumerator StartNewMushak()
    {
        CntrlMgr.OnPauseGame();
        Radar.SetActive(true);
        // Resetting mushak data and stopping launches clears the field before the old clone is
        // destroyed.
        mydata.ResetMushakData();
        MoveSpeed = 0;
        EnemyMGR.EndLunch();
        Destroy(insmushak);
        yield return new WaitForSeconds(1f);
        HealthUI.value = 1f;
        insmushak = (GameObject)Instantiate(BaseMushak);
        CurMushak = insmushak.GetComponent<MushakController>();
        insmushak.transform.parent = BaseMushak.transform.parent;
        insmushak.transform.localPosition = BaseMushak.transform.localPosition;
        insmushak.transform.localRotation = BaseMushak.transform.localRotation;
        insmushak.transform.localScale = BaseMushak.transform.localScale;
        insmushak.SetActive(true);
        // The new clone starts without a collider, so it cannot be hit until the restart
        // completes.
        CurMushak.gameObject.collider.enabled = false;
        // Clearing Damage and rerunning TakeDamage returns the slider to full and stops any
        // heartbeat sound.
        mydata.Damage.Clear();
        TakeDamage();
        ScoreChange();
        LifeGui.SetActive(true);
        DeadGui.SetActive(false);
        yield return new WaitForSeconds(1f);
        // A pause holds the restart until the game resumes.
        while (paused)
        {
            yield return null;
        }
        // The loop above exits only when paused is false, and no yield separates it from this
        // check, so this block always runs.
        if (!paused)
        {
            GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
            foreach (GameObject go in objects)
            {
                go.SendMessage("OnPlayerRestart", SendMessageOptions.DontRequireReceiver);
            }
            yield return new WaitForSeconds(1f);
            while (paused)
            {
                yield return null;
            }
            // Turbo UI and enemy launches come back only in normal flight, not during any building
            // or Dalun phase.
            if (!IsAttackToBuilding && !IsGoingToDalun && !IsInDAlun)
            {
                TurboGUI.GetComponent<TweenPosition>().PlayForward();
                EnemyMGR.StartLunch();
            }
            // Inside building phases the respawned clone moves at a fixed speed of 5.
            if (IsAttackToBuilding || IsInDAlun || IsGoingToDalun)
            {
                MoveSpeed = 5;
            }
            else
            {
                MoveSpeed = mydata.gameSpeed;
            }
            mydata.Damage.Clear();
            TakeDamage();
            ScoreChange();
            CurMushak.gameObject.collider.enabled = true;
            IsDead = false;
            CurMushak.gameObject.collider.enabled = true;
            Radar.SetActive(true);
            CntrlMgr.OnResumeGame();

        }
    }
    public void GameOver()
    {
        Radar.SetActive(false);
        CntrlMgr.OnPauseGame();
        EnemyMGR.EndLunch();
        // The affordability check adds stored and pending points without doubling and requires
        // strictly more than the price. At a price of 300 and a usage count of 2, the total must
        // exceed 600.
        float score_total = MyDB.PlayerScoreCount();
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];

        }
        if (score_total > (backToLifePrice * BackToLifeusageCount))
        {
            // Score agar kafeie bode az mizane life az ijad mishe
            BackToLifeWin.GetComponent<BackToLifeLoadingScript>().price.text = (backToLifePrice * BackToLifeusageCount).ToString();
            BackToLifeWin.SetActive(true);
            // Started by name so that BuyMushak and the else branch can stop it by the same name.
            StartCoroutine("ShowBackToLife");
        }
        else
        {
            //Agar Khali bashe natoonas Mushak KHarid
            StopCoroutine("ShowBackToLife");
            BackToLifeWin.SetActive(false);
	        SoundMgr.EnterToBuildingZone.Stop();
	        SoundMgr.EnterToDestroyBuildingZone.Stop();
	        SoundMgr.BackToLifeSound.Stop();

            PauseDead.SetActive(true);
            PauseNormal.SetActive(false);
            CharkhdandeAbi.SetActive(false);
            CharkhdandeGhermez.SetActive(true);
            Mypause.Closeetting();
            Mypause.ShowDeadMenu();
            // The JakhaliCount and EsabatCount tallies are added to their stored totals and
            // zeroed, the same folding done at pause, at the end of the offer and at level end.
            int DodgeCount = MyDB.PlayerJakhaliCount();
            DodgeCount += mydata.JakhaliCount;
            MyDB.UpdateJakhaliCount(DodgeCount.ToString());
            mydata.JakhaliCount = 0;

            int Esabat = MyDB.PlayerEsabatCount();
            Esabat += mydata.EsabatCount;
            MyDB.UpdateEsabatCount(Esabat.ToString());
            mydata.EsabatCount = 0;

            Handheld.Vibrate();
		}
    }

    IEnumerator ShowBackToLife()
    {
        SoundMgr.BackToLifeSound.Play();
        // Checks IsEnd every fixed step. When the offer runs out unanswered, the same dead menu as
        // GameOver's else branch is shown, plus a mission-failed sound.
        while (!BackToLifeWin.GetComponent<BackToLifeLoadingScript>().IsEnd)
        {
            yield return new WaitForFixedUpdate();
        }
        BackToLifeWin.SetActive(false);
        SoundMgr.EnterToBuildingZone.Stop();
        SoundMgr.EnterToDestroyBuildingZone.Stop();
        SoundMgr.BackToLifeSound.Stop();

        PauseDead.SetActive(true);
        PauseNormal.SetActive(false);
        CharkhdandeAbi.SetActive(false);
        CharkhdandeGhermez.SetActive(true);
        Mypause.Closeetting();
        Mypause.ShowDeadMenu();
        int DodgeCount = MyDB.PlayerJakhaliCount();
        DodgeCount += mydata.JakhaliCount;
        MyDB.UpdateJakhaliCount(DodgeCount.ToString());
        mydata.JakhaliCount = 0;

        int Esabat = MyDB.PlayerEsabatCount();
        Esabat += mydata.EsabatCount;
        MyDB.UpdateEsabatCount(Esabat.ToString());
        mydata.EsabatCount = 0;

        Handheld.Vibrate();
		SoundMgr.PickMissionFaildSound().Play();
    }

    public void BuyMushak()
    {
        SoundMgr.BackToLifeSound.Stop();
        BackToLifeWin.SetActive(false);
        StopCoroutine("ShowBackToLife");
        preScore = MyDB.PlayerScoreCount();
        // The new stored score is pending plus stored, undoubled, minus the current price. Storing
        // 1000 with price 300 and count 1 saves 700, and the next revive then costs 600.
        float score_total = 0;
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];
        }
        score_total += preScore;

        score_total -= (backToLifePrice*BackToLifeusageCount);
        MyDB.UpdateScoreCount(score_total.ToString());
        mydata.Score.Clear();
        ScoreChange();
        // The respawn coroutine starts before the usage count rises, so the price shown in later
        // GameOver checks is already the higher one.
        StartCoroutine(StartNewMushak());
        BackToLifeusageCount++;
        Radar.SetActive(true);
    }

    // hamle be sakhteman
    public void GoToExplode(Transform target, buildingScript MyBuild)
    {
        // Pending points are folded into the stored score before the attack sequence starts.
        preScore = MyDB.PlayerScoreCount();
        float score_total = 0;
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];
        }
        if (mydata.IsDouble)
        {
            score_total *= 2;
        }
        score_total += preScore;

        MyDB.UpdateScoreCount(score_total.ToString());
        mydata.Score.Clear();

        StartCoroutine(GotoTarget(target, MyBuild));
    }

    IEnumerator GotoTarget(Transform target,buildingScript MyBuild)
    {
        // Setting IsAttackToBuilding also ends any running turbo loop on its next fixed step.
        IsAttackToBuilding = true;
        GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));

        MainCam.GetComponent<CameraMotionBlur>().enabled = true;
        MainCam.GetComponent<CameraMotionBlur>().velocityScale = 4f;

        foreach (GameObject go in objects)
        {
            // OnQteStart goes to every active GameObject before controls pause and the QTE camera
            // clip plays.
            go.SendMessage("OnQteStart", SendMessageOptions.DontRequireReceiver);
        }
        CntrlMgr.OnPauseGame();
        CameraAnim.enabled = true;
        insmushak.transform.position = BaseMushak.transform.position;
        CameraAnim.Play("StartQte", 0, 0);
        float MyTime = Time.time;
        while (Vector3.Distance(insmushak.transform.position, BaseMushak.transform.position) > 2f) 
        {
            insmushak.transform.position = Vector3.Lerp(insmushak.transform.position, BaseMushak.transform.position, 0.01f);
            yield return new WaitForFixedUpdate();
        }
        // While the QTE runs, the clone turns and drifts 0.1% of the way toward the target each
        // fixed step, until QteMgr reports Ispassed.
        QteMgr.QuickStatic.StartQte();
        bool Passed = false;
        while (!Passed)
        {
            while (!QteMgr.Ispassed) 
            {
                yield return new WaitForFixedUpdate();
                lookAtRotation = Quaternion.LookRotation(target.position - insmushak.transform.position);
                insmushak.transform.rotation = Quaternion.Slerp(insmushak.transform.rotation, lookAtRotation, 0.001f);
                insmushak.transform.position = Vector3.Lerp(insmushak.transform.position, target.position, 0.001f);
            }
            // The outcome is recorded as a win or loss. Both branches set Passed, so the attack
            // goes ahead once per QTE whatever the result.
            if (!QteMgr.IsWin)
            {
                Passed = true;
                QtesWin.Add(false);
            }
            else 
            {
                QtesWin.Add(true);
                Passed = true;
            }
            yield return new WaitForFixedUpdate();
        }

        // edame dadan be harekat
        CameraAnim.SetTrigger("QteEnd");
        // The clone then closes 10% of the remaining distance per step until it is within 5 units.
        // From 100 units that takes 29 steps (100 → 90 → 81 …).
        while (Vector3.Distance(insmushak.transform.position, target.position) > 5f) 
        {
            yield return new WaitForSeconds(0.01f);
            lookAtRotation = Quaternion.LookRotation(target.position - insmushak.transform.position);
            insmushak.transform.rotation = Quaternion.Slerp(insmushak.transform.rotation, lookAtRotation, 0.1f);
            insmushak.transform.position = Vector3.Lerp(insmushak.transform.position, target.position, 0.1f);
        }
            // After the explosion the clone is hidden, OnPlayerDead is broadcast, the clone is
            // destroyed, and the play timer is frozen.
            MyBuild.Explode();
            insmushak.SetActive(false);
            objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
            foreach (GameObject go in objects)
            {
                go.SendMessage("OnPlayerDead", SendMessageOptions.DontRequireReceiver);
            }
            Destroy(insmushak);
            MainCam.GetComponent<CameraMotionBlur>().enabled = false;
            CameraAnim.enabled = false;
            Timerpause = true;
            CntrlMgr.OnPauseGame();
        
            MainGui.GetComponent<TweenPosition>().PlayReverse();
            MainGui.GetComponent<TweenAlpha>().PlayReverse();
            yield return new WaitForSeconds(3f);
            EndLevelGui.SetActive(true);
            EndLevelGui.GetComponent<TweenPosition>().PlayForward();
            EndLevelGui.GetComponent<TweenScale>().PlayForward();
            // The camera circles the target, sliding left at 10 units per second while looking at
            // it, until BackToGame is set.
            while (!BackToGame)
            {
                MainCam.transform.LookAt(target);
                MainCam.transform.Translate(Vector3.left * 10 * Time.deltaTime);
                yield return new WaitForSeconds(0.01f);
            }
    }
    // hamleh dar daron 
    public void StartDalunMarg(Transform FirstDalun, Transform target, buildingScript MyBuild, Transform StartPoint)
    {
        IsAttackToBuilding = true;
	    SoundMgr.EnterToBuildingZone.Stop();
	    SoundMgr.EnterToDestroyBuildingZone.Play();
        Radar.SetActive(false);
        // OnDalunEnter is broadcast before the score fold and before the Dalun coroutine starts.
        GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in objects)
        {
            go.SendMessage("OnDalunEnter", SendMessageOptions.DontRequireReceiver);
        }

        preScore = MyDB.PlayerScoreCount();
        float score_total = 0;
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];
        }
        if (mydata.IsDouble)
        {
            score_total *= 2;
        }
        score_total += preScore;

        MyDB.UpdateScoreCount(score_total.ToString());
        mydata.Score.Clear();
        
        StartCoroutine(DalunMarg(FirstDalun, target, MyBuild, StartPoint));
    }
    IEnumerator DalunMarg(Transform FirstDalun, Transform target, buildingScript MyBuild, Transform StartPoint)
    {
        // The collider stays off during the camera transition so the clone cannot be hit before
        // control is handed over.
        insmushak.collider.enabled = false;
        CntrlMgr.OnPauseGame();
        TurboGUI.GetComponent<TweenPosition>().PlayReverse();
        Vector3 CamDefPos = MainCam.transform.position;
        Quaternion CamDefRot = MainCam.transform.rotation;
        IsGoingToDalun = true;
        bool IsWin = false;
        insmushak.transform.rotation = Quaternion.identity;
        CntrlMgr.StartDalunCotroller();
        // The template is moved to StartPoint and aimed at the target. Its cameras serve as the
        // fallback view if the clone dies inside.
        BaseMushak.transform.position = StartPoint.transform.position;
        BaseMushak.transform.LookAt(target);
        // In phase one the clone eases 1% per fixed step toward StartPoint, and the camera eases
        // toward the clone's camera; both face FirstDalun. This ends within 5 units.
        while (Vector3.Distance(insmushak.transform.position, StartPoint.position) > 5f)
        {
            
            insmushak.transform.position = Vector3.Lerp(insmushak.transform.position, StartPoint.position, 0.01f);
            insmushak.transform.LookAt(FirstDalun.position);
            MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, CurMushak.MyCams[CurMushak.CamIndex].transform.position, 0.01f);
            MainCam.transform.LookAt(FirstDalun.position);
            yield return new WaitForFixedUpdate();
        }
            // In phase two the camera alone keeps easing until it is within 5 units of the clone's
            // camera.
            while (Vector3.Distance(MainCam.transform.position, CurMushak.MyCams[CurMushak.CamIndex].transform.position) > 5f)
            {
                MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, CurMushak.MyCams[CurMushak.CamIndex].transform.position, 0.01f);
                MainCam.transform.LookAt(FirstDalun.position);
                yield return new WaitForFixedUpdate();
            }
            HalgheCounter.GetComponent<TweenPosition>().PlayForward();
        // From here Update pins the camera to the clone. The coroutine moves the clone itself
        // because Update's rig translation is skipped in this state.
        IsGoingToDalun = false;
        IsInDAlun = true;
        CntrlMgr.OnResumeGame();
        insmushak.collider.enabled = true;
        while (!IsWin)
        {
            yield return new WaitForFixedUpdate();
            // The null check covers the gap while Dead and StartNewMushak destroy and replace the
            // clone.
            if (insmushak != null)
            {
                insmushak.transform.Translate(Vector3.forward * MoveSpeed * Time.deltaTime);

                // The run ends only when the building reports that its last entry point was
                // entered.
                if (MyBuild.IsLastEntered)
                {
                    IsWin = true;
                }
                if (IsDead)
                {
                    MainCam.transform.position = BaseMushak.GetComponent<MushakController>().MyCams[CurMushak.CamIndex].transform.position;
                    MainCam.transform.transform.LookAt(FirstDalun.position);
                }
            }
        }
        IsAttackToBuilding = false;
        // Passing through at least MustGoInsidePlanes.Length entries earns the all-planes star in
        // StartStars.
        if (MyBuild.MustGoInsidePlanes.Length <= MyBuild.GoInside)
        {
            IsTakeAllPlanes = true;
        }
        // IsDead is raised so Update stops running during the ending sequence.
        IsDead = true;
        MoveSpeed = 0;
        IsInDAlun = false;
        CntrlMgr.OnPauseGame();
        CntrlMgr.EndDalunCotroller();
        yield return new WaitForSeconds(0.5f);
        insmushak.SetActive(false);
        MainCam.transform.position = MyBuild.CamPlace.transform.position;
        MainCam.transform.rotation = MyBuild.CamPlace.transform.rotation;
        yield return new WaitForSeconds(0.1f);
        MyBuild.Explode();
	    SoundMgr.EnterToBuildingZone.Stop();
	    SoundMgr.EnterToDestroyBuildingZone.Stop();


        yield return new WaitForSeconds(2f);

        
        // The stored per-level target count goes up by one and the label follows it.
        int TargetCount = MyDB.SelectInGameTargetCount();
        TargetCount++;
        MyDB.UpdateInGameTargetCount(TargetCount);
        lbltargetCount.text = TargetCount.ToString();

        insmushak.SetActive(false);
        GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in objects)
        {
            go.SendMessage("OnPlayerDead", SendMessageOptions.DontRequireReceiver);
        }
        Destroy(insmushak);
        Quaternion rot = MainCam.transform.rotation;
        Vector3 pos = MainCam.transform.position;
        CameraAnim.enabled = false;
        
        CntrlMgr.OnPauseGame();
        MainGui.GetComponent<TweenPosition>().PlayReverse();
        MainGui.GetComponent<TweenAlpha>().PlayReverse();
        yield return new WaitForSeconds(2f);
        EndLevelGui.SetActive(true);
        SoundMgr.WinWinSound.Play();
        EndLevelGui.GetComponent<TweenPosition>().PlayForward();
        EndLevelGui.GetComponent<TweenScale>().PlayForward();
        // The camera circles the target, as at the end of GotoTarget, until BackToGame is set.
        while (!BackToGame)
        {
            MainCam.transform.LookAt(target);
            MainCam.transform.Translate(Vector3.left * 10 * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
    }
    // amagnh e hamlam bodan be sakhteman e bozorg
    public void GoToExplodeVasatia(Transform target, buildingScript MyBuild)
    {
	    SoundMgr.EnterToBuildingZone.Stop();
	    SoundMgr.EnterToDestroyBuildingZone.Play();
        preScore = MyDB.PlayerScoreCount();
        GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in objects)
        {
            // OnVasatiEnter is broadcast, then pending points are folded into the stored score.
            go.SendMessage("OnVasatiEnter", SendMessageOptions.DontRequireReceiver);
        }
        float score_total = 0;
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];
        }
        if (mydata.IsDouble)
        {
            score_total *= 2;
        }
        score_total += preScore;

        MyDB.UpdateScoreCount(score_total.ToString());
        mydata.Score.Clear();
        StartCoroutine(GotoTargetVasatia(target, MyBuild));
    }

    IEnumerator GotoTargetVasatia(Transform target, buildingScript MyBuild)
    {
        IsAttackToBuilding = true;
        MyBuild.EndAttack();
        CntrlMgr.OnPauseGame();
        // The current clone is kept as PreMushak and insmushak is cleared before StartNewMushak
        // runs. A fresh player clone is built while PreMushak flies into the target.
        GameObject PreMushak = insmushak; 
        insmushak = null;
        StartCoroutine(StartNewMushak());
        // While the respawn runs the rig creeps at speed 3; StartNewMushak sets its own speed
        // later.
        MoveSpeed = 3f;
        // PreMushak closes 10% per step until it is within 10 units, then the building explodes.
        while (Vector3.Distance(PreMushak.transform.position, target.position) > 10f)
        {
            yield return new WaitForSeconds(0.01f);
            lookAtRotation = Quaternion.LookRotation(target.position - PreMushak.transform.position);
            PreMushak.transform.rotation = Quaternion.Slerp(PreMushak.transform.rotation, lookAtRotation, 0.1f);
            PreMushak.transform.position = Vector3.Lerp(PreMushak.transform.position, target.position, 0.1f);
        }
        CntrlMgr.OnResumeGame();
        // A running turbo keeps control of MoveSpeed; otherwise normal game speed is restored.
        if (!IsTurboStart)
        {
            MoveSpeed = mydata.gameSpeed;
        }
        MyBuild.Explode();
        PreMushak.SetActive(false);
        Destroy(PreMushak);
        Quaternion rot = MainCam.transform.rotation;
        Vector3 pos = MainCam.transform.position;
        CameraAnim.enabled = false;
        // Both the stored total target count and the per-level target count go up here.
        MyDB.UpdateAddTargetCount();
        
        int TargetCount = MyDB.SelectInGameTargetCount();
        TargetCount++;
        MyDB.UpdateInGameTargetCount(TargetCount);
        lbltargetCount.text = TargetCount.ToString();

	    SoundMgr.EnterToBuildingZone.Stop();
	    SoundMgr.EnterToDestroyBuildingZone.Stop();
        // Enemy launching is re-enabled with attacks allowed, and the building phase ends.
        EnemyMGR.enabled = true;
        EnemyMGR.CanAttack = true;
        EnemyMGR.StartLunch();
        IsAttackToBuilding = false;

    }

    public void StartAnOtherMushak()
    {
        // Unlike the other spawn paths, this one also points ControllManager at the new clone.
        insmushak = (GameObject)Instantiate(BaseMushak);
        CntrlMgr.ControllerTarget = insmushak;
        CurMushak = insmushak.GetComponent<MushakController>();
        insmushak.transform.parent = BaseMushak.transform.parent;
        insmushak.transform.localPosition = BaseMushak.transform.localPosition;
        insmushak.transform.localRotation = BaseMushak.transform.localRotation;
        insmushak.transform.localScale = BaseMushak.transform.localScale;
        insmushak.SetActive(true);
        MoveSpeed = mydata.gameSpeed;
        EnemyMGR.StartLunch();
    }
    #region OnPlayer**
    void OnPauseGame()
    {
        // The pause menu is switched to its normal, non-dead variant.
        PauseDead.SetActive(false);
        PauseNormal.SetActive(true);
        CharkhdandeAbi.SetActive(true);
        CharkhdandeGhermez.SetActive(false);
        paused = true;
        Radar.SetActive(false);
        // The run's pickup scores (doubled when IsDouble) are added to the stored score and
        // cleared, so the next pause adds only what was gained since.
        preScore = MyDB.PlayerScoreCount();
        float score_total = 0;
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];
        }
        if (mydata.IsDouble)
        {
            score_total *= 2;
        }
        score_total += preScore;
        MyDB.UpdateScoreCount(score_total.ToString());
        mydata.Score.Clear();
        // The current speed is saved and movement stops.
        preMoveSpeed = MoveSpeed;
        MoveSpeed = 0;
        // Each timer's elapsed time is saved so OnResumeGame can rebuild its start. A shield
        // started at t=10 and paused at t=14 keeps 4 s elapsed; resuming at t=30 sets its start to
        // 26.
        diffrence = Time.time - startTime;
        PlayingStartTimeDiffrence = Time.time - PlayingStartTime;
        Timerpause = true;
        CatchedItemDiffrence = Time.time - CatchedItemStartTime;
        diffrenceTimeOfShield = Time.time - StartTimeOfShield;

        // The JakhaliCount and EsabatCount tallies are folded into storage on every pause.
        int DodgeCount = MyDB.PlayerJakhaliCount();
        DodgeCount += mydata.JakhaliCount;
        MyDB.UpdateJakhaliCount(DodgeCount.ToString());
        mydata.JakhaliCount = 0;

        int Esabat = MyDB.PlayerEsabatCount();
        Esabat += mydata.EsabatCount;
        MyDB.UpdateEsabatCount(Esabat.ToString());
        mydata.EsabatCount = 0;
    }

    void OnResumeGame()
    {
        // The start times are rebuilt from the saved elapsed times, so pause time counts toward no
        // timer.
        paused = false;
        Radar.SetActive(true);
        MoveSpeed = preMoveSpeed;
        startTime = Time.time - diffrence;
        PlayingStartTime = Time.time - PlayingStartTimeDiffrence;
        Timerpause = false;
        CatchedItemStartTime = Time.time - CatchedItemDiffrence;
        StartTimeOfShield = Time.time - diffrenceTimeOfShield;
    }

    void OnTurboStart()
    {
        // mydata.TurboCount is passed as the argument when turbo starts.
        StartCoroutine(turbo(mydata.TurboCount));
    }

    IEnumerator turbo(int turboCount)
    {
        IsTurboStart = true;
        SoundMgr.TurboStart.Play();
	    SoundMgr.TurboTorboLoop.Play();
        // The turbo clock starts now, and the current speed is saved for the ramp-down.
        startTime = Time.time;
		preTurboMoveSpeed = MoveSpeed;
        CameraAnim.enabled = true;
		CameraAnim.Play("CamStartTurbo", 0, 0);
        MyShake.StartTurboShake();
        // A full turbo uses its own speed and per-piece duration; a partial turbo uses the normal
        // ones.
        if (mydata.IsTurboFull)
        {
            MoveSpeed = mydata.TurboSpeedFull;
        }
        else
        {
            MoveSpeed = mydata.TurboSpeed;
        }
        bool turboEnd = false;
        CurMushak.SmokeParticle.gameObject.SetActive(false);
        CurMushak.AtishParticle.gameObject.SetActive(false);
        CurMushak.TurboParticle.gameObject.SetActive(true);
        MainCam.GetComponent<Vignetting>().enabled = true;
        while (!turboEnd)
        {
            yield return new WaitForFixedUpdate();
            if (!paused)
            {
                if (!mydata.IsTurboFull)
                {
                    // Turbo lasts the per-piece duration times TurboCount; for example, 2 s × 3 =
                    // 6 s. Paused frames skip the check, and resume shifts startTime.
                    if (Time.time - startTime > mydata.TurboEachPeaceDuration * mydata.TurboCount)
                    {
                        turboEnd = true;
                    }
				    // The loop sound restarts whenever both turbo sounds have stopped, such as
				    // after a pause.
				    if(!SoundMgr.TurboStart.isPlaying && !SoundMgr.TurboTorboLoop.isPlaying)
				    {
				        SoundMgr.TurboTorboLoop.Play();
				    }
                }
                else
                {
                    if (Time.time - startTime > mydata.TurboEachPeaceDurationFull * mydata.TurboCount)
                    {
                        turboEnd = true;
                    }
				    if(!SoundMgr.TurboStart.isPlaying && !SoundMgr.TurboTorboLoop.isPlaying)
				    {
				        SoundMgr.TurboTorboLoop.Play();
				    }
                    
                }
            }
            // A building attack ends turbo at once, even while paused.
            if (IsAttackToBuilding)
            {
                turboEnd = true;
            }
        }
        CameraAnim.SetTrigger("TurboEnd");
        MyShake.EndTurboShake();
        float TurboSoundVol = SoundMgr.TurboTorboLoop.volume;
        if (!IsAttackToBuilding)
        {
            // In normal flight the speed drops by 5 every 0.1 s and the loop volume by 0.1 per
            // step. Going from 80 to 20 takes 12 steps, or 1.2 s. The speed then snaps to game
            // speed.
            while (MoveSpeed > preTurboMoveSpeed)
            {
                yield return new WaitForSeconds(0.1f);
                MoveSpeed -= 5f;
                if (SoundMgr.TurboTorboLoop.volume > 0)
                {
                    SoundMgr.TurboTorboLoop.volume -= 0.1f;
                }
            }
            MoveSpeed = mydata.gameSpeed;
        }
        else
        {
            // During a building attack the speed jumps straight to 5 without a ramp.
            MoveSpeed = 5;
        }
        CurMushak.SmokeParticle.gameObject.SetActive(true);
        CurMushak.AtishParticle.gameObject.SetActive(true);
        CurMushak.TurboParticle.gameObject.SetActive(false);
        MainCam.GetComponent<Vignetting>().enabled = false;
        CameraAnim.enabled = false;
	    SoundMgr.TurboStart.Stop();
	    SoundMgr.TurboTorboLoop.Stop();
        // Restores the volume the loop had before the fade, so the next turbo starts at full
        // volume.
        SoundMgr.TurboTorboLoop.volume = TurboSoundVol;
        IsTurboStart = false;
    }

    void OnPlayerAttackToBuilding()
    {
	    SoundMgr.Approching.Play();
	    SoundMgr.EnterToBuildingZone.Play();
        // This flag suspends turbo, hides turbo UI on respawn, and alters slow-motion and death
        // handling.
        IsAttackToBuilding = true; 
    }

    #endregion
    public void StartDorParticles()
    {
        // Each particle template is cloned in place under the same parent and activated; the
        // templates themselves are left unchanged. The star tally then starts.
        for (int i = 0; i < DoreParticles.Length; i++)
        {
            GameObject ParticleClone = (GameObject)Instantiate(DoreParticles[i]);
            ParticleClone.transform.parent = DoreParticles[i].transform.parent;
            ParticleClone.transform.position = DoreParticles[i].transform.position;
            ParticleClone.transform.rotation = DoreParticles[i].transform.rotation;
            ParticleClone.SetActive(true);
        }
        StartCoroutine(StartStars());
    }

    IEnumerator StartStars()
    {
        // The end-level buttons are disabled until the tally has finished and saved.
        NextLevelBtn.collider.enabled = false;
        BackToMenuLevelBtn.collider.enabled = false;
        ResetLevelBtn.collider.enabled = false;
        yield return new WaitForSeconds(1f);

        // Star rules: one star for winning, one for losing no life, one for taking all planes, so
        // at most three. Starts needs at least that many entries.
        int starCount = 1; //for win the level

        bool IsPrefect = false;

        if (!IsLooseLife)
        {
            starCount++;
        }

        // Only damage still in the list counts. Respawns and healing clear entries, so a
        // damaged-then-healed run can still be perfect unless IsEverDead is set.
        if (mydata.Damage.Count > 0)
        {
            IsTakeDamage = true;
        }

        // KAr Kamel
        if (!IsTakeDamage)
        {
            IsPrefect = true;
        }

        if (IsEverDead)
        {
            IsPrefect = false;
        }

        if (IsTakeAllPlanes)
        {
            starCount++;
        }




        lblLastScore.text = "0";
        lblLastScoreTweenPosition.PlayForward();
        preScore = MyDB.PlayerScoreCount();
        float MyScore = 0f;
        yield return new WaitForSeconds(0.5f);
	    SoundMgr.CoinSound.Play();
        // The pending points count up on screen, one entry per fixed step, undoubled.
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            MyScore += mydata.Score[i];
            lblLastScore.text = MyScore.ToString();
            yield return new WaitForFixedUpdate();
        }
	    SoundMgr.CoinSound.Stop();

        // star haro dorost konim
        if (mydata.IsDouble)
        {
            // eachStarScore is doubled in place on the field itself.
            eachStarScore *= 2;
        }
        for (int i = 0; i < starCount; i++)
        {
            Starts[i].GetComponent<TweenPosition>().PlayForward();
            Starts[i].GetComponent<TweenScale>().PlayForward();
            SoundMgr.StarSound.Play();
            yield return new WaitForSeconds(1f);
            SoundMgr.CoinSound.Play();
            // Each star adds eachStarScore in steps of 2; a value of 100 takes 50 steps.
            for (int j = 0; j < (eachStarScore/2); j++)
            {
                MyScore += 2;
                lblLastScore.text = MyScore.ToString();
                yield return new WaitForFixedUpdate();
            }
            SoundMgr.CoinSound.Stop();
        }

        yield return new WaitForSeconds(1f);

        // Kar Kamel
        if (IsPrefect)
        {
            SoundMgr.PrefectSound.Play();
            PrefectGUI.GetComponent<TweenPosition>().PlayForward();
            PrefectGUI.GetComponent<TweenScale>().PlayForward();
            SoundMgr.CoinSound.Play();
            
            if(mydata.IsDouble)
            {
                PrefectScore *= 2;
            }
            // The perfect bonus is added in steps of 10; 1000 takes 100 steps.
            for (int i = 0; i < (PrefectScore/10); i++)
            {
                MyScore += 10;
                lblLastScore.text = MyScore.ToString();
                yield return new WaitForFixedUpdate();
            }
            SoundMgr.CoinSound.Stop();
            MyDB.UpdateAddPrefectCount();
        }

        MyDB.UpdateAddTargetCount();
        MyDB.PlayerAddStarCount(starCount);
        int storedStarCount = MyDB.SelectLevelStarCount(mydata.LevelName, mydata.CityName);
        // The level's stored star count only rises, never falls, and stops changing once it is 3.
        if (storedStarCount < 3 && storedStarCount < starCount)
        {
            MyDB.UpdateStarCount(mydata.LevelName, mydata.CityName, starCount.ToString());
        }

        // The next level name is the current number plus one, zero-padded to two digits: "03"
        // gives "04" and "09" gives "10".
        int levelNumber = int.Parse(mydata.LevelName);
        levelNumber++;
        NextLevelName = levelNumber.ToString();
        if (NextLevelName.Length == 1)
        {
            NextLevelName = "0" + NextLevelName;
        }
        // The tallied MyScore is added to the stored score, and the pending list is cleared.
        preScore += (int)MyScore;

        MyDB.UpdateScoreCount(preScore.ToString());
        mydata.Score.Clear();

        // The next level is unlocked and its button enabled only if that level exists for this
        // city; otherwise the button stays disabled.
        bool exist = MyDB.IsLevelExist(NextLevelName, mydata.CityName);
        if (exist)
        {
            MyDB.unlockLevel(NextLevelName,mydata.CityName);
            NextLevelBtn.collider.enabled = true;
        }
        int DodgeCount = MyDB.PlayerJakhaliCount();
        DodgeCount += mydata.JakhaliCount;
        MyDB.UpdateJakhaliCount(DodgeCount.ToString());
        mydata.JakhaliCount = 0;

        int Esabat = MyDB.PlayerEsabatCount();
        Esabat += mydata.EsabatCount;
        MyDB.UpdateEsabatCount(Esabat.ToString());
        mydata.EsabatCount = 0;

        BackToMenuLevelBtn.collider.enabled = true;
        ResetLevelBtn.collider.enabled = true;
    }

    public void GotoNextLevel()
    {
        LoadPage.SetActive(true);
        StartCoroutine(NextLevelLoad());
    }

    IEnumerator NextLevelLoad()
    {
        LevelName.text = mydata.CityName.Trim();
        string LvlNo = NextLevelName.Trim();
        // Shows the level number without its leading zero.
        LvlNo = LvlNo.TrimStart('0');
        LevelNo.text = LvlNo;
        yield return new WaitForSeconds(3);
        // In-game data for the next level is seeded before loading: health is base plus upgrade,
        // lives and targets come from the level row, and the current score carries over.
        int lifeCount = MyDB.SelectLevelLifeCount(NextLevelName, mydata.CityName);
        int TargetCount = MyDB.SelectLevelTargetCount(NextLevelName, mydata.CityName);
        MyDB.UpdateInGameData(MyDB.SelectMushakHealth(mydata.MushakName) + MyDB.SelectMushakUpgHealth(mydata.MushakName), 0, 0, lifeCount, 0, lifeCount, TargetCount, MyDB.PlayerScoreCount()); 
        // The scene name is the city name, a hyphen and the two-digit level, so level "04" loads
        // "<city>-04".
        Application.LoadLevel(mydata.CityName.Trim() + "-" + NextLevelName.Trim());
    }

    void OnSlowMotionStart()
    {
        TurboGUI.GetComponent<TweenPosition>().PlayReverse();
        // Time runs at one fifth of normal speed, so scaled waits and Time.deltaTime movement slow
        // down to match.
        Time.timeScale = 0.2F;
		SoundMgr.SlowStart.Play();
    }

    void OnSlowMotionEnd()
    {
        // The turbo panel returns only in normal flight, outside every building and Dalun phase.
        if (!IsInDAlun && !IsAttackToBuilding && !IsGoingToDalun)
        {
            TurboGUI.GetComponent<TweenPosition>().PlayForward();
        }
        Time.timeScale = 1;
    }

    public void ScoreChange()
    {
        // Only the pending points are doubled before the stored score is added.
        float score_total = 0;
        for (int i = 0; i < mydata.Score.Count; i++)
        {
            score_total += mydata.Score[i];
        }
        if (mydata.IsDouble)
        {
            score_total *= 2;
        }
        score_total += MyDB.PlayerScoreCount();
        ScoreUI.text = score_total.ToString();
    }

    public void CatchedShield(float duration)
    {
        // Catching a shield while one is active adds the new duration and restarts the coroutine,
        // which also resets the start time. A 5 s shield caught again 3 s in runs 10 more seconds.
        if (!mydata.IsShield)
        {
            ShieldTime = duration;
            StartCoroutine("ShieldStart");
        }
        else
        {
            ShieldTime += duration;
            StopCoroutine("ShieldStart");
            StartCoroutine("ShieldStart");
        }
        // Every pickup also adds 5 pending points.
        mydata.Score.Add(5);
        ScoreChange();

    }

    IEnumerator ShieldStart()
    {
        mydata.IsShield = true;
        CurMushak.ShieldObj.SetActive(true);
        CurMushak.ShieldObj.GetComponent<Animator>().Play("ShieldOfMushakAnim", 0, 0f);
        bool IsEnd = false;
        // The start time is shared with the pause and resume logic, so paused time is excluded
        // from the shield duration.
        StartTimeOfShield = Time.time;
        while (!IsEnd)
        {
            yield return new WaitForFixedUpdate();
            if (!paused)
            {
                if ((Time.time - StartTimeOfShield) > (ShieldTime))
                {
                    IsEnd = true;
                }
            }
        }
        if (CurMushak != null)
        {
            CurMushak.ShieldObj.GetComponent<Animator>().SetTrigger("EndShield");
        }
        // The end animation gets 2 s before the shield flag clears, so the shield still counts as
        // active during the fade.
        yield return new WaitForSeconds(2);
        mydata.IsShield = false;
        if (CurMushak != null)
        {
            CurMushak.ShieldObj.SetActive(false);
         
        }

    }
    public void CatchedHealth(int HealthAmg)
    {
        // Healing is applied to damage entries in order. With Damage [10, 30] and a heal of 25,
        // the first entry is removed (15 heal left) and the second drops to 15, leaving [15].
        for (int i = 0; i < mydata.Damage.Count; i++)
        {
            if (mydata.Damage[i]>HealthAmg)
            {
                mydata.Damage[i] -= HealthAmg;
                HealthAmg = 0;
            }
            else
            {
                HealthAmg -= mydata.Damage[i];
                mydata.Damage.RemoveAt(i);
                // The index steps back after RemoveAt, so the element that moved into this slot is
                // not skipped.
                i--;
            }
        }
        TakeDamage();
        mydata.Score.Add(5);
        ScoreChange();
    }
    public void CatchedTurbo(int TurboAmg)
    {
        // ShieldTime-style stacking is not done here; TurboManager handles the amount, and 5
        // pending points are added.
        MyTurboManager.CatchedTurbo(TurboAmg);
        mydata.Score.Add(5);
        ScoreChange();
    }
}

/*
 * Loads a level's gameplay settings when the scene starts. It reads from the Dbmanager on the same
 * object and from the "MushakName" player pref: city and level come from the scene name, then
 * lives, targets, particle and cloud rates, sky or light, controller kind, turbo and slow-motion
 * timings with upgrade bonuses, and the missile's speeds. Only once those fields are filled does
 * Start enable GameManager, zero the "Score" pref and activate ObjToEnable. OnPauseGame and
 * OnResumeGame park and restore the controller flags in private copies, and OnResetGame rereads
 * most values for a replay. The ChangeControllerTo methods only write the choice to the database.
 */
using UnityEngine;
using System.Collections.Generic;

public class dataManager : MonoBehaviour {

    /// <summary>
    /// Replaced in Start and OnResetGame by the Dbmanager found on this same GameObject, so an
    /// inspector value does not survive.
    /// </summary>
    public Dbmanager MyDB;

    /// <summary>
    /// Key for every per-missile query, read from the "MushakName" player pref.
    /// </summary>
    public string MushakName;

    /// <summary>
    /// Base manoeuvre speed plus its upgrade amount, both taken from the database for MushakName.
    /// </summary>
    public float ManovrSpeed=0;


    /// <summary>
    /// Start sets at most one of these public flags true: a stored kind of 0, 1 or 2 picks
    /// joystick, accelerometer or finger. Kind -1 or any other value keeps the inspector values,
    /// with IsJoystick defaulting to true. The private underscored copies hold the choice while a
    /// pause clears the public ones.
    /// </summary>
    public bool IsAcc, IsFinger;
    private bool _IsJoystick, _IsAcc, _IsFinger;
    public bool IsJoystick = true;
    /// <summary>
    /// Values 1 to 4 pick the particle and cloud settings; any other value keeps the inspector
    /// defaults.
    /// </summary>
    public int graphicQuality=1;

    public float TurboEachPeaceDuration=0.2f;

    public float TurboEachPeaceDurationFull=0.3f;

    public float TurboSpeed=80;

    public float TurboSpeedFull=90;



    /// <summary>
    /// Time for one turbo piece to refill; each fill-time upgrade level shortens it.
    /// </summary>
    public float TurboEachPeaceFullTime=5;


    public float SlowMotionEachPeaceDuration = 0.2f;

    public float SlowMotionEachPeaceFullTime = 5;

    public bool IsMotionBlurOn = false;

    public bool IsTurboFull = false;
    public int TurboCount=0;

    public bool IsSlowMotionFull = false;
    public int SlowCount = 0;

    /// <summary>
    /// Built in Start as the missile's base game speed plus its upgrade, both scaled by
    /// RateOfIncSpeed.
    /// </summary>
    public float gameSpeed=0;

    public int targets=0;


    /// <summary>
    /// Start sets MaxLife and Lifes to the same in-game life count, so play begins at full lives.
    /// </summary>
    public int MaxLife = 1;

    public int Lifes = 1;

    public int MaxTargets = 1;

    public bool CanEnableCity=true;

    public string LevelName = string.Empty;

    public string CityName = string.Empty;

    /// <summary>
    /// Particle count and rate fall as graphicQuality rises: quality 1 gives 15 and 25, quality 4
    /// gives 2 and 5.
    /// </summary>
    public int CountOfParticle = 60;

    public int RateOfParticle = 60;


    public int MushakDistance = 100;

    public int MushakCount = 0;

    public int targetCount = 0;

    public int EsabatCount = 0;

    public int JakhaliCount = 0;

    /// <summary>
    /// Emptied by ResetMushakData.
    /// </summary>
    public List<int> Damage;

    public List<int> Score;

    /// <summary>
    /// Multiplies both the base and the upgrade game speed in Start.
    /// </summary>
    public float RateOfIncSpeed = 1f;

    public bool StartOne = false;


    public bool StarTwo = false;


    public bool StarThree = false;



    public bool IsShield = false;


    /// <summary>
    /// Activated one by one at the end of Start, after every setting has been loaded.
    /// </summary>
    public GameObject[] ObjToEnable;


    /// <summary>
    /// MySky and MyLight are toggled as a pair in Start, so exactly one of them is active.
    /// </summary>
    public GameObject MySky;

    public GameObject MyLight;

    public EnemyManager EnemyMgr;

    public cloudSystemScript MyClouds;


    /// <summary>
    /// True only when SelectIsDoubleCoin returns exactly 1.
    /// </summary>
    public bool IsDouble;

    void Start()
    {


        // The y value round-trips through text, so it must be a whole number: 100 parses to 100,
        // while 100.5 makes int.Parse throw.
        MushakDistance = int.Parse(gameObject.transform.localPosition.y.ToString());




        MushakName = PlayerPrefs.GetString("MushakName");

        MyDB = GetComponent<Dbmanager>();

        string TheLevelName=Application.loadedLevelName;

        // The scene name must contain a '-': "CityA - 2" gives CityName "CityA" and LevelName "2".
        // A name without one makes index 1 throw.
        string[] TheLevelNameSplits = TheLevelName.Split('-');

        CityName = TheLevelNameSplits[0].Trim();

        LevelName = TheLevelNameSplits[1].Trim();

        int isDouble=MyDB.SelectIsDoubleCoin();

        if (isDouble == 1)
        {
            IsDouble = true;
        }
        else
        {
            IsDouble = false;
        }



        // The level's configured life and target counts are copied into the in-game record and
        // read back further down for MaxLife and MaxTargets.
        MushakCount = MyDB.SelectLevelLifeCount(LevelName,CityName);
        targetCount = MyDB.SelectLevelTargetCount(LevelName,CityName);

        MyDB.UpdateInGameLifeCount(MushakCount);
        MyDB.UpdateInGameTargetCount(targetCount);

      





        graphicQuality=MyDB.SelectGraphicQuality();


        // Higher quality numbers mean fewer particles; the clouds near the end of Start get the
        // opposite scaling.
        if (graphicQuality == 1)
        {

            CountOfParticle = 15;
            RateOfParticle = 25;

        }
        else if (graphicQuality == 2)
        {
            CountOfParticle = 10;
            RateOfParticle = 20;
        }
        else if(graphicQuality==3)
        {
            CountOfParticle = 5;
            RateOfParticle = 15;
        }
        else if (graphicQuality == 4)
        {
            CountOfParticle = 2;
            RateOfParticle = 5;
        }






        CanEnableCity = true;





        // Any nonzero stored value counts as motion blur on.
        if (MyDB.SelectIsMotionBlur() == 0)
        {
            IsMotionBlurOn = false;
        }
        else
        {
            IsMotionBlurOn = true;
        }




        if (IsMotionBlurOn)
        {

            MySky.SetActive(true);
            MyLight.SetActive(false);

        }
        else
        {

            MySky.SetActive(false);
            MyLight.SetActive(true);

        }


        int kindOfController;

        kindOfController = MyDB.SelectKindOfJoyStick();

        // In-game health starts at the missile's base health plus its health upgrade.
        MyDB.UpdateInGameHealth(MyDB.SelectMushakHealth(MushakName) + MyDB.SelectMushakUpgHealth(MushakName));



        if (kindOfController == -1)
        {



        }
        else if (kindOfController == 0)
        {
            IsJoystick = true;
            IsAcc = false;
            IsFinger = false;
            _IsJoystick = true;
            _IsAcc = false;
            _IsFinger = false;
            


        }
        else if (kindOfController == 1)
        {

            IsJoystick = false;
            IsAcc = true;
            IsFinger = false;

            _IsJoystick = false;
            _IsAcc = true;
            _IsFinger = false;
        }

        else if (kindOfController == 2)
        {
            IsJoystick = false;
            IsAcc = false;
            IsFinger = true;


            _IsJoystick = false;
            _IsAcc = false;
            _IsFinger = true;

        }







        // Each duration upgrade level adds 0.05: a stored 0.2 with 2 levels gives 0.3.
        TurboEachPeaceDuration = MyDB.SelectTurboDuration();

        float upgradeStep = 0.05f;
        float upgradeBonus = MyDB.SelectTurboUpgDuration() * upgradeStep;
        TurboEachPeaceDuration += upgradeBonus;




        // The full-turbo duration uses the same duration upgrade level as the regular one.
        TurboEachPeaceDurationFull = MyDB.SelectTurboDurationFull();

        upgradeStep = 0.05f;
        upgradeBonus = MyDB.SelectTurboUpgDuration() * upgradeStep;
        TurboEachPeaceDurationFull += upgradeBonus;



        TurboSpeed = MyDB.SelectTurboSpeed();

        // Turbo speed scales with the turbo power upgrade level, at 5 per level: 80 with 3
        // upgrades gives 95.
        upgradeStep = 5f;
        upgradeBonus = MyDB.SelectTurboUpgSpeed() * upgradeStep;
        TurboSpeed += upgradeBonus;



        // The full-turbo speed gets the same 5-per-level bonus as TurboSpeed.
        TurboSpeedFull = MyDB.SelectTurboSpeedFull();

        upgradeStep = 5f;
        upgradeBonus = MyDB.SelectTurboUpgSpeed() * upgradeStep;
        TurboSpeedFull += upgradeBonus;







        // Each fill-time upgrade level subtracts 0.3: a stored 5 with 4 levels gives 3.8. Nothing
        // here bounds the result from below.
        TurboEachPeaceFullTime = MyDB.SelectTurboFillTime();


        upgradeStep = 0.3f;
        upgradeBonus = MyDB.SelectTurboUpgFillTime() * upgradeStep;
        TurboEachPeaceFullTime -= upgradeBonus;




        // gameSpeed starts from the missile's game speed. Base and upgrade are both scaled by
        // RateOfIncSpeed: base 10, upgrade 2 and rate 1.5 give 15 + 3 = 18.
        gameSpeed = MyDB.SelectMushakGameSpeed(MushakName);

        upgradeStep = 1f;
        upgradeBonus = MyDB.SelectMushakUpgGameSpeed(MushakName);

        upgradeBonus *= RateOfIncSpeed;

        gameSpeed *= RateOfIncSpeed;

        gameSpeed += upgradeBonus;




        // Slow motion follows the same pattern as turbo, adding 0.05 per duration level and
        // removing 0.3 per fill-time level.
        SlowMotionEachPeaceDuration = MyDB.SelectSlowMotionDuration();

        upgradeStep = 0.05f;
        upgradeBonus = MyDB.SelectSlowMotionUpgDuration() * upgradeStep;
        SlowMotionEachPeaceDuration += upgradeBonus;






        SlowMotionEachPeaceFullTime = MyDB.SelectSlowMotionFillTime();


        upgradeStep = 0.3f;
        upgradeBonus = MyDB.SelectSlowMotionUpgFillTime() * upgradeStep;
        SlowMotionEachPeaceFullTime -= upgradeBonus;







        // These values were written to the database a few steps earlier, so both life fields and
        // both target fields start out equal.
        MaxLife = Lifes = MyDB.SelectInGameLifeCount();


        MaxTargets = targetCount = MyDB.SelectInGameTargetCount();
        ManovrSpeed = MyDB.SelectMushakManovrSpeed(MushakName) + MyDB.SelectMushakUpgManovrSpeed(MushakName);


        // GameManager is enabled only after every setting above is loaded, so its startup comes
        // after these fields are filled.
        GetComponent<GameManager>().enabled = true;

        // The stored score is reset for the new run.
        PlayerPrefs.SetInt("Score", 0);




        for (int i = 0; i < ObjToEnable.Length; i++)
        {

            ObjToEnable[i].SetActive(true);
        }



        // Cloud rates rise with the quality number: 1 gives a 3 to 6 range, 4 gives 15 to 18.
        if (graphicQuality == 1)
        {

            MyClouds.minRate=3f;
            MyClouds.maxRate = 6f;
        }
        else if(graphicQuality==2)
        {

            MyClouds.minRate = 7f;
            MyClouds.maxRate = 10f;
            
        }
        else if(graphicQuality==3)
        {

            MyClouds.minRate = 11f;
            MyClouds.maxRate = 14f;
            
        }
        else if (graphicQuality == 4)
        {

            MyClouds.minRate = 15f;
            MyClouds.maxRate = 18;

        }


    }

    /// <summary>
    /// Restores in-game health to base plus upgrade and empties Damage; lives, targets and speeds
    /// are left as they are.
    /// </summary>
    public void ResetMushakData()
    {


        MyDB.UpdateInGameHealth(MyDB.SelectMushakHealth(MushakName) + MyDB.SelectMushakUpgHealth(MushakName));


        Damage.Clear();

    }


    void Update()
    {

    }

    /// <summary>
    /// Saves the current flags, then clears the public ones so no controller reads input while
    /// paused. This must alternate with OnResumeGame: a second pause would save the already cleared
    /// flags.
    /// </summary>
    void OnPauseGame()
    {

        _IsAcc = IsAcc;
        _IsFinger = IsFinger;

        _IsJoystick = IsJoystick;

        IsAcc = false;
        IsFinger = false;

        IsJoystick = false;
    }

    void OnResumeGame()
    {

        IsAcc = _IsAcc;
        IsFinger = _IsFinger;

        IsJoystick = _IsJoystick;

    }

    /// <summary>
    /// The UpdateIsJoy arguments go in joystick, accelerometer, finger order, judging by these
    /// three calls. The live flags change only when Start or OnResetGame next reads the kind.
    /// </summary>
    public void ChangeControllerToAcc()
    {

        MyDB.UpdateIsJoy(0, 1, 0);

    }
    public void ChangeControllerToJoy()
    {

      MyDB.UpdateIsJoy(1, 0, 0);
    }
    public void ChangeControllerToFinger()
    {

        MyDB.UpdateIsJoy(0, 0, 1);
    }






    /// <summary>
    /// Rereads lives, targets, controller, turbo, slow motion and speeds for a replay. It reuses
    /// the LevelName and CityName parsed in Start. graphicQuality is refreshed here, but particle,
    /// cloud and sky settings are not reapplied.
    /// </summary>
    void OnResetGame()
    {



        MushakName = PlayerPrefs.GetString("MushakName");

        MyDB = GetComponent<Dbmanager>();

        MushakCount = MyDB.SelectLevelLifeCount(LevelName, CityName);
        targetCount = MyDB.SelectLevelTargetCount(LevelName, CityName);

        MyDB.UpdateInGameLifeCount(MushakCount);
        MyDB.UpdateInGameTargetCount(targetCount);


        graphicQuality = MyDB.SelectGraphicQuality();


        CanEnableCity = true;


        int kindOfController;

        kindOfController = MyDB.SelectKindOfJoyStick();


        if (kindOfController == -1)
        {



        }
        else if (kindOfController == 0)
        {
            IsJoystick = true;
            IsAcc = false;
            IsFinger = false;
            _IsJoystick = true;
            _IsAcc = false;
            _IsFinger = false;



        }
        else if (kindOfController == 1)
        {





            IsJoystick = false;
            IsAcc = true;
            IsFinger = false;

            _IsJoystick = false;
            _IsAcc = true;
            _IsFinger = false;






        }

        else if (kindOfController == 2)
        {

            IsJoystick = false;
            IsAcc = false;
            IsFinger = true;

            _IsJoystick = false;
            _IsAcc = false;
            _IsFinger = true;

        }







        TurboEachPeaceDuration = MyDB.SelectTurboDuration();

        float upgradeStep = 0.05f;
        float upgradeBonus = MyDB.SelectTurboUpgDuration() * upgradeStep;
        TurboEachPeaceDuration += upgradeBonus;




        TurboEachPeaceDurationFull = MyDB.SelectTurboDurationFull();

        upgradeStep = 0.05f;
        upgradeBonus = MyDB.SelectTurboUpgDuration() * upgradeStep;
        TurboEachPeaceDurationFull += upgradeBonus;


        TurboSpeed = MyDB.SelectTurboSpeed();

        upgradeStep = 5f;
        upgradeBonus = MyDB.SelectTurboUpgSpeed() * upgradeStep;
        TurboSpeed += upgradeBonus;



        TurboSpeedFull = MyDB.SelectTurboSpeedFull();

        upgradeStep = 5f;
        upgradeBonus = MyDB.SelectTurboUpgSpeed() * upgradeStep;
        TurboSpeedFull += upgradeBonus;




        TurboEachPeaceFullTime = MyDB.SelectTurboFillTime();


        upgradeStep = 0.3f;
        upgradeBonus = MyDB.SelectTurboUpgFillTime() * upgradeStep;
        TurboEachPeaceFullTime -= upgradeBonus;



        // This path adds the base game speed and one unit per upgrade level.
        gameSpeed = MyDB.SelectMushakGameSpeed(MushakName);

        upgradeStep = 1f;
        upgradeBonus = MyDB.SelectMushakUpgGameSpeed(MushakName) * upgradeStep;

        gameSpeed += upgradeBonus;



        ManovrSpeed = MyDB.SelectMushakManovrSpeed(MushakName) + MyDB.SelectMushakUpgManovrSpeed(MushakName);

        SlowMotionEachPeaceDuration = MyDB.SelectSlowMotionDuration();

        upgradeStep = 0.05f;
        upgradeBonus = MyDB.SelectSlowMotionUpgDuration() * upgradeStep;
        SlowMotionEachPeaceDuration += upgradeBonus;


        SlowMotionEachPeaceFullTime = MyDB.SelectSlowMotionFillTime();


        upgradeStep = 0.3f;
        upgradeBonus = MyDB.SelectSlowMotionUpgFillTime() * upgradeStep;
        SlowMotionEachPeaceFullTime -= upgradeBonus;



        // Stores fresh health, MushakCount and targetCount in one in-game record update, with
        // zeros in the remaining slots.
        MyDB.UpdateInGameData(MyDB.SelectMushakHealth(MushakName) + MyDB.SelectMushakUpgHealth(MushakName), 0, 0, MushakCount, 0, MushakCount, targetCount, 0);

   PlayerPrefs.SetInt("Score", 0);



    }

    void OnSlowMotionStart()
    {

    }

    void OnSlowMotionEnd()
    {

    }








}

/*
 * Drives the City-01 level through the shell's commands (calls, waits, keys, tilt, joystick and
 * axis input) and checks flight, help, pause, settings, music, radar, scenery, turbo and enemies
 * by timings in game seconds. Play goes from the start menu into a started level, Fly continues
 * from there past the intro and the first-level help, and Choose switches control through the
 * pause menu. Most tests build on these helpers in that order. Both Dbmanager and GameManager are
 * read from the level's GameManager object, and each test starts on its own empty data folder, so
 * the database starts fresh.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelFlightTests : GameTest
{
    /// <summary>
    /// This reads the Dbmanager on the level's GameManager object, not the one on Database that the
    /// menu tests use.
    /// </summary>
    Dbmanager Db { get { return Get<Dbmanager>("GameManager"); } }
    GameManager Gm { get { return Get<GameManager>("GameManager"); } }
    /// <summary>
    /// Looks up the spawned missile by its clone name on each access, so it only resolves once the
    /// level has instantiated Zelzal.
    /// </summary>
    Transform Missile { get { return Find("Zelzal(Clone)").transform; } }

    /// <summary>Menu → play: City-01 with Zelzal has just started (the menu loads it after 3 s).</summary>
    void Play()
    {
        Load("StartMenu");
        // The 3.1 s wait covers the menu's 3 s delay before the level loads, with a tenth of a
        // second to spare.
        Run("call Database MenuManager.PlayLevel", "wait 3.1");
    }

    /// <summary>Played on past the intro (4 s clip, then 5 s) to the first-level help, and the help
    /// ended: flying at gameSpeed 12 with the pause button on.</summary>
    void Fly()
    {
        Play();
        // The 9.9 s is counted from the load that Play waited for, so the help is already on
        // screen when EndHelp is called.
        Run("wait 9.9", "call GameManager GameManager.EndHelp");
    }

    /// <summary>The pause menu's control choice, then resume (OnResumeGame comes a second later).</summary>
    void Choose(string control)
    {
        // The 1.1 s wait leaves a tenth of a second of slack, so the flight is running again when
        // the helper returns.
        Run("key Escape", "call PauseManager PauseManager.ChangeControllerTo" + control, "call PauseManager PauseManager.resume", "wait 1.1");
    }

    /// <summary>
    /// Uses activeSelf, so a child is counted by its own flag even when its parent is inactive. It
    /// measures how much scenery the quality setting keeps.
    /// </summary>
    static int ActiveChildren(string parent)
    {
        Transform t = Find(parent).transform;
        return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void LevelComesUpAfterTheTablesWithTheChosenMissile()
    {
        Load("StartMenu");
        // Buying a move-speed upgrade first costs 100 of the stored score and raises the level's
        // gameSpeed by one, both checked below.
        Run("call UpgradeMoveSpeed UpgradeScript.Upgrade", "call Database MenuManager.PlayLevel");
        // Loading without stepping lets the test see the state before the first frame, when the
        // managers and the controller are still off.
        Host.LoadScene("City-01"); // what the menu loads 3 s later
        Assert.False(Get<dataManager>("GameManager").enabled);
        Assert.False(Gm.enabled);
        Assert.False(Find("Controller").activeSelf);
        // One step is enough for the tables to be set up and the level's components switched on.
        Host.Step(1);
        dataManager data = Get<dataManager>("GameManager");
        Assert.True(data.enabled && Gm.enabled && Find("Controller").activeSelf);
        Assert.Equal(213, Db.PlayerScoreCount()); // 313 less the upgrade's 100: the rows are kept
        Assert.Equal(1, Db.PlayerPlayingGameCount());
        // The labels read 3 lives of 3, 0 targets hit of 2, and a back-to-life cost of 300.
        Assert.Equal(new[] { "3", "3", "2", "0", "300" }, new[] { Text("MaxLifeLabel"), Text("LifeCountLabel"), Text("MaxTargetLabel"), Text("TargetCountLabel"), Text("BackToLifeCost") });
        Assert.Equal("Zelzal", Missile.GetComponent<MushakController>().MushakName);
        Assert.Equal(12, Db.SelectMushakGameSpeed("Zelzal"));
        Assert.Equal(13, data.gameSpeed); // 12 and the bought level
        // Other tests rely on this manoeuvre speed of 20 a second: it takes x to about 10 in 0.5
        // s, and to the clamp in 2 s.
        Assert.Equal(20, data.ManovrSpeed);
    }

    [Fact]
    public void IntroShowsTheMissileAndHandsOverWhenTheClipEnds()
    {
        Play();
        Assert.True(Missile.gameObject.activeSelf);
        // Until the clip ends, the rig crawls at MoveSpeed 1 with the tilt sensor off. At 4 s both
        // switch to their flight values.
        Assert.Equal(1, Gm.MoveSpeed);
        Assert.False(Get<SensorController>("Controller").enabled);
        Run("wait 4");
        Assert.Equal(12, Gm.MoveSpeed);
        Assert.True(Get<SensorController>("Controller").enabled);
        Assert.False(Find("SkipButton").activeSelf);
    }

    [Fact]
    public void FirstPlayOfLevelOneWalksThroughTheHelpAndTheNextPlaySkipsIt()
    {
        Play();
        // 9.5 s is past the 9 s point where the help stops the rig, and short of Fly's 9.9 s.
        Run("wait 9.5");
        Assert.True(Find("MainHelp").activeSelf);
        Assert.Equal(0, Gm.MoveSpeed);
        // Both pause-menu help pages set paused. After the catch-object page's 3 s wait, paused is
        // false again.
        Run("call GameManager GameManager.ShowPauseMenuHelp", "wait 1");
        Assert.True(Gm.paused);
        Assert.True(Find("PauseMenuHelp").activeSelf);
        Run("call GameManager GameManager.ShowPauseOptionsHelp", "wait 1");
        Assert.True(Find("PauseOptionsHelp").activeSelf);
        Run("call GameManager GameManager.ShowCatchObjectHelp", "wait 3");
        Assert.False(Gm.paused);
        Assert.True(Find("CatchObjectHelp").activeSelf);
        Run("call GameManager GameManager.EndHelp");
        Assert.False(Find("CatchObjectHelp").activeSelf);
        Assert.Equal(12, Gm.MoveSpeed);
        Assert.True(Get<EnemyManager>("EnemyManager").enabled && Get<EnMgrScript>("StraightLauncher").StartWar);
        // The help runs only on the first play: at the same 9.5 s on the reload it stays hidden
        // and the rig keeps 12.
        Load("City-01");
        Run("wait 9.5");
        Assert.False(Find("MainHelp").activeSelf);
        Assert.Equal(12, Gm.MoveSpeed);
    }

    [Fact]
    public void SkippingTheIntroFliesAtOnce()
    {
        Play();
        Assert.Equal(1, Gm.MoveSpeed);
        // SkipIntro goes straight to flight speed 12 and hides the skip button without waiting for
        // the 4 s clip.
        Run("call GameManager GameManager.SkipIntro");
        Assert.Equal(12, Gm.MoveSpeed);
        Assert.True(Missile.gameObject.activeSelf);
        Assert.False(Find("SkipButton").activeSelf);
        Run("wait 5");
        // The intro's own ending, which hides its clouds, never comes.
        Assert.True(Find("IntroCloud1").activeSelf);
    }

    [Fact]
    public void RigScrollsAPickupComesAndEscapePausesThenAsksToExit()
    {
        Fly();
        // The rig is the GameManager object. It moves along z at MoveSpeed units a second, so 1 s
        // gives 12 within ±0.1.
        Transform rig = Find("GameManager").transform, pickups = Find("PickupParent").transform;
        float z = rig.position.z;
        Run("wait 1");
        Assert.InRange(rig.position.z - z, 11.9f, 12.1f);
        // The first pickup comes 10 s + CatchItemRate 20 s after the start (Fly ends 10 s in).
        Run("wait 18.8");
        // After Fly and the 1 s wait the clock is near 11 s. 18.8 s more reaches 29.8 s, just
        // before the pickup, and 0.4 s more passes it.
        Assert.Equal(0, pickups.childCount);
        Run("wait 0.4");
        Assert.Equal(1, pickups.childCount);
        Assert.EndsWith("Pickup(Clone)", pickups.GetChild(0).name);
        Run("key Escape");
        Assert.True(Gm.paused);
        Assert.Equal(0, Gm.MoveSpeed);
        // A second Escape while paused opens the exit window instead of resuming.
        Run("key Escape");
        Assert.True(Find("ExitWin").activeSelf);
    }

    [Fact]
    public void JoystickSteersWithinItsBoundsTheCameraFollowsAndReleaseIdles()
    {
        Fly();
        Choose("Joy");
        MushakController missile = Missile.GetComponent<MushakController>();
        Run("joy Joystick 1 1", "wait 2");
        // 20 a second: held just inside xEnd 30.
        Assert.InRange(Missile.position.x, 29.9f, 30f);
        // The camera follows only part of the way: its x stays between 10 and 20 while the missile
        // sits at 30.
        Assert.InRange(Find("MainCamera").transform.position.x, 10f, 20f);
        Assert.True(missile.PlayerForward.isPlaying);
        // Releasing the stick stops the forward animation and starts the idle one.
        Run("joy Joystick 0 0");
        Assert.False(missile.PlayerForward.isPlaying);
        Assert.True(missile.PlayerIdle.isPlaying);
    }

    [Fact]
    public void TiltSteersWithinBoundsNotWhilePausedAndTurnsInsideTheBuilding()
    {
        Fly();
        Run("tilt 1 0", "wait 2");
        Assert.InRange(Missile.position.x, 29.9f, 30f);
        // Tilting forward moves the missile within the rig, to a local z of about 20 after 2 s.
        Run("tilt 0 1", "wait 2");
        Assert.InRange(Missile.localPosition.z, 19.6f, 20.4f);
        // Tilt while paused must not move the missile, so x stays at the clamp of 30.
        Run("key Escape", "tilt -1 0", "wait 1");
        Assert.InRange(Missile.position.x, 29.9f, 30f);
        // After resuming, StartDalunCotroller puts the missile in turn mode. There a left tilt
        // turns it (y rotation not zero) instead of sliding it off 30.
        Run("tilt 0 0", "call PauseManager PauseManager.resume", "wait 1.1", "call Controller ControllManager.StartDalunCotroller", "tilt -1 0", "wait 0.5");
        Assert.InRange(Missile.position.x, 29.9f, 30f);
        Assert.NotEqual(0f, Missile.rotation.eulerAngles.y);
        // Leaving turn mode lets the held left tilt slide the missile again; 0.5 s takes it below
        // 25.
        Run("call Controller ControllManager.EndDalunCotroller", "wait 0.5");
        Assert.True(Missile.position.x < 25f);
    }

    [Fact]
    public void FingerChosenInThePauseMenuSteersAndTiltNoLonger()
    {
        Fly();
        Choose("Finger");
        // With finger control chosen the tilt is ignored and x stays 0. The finger joystick then
        // moves it at 20 a second, about 10 in 0.5 s.
        Run("tilt 1 0", "wait 0.5");
        Assert.Equal(0f, Missile.position.x);
        Run("joy FingerJoystick 1 0", "wait 0.5");
        Assert.InRange(Missile.position.x, 9f, 11f);
    }

    [Fact]
    public void KeyboardDrivesTheJoystickOnlyOnWindows()
    {
        Fly();
        Choose("Joy");
        // Keyboard axis input is ignored on the default platform. Once Host.Platform is
        // WindowsPlayer, the same held axis moves the missile about 10 in 0.5 s.
        Run("axis 1 0", "wait 0.5");
        Assert.Equal(0f, Missile.position.x);
        Host.Platform = RuntimePlatform.WindowsPlayer;
        Run("wait 0.5");
        Assert.InRange(Missile.position.x, 9f, 11f);
    }

    [Fact]
    public void PauseFreezesTheFlightAndItsTimersAndSavesTheRunScore()
    {
        Fly();
        EnMgrScript launcher = Get<EnMgrScript>("StraightLauncher");
        Get<dataManager>("GameManager").Score.Add(50); // a run score, as a hit adds it
        Run("key Escape");
        // This is the time left until the next volley, taken right after pausing. After 10 s
        // paused plus resuming, it must still be within 0.2 s of this, so the pause has moved
        // startTime on.
        float due = launcher.startTime + launcher.lunchRate - Time.time;
        Assert.Equal(0, Gm.MoveSpeed);
        // 363 is the fresh 313 plus the 50 run score, stored when the pause menu opened.
        Assert.Equal(363, Db.PlayerScoreCount());
        // Paused longer than the next volley is due; it is still as far off after resuming.
        Run("wait 10", "call PauseManager PauseManager.resume", "wait 1.1");
        Assert.Equal(12, Gm.MoveSpeed);
        Assert.InRange(launcher.startTime + launcher.lunchRate - Time.time, due - 0.2f, due);
    }

    [Fact]
    public void PauseMenuShowsStoresAndAppliesTheSettings()
    {
        Fly();
        // The effect volume and the finger row's tween target are changed before pausing, so the
        // menu must read them when it opens.
        Db.UpdateEffectVol("0.6");
        Get<TweenPosition>("FingerRow").to = new Vector3(0, 100, 0);
        Run("key Escape");
        Assert.Equal(0.6f, Get<UISlider>("EffectSlider").value);
        Assert.True(Find("AccInd").activeSelf);
        // The finger row, the last one in, starts 0.85 s after the hands and slides for 0.5 s.
        Run("call PauseManager PauseManager.OpenSetting", "wait 1.4");
        Assert.Equal(new Vector3(0, 100, 0), Find("FingerRow").transform.localPosition);
        // Closeetting slides the rows back; 1.5 s is enough for the finger row to return to zero.
        Run("call PauseManager PauseManager.Closeetting", "wait 1.5");
        Assert.Equal(Vector3.zero, Find("FingerRow").transform.localPosition);
        // Dragging the music slider stores 0.3 and applies it to GameMusic1. Choosing the joystick
        // stores kind 0 and swaps the indicator.
        Run("drag MusicSlider 0.3", "call PauseManager PauseManager.ChangeControllerToJoy");
        Assert.Equal(0.3f, Db.SelectMusicVol());
        Assert.Equal(0.3f, Get<AudioSource>("GameMusic1").volume);
        Assert.Equal(0, Db.SelectKindOfJoyStick());
        Assert.True(Find("JoyInd").activeSelf && !Find("AccInd").activeSelf);
        // With the settings open, resume slides them out (0.9 s) and resumes a second later.
        Run("call PauseManager PauseManager.OpenSetting", "wait 1", "call PauseManager PauseManager.resume", "wait 1.5");
        Assert.Equal(Vector3.zero, Find("FingerRow").transform.localPosition);
        // At 1.5 s the rows are out but the game is still paused; the resume follows 0.5 s later.
        Assert.True(Gm.paused);
        Run("wait 0.5");
        Assert.Equal(12, Gm.MoveSpeed);
        // The reload shows that the music volume is read back from the database.
        Load("City-01");
        Assert.Equal(0.3f, Get<AudioSource>("GameMusic1").volume);
    }

    [Fact]
    public void TracksFollowEachOtherPauseMusicPlaysAndSlowMotionPitchComesBack()
    {
        Play();
        AudioSource first = Get<AudioSource>("GameMusic1"), second = Get<AudioSource>("GameMusic2"), pause = Get<AudioSource>("PauseMusic");
        Assert.True(first.isPlaying);
        // After 30 s the first track has given way to the second.
        Run("wait 30");
        Assert.True(second.isPlaying && !first.isPlaying);
        // Pausing swaps the playing track for PauseMusic, and resuming brings the second track
        // back.
        Run("key Escape");
        Assert.True(pause.isPlaying && !second.isPlaying);
        Run("call PauseManager PauseManager.resume", "wait 1.1");
        Assert.True(second.isPlaying && !pause.isPlaying);
        // Down 0.01 a frame to 0.4; the drain takes 1.1 s at timeScale 0.2, then the pitch rises.
        Run("call SlowMotionManager SlowMotionManager.SlowStart", "wait 1.5");
        Assert.InRange(second.pitch, 0.39f, 0.41f);
        // Six more seconds bring the pitch back to about 1 and the time scale to 1.
        Run("wait 6");
        Assert.InRange(second.pitch, 0.995f, 1.011f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RadarMarkersSitAtTheirShareOfTheLevel()
    {
        Fly();
        Run("wait 2");
        Vector3 start = Find("RadarStart").transform.position;
        // These are the distances from RadarStart to each target marker, in the order RadarTargets
        // lists them.
        float[] at = Get<RadarScript>("Radar").RadarTargets.Select(t => Vector3.Distance(start, t.transform.position)).ToArray();
        // Strip 0.8 for a level 2000 long: the buildings 800 and 1500 ahead map to 0.32 and 0.6.
        Assert.InRange(at[0], 0.31f, 0.33f);
        Assert.InRange(at[1], 0.59f, 0.61f);
        // The player marker follows the rig's z at 0.8 / 2000, within the radar's tolerance 0.01.
        float player = Vector3.Distance(start, Find("RadarPlayer").transform.position), z = Find("GameManager").transform.position.z;
        Assert.InRange(player, z * 0.0004f - 0.011f, z * 0.0004f + 0.011f);
        // This keeps the check above from passing with a marker that never left the start.
        Assert.True(player > 0.01f);
    }

    [Fact]
    public void SceneryKeepsTheQualitysShareAndCloudsComeOnlyInFlight()
    {
        Play();
        // Quality 3 on a fresh database: at most a third of the six trees and city blocks.
        Assert.InRange(ActiveChildren("Trees"), 1, 2);
        Assert.InRange(ActiveChildren("CityBlock"), 1, 2);
        Transform clouds = Find("CloudParent").transform;
        // The first cloud came when the speed passed 5; the next is due 20-25 s later, but the
        // help holds the speed at 0 from 9 s in.
        Run("wait 36");
        // At 36 s only the first cloud exists. EndHelp restores flight speed, and a second cloud
        // appears at once.
        Assert.Equal(1, clouds.childCount);
        Run("call GameManager GameManager.EndHelp");
        Assert.Equal(2, clouds.childCount);
        Transform newest = clouds.GetChild(1);
        // The newest cloud stays last through 19.9 s and is replaced by 25.1 s, which brackets the
        // 20-25 s gap.
        Run("wait 19.9");
        Assert.Same(newest, clouds.GetChild(clouds.childCount - 1));
        Run("wait 5.2");
        Assert.NotSame(newest, clouds.GetChild(clouds.childCount - 1));
        Load("StartMenu");
        // Ultra quality set in the menu keeps all six trees and all six blocks on the next load.
        Run("call Settings SetingManager.ultraGraphicQuality");
        Load("City-01");
        Assert.Equal(6, ActiveChildren("Trees"));
        Assert.Equal(6, ActiveChildren("CityBlock"));
    }

    [Fact]
    public void SceneryCullsTurnsBlinksShakesAndComesUp()
    {
        Fly();
        Assert.True(Find("CityScene").activeSelf);
        Transform section = Find("GroundSection").transform;
        GameObject ground = Find("GroundSectionObjects");
        section.position = new Vector3(0, 0, 1500); // more than 900 ahead
        Run("wait 0.02");
        Assert.False(ground.activeSelf);
        section.position = new Vector3(0, 0, 300);
        Run("wait 0.02");
        Assert.True(ground.activeSelf);
        section.position = new Vector3(0, 0, -400); // passed by more than 400
        Run("wait 0.02");
        Assert.False(ground.activeSelf);
        // Once the section has been passed, it no longer has a GroundCullingScript.
        Assert.Null(section.GetComponent<GroundCullingScript>());

        Light blink = Get<Light>("BlinkLight");
        Transform windmill = Find("Windmill").transform;
        float turned = windmill.rotation.eulerAngles.y, last = blink.intensity;
        bool up = false, down = false;
        // 150 frames of 0.02 s, 3 s in all, sample the blink light. Its intensity must both rise
        // and fall, and the windmill must turn in that time.
        for (int i = 0; i < 150; i++)
        {
            Run("wait 0.02");
            up |= blink.intensity > last;
            down |= blink.intensity < last;
            last = blink.intensity;
        }
        Assert.True(up && down);
        Assert.NotEqual(turned, windmill.rotation.eulerAngles.y);

        Transform cam = Find("MainCamera").transform;
        // CamShake tilts the camera off its resting (10, 0, 0) rotation. Within 0.5 s it returns
        // there, with its local position back at (0, 5, -20).
        Run("call GameManager GameManager.CamShake");
        Assert.True(Vector3.Distance(cam.localRotation.eulerAngles, new Vector3(10, 0, 0)) > 0.01f);
        Run("wait 0.5");
        Assert.True(Vector3.Distance(cam.localRotation.eulerAngles, new Vector3(10, 0, 0)) < 0.01f);
        Assert.Equal(new Vector3(0, 5, -20), cam.localPosition);
    }

    [Fact]
    public void TurboGaugePiecesShowAsTheyFillAndHideAsTurboDrainsThem()
    {
        Play();
        UISprite first = Get<UISprite>("TurboGreen1"), second = Get<UISprite>("TurboGreen2");
        // Start hides every piece; the gauge's clock starts at 0, so a piece fills each time 5 s
        // (TurboEachPeaceFullTime) of game time have passed: at 5 s and at 10 s.
        Run("wait 1");
        Assert.Equal(0f, first.color.a);
        Run("wait 1.5");
        Assert.Equal(1f, first.color.a);
        Assert.Equal(0f, second.color.a);
        Run("wait 5");
        Assert.Equal(1f, second.color.a);
        // The drain starts after 1 s and takes 0.2 s a piece.
        Run("call TurboManager TurboManager.TurboStart", "wait 2");
        Assert.Equal(0f, first.color.a);
        Assert.Equal(0f, second.color.a);
    }

    [Fact]
    public void EnemiesWaitForTheEndOfTheHelp()
    {
        Play();
        // Nearly 20 s into the level, with the help still up, no straight projectile has been
        // fired.
        Run("wait 9.9", "wait 10");
        Assert.DoesNotContain(Host.Objects, g => g.name == "StraightProjectile(Clone)");
        // 6.1 s after EndHelp the launcher has fired at least once.
        Run("call GameManager GameManager.EndHelp", "wait 6.1");
        Assert.Contains(Host.Objects, g => g.name == "StraightProjectile(Clone)");
    }

    [Fact]
    public void TheFirstFlightSteersAtTheStoredManoeuvreSpeed()
    {
        Load("StartMenu");
        // The manoeuvre-speed upgrade is bought before the first play. One second of full right
        // tilt then moves the missile about 21.4 instead of 20.
        Run("call UpgradeManovrSpeed UpgradeScript.Upgrade", "call Database MenuManager.PlayLevel", "wait 3.1", "wait 9.9",
            "call GameManager GameManager.EndHelp", "tilt 1 0", "wait 1");
        Assert.InRange(Missile.position.x, 21.3f, 21.5f);
    }

    [Fact]
    public void EveryCityBuildingCanComeUp()
    {
        Play();
        HashSet<string> seen = new HashSet<string>();
        // Ten seeds, each reloading City-01, together show all six city buildings, although one
        // load at quality 3 keeps at most two.
        for (int seed = 0; seed < 10; seed++)
        {
            Host.Seed(seed);
            Load("City-01");
            Run("wait 0.1");
            Transform city = Find("CityBlock").transform;
            for (int i = 0; i < city.childCount; i++)
            {
                if (city.GetChild(i).gameObject.activeSelf) seen.Add(city.GetChild(i).name);
            }
        }
        Assert.Equal(6, seen.Count);
    }

    [Fact]
    public void TouchRestoredByTheControlCheckSteersAgain()
    {
        Load("StartMenu");
        // Finger control is chosen in the menu settings before playing.
        Run("call Settings SetingManager.ChangeToFinger");
        Fly();
        // OnResetGame followed by CheckController must bring back the finger joystick, which then
        // moves the missile about 10 in 0.5 s.
        Run("call Controller ControllManager.OnResetGame", "call Controller ControllManager.CheckController", "joy FingerJoystick 1 0", "wait 0.5");
        Assert.InRange(Missile.position.x, 9f, 11f);
    }

    [Fact]
    public void LeavingTheTurnModeSteersAtTheManoeuvreSpeedAgain()
    {
        Fly();
        Choose("Joy");
        // A short push in turn mode, then release, then leaving turn mode, all before the sideways
        // push is measured.
        Run("call Controller ControllManager.StartDalunCotroller", "joy Joystick 0 1", "wait 0.1", "joy Joystick 0 0",
            "call Controller ControllManager.EndDalunCotroller", "joy Joystick 1 0", "wait 0.5");
        // 20 a second, not the turn's 15.
        Assert.InRange(Missile.position.x, 9f, 11f);
    }

    [Fact]
    public void SkippingDuringTheStartImageHidesIt()
    {
        Load("StartMenu");
        Run("call Database MenuManager.PlayLevel");
        Host.LoadScene("City-01");
        // A new StartImage object is given to the level's Dbmanager, so the test can see whether
        // SkipIntro hides it.
        GameObject image = new GameObject("StartImage");
        Get<Dbmanager>("GameManager").StartImage = image;
        // Skipping 1 s after the load, while the start image is up, must deactivate it.
        Run("wait 1", "call GameManager GameManager.SkipIntro", "wait 1");
        Assert.False(image.activeSelf);
    }
}

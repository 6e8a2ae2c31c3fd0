// Level scenes "City-NN": the moving rig "GameManager" (Dbmanager enables dataManager, whose Start
// enables GameManager and activates ObjToEnable: the controller, the two gauges and the scenery),
// with the missile templates, the camera and the spawn places riding on it; the HUD and windows,
// the pickups and the wiring of GameManager. The sounds, pause menu, enemies, buildings, QTE and
// scenery are built in LevelParts.cs.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static void Level()
    {
        // The rig: GameManager translates it along +z; its y (a whole number) is the flight
        // height dataManager parses (MushakDistance), which the controllers keep the missile at.
        GameObject rig = Obj("GameManager", null, true, "GameManager").At(0, 100, 0);
        Dbmanager db = rig.Add<Dbmanager>(d => d.defaultTables = new List<string>());
        dataManager data = rig.Add<dataManager>(d => { d.enabled = false; d.Damage = new List<int>(); d.Score = new List<int>(); });
        GameManager gm = rig.Add<GameManager>(g => { g.enabled = false; g.MyDB = db; g.mydata = data; g.QtesWin = new List<bool>(); g.CatchItemRate = 20; });

        SoundManager sm = LevelSounds(gm);
        gm.SoundMgr = sm;

        // The camera rides behind the missile; CamShakeGalnerex returns it to Pos/Rot.
        GameObject cam = Obj("MainCamera", rig, true, "MainCamera").At(0, 5, -20);
        cam.Add<Camera>();
        cam.Add<FastBloom>();
        cam.Add<CameraMotionBlur>(c => c.enabled = false);
        cam.Add<Vignetting>(c => c.enabled = false);
        gm.MyShake = cam.Add<CamShakeGalnerex>(c => { c.Pos = new Vector3(0, 5, -20); c.Rot = new Vector3(10, 0, 0); c.ShakeIntensity = 0.3f; c.ShakeDecay = 0.02f; });
        gm.CameraAnim = cam.Add<Animator>();
        gm.MainCam = cam;
        gm.CameraAnimationClip = Clip("cameraAnim01", 4);
        gm.CameraAnimationClipStartQte = Clip("StartQte", 2);
        gm.CameraAnimationClipBackToDefPos = Clip("QteBackToDefPos", 1);

        // Controls (activated by dataManager): one object with the manager and the three
        // controllers, each with its own joystick; the missile moves in x -30..30, local z -10..20.
        GameObject controller = Obj("Controller", null, false);
        ControllManager cm = controller.Add<ControllManager>(c => { c.MyData = data; c.ManovrSpeed = 20; });
        cm.MyJoy = Controls<JoyController>(controller, "Joystick", cam);
        cm.MyTouch = Controls<Touchcontroller>(controller, "FingerJoystick", cam);
        cm.MySensor = Controls<SensorController>(controller, "TiltJoystick", cam);
        controller.Add<ManualControl>(m => m.Joystick = cm.MyJoy.MyJoy);
        gm.CntrlMgr = cm;

        // The three missile templates (the chosen one is cloned beside itself by GameManager).
        GameObject[] missiles = Many(3, i => Missile(Missiles[i], rig, cm, sm));
        gm.Zelzal = missiles[0];
        gm.Zolfaghar = missiles[1];
        gm.Sejil = missiles[2];
        gm.BaseMushak = missiles[0];

        // Where things appear, ahead of the rig (x -15..15, 150 ahead), and the points straight
        // projectiles aim at, beside the missile. Mines lie 20 off the flight line: their spikes
        // grow as the missile passes (FirstDistance 40), they blow only when steered into (5).
        GameObject[] enemySpawns = Many(3, i => Obj("EnemySpawn" + (i + 1), rig).At(-15 + 15 * i, 0, 150));
        GameObject[] enemyTargets = Many(2, i => Obj("EnemyTarget" + (i + 1), rig).At(-10 + 20 * i, 0, 0));
        GameObject[] mineSpawns = Many(2, i => Obj("MineSpawn" + (i + 1), rig).At(-20 + 40 * i, 0, 120));
        GameObject[] pickupSpawns = Many(3, i => Obj("PickupSpawn" + (i + 1), rig).At(-10 + 10 * i, 0, 150));
        GameObject[] cloudSpawns = Many(2, i => Obj("CloudSpawn" + (i + 1), rig).At(-40 + 80 * i, 20, 300));

        // Leaving the dead zone twice kills (active after the intro, moves with the rig).
        GameObject deadZone = Obj("DeadZone", rig, false);
        deadZone.Add<Collider>();
        deadZone.Add<DeadZoneTrigger>(d => d.Manager = gm);
        gm.DeadPlane = deadZone;
        GameObject point = Obj("PointCollider", rig).At(0, 0, -5);
        point.Add<Collider>();
        point.Add<pointColiderScript>(p => p.manager = gm);

        // Static parents the clones are put under.
        gm.CatchObjectParent = Obj("PickupParent");
        gm.EnemiesParent = Obj("EnemyParent");
        gm.AbrParent = Obj("CloudParent");

        EnemyManager enemies = Enemies(rig, gm, enemySpawns, enemyTargets, mineSpawns);
        gm.EnemyMGR = enemies;
        data.EnemyMgr = enemies;

        // Pickups: inactive templates GameManager clones every CatchItemRate seconds.
        string[] kinds = { "Turbo", "Health", "Shield" };
        gm.CatchedObjs = Many(3, i =>
        {
            GameObject p = Obj(kinds[i] + "Pickup", null, false);
            p.Add<Collider>();
            p.Add<CatchObjectScript>(c =>
            {
                c.IsTurbo = i == 0;
                c.IsHealth = i == 1;
                c.IsShield = i == 2;
                c.SpawnPlace = pickupSpawns;
                c.MyParticle = Obj(kinds[i] + "PickupParticle", p, false);
                c.MyAnim = p.Add<Animator>();
            });
            return p;
        });

        // HUD.
        GameObject main = Obj("MainGui");
        main.Tween<TweenPosition>();
        main.Tween<TweenAlpha>();
        gm.MainGui = main;
        Button("BtnPause", main, true, () => gm.pauseMgr.PausePressed());
        gm.HealthUI = Obj("HealthBar", main).Add<UISlider>();
        gm.ScoreUI = Label("ScoreLabel", main);
        gm.TestLable = Label("TestLabel", main);
        gm.LifeGui = Obj("LifeGui", main);
        gm.DeadGui = Obj("DeadGui", main, false);
        gm.lblMaxLife = Label("MaxLifeLabel", gm.LifeGui);
        gm.lblLifeCount = Label("LifeCountLabel", gm.LifeGui);
        gm.lblMaxTarget = Label("MaxTargetLabel", main);
        gm.lbltargetCount = Label("TargetCountLabel", main);
        gm.lblBackTolifePrice = Label("BackToLifeCost", main);
        gm.HalgheCounter = Obj("RingCounter", main);
        gm.HalgheCounter.Tween<TweenPosition>();
        gm.TotalHalghe = Label("RingTotal", gm.HalgheCounter);
        gm.MyHalghe = Label("RingCount", gm.HalgheCounter);
        gm.SkipBtn = Button("SkipButton", null, false, gm.SkipIntro);
        gm.Abrs = Many(2, i => Obj("IntroCloud" + (i + 1)));

        gm.LoadPage = Obj("LoadPage", null, false);
        gm.LevelName = Label("LevelNameLabel", gm.LoadPage);
        gm.LevelNo = Label("LevelNoLabel", gm.LoadPage);
        gm.MainHelp = Obj("MainHelp", null, false);
        gm.PauseMenuHelp = Obj("PauseMenuHelp", null, false);
        gm.PauseOptionsHelp = Obj("PauseOptionsHelp", null, false);
        gm.CatchObjectHelp = Obj("CatchObjectHelp", null, false);
        gm.ExitWin = Obj("ExitWin", null, false);
        gm.ResetWin = Obj("ResetWin", null, false);

        // Back to life: a ring of copies of Ind, one every seed frames (1: about 2.4 s), then the
        // dead menu.
        GameObject life = Obj("BackToLifeWin", null, false);
        life.Add<BackToLifeLoadingScript>(b => { b.Ind = Obj("BackToLifeInd", life, false); b.Objs = new List<GameObject>(); b.seed = 1; b.price = Label("BackToLifePrice", life); });
        gm.BackToLifeWin = life;

        // End of level: the window, three stars, perfect, the tally and the three buttons.
        GameObject end = Obj("EndLevel", null, false);
        end.Tween<TweenPosition>();
        end.Tween<TweenScale>();
        gm.EndLevelGui = end;
        gm.Starts = Many(3, i => { GameObject s = Obj("Star" + (i + 1), end); s.Tween<TweenPosition>(); s.Tween<TweenScale>(); return s; });
        gm.StarParticles = new GameObject[0];
        gm.DoreParticles = new[] { Obj("EndFirework", end, false) };
        gm.PrefectGUI = Obj("Perfect", end);
        gm.PrefectGUI.Tween<TweenPosition>();
        gm.PrefectGUI.Tween<TweenScale>();
        gm.lblLastScore = Label("LastScore", end);
        gm.lblLastScoreTweenPosition = gm.lblLastScore.gameObject.Tween<TweenPosition>();
        gm.NextLevelBtn = Button("NextLevelButton", end, true, gm.GotoNextLevel);
        gm.ResetLevelBtn = Button("ResetLevelButton", end, true, gm.ResetGame);
        gm.BackToMenuLevelBtn = Button("BackToMenuButton", end, true, gm.BackToMenu);

        // Gauges (activated by dataManager): ten pieces each, shown by PlayReverse.
        GameObject turbo = Obj("TurboManager", null, false);
        turbo.Tween<TweenPosition>();
        gm.MyTurboManager = turbo.Add<TurboManager>(t =>
        {
            t.SabzInd = Pieces("TurboGreen", turbo);
            t.AbiInd = Pieces("TurboBlue", turbo);
            t.SabzPress = Button("TurboButton", turbo, true, t.TurboStart);
            t.AbiPress = Button("TurboFullButton", turbo, false, t.TurboStart);
        });
        gm.TurboGUI = turbo;
        GameObject slow = Obj("SlowMotionManager", null, false);
        slow.Tween<TweenPosition>();
        slow.Add<SlowMotionManager>(s => { s.SlowInd = Pieces("Slow", slow); s.btnPress = Button("SlowButton", slow, true, s.SlowStart); });

        PauseManager pause = PauseMenu(gm, data, sm, turbo, slow);
        gm.Mypause = gm.pauseMgr = pause;

        buildingScript ring = Building("Ring", false, 800, gm, enemyTargets);
        buildingScript large = Building("Large", true, 1500, gm, enemyTargets);
        gm.QteMgr = Qte();
        gm.Radar = Radar(rig, ring.gameObject, large.gameObject);

        GameObject scenery = Obj("Scenery", null, false);
        data.MyClouds = Scenery(scenery, gm, cloudSpawns);
        data.MySky = Obj("Sky", null, false);
        data.MyLight = Obj("Sun");
        data.MyLight.Add<Light>();
        data.ObjToEnable = new[] { controller, turbo, slow, scenery };
    }

    /// <summary>A missile template: inactive, tagged Player, with its collider, particles,
    /// shield, target point and camera slots.</summary>
    static GameObject Missile(string name, GameObject rig, ControllManager cm, SoundManager sm)
    {
        GameObject m = Obj(name, rig, false, "Player");
        m.Add<Collider>();
        GameObject shield = Obj(name + "Shield", m, false);
        shield.Add<Animator>();
        GameObject target = Obj(name + "Target", m).At(0, 0, 2);
        target.Add<Collider>();
        target.Add<TargetTriggerScript>();
        m.Add<MushakController>(c =>
        {
            c.MyController = cm;
            c.MushakName = name;
            c.SoundMgr = sm;
            c.AtishParticle = Obj(name + "Fire", m).Add<ParticleSystem>();
            c.SmokeParticle = Obj(name + "Smoke", m).Add<ParticleSystem>();
            c.TurboParticle = Obj(name + "TurboFire", m, false).Add<ParticleSystem>();
            c.ShieldObj = shield;
            c.Target = target;
            c.MyCams = new[] { Obj(name + "Cam1", m).At(0, 2, -8), Obj(name + "Cam2", m, false).At(0, 1, -3) };
        });
        return m;
    }

    /// <summary>One of the three controllers on the controller object, with its own joystick.</summary>
    static T Controls<T>(GameObject controller, string joystick, GameObject cam) where T : JoyController
    {
        EasyJoystick stick = Obj(joystick, controller).Add<EasyJoystick>();
        return controller.Add<T>(j =>
        {
            j.MyJoy = stick;
            j.ManovrSpeedJoy = 20; // read by the first OnEnable, before Start sets it
            j.MainCam = cam;
            j.xStart = -30;
            j.xEnd = 30;
            j.ZStart = -10;
            j.ZEnd = 20;
            j.CamStartX = -20;
            j.CamEndX = 20;
            j.CamFollowSpeed = 0.05f;
        });
    }

    /// <summary>Ten gauge pieces: a sprite with an alpha tween each.</summary>
    static GameObject[] Pieces(string name, GameObject parent)
    {
        return Many(10, i =>
        {
            GameObject p = Obj(name + (i + 1), parent);
            p.Add<UISprite>();
            p.Tween<TweenAlpha>(0.2f).to = 0;
            return p;
        });
    }

    static T Tw<T>(string name, GameObject parent, float duration = 0.5f) where T : UITweener
    {
        return Obj(name, parent).Tween<T>(duration);
    }
}

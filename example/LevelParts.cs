// Level scenes "City-NN", the parts: sounds, pause menu, enemies, target buildings, QTE, radar and
// scenery (see LevelScene.cs for the rig and GameManager).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Every source the level's scripts play; music tracks end after 30 s and the next
    /// one starts.</summary>
    static SoundManager LevelSounds(GameManager gm)
    {
        GameObject go = Obj("SoundManager", null, true, "SoundManager");
        List<AudioSource> effects = new List<AudioSource>(), dialogs = new List<AudioSource>();
        AudioSource Fx(string name, float length = 1, bool loop = false) { AudioSource a = Sound(name, go, length, loop); effects.Add(a); return a; }
        AudioSource Dialog(string name) { AudioSource a = Sound(name, go, 2); dialogs.Add(a); return a; }
        List<AudioSource> music = new List<AudioSource> { Sound("GameMusic1", go, 30), Sound("GameMusic2", go, 30) };
        return go.Add<SoundManager>(s =>
        {
            s.IsInGame = true;
            s.MyManagerInGame = gm;
            s.Musics = s.GameMusics = music;
            s.PauseMusic = Sound("PauseMusic", go, 30, true);
            // Cloned by each missile.
            s.PlayerIdle = Fx("PlayerIdle", 2, true);
            s.PlayerForward = Fx("PlayerForward", 2, true);
            s.PlayerBackWard = Fx("PlayerBackWard", 2, true);
            s.TurboStart = Fx("TurboStart");
            s.TurboTorboLoop = Fx("TurboLoop", 2, true);
            s.SlowStart = Fx("SlowStart");
            s.HeartBeatSlow = Fx("HeartBeatSlow", 1, true);
            s.HeartBeatSFast = Fx("HeartBeatFast", 1, true);
            s.WinWinSound = Fx("WinSound", 3);
            s.StarSound = Fx("StarSound");
            s.PrefectSound = Fx("PerfectSound", 2);
            s.CoinSound = Fx("CoinSound", 1, true);
            s.Approching = Fx("ApproachingSound", 2);
            s.BackToLifeSound = Fx("BackToLifeSound", 5);
            s.EnterToBuildingZone = Fx("BuildingZoneSound", 10, true);
            s.EnterToDestroyBuildingZone = Fx("DestroyZoneSound", 10, true);
            s.SoundTester = Fx("SoundTester");
            s.EnemyMushakExploud = new List<AudioSource> { Fx("EnemyExplosion1"), Fx("EnemyExplosion2") };
            s.BuildingExploud = new List<AudioSource> { Fx("BuildingExplosion", 3) };
            s.CatchObjectSound = new List<AudioSource> { Fx("CatchTurboSound"), Fx("CatchHealthSound"), Fx("CatchShieldSound") };
            s.MissionFailed = new List<AudioSource> { Dialog("MissionFailed") };
            s.TargetDestroyd = new List<AudioSource> { Dialog("TargetDestroyed") };
            s.Effects = effects;
            s.Dialogs = s.InGameDialogs = dialogs;
        });
    }

    /// <summary>The pause panel with its tweens, buttons, volume sliders and controller
    /// indicators; the normal/dead parts GameManager toggles are on it too.</summary>
    static PauseManager PauseMenu(GameManager gm, dataManager data, SoundManager sm, GameObject turbo, GameObject slow)
    {
        GameObject go = Obj("PauseManager");
        GameObject panel = Obj("PauseMenu", go);
        gm.PauseNormal = Obj("PauseNormal", panel);
        gm.PauseDead = Obj("PauseDead", panel, false);
        gm.CharkhdandeAbi = Obj("GearBlue", panel);
        gm.CharkhdandeGhermez = Obj("GearRed", panel, false);
        return go.Add<PauseManager>(p =>
        {
            p.manager = gm;
            p.MyDatas = data;
            p.SoundMgr = sm;
            p.TurboGUI = turbo;
            p.SlowGUI = slow;
            p.MainPauseTwP = panel.Tween<TweenPosition>();
            p.BGTwA = Tw<TweenAlpha>("PauseBackground", go);
            p.LeftHandTwR = Tw<TweenRotation>("LeftHand", panel);
            p.RightHandTwR = Tw<TweenRotation>("RightHand", panel);
            p.DownMenuTwP = Tw<TweenPosition>("DownMenu", panel);
            p.DownLeftTwP = Tw<TweenPosition>("DownLeft", panel);
            p.DownRightTwP = Tw<TweenPosition>("DownRight", panel);
            p.SoundSepTwP = Tw<TweenPosition>("SoundSeparator", panel);
            p.EffectTwP = Tw<TweenPosition>("EffectRow", panel);
            p.MusicTwP = Tw<TweenPosition>("MusicRow", panel);
            p.DialogTwP = Tw<TweenPosition>("DialogRow", panel);
            p.ControllSepTwP = Tw<TweenPosition>("ControlSeparator", panel);
            p.JoyTwP = Tw<TweenPosition>("JoyRow", panel);
            p.AccTwP = Tw<TweenPosition>("AccRow", panel);
            p.fingerTwP = Tw<TweenPosition>("FingerRow", panel);
            p.SettingBtn = Button("SettingsButton", panel, true, p.OpenSetting);
            p.PlayBtn = Button("ResumeButton", panel, true, p.resume);
            p.Menubtn = Button("MenuButton", panel, true, gm.BackToMenu);
            p.resetBtn = Button("ResetButton", panel, true, gm.ResetGame);
            p.GameOverText = Obj("GameOverText", panel, false);
            p.MusicVolum = Slider("MusicSlider", panel);
            p.EffectVolum = Slider("EffectSlider", panel);
            p.DialogVolum = Slider("DialogSlider", panel);
            p.AccInd = Obj("AccInd", panel, false);
            p.FingerInd = Obj("FingerInd", panel, false);
            p.JoyInd = Obj("JoyInd", panel, false);
        });
    }

    /// <summary>The enemy manager and its five launchers riding on the rig, each with its
    /// inactive template (straight, homing, electric beam, spikes, mine); the tank, the bullet,
    /// the dead trigger and the ground.</summary>
    static EnemyManager Enemies(GameObject rig, GameManager gm, GameObject[] spawns, GameObject[] targets, GameObject[] mineSpawns)
    {
        EnMgrScript Launcher(string name, float rate, GameObject[] at)
        {
            // The first volley comes 2 x rate after StartLunch.
            return Obj(name, rig).Add<EnMgrScript>(e => { e.manager = gm; e.lunchRate = rate; e.MushakSpawnPlace = at; e.mushakTarget = targets; });
        }
        void Launches(EnMgrScript launcher, GameObject template)
        {
            launcher.mushak = new List<GameObject> { template };
            launcher.mushakDef = new List<GameObject> { template };
        }

        EnMgrScript straight = Launcher("StraightLauncher", 3, spawns);
        GameObject shot = Obj("StraightProjectile", straight.gameObject, false);
        shot.Add<MushakMostaghimScript>(m => { m.manager = gm; m.EnemyManager = straight; m.Speed = 20; m.barkhord = new[] { Hit("StraightHit", shot) }; });
        Launches(straight, shot);

        // Homing: also what the tank fires; its trail drops short-lived colliders.
        EnMgrScript homing = Launcher("HomingLauncher", 4, spawns);
        GameObject homer = Obj("HomingProjectile", homing.gameObject, false);
        homer.Add<MushakDonbalKonande>(m => { m.EnemyManager = homing; m.barkhord = new[] { Hit("HomingHit", homer) }; });
        GameObject trail = Obj("HomingTrail", homer).At(0, 0, -1);
        GameObject trailBox = Obj("HomingTrailCollider", trail, false);
        trailBox.Add<Collider>();
        trailBox.Add<TrailColiderDead>();
        trail.Add<TrailBuildingColider>(t => { t.tr = trail.Add<TrailRenderer>(); t.MyCol = trailBox; t.ColPar = homer; });
        Launches(homing, homer);

        // Electric beam between two points (two or fewer: a static beam whose second point's
        // collider is on; the beam turns with SlowRotate).
        EnMgrScript beams = Launcher("BeamLauncher", 6, spawns);
        GameObject beam = Obj("ElectricBeam", beams.gameObject, false);
        beam.Add<SlowRotate>(r => { r.MinRotateSpeed = -60; r.MaxRotateSpeed = 60; });
        GameObject beamHit = Obj("BeamExplosion", beam, false), beamShield = Obj("BeamShieldHit", beam, false);
        GameObject[] ends = Many(2, i =>
        {
            GameObject e = Obj(i == 0 ? "BeamStart" : "BeamEnd", beam).At(-10 + 20 * i, 0, 0);
            e.Add<Collider>();
            e.Add<beamElectricColiderBarkhord>(b => { b.ExploDamage = beamHit; b.ExploShield = beamShield; });
            return e;
        });
        GameObject beamTrail = Obj("BeamTrail", beam);
        beamTrail.Add<TrailRenderer>();
        GameObject beamLight = Obj("BeamLight", beam, false);
        beamLight.Add<Light>();
        beam.Add<ElectricBeamScript>(e => { e.manager = gm; e.EnemyManager = beams; e.TargetPlace = ends; e.Trail = beamTrail; e.LightVasat = beamLight; e.barkhord = new EnemyBarkhord[0]; });
        Launches(beams, beam);

        // Spikes place nothing themselves: a clone appears where the template is, 100 ahead of
        // the rig, and grows its spikes while the missile is within Distance. Under EnemyParent
        // (not a launcher) they keep their hit boxes' own damage and score.
        EnMgrScript spikes = Launcher("SpikeLauncher", 5, spawns);
        GameObject spiky = Obj("Spikes", spikes.gameObject, false).At(0, 0, 100);
        GameObject[] blades = Many(2, i =>
        {
            GameObject b = Obj("Spike" + (i + 1), spiky).At(-3 + 6 * i, 0, 0);
            b.transform.localScale = Vector3.zero;
            EnemyBarkhord hit = Hit("Spike" + (i + 1) + "Hit", b);
            hit.damage = 10;
            hit.score = 5;
            return b;
        });
        spiky.Add<ShakhakCharkhande>(s => { s.ShakhakHa = blades; s.Distance = 40; s.barkhord = new List<EnemyBarkhord>(); });
        Launches(spikes, spiky);

        // Mine: MinePlace puts it on a mine spawn place; lit and spiked within FirstDistance,
        // exploding within SecoundDistance or when its inner trigger is entered.
        EnMgrScript mines = Launcher("MineLauncher", 5, mineSpawns);
        GameObject mine = Obj("Mine", mines.gameObject, false);
        mine.Add<MinePlace>(p => p.MyEnemyManager = mines);
        GameObject shell = Obj("MineShell", mine);
        Renderer lights = shell.Add<Renderer>(r => r.sharedMaterials = new[] { new Material(), new Material() });
        GameObject mineLight = Obj("MineLight", mine);
        MineManager mm = mine.Add<MineManager>(m =>
        {
            m.Manager = gm;
            m.MyRotation = mine.Add<SlowRotate>(r => r.HasRandomSpeed = true);
            m.ShakhakHa = Obj("MineSpikes", mine);
            m.MyLights = new[] { mineLight.Add<Light>() };
            m.LightsGhab = lights;
            m.RefMat = new Material();
            m.FirstDistance = 40;
            m.SecoundDistance = 5;
            m.ExploDamage = Obj("MineExplosion", mine, false);
            m.ExploShield = Obj("MineShieldHit", mine, false);
            m.MyEnemyManager = mines;
            m.barkhord = new List<EnemyBarkhord>();
        });
        GameObject outer = Obj("MineTriggerOuter", mine), inner = Obj("MineTriggerInner", mine);
        outer.Add<Collider>();
        outer.Add<MineTriggerKhareji>(t => t.Mine = mm);
        inner.Add<Collider>();
        inner.Add<MineTriggerDakheli>(t => t.Mine = mm);
        Launches(mines, mine);

        // The manager starts disabled; GameManager enables it after the intro.
        EnemyManager manager = Obj("EnemyManager", null, true, "EnemyManager").Add<EnemyManager>(e =>
        {
            e.enabled = false;
            e.Enemyies = new[] { straight, homing, beams, spikes, mines };
            e.Damage = new[] { 10, 10, 5, 10, 20 };
            e.Score = new[] { 5, 10, 5, 5, 10 };
            e.ExploDamageRef = Obj("ExplosionDamage", null, false);
            e.ExploScoreRef = Obj("ExplosionScore", null, false);
            e.ExploShieldRef = Obj("ExplosionShield", null, false);
        });

        // The tank fires homing projectiles while the missile is within FireDistance: with the
        // tank 40 below and 20 aside, from about z 310 to 490.
        GameObject tank = Obj("Tank").At(20, 60, 400);
        GameObject turret = Obj("TankTurret", tank), barrel = Obj("TankBarrel", turret).At(0, 1, 1);
        tank.Add<TankAI>(t => { t.Manager = gm; t.IsTank = true; t.Gonbazi = turret; t.Lule = barrel; t.SpawnPlace = Obj("TankMuzzle", barrel).At(0, 0, 2); t.Mushak = homer; t.RateOfFire = 5; t.FireDistance = 100; });

        GameObject bullet = Obj("Bullet", null, false, "Bullet");
        bullet.Add<Collider>();
        bullet.Add<Bullet>();
        GameObject dead = Obj("DeadTrigger");
        dead.Add<Collider>();
        dead.Add<DeadTrigger>();
        Obj("Ground", null, true, "Ground").Add<Collider>();
        return manager;
    }

    /// <summary>A hit box: EnemyBarkhord with its collider and renderer (tagged Enemy), and its
    /// explosion child tagged ExploDamage.</summary>
    static EnemyBarkhord Hit(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent, true, "Enemy");
        go.Add<Collider>();
        go.Add<Renderer>();
        GameObject explosion = Obj(name + "Explosion", go, false, "ExploDamage");
        return go.Add<EnemyBarkhord>(b => b.ExploDamage = explosion);
    }

    /// <summary>A target building at height 100, z ahead of the start, named Prefix+"Building":
    /// its missile template, a following and a ground launcher, the start trigger 200 before it
    /// and the end trigger 40 before it; the ring building (not vasati) has three planes to fly
    /// through, the last one IsLast.</summary>
    static buildingScript Building(string prefix, bool vasati, float z, GameManager gm, GameObject[] targets)
    {
        GameObject b = Obj(prefix + "Building").At(0, 100, z);
        GameObject missile = Obj(prefix + "Missile", b, false);
        missile.Add<MushakMostaghimScript>(m => { m.manager = gm; m.haveTarget = false; m.Speed = 20; m.barkhord = new[] { Hit(prefix + "MissileHit", missile) }; });
        GameObject follow = Obj(prefix + "FollowLauncher", b).At(30, -100, -100);
        GroundFollowingMislleScript followers = follow.Add<GroundFollowingMislleScript>(g =>
        {
            g.manager = gm;
            g.mushak = missile;
            g.lunchRate = 2;
            g.MushakSpawnPlace = Obj(prefix + "FollowSpawn", follow).At(0, 5, 0);
            g.MyMushakPlace = Obj(prefix + "FollowTurret", follow);
        });
        GameObject ground = Obj(prefix + "GroundLauncher", b).At(-30, -100, -150);
        ground.Add<Collider>();
        GroundMisleScript grounders = ground.Add<GroundMisleScript>(g => { g.manager = gm; g.mushak = missile; g.lunchRate = 2; g.MushakSpawnPlace = Obj(prefix + "GroundSpawn", ground).At(0, 5, 0); g.mushakTarget = targets; });

        GameObject[] planes = vasati ? new GameObject[0] : Many(3, i =>
        {
            GameObject p = Obj(prefix + "Plane" + (i + 1), b).At(0, 0, -30 + 15 * i);
            p.Add<Collider>();
            p.Add<EachPlaneTriggerScript>(e => e.IsLast = i == 2);
            return p;
        });
        buildingScript building = b.Add<buildingScript>(s =>
        {
            s.IsVasati = vasati;
            s.Mushak = missile;
            s.MushakPlace = Obj(prefix + "MissilePlace", b).At(0, 10, -20);
            s.DestroyPlace = Obj(prefix + "DestroyPlace", b);
            s.rateOfFire = 2;
            s.ExplodeParticles = new[] { Obj(prefix + "Explosion", b, false) };
            s.SalemBuildings = new[] { Obj(prefix + "Intact", b) };
            s.DestroyBuildings = new[] { Obj(prefix + "Ruins", b, false) };
            s.StartAttackObjsD = new[] { followers };
            s.StartAttackObjs = new[] { grounders };
            s.MustGoInsidePlanes = planes;
            s.MyBuildAnim = b.Add<Animator>();
            s.CamPlace = Obj(prefix + "CamPlace", b).At(40, 20, -60);
            s.StartPoint = Obj(prefix + "StartPoint", b).At(0, 0, -60);
            s.EnemyToAdd = new EnMgrScript[0];
            s.EnemyToEnable = new GameObject[0];
        });
        foreach (GameObject p in planes) p.GetComponent<EachPlaneTriggerScript>().MyBuilding = building;

        GameObject start = Obj(prefix + "StartTrigger", b).At(0, 0, -200);
        start.Add<Collider>();
        start.Add<StartBuildingAttackTrigger>(t => t.MyBuilding = building);
        GameObject end = Obj(prefix + "EndTrigger", b).At(0, 0, -40);
        end.Add<Collider>();
        end.Add<EndBuildingTriger>(t => { t.MyBuilding = building; t.Isvasati = vasati; });
        return building;
    }

    /// <summary>The four quick-time games on one object with the manager; their buttons are
    /// inactive until a game shows them.</summary>
    static QTEManager Qte()
    {
        GameObject q = Obj("QTE");
        GameObject[] Buttons(string name, int count, System.Action press)
        {
            return Many(count, i => { GameObject b = Button(name + (i + 1), q, false); b.Add<UIButton>(u => u.onClick = press); return b; });
        }
        GameObject trail = Host.Prefab(Obj("SwipeTrail")); // cloned at the touch, never activated by the script
        QTEManager manager = q.Add<QTEManager>();
        manager.QuickStatic = q.Add<QteQuickStatic>(x => { x.counterTarget = 5; x.rateOfPress = 2; });
        manager.QuickStatic.QuickBtns = Buttons("QuickStaticButton", 3, manager.QuickStatic.BtnPressed);
        manager.QuickDynamic = q.Add<QteQuickDynamic>(x => { x.counterTarget = 5; x.rateOfPress = 2; });
        manager.QuickDynamic.QuickBtns = Buttons("QuickDynamicButton", 3, manager.QuickDynamic.BtnPressed);
        manager.HideAndSeek = q.Add<QteHideAndSeek>(x => { x.counterTarget = 5; x.rateOfPress = 2; });
        manager.HideAndSeek.QuickBtns = Buttons("HideSeekButton", 4, manager.HideAndSeek.BtnPressed);
        manager.swipeQte = q.Add<QteSwipe>(x =>
        {
            x.QuickBtns = Many(2, i =>
            {
                GameObject b = Button("SwipeTarget" + (i + 1), q, false);
                b.Add<swipeData>(s => { s.isHorizontal = i == 0; s.isVertical = i == 1; });
                return b;
            });
            x.counterTarget = 3;
            x.rateOfPress = 3;
            x.BaseTrail = trail;
        });
        return manager;
    }

    /// <summary>The radar strip (0.8 long) mapping the level (2000 long) with a marker per
    /// target building and one for the player; shown by GameManager after the intro.</summary>
    static GameObject Radar(GameObject rig, GameObject ring, GameObject large)
    {
        GameObject radar = Obj("Radar", null, false);
        radar.Add<RadarScript>(r =>
        {
            r.Targets = new List<GameObject> { ring, large };
            r.player = rig;
            r.StartLevel = Obj("LevelStart").At(0, 100, 0);
            r.EndLevel = Obj("LevelEnd").At(0, 100, 2000);
            r.RadarTargets = new List<GameObject>();
            r.RadarStartLevel = Obj("RadarStart", radar).At(0, -0.4f, 0);
            r.RadarEndLevel = Obj("RadarEnd", radar).At(0, 0.4f, 0);
            r.Radarplayer = Obj("RadarPlayer", radar).At(0, -0.4f, 0);
            r.ActiveTargetRef = Obj("RadarTarget", radar, false).At(0, -0.4f, 0);
            r.GoInsideTweenPosition = Tw<TweenPosition>("RadarInside", radar);
            r.GoOutSideTweenPosition = Tw<TweenPosition>("RadarOutside", radar);
        });
        return radar;
    }

    /// <summary>Clouds, trees and city blocks under the scenery object dataManager activates
    /// (they read the graphics quality); the ground section, windmill, blinking light and the
    /// scene enabler are up from the load.</summary>
    static cloudSystemScript Scenery(GameObject scenery, GameManager gm, GameObject[] cloudSpawns)
    {
        GameObject clouds = Obj("CloudSystem", scenery);
        cloudSystemScript system = clouds.Add<cloudSystemScript>(c => { c.manager = gm; c.SpawnPlace = cloudSpawns; c.abr = Many(2, i => Obj("Cloud" + (i + 1), clouds, false)); });
        GameObject trees = Obj("Trees", scenery);
        Many(6, i => Obj("Tree" + (i + 1), trees, false));
        trees.Add<TreeManager>();
        GameObject city = Obj("CityBlock", scenery);
        Many(6, i => { GameObject b = Obj("CityBuilding" + (i + 1), city, false); b.Add<Renderer>(); return b; });
        city.Add<BuildingRandomizer>(b => { b.MyColors = new[] { Color.white, Color.yellow }; b.DiffDetail = new[] { new Texture2D() }; });

        // Shown while the rig is within 900 ahead of it, hidden for good 400 after passing it.
        GameObject section = Obj("GroundSection").At(0, 0, 500);
        section.Add<GroundCullingScript>(g => g.MyObjects = Obj("GroundSectionObjects", section));
        Obj("Windmill").At(-60, 0, 300).Add<SlowRotate>(r => { r.MinRotateSpeed = -60; r.MaxRotateSpeed = 60; });
        GameObject blink = Obj("BlinkLight").At(60, 0, 300);
        blink.Add<Light>();
        blink.Add<CheshmakZanLightScript>();
        Obj("SceneEnabler").Add<EnableScene>(e => e.Scene = Obj("CityScene", null, false));
        return system;
    }
}

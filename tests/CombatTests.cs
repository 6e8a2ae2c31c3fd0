/*
 * Plays city level 01 from the menu and checks the enemy launchers, projectile hits, pickups, the
 * turbo and slow-motion gauges, deaths, respawns and the buy-back window. Fly leaves the game just
 * after the help is closed, at the moment T when the enemies start, and most tests count their
 * waits from there against the volley times in the comment above Fly. Hits are staged by entering
 * trigger objects by name and deaths by exiting DeadZone twice. Results are read from
 * dataManager's lists and counters, the database, labels and UI sprites. Several tests change
 * launcher or table values on live components before the first volley, so the numbers checked
 * later follow from those values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
    GameManager Gm { get { return Get<GameManager>("GameManager"); } }
    dataManager MyData { get { return Get<dataManager>("GameManager"); } }
    Dbmanager Db { get { return Get<Dbmanager>("GameManager"); } }
    /// <summary>
    /// Read from the HealthBar slider on each use; each point of damage takes 0.01 off, so 10 gives
    /// 0.9 and 65 gives 0.35.
    /// </summary>
    float Bar { get { return Get<UISlider>("HealthBar").value; } }

    // Menu, play, intro (4 + 1 + 2 + 2 s), help closed: enemies start (T); first volleys at
    // 2 x lunchRate: straight T+6, homing T+8, spikes and mines T+10, beam T+12.
    void Fly()
    {
        Load("StartMenu");
        // The first wait covers the menu's load delay and the second the 9 s intro; EndHelp then
        // closes the help at T.
        Run("call Database MenuManager.PlayLevel", "wait 4", "wait 9.1", "call GameManager GameManager.EndHelp");
    }

    /// <summary>
    /// DeadZone kills only on its second exit, so one Die is one death.
    /// </summary>
    void Die() { Run("exit DeadZone", "exit DeadZone"); }
    static bool Active(string name) { return Find(name).activeSelf; }
    /// <summary>
    /// A gauge piece counts as lit only when it is nearly opaque.
    /// </summary>
    static bool Lit(string piece) { return Get<UISprite>(piece).color.a > 0.99f; }
    /// <summary>
    /// Only objects of exactly that name that are active in the hierarchy, so inactive templates
    /// and spent clones are left out.
    /// </summary>
    static GameObject[] Live(string name) { return Host.Objects.Where(g => g.name == name && g.activeInHierarchy).ToArray(); }

    [Fact]
    public void LaunchersFireTheirVolleysWithTheTablesValuesAndSpeedUp()
    {
        Fly();
        EnMgrScript straight = Get<EnMgrScript>("StraightLauncher");
        // Two straight projectiles per volley, set before the first volley at T+6.
        straight.LanchAtSameTimeCount = 2;
        // Per-enemy tables, indexed straight 0, homing 1 and beam 2 (see the assert below), whose
        // values the hits carry.
        Gm.EnemyMGR.Damage = new[] { 11, 12, 13, 14, 15 };
        Gm.EnemyMGR.Score = new[] { 21, 22, 23, 24, 25 };
        // None at 5.8 s; at 6.1 s the T+6 volley of two is out.
        Run("wait 5.8");
        Assert.Empty(Live("StraightProjectile(Clone)"));
        Run("wait 0.3");
        Assert.Equal(2, Live("StraightProjectile(Clone)").Length);
        // At 12.1 s the beam's T+12 volley has come, so every hit read below exists.
        Run("wait 6");
        EnemyBarkhord s = Get<EnemyBarkhord>("StraightHit"), h = Get<EnemyBarkhord>("HomingHit");
        beamElectricColiderBarkhord b = Get<beamElectricColiderBarkhord>("BeamEnd");
        Assert.Equal(new[] { 11, 21, 12, 22, 13, 23 }, new[] { s.damage, s.score, h.damage, h.score, b.damage, b.score });
        // The rate first drops 10 s (RateOfIncreaseDiff) after lunchRate (3 s) from the start.
        Run("wait 1.1");
        // 3 - 0.1 = 2.9 at T+13, read 0.2 s later.
        Assert.Equal(2.9f, straight.lunchRate, 3);
        // Set to 1 by hand, the rate stays at 1 through another 10 s.
        straight.lunchRate = 1;
        Run("wait 10");
        Assert.Equal(1f, straight.lunchRate);
    }

    [Fact]
    public void AStraightProjectileFliesAtItsSpeedForTenUnpausedSeconds()
    {
        Fly();
        Run("wait 6.1");
        // The only straight projectile is the one from the T+6 volley.
        Transform shot = Find("StraightProjectile(Clone)").transform;
        Vector3 start = shot.position;
        Run("wait 1");
        // It covers about 20 units in 1 s, a speed of 20.
        Assert.InRange(Vector3.Distance(start, shot.position), 19.5f, 20.5f);
        // Escape pauses the game, and the shot must not move for the 20 s pause.
        Run("key Escape");
        Vector3 paused = shot.position;
        Run("wait 20");
        Assert.Equal(paused, shot.position);
        // 1.1 s lived before the pause (resumed 1 s after the call): 8.5 s more stay within 10 s.
        Run("call PauseManager PauseManager.resume", "wait 1", "wait 8.5");
        Assert.True(shot != null);
        // 9.6 + 0.5 = 10.1 unpaused seconds, past its 10 s life.
        Run("wait 0.5");
        Assert.True(shot == null);
    }

    [Fact]
    public void HomingShotsTurnToTheMissileAndGroundWeaponsFireNearIt()
    {
        Fly();
        // Staying in the ground launcher's trigger makes it fire volleys of 3 every 2 s.
        Run("stay RingGroundLauncher");
        Assert.Equal(3, Live("RingMissile(Clone)").Length);
        Run("wait 2.1");
        Assert.Equal(6, Live("RingMissile(Clone)").Length);
        // Once the missile leaves, no more come over the next 4 s.
        Run("exit RingGroundLauncher", "wait 4");
        Assert.Equal(6, Live("RingMissile(Clone)").Length);
        Run("wait 2");
        Transform homer = Find("HomingProjectile(Clone)").transform;
        // Turned 90 degrees off course, the shot must face the missile again within 0.5 s, its
        // forward within 0.1 of the direction to it.
        homer.rotation = Quaternion.Euler(0, 90, 0);
        Run("wait 0.5");
        Assert.InRange((homer.forward - (Gm.insmushak.transform.position - homer.position).normalized).magnitude, 0f, 0.1f);
        // Counts homing shots fired from the tank's muzzle; the loop below steps 0.02 s frames to
        // catch the first one as it is fired.
        System.Func<int> tankShots = () => Live("HomingProjectile(Clone)").Count(g => g.GetComponent<MushakDonbalKonande>().spawnPlace == Find("TankMuzzle"));
        while (tankShots() == 0) Run("wait 0.02");
        // The first tank shot comes as the missile closes to 100.
        Assert.InRange(Vector3.Distance(Find("Tank").transform.position, Gm.insmushak.transform.position), 99f, 100f);
        // The second shot comes between 4.9 and 5.1 s after the first.
        Run("wait 4.9");
        Assert.Equal(1, tankShots());
        Run("wait 0.2");
        Assert.Equal(2, tankShots());
    }

    [Fact]
    public void TheBeamHitsFromItsTargetPlaceOrRunsItAlongThem()
    {
        Fly();
        // T+12.1 is just after the beam's first volley.
        Run("wait 12.1");
        ElectricBeamScript beam = Get<ElectricBeamScript>("ElectricBeam(Clone)");
        // The beam starts by hitting from its second place only.
        Assert.True(!beam.TargetPlace[0].collider.enabled && beam.TargetPlace[1].collider.enabled);
        Run("enter BeamEnd");
        // The beam's damage of 5 lowers the bar to 0.95, shakes the camera and counts one hit.
        Assert.Equal(new[] { 5 }, MyData.Damage);
        Assert.Equal(0.95f, Bar, 3);
        Assert.True(Gm.MyShake.Shaking && MyData.EsabatCount == 1);
        // CatchedShield 5 scores 5, and the beam then scores its 5 instead of dealing damage.
        Run("call GameManager GameManager.CatchedShield 5", "enter BeamEnd");
        Assert.Equal(new[] { 5, 5 }, MyData.Score);
        Assert.Equal(new[] { 5 }, MyData.Damage);
        // Given more than two places (the scene's beam has two), the next beam cycles them.
        ElectricBeamScript template = Host.Objects.First(g => g.name == "ElectricBeam" && !g.activeSelf).GetComponent<ElectricBeamScript>();
        template.TargetPlace = new[] { template.TargetPlace[0], template.TargetPlace[1], template.TargetPlace[0] };
        Run("wait 6");
        beam = Live("ElectricBeam(Clone)").Last().GetComponent<ElectricBeamScript>();
        int[] on = new int[4]; // frames with neither, the first, the second, both on
        // 150 frames of 0.02 s, 3 s in all.
        for (int i = 0; i < 150; i++)
        {
            Run("wait 0.02");
            on[(beam.TargetPlace[0].collider.enabled ? 1 : 0) + (beam.TargetPlace[1].collider.enabled ? 2 : 0)]++;
        }
        // Each place was on alone at some point, and the two were never on together.
        Assert.True(on[1] > 0 && on[2] > 0 && on[3] == 0);
    }

    [Fact]
    public void SpikesGrowAndMinesLightAndBlowAsTheMissileComesNear()
    {
        Fly();
        // At T+10.1 the spikes and mines are out.
        Run("wait 10.1");
        Transform spike = Find("Spike1").transform;
        MineManager mine = Get<MineManager>("Mine(Clone)");
        // Spikes appear 100 ahead and grow within 40: after 60 / 12 s.
        Run("wait 4.7");
        // 4.8 s after the volley, before the 5 s mark, the spike is still flat; at 5.6 s it has
        // grown.
        Assert.Equal(0f, spike.localScale.x);
        Run("wait 0.8");
        Assert.True(spike.localScale.x > 1);
        // The mine lies 120 ahead, 20 aside: within 40 once 34.6 ahead, after 7.1 s.
        Run("wait 1.2");
        // At 6.8 s after the volley the light is not red yet, and at 7.4 s it is, around the
        // derived 7.1 s.
        Assert.NotEqual(Color.red, Get<Light>("MineLight").color);
        Run("wait 0.6");
        Assert.Equal(Color.red, Get<Light>("MineLight").color);
        // Steered 20 aside (tilt, speed 20, for 1 s) it is within 5 at 9.6 s, before its 10 s end.
        Run("tilt " + System.Math.Sign(mine.transform.position.x) + " 0", "wait 0.98", "tilt 0 0", "wait 1.3");
        // The mine blows up and deals its own Damage.
        Assert.True(Find("MineExplosion").activeInHierarchy);
        Assert.Equal(new[] { mine.Damage }, MyData.Damage);
    }

    [Fact]
    public void AProjectileHitDamagesShakesAndCountsOrScoresDoubleOnTheShield()
    {
        Fly();
        // At 6.1 s the straight shot exists, and entering its hit trigger counts as a hit.
        Run("wait 6.1", "enter StraightHit");
        GameObject first = Find("StraightHit");
        // A hit deals 10, giving a bar of 0.9, a camera shake and one counted hit, and its trigger
        // goes off so it cannot hit twice.
        Assert.Equal(new[] { 10 }, MyData.Damage);
        Assert.Equal(0.9f, Bar, 3);
        Assert.True(Gm.MyShake.Shaking && !first.collider.enabled);
        Assert.Equal(1, MyData.EsabatCount);
        // The shot is removed 3 s after the hit.
        Run("wait 3.1");
        Assert.True(first == null);
        // Under the shield the second shot scores 10 and deals no damage, yet it still counts as a
        // hit.
        Run("call GameManager GameManager.CatchedShield 5", "enter StraightHit");
        Assert.Equal(new[] { 5, 10 }, MyData.Score);
        Assert.Equal(new[] { 10 }, MyData.Damage);
        Assert.Equal(2, MyData.EsabatCount);
    }

    [Fact]
    public void ABulletHitScoresADodgeAndTurboIgnoresHits()
    {
        Fly();
        // The bullet is the other collider entering the shot's trigger: a dodge, scored 5, counted
        // and shown in the score label.
        Run("wait 6.1", "call Bullet GameObject.SetActive true", "enter StraightHit Bullet");
        Assert.Equal(new[] { 5 }, MyData.Score);
        Assert.Equal(1, MyData.JakhaliCount);
        Assert.Equal("318", Text("ScoreLabel"));
        // 2 s later the homing shot exists; during turbo its hit does nothing and its trigger
        // stays on.
        Run("wait 2", "call TurboManager TurboManager.TurboStart", "enter HomingHit");
        Assert.Empty(MyData.Damage);
        Assert.Equal(0, MyData.EsabatCount);
        Assert.True(Find("HomingHit").collider.enabled);
    }

    [Fact]
    public void TeardownMessagesDisarmProjectilesAndRemoveThemAfterThreeSeconds()
    {
        Fly();
        Run("wait 10.1");
        GameObject[] hits = { Find("StraightHit"), Find("HomingHit"), Find("Spike1Hit") };
        GameObject last = Find("Spike2Hit");
        // Each of the three messages, sent to a different shot, disarms that shot.
        Run("call StraightHit EnemyBarkhord.OnQteStart", "call HomingHit EnemyBarkhord.OnDalunEnter", "call Spike1Hit EnemyBarkhord.OnVasatiEnter");
        // For every one the collider is off and the first child is shown.
        Assert.All(hits, h => Assert.False(h.collider.enabled || !h.transform.GetChild(0).gameObject.activeSelf));
        Run("wait 3");
        Assert.All(hits, h => Assert.True(h == null));
        // Spike2Hit got no message and stays armed until a death.
        Assert.True(last.collider.enabled);
        Die(); // OnPlayerDead
        Assert.False(last.collider.enabled);
        Run("wait 3");
        Assert.True(last == null);
    }

    [Fact]
    public void APickupAppearsAtASpawnPlaceAndGoesAfterThirtyUnpausedSeconds()
    {
        Fly();
        // The first pickup comes CatchItemRate (20 s) after GameManager's start plus 10.
        Run("wait 20");
        GameObject pickup = Host.Objects.First(g => g.name.EndsWith("Pickup(Clone)"));
        // The pickup's x matches one of the three spawn places, and its z is within 3 of it.
        Assert.Contains(Enumerable.Range(1, 3).Select(i => Find("PickupSpawn" + i).transform.position),
            p => p.x == pickup.transform.position.x && Mathf.Abs(p.z - pickup.transform.position.z) < 3);
        // Unpaused time is 10 + 19.5 = 29.5 s, so the pickup is still alive; the second after
        // resume is still paused.
        Run("wait 10", "key Escape", "wait 30", "call PauseManager PauseManager.resume", "wait 1", "wait 19.5");
        Assert.True(pickup != null);
        // 0.6 s more makes 30.1 unpaused seconds, and the pickup is gone.
        Run("wait 0.6");
        Assert.True(pickup == null);
    }

    // GameManager's next pickup, of this kind, in the next frame.
    void Spawn(string kind)
    {
        // Only this kind can come next.
        Gm.CatchedObjs = new[] { Find(kind + "Pickup") };
        // Back-dating the start by CatchItemRate makes the pickup due in the next frame.
        Gm.CatchedItemStartTime = Time.time - Gm.CatchItemRate;
        Run("wait 0.02");
    }

    [Fact]
    public void PickupsAddTurboHealTheOldestDamageAndRaiseTheShield()
    {
        Fly();
        // The homing hit deals 30.
        Gm.EnemyMGR.Damage[1] = 30;
        Run("wait 6.1", "enter StraightHit", "wait 2", "enter HomingHit");
        // With this upgrade the health pickup heals 15.
        Db.UpdatePlayerUpgCatchHealth("14");
        Spawn("Health");
        Run("enter HealthPickup(Clone)");
        // 15 takes the first 10 away and 5 off the 30.
        Assert.Equal(new[] { 25 }, MyData.Damage);
        // 25 damage is left, so the bar reads 0.75.
        Assert.Equal(0.75f, Bar, 3);
        int turbo = MyData.TurboCount;
        Spawn("Turbo");
        Run("enter TurboPickup(Clone)");
        // Worth 1 (no upgrade), it lights two pieces: CatchedTurbo counts both ends.
        Assert.Equal(turbo + 2, MyData.TurboCount);
        Spawn("Shield");
        // A second shield arrives 3.1 s into the first.
        Run("enter ShieldPickup(Clone)", "wait 3.1");
        Spawn("Shield");
        Run("enter ShieldPickup(Clone)", "wait 8");
        // 8 s after the second shield, 11.1 s after the first, the shield still holds.
        Assert.Equal(10f, Gm.ShieldTime);
        Assert.True(MyData.IsShield);
        // Each of the four pickups scores 5.
        Assert.Equal(new[] { 5, 5, 5, 5 }, MyData.Score);
    }

    [Fact]
    public void TheTurboGaugeFillsAndAFullOneIsCountedAndRunsAtFullSpeed()
    {
        Fly();
        // Pieces came at 5 and 10 s of the clock, the next at 15 s.
        Assert.True(Lit("TurboGreen2") && !Lit("TurboGreen3"));
        // At 17.2 s on the clock the third piece is lit.
        Run("wait 2.2");
        Assert.True(Lit("TurboGreen3"));
        // Full at 50 s; the blue pieces light 0.1 s apart.
        Run("wait 37");
        // The gauge is full at ten pieces and counted once in the database, and the full button
        // replaces the plain one.
        Assert.Equal(10, MyData.TurboCount);
        Assert.Equal(1, Db.PlayerTurboFullCount());
        Assert.True(Active("TurboFullButton") && !Active("TurboButton") && Lit("TurboBlue10"));
        // A full gauge runs 10 x 0.3 s.
        Run("call TurboManager TurboManager.TurboStart", "wait 2.8");
        // At 2.8 s of the 3 s run the speed is still the full 90; by 3.3 s the ramp-down has
        // begun.
        Assert.Equal(90f, Gm.MoveSpeed);
        Run("wait 0.5");
        Assert.True(Gm.MoveSpeed < 90);
    }

    [Fact]
    public void TurboRunsForItsPiecesThenRampsDownAndNeedsTwoPieces()
    {
        Fly();
        // Two pieces at the start (those from 5 and 10 s).
        Assert.Equal(2, MyData.TurboCount);
        Run("call TurboManager TurboManager.TurboStart", "wait 0.3");
        // The turbo speed is 80.
        Assert.Equal(80f, Gm.MoveSpeed);
        // Two pieces run 2 x 0.2 s; then 5 off every 0.1 s.
        Run("wait 0.3");
        // 0.6 s in is 0.2 s into the ramp, about 70.
        Assert.InRange(Gm.MoveSpeed, 60f, 75f);
        Run("wait 1.6");
        // At 2.2 s in the missile is back at cruise speed 12: from 80 that is 68 off, 14 steps of
        // 5, taking 1.4 s after the 0.4 s run.
        Assert.Equal(12f, Gm.MoveSpeed);
        Assert.False(Gm.IsTurboStart || Lit("TurboGreen1"));
        Assert.Equal(0, MyData.TurboCount);
        // With no pieces left, TurboStart does nothing.
        Run("call TurboManager TurboManager.TurboStart");
        Assert.False(Gm.IsTurboStart);
        // 5 s bring one piece, still too few to start.
        Run("wait 5", "call TurboManager TurboManager.TurboStart");
        Assert.Equal(1, MyData.TurboCount);
        Assert.False(Gm.IsTurboStart);
    }

    [Fact]
    public void LevelOneStartsTheSlowGaugeAtNineAndCountsItFull()
    {
        Load("StartMenu");
        // 0.5 s after the 3 s load delay.
        Run("call Database MenuManager.PlayLevel", "wait 3.5");
        // Gives the gauge's full animation a known target, checked below.
        Get<TweenPosition>("SlowMotionManager").to = new Vector3(0, 100, 0);
        // Level one starts the slow gauge at 9 pieces.
        Assert.Equal(9, MyData.SlowCount);
        Assert.True(Lit("Slow9") && !Lit("Slow10"));
        // Its timer counts from the clock's start: the tenth comes once the clock passes 5 s.
        Run("wait 2");
        // The tenth piece fills the gauge and is counted once.
        Assert.Equal(10, MyData.SlowCount);
        Assert.Equal(1, Db.PlayerSlowFullCount());
        // The manager has moved to the target, so the full animation ran.
        Assert.Equal(new Vector3(0, 100, 0), Find("SlowMotionManager").transform.localPosition);
    }

    [Fact]
    public void SlowMotionSlowsTimeMusicAndStickThenRestoresThemAndBulletsKeepRealTime()
    {
        Fly();
        EasyJoystick stick = Get<EasyJoystick>("TiltJoystick");
        Vector2 speed = stick.speed;
        AudioSource music = Get<AudioSource>("GameMusic1");
        // The bullet is switched on as slow motion starts.
        Run("call SlowMotionManager SlowMotionManager.SlowStart", "call Bullet GameObject.SetActive true");
        // Time scale is 0.2, and the stick's speed is multiplied by 5 to make up for it.
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Equal(speed * 5, stick.speed);
        Run("wait 1.3");
        // 1.3 s in, the music's pitch has eased down to 0.4.
        Assert.InRange(music.pitch, 0.39f, 0.41f);
        Run("wait 0.6");
        // 1.9 s in the bullet is still there, and by 2.1 s it is gone, in real time although game
        // time runs at 0.2.
        Assert.True(Active("Bullet"));
        Run("wait 0.2");
        Assert.Empty(Live("Bullet"));
        // The drain: 0.1 s, then ten pieces of 0.1 s, in scaled time (x 5 real).
        Run("wait 3.5");
        // 1.1 scaled seconds is 5.5 real ones; 5.6 s have passed, so time, gauge and stick are all
        // restored.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, MyData.SlowCount);
        Assert.Equal(speed, stick.speed);
        Run("wait 1.3");
        // The pitch takes longer and is back to 1 after 1.3 s more.
        Assert.Equal(1f, music.pitch, 2);
    }

    [Fact]
    public void DamageLowersTheBarAndQuickensTheHeartbeat()
    {
        Fly();
        // Straight hits deal 65 and homing hits 20.
        Gm.EnemyMGR.Damage[0] = 65;
        Gm.EnemyMGR.Damage[1] = 20;
        AudioSource slow = Get<AudioSource>("HeartBeatSlow"), fast = Get<AudioSource>("HeartBeatFast");
        Run("wait 6.1", "enter StraightHit");
        // 35 health left plays the slow heartbeat.
        Assert.Equal(0.35f, Bar, 3);
        Assert.True(slow.isPlaying && !fast.isPlaying);
        Run("wait 2", "enter HomingHit");
        // 15 health left plays the fast heartbeat instead.
        Assert.Equal(0.15f, Bar, 3);
        Assert.True(!slow.isPlaying && fast.isPlaying);
    }

    [Fact]
    public void AtZeroHealthALifeIsLostAndAFullMissileRespawns()
    {
        Fly();
        // The homing hit deals 100, a full bar.
        Gm.EnemyMGR.Damage[1] = 100;
        // A dodge comes first, so the score saved at the death includes its 5.
        Run("wait 6.1", "call Bullet GameObject.SetActive true", "enter StraightHit Bullet", "wait 2");
        GameObject old = Gm.insmushak;
        Run("enter HomingHit");
        // On death the missile is hidden and the lives go from 3 to 2.
        Assert.True(Gm.IsDead && !old.activeSelf);
        Assert.Equal("2", Text("LifeCountLabel"));
        Assert.Equal(318, Db.PlayerScoreCount());
        Assert.Equal(0, MyData.TurboCount); // TurboManager's OnPlayerDead
        // A new missile after 1 s, flying 2 s later.
        Run("wait 3.1");
        Assert.True(old == null && Gm.insmushak.activeSelf && Gm.insmushak.collider.enabled && !Gm.IsDead);
        // The new missile is at full health and cruise speed 12.
        Assert.Equal(1f, Bar);
        Assert.Equal(12f, Gm.MoveSpeed);
    }

    [Fact]
    public void TheDeadZoneKillsOnTheSecondExitAndTheDeadTriggerSparesTheGround()
    {
        Fly();
        // The first exit does nothing.
        Run("exit DeadZone");
        Assert.False(Gm.IsDead);
        Run("exit DeadZone");
        Assert.True(Gm.IsDead);
        Assert.Equal("2", Text("LifeCountLabel"));
        GameObject ground = Find("Ground");
        // The dead trigger removes the bullet but leaves the ground.
        Run("call Bullet GameObject.SetActive true", "enter DeadTrigger Bullet", "enter DeadTrigger Ground");
        Assert.Empty(Live("Bullet"));
        Assert.True(ground != null);
    }

    /// <summary>
    /// Three deaths, each after the 3 s respawn from the one before; after the third no life is
    /// left.
    /// </summary>
    void LoseAllLives()
    {
        Fly();
        Die();
        Run("wait 3.1");
        Die();
        Run("wait 3.1");
        Die();
    }

    [Fact]
    public void WithEnoughScoreTheBackToLifeRingFillsBeforeTheDeadMenu()
    {
        LoseAllLives();
        BackToLifeLoadingScript ring = Get<BackToLifeLoadingScript>("BackToLifeWin");
        // With enough score the buy-back window comes before the dead menu, at a price of 300.
        Assert.True(Active("BackToLifeWin") && !Active("PauseDead"));
        Assert.Equal("300", Text("BackToLifePrice"));
        // 90 ring pieces, each waiting a frame's time (a frame or two).
        Run("wait 1");
        // 1 s is not enough for the 90 pieces; 3 s are, and the dead menu follows.
        Assert.False(ring.IsEnd);
        Run("wait 2");
        Assert.True(ring.IsEnd && !Active("BackToLifeWin"));
        Assert.True(Active("PauseDead") && Active("GameOverText"));
    }

    [Fact]
    public void BuyingBackALifeChargesThePriceAndRaisesTheNext()
    {
        LoseAllLives();
        // Paying 300 leaves 13 and raises the usage count to 2, which makes the next price 600.
        Run("call GameManager GameManager.BuyMushak");
        Assert.Equal(13, Db.PlayerScoreCount());
        Assert.Equal(2, Gm.BackToLifeusageCount);
        Run("wait 3.1");
        // The bought missile is flying 3 s later.
        Assert.False(Gm.IsDead || Active("PauseDead"));
        // 13 is below the next price, 600: the dead menu at once.
        Die();
        Assert.True(Active("PauseDead") && !Active("BackToLifeWin"));
    }

    [Fact]
    public void APauseWritesBackTheStoredHitsNotTheDodges()
    {
        Fly();
        // Stored counts are set before the pause, and the run itself has no hits or dodges.
        Db.UpdateEsabatCount("2");
        Db.UpdateJakhaliCount("3");
        Run("key Escape", "call GameManager GameManager.BackToMenu", "wait 3.2");
        // The menu shows both stored counts unchanged.
        Assert.Equal("Hit: 2", Text("HitLabel"));
        Assert.Equal("Dodge: 3", Text("DodgeLabel"));
    }

    [Fact]
    public void AMineCountsItsDamageOrItsShieldScoreOnce()
    {
        Fly();
        // Entering the inner trigger twice counts its damage once.
        Run("wait 10.1", "enter MineTriggerInner", "enter MineTriggerInner");
        Assert.Equal(new[] { 5 }, MyData.Damage); // the mine's Damage
        Assert.Equal(0.95f, Bar, 3);
        // The next mine comes 5 s later; the shield pickup's 5 and the mine's Score, 5.
        Run("call GameManager GameManager.CatchedShield 10", "wait 5", "enter MineTriggerInner", "enter MineTriggerInner", "enter MineTriggerInner");
        // Three entries under the shield give a single score: CatchedShield's 5 and the mine's 5.
        Assert.Equal(new[] { 5, 5 }, MyData.Score);
        Assert.Equal(new[] { 5 }, MyData.Damage);
    }

    [Fact]
    public void ADeathEmptiesAFullSlowGaugeAndCountsOnce()
    {
        Fly();
        SlowMotionManager slow = Get<SlowMotionManager>("SlowMotionManager");
        // Full by now, since level one starts at 9 pieces and the tenth comes after 5 s.
        Assert.True(slow.IsFull);
        Die();
        // The gauge and the run's count are emptied, and the death is counted once.
        Assert.Equal(new[] { 0, 0, 1 }, new[] { MyData.SlowCount, Db.SelectInGameSlowCount(), Db.PlayerDieCount() });
        Assert.False(slow.IsFull || MyData.IsSlowMotionFull);
        // Restarted 2 s after the death, a piece every 5 s.
        Run("wait 7.2");
        Assert.Equal(1, MyData.SlowCount);
    }

    [Fact]
    public void ATurboPowerLevelRaisesTheTurboSpeedsAndADurationLevelDoesNot()
    {
        Load("StartMenu");
        // The turbo power upgrade is set through the menu's database before play.
        Get<Dbmanager>("Database").UpdateTurboUpgSpeed("1");
        Run("call Database MenuManager.PlayLevel", "wait 3.2");
        // Level 1 adds 5 to both speeds, giving 85 and 95.
        Assert.Equal(new[] { 85f, 95f }, new[] { MyData.TurboSpeed, MyData.TurboSpeedFull });
        Db.UpdateTurboUpgSpeed("0");
        Db.UpdateTurboUpgDuration("1");
        Load("City-01");
        Run("wait 0.1");
        // Duration level 1 leaves the speeds at 80 and 90 and makes a piece last 0.25 s.
        Assert.Equal(new[] { 80f, 90f }, new[] { MyData.TurboSpeed, MyData.TurboSpeedFull });
        Assert.Equal(0.25f, MyData.TurboEachPeaceDuration, 3);
    }

    [Fact]
    public void EachSaveAddsTheRunsGainsOnce()
    {
        Fly();
        Spawn("Turbo");
        // A pickup worth 5, then two pause and resume cycles, each pause saving.
        Run("enter TurboPickup(Clone)", "key Escape", "call PauseManager PauseManager.resume", "wait 1.1",
            "key Escape", "call PauseManager PauseManager.resume", "wait 1.1");
        // 318 after both saves: the run's 5 was added once.
        Assert.Equal(318, Db.PlayerScoreCount());
        Assert.Equal("318", Text("ScoreLabel"));
        Run("wait 6", "enter StraightHit");
        Die();
        Run("wait 3.1");
        Die();
        Run("wait 3.1");
        Die();
        Run("wait 3");
        Assert.True(Active("PauseDead"));
        // Escape on the dead menu saves again, yet the score and the hit count stay as saved.
        Run("key Escape");
        Assert.Equal(318, Db.PlayerScoreCount());
        Assert.Equal(1, Db.PlayerEsabatCount());
    }

    [Fact]
    public void ADeathRemovesAnEnemyWithoutAnExplosionChild()
    {
        Fly();
        Run("wait 6.1");
        GameObject hit = Find("StraightHit");
        hit.GetComponent<EnemyBarkhord>().ExploDamage = null; // no child tagged ExploDamage, no hit yet
        Die();
        Run("wait 3");
        // The shot is still removed 3 s after the death.
        Assert.True(hit == null);
    }

    [Fact]
    public void APauseDuringTheRespawnWaitRestartsTheMissileOnResume()
    {
        Fly();
        Die();
        // Paused 1.5 s after the death, after the new missile appeared at 1 s, and it still starts
        // flying after resume.
        Run("wait 1.5", "key Escape", "wait 1", "call PauseManager PauseManager.resume", "wait 2.2");
        Assert.True(!Gm.IsDead && Gm.insmushak.collider.enabled);
        Assert.Equal(12f, Gm.MoveSpeed);
        // Paused in the last second, after the restart message.
        Die();
        Run("wait 2.5", "key Escape", "wait 1", "call PauseManager PauseManager.resume", "wait 2");
        // After a pause in the last second the speed is back at 12.
        Assert.Equal(12f, Gm.MoveSpeed);
    }
}

/*
 * Plays the first city levels through a scripted host and checks the building attacks, the
 * quick-time games and the end-of-level tally against the database and the on-screen labels. Each
 * test loads a scene by name, then gives Run a sequence of host commands: entering triggers,
 * waiting seconds of game time, calling methods on named objects, tapping, swiping and tilting. It
 * then asserts on components it looks up by object name. The helpers build on each other: Fly
 * needs LoadLevel's menu delay plus the 9 s to the help screen before it can close the help, and
 * RingRun assumes a missile already flying. Waits carry a small margin (3.1 for 3) so that a step
 * lands just after its deadline.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildingTests : GameTest
{
    /// <summary>
    /// Looked up by object name on every use and not cached, so after a reload or a level change
    /// they reach the current scene's objects.
    /// </summary>
    Dbmanager Db { get { return Get<Dbmanager>("GameManager"); } }
    GameManager Gm { get { return Get<GameManager>("GameManager"); } }
    QTEManager Qte { get { return Get<QTEManager>("QTE"); } }

    /// <summary>Level 01 as the menu starts it: PlayLevel loads it after 3 s, then its intro runs.</summary>
    void LoadLevel()
    {
        Load("StartMenu");
        // The 0.1 s beyond the 3 s delay lets the load land before the next command.
        Run("call Database MenuManager.PlayLevel", "wait 3.1");
    }

    /// <summary>Level 01 flying at gameSpeed: its first-run help is up 9 s after the load (the
    /// 4 s camera clip, 5 s more); the help's last button ends it.</summary>
    void Fly()
    {
        LoadLevel();
        // EndHelp is called directly instead of tapping through the help; 9.2 gives the 9 s mark a
        // step to spare.
        Run("wait 9.2", "call GameManager GameManager.EndHelp");
    }

    /// <summary>The ring building's inner run through the given planes, to the end window.</summary>
    void RingRun(params string[] planes)
    {
        // The missile glides 1% of the way to the start point a step (about 13 s here).
        Run("enter RingEndTrigger", "wait 15");
        // The glide must be over before planes count, so the run stops here if the missile is not
        // yet inside.
        Assert.True(Gm.IsInDAlun);
        // Planes are entered in the order given, and a plane left out is a missed ring.
        foreach (string p in planes) Run("enter " + p);
        // 0.6 s to the explosion, 4 s more to the window.
        Run("wait 5");
        Assert.True(Find("EndLevel").activeSelf);
    }

    void StartGame(string game)
    {
        Qte.Ispassed = Qte.IsWin = false; // what QTEManager.StartQte does before it picks
        // Each game is started on its own by its type name, instead of the one QTEManager.StartQte
        // would pick.
        Run("call QTE " + game + ".StartQte");
    }

    static void ShowsWhenPlayed(params string[] names)
    {
        // After the tally a played star or perfect badge sits at up, and an unplayed one stays
        // where it was; the tests read localPosition to tell them apart.
        foreach (string n in names) Get<TweenPosition>(n).to = Vector3.up;
    }

    [Fact]
    public void StartTriggerStartsTheAttackOnce()
    {
        Fly();
        Get<GroundFollowingMislleScript>("RingFollowLauncher").lunchRate = 1000; // only the building's own missiles below
        Run("enter RingStartTrigger");
        // The trigger's collider is switched off, so a second pass cannot start the attack again.
        Assert.False(Find("RingStartTrigger").collider.enabled);
        Assert.True(Gm.IsAttackToBuilding);
        Assert.Equal(8, Gm.MoveSpeed);
        Assert.True(Get<GroundFollowingMislleScript>("RingFollowLauncher").StartWar);
        // With the building under attack, a later StartLunch must leave every enemy launcher idle.
        Run("call EnemyManager EnemyManager.StartLunch");
        Assert.All(Get<EnemyManager>("EnemyManager").Enemyies, e => Assert.False(e.StartWar));
        // rateOfFire 2: one missile at 2 s, the next at 4 s.
        Run("wait 4.1");
        // Clones are matched by the (Clone) suffix the cloner adds, and only active ones count.
        Assert.Equal(2, Host.Objects.Count(o => o.name == "RingMissile(Clone)" && o.activeSelf));
    }

    [Fact]
    public void LargeBuildingTakesTheOldMissileAndANewOneFliesOn()
    {
        Fly();
        // Recorded before the hit so the player's total can be checked for a rise of exactly one.
        int targets = Db.PlayerTargetCount();
        GameObject old = Gm.insmushak;
        // The two triggers in a row are the missile's straight run into the large building.
        Run("enter LargeStartTrigger", "enter LargeEndTrigger");
        Assert.True(Get<AudioSource>("DestroyZoneSound").isPlaying);
        // The new missile comes after 1 s and is handed control 2 s later.
        Run("wait 3.1");
        // The old reference is still held; == against null is true because Object's == treats a
        // destroyed object as null.
        Assert.True(old == null);
        Assert.False(Find("LargeIntact").activeSelf);
        Assert.True(Find("LargeRuins").activeSelf);
        // The in-scene label, the run's count and the player's stored total each gain one target.
        Assert.Equal("1", Text("TargetCountLabel"));
        Assert.Equal(1, Db.SelectInGameTargetCount());
        Assert.Equal(targets + 1, Db.PlayerTargetCount());
        // The replacement must be flying: active in the hierarchy, collider on, and back at the
        // cruise speed of 12.
        Assert.True(Gm.insmushak.activeInHierarchy && Gm.insmushak.collider.enabled);
        Assert.Equal(12, Gm.MoveSpeed);
    }

    [Fact]
    public void RingRunCountsThePlanesAndEndsInTheEndWindow()
    {
        Fly();
        Run("enter RingEndTrigger");
        // Speed drops to 5 on entering the ring, and each plane then adds 2 (7, then 9).
        Assert.Equal(5, Gm.MoveSpeed);
        // The missile glides 1% of the way to the start point a step (about 13 s here).
        Run("wait 15");
        Assert.True(Gm.IsInDAlun);
        MushakController m = Gm.CurMushak;
        // The main camera is moved onto the missile's current camera for the run.
        Assert.Equal(m.MyCams[m.CamIndex].transform.position, Find("MainCamera").transform.position);
        ControllManager controls = Get<ControllManager>("Controller");
        // Both steering inputs, the stick and the tilt sensor, switch to their ring mode.
        Assert.True(controls.MyJoy.IsInDalun && controls.MySensor.IsInDalun);
        Quaternion heading = m.transform.rotation;
        // A tilt and release inside the ring must still turn the missile.
        Run("tilt 1 0", "tilt 0 0");
        Assert.NotEqual(heading, m.transform.rotation);
        Run("enter RingPlane1");
        Assert.Equal("1", Text("RingCount"));
        Assert.Equal(7, Gm.MoveSpeed);
        Run("enter RingPlane2");
        Assert.Equal("2", Text("RingCount"));
        Assert.Equal(9, Gm.MoveSpeed);
        // The third plane takes all planes, and the 1 s wait covers the swap from the intact
        // building to its ruins.
        Run("enter RingPlane3", "wait 1");
        Assert.True(Gm.IsTakeAllPlanes);
        Assert.False(Find("RingIntact").activeSelf);
        Assert.True(Find("RingRuins").activeSelf);
        // 2 s to the target count, 2 s more to the window.
        Run("wait 4");
        Assert.Equal("1", Text("TargetCountLabel"));
        Assert.True(Find("EndLevel").activeSelf);
    }

    [Fact]
    public void StraightAttackRecordsTheTapGameThenExplodes()
    {
        Fly();
        // GoToExplode is given the destroy place and the building; 3.1 s covers the 3 s lead-in
        // before taps count.
        Run("call GameManager GameManager.GoToExplode LargeDestroyPlace LargeBuilding", "wait 3.1");
        // Five taps 0.5 s apart, each gap well under the 2 s that loses, win the game.
        for (int i = 0; i < 5; i++) Run("tap " + Shown(Qte.QuickStatic.QuickBtns), "wait 0.5");
        // The missile closes in, the building explodes, the window comes 3 s later.
        Run("wait 5");
        // QtesWin holds one entry per tap game played in the run.
        Assert.Equal(new[] { true }, Gm.QtesWin);
        Assert.False(Find("LargeIntact").activeSelf);
        Assert.True(Find("EndLevel").activeSelf);

        // Again without a tap: 3 s lead-in, 1 s, then more than rateOfPress (2 s).
        Load("City-01");
        // On this reload level 01 shows no help, so the missile flies by 9.5 s without EndHelp;
        // 6.2 is 3 + 1 + 2 with 0.2 to spare.
        Run("wait 9.5", "call GameManager GameManager.GoToExplode LargeDestroyPlace LargeBuilding", "wait 6.2");
        Assert.Equal(new[] { false }, Gm.QtesWin);
    }

    [Fact]
    public void QteManagerClearsItsFlagsAndStartsOneGame()
    {
        LoadLevel();
        // Both flags are set first so the test can see StartQte clear them.
        Qte.Ispassed = Qte.IsWin = true;
        Run("call QTE QTEManager.StartQte");
        Assert.False(Qte.Ispassed || Qte.IsWin);
        // Across all four games' buttons exactly one is shown, so only one game was started.
        GameObject[] all = Qte.QuickStatic.QuickBtns.Concat(Qte.QuickDynamic.QuickBtns).Concat(Qte.HideAndSeek.QuickBtns).Concat(Qte.swipeQte.QuickBtns).ToArray();
        Assert.Single(all, b => b.activeSelf);
    }

    [Fact]
    public void TapGamesWinOnQuickTapsAndLoseOnALongGap()
    {
        LoadLevel();
        foreach (string game in new[] { "QteQuickStatic", "QteQuickDynamic" })
        {
            StartGame(game);
            GameObject[] buttons = game == "QteQuickStatic" ? Qte.QuickStatic.QuickBtns : Qte.QuickDynamic.QuickBtns;
            // A tap game shows a single button.
            GameObject button = buttons.Single(b => b.activeSelf);
            Run("tap " + button.name, "wait 3"); // the lead-in: taps are refused
            // Four counted taps 1.5 s apart stay under the losing gap but are one short of a win.
            for (int i = 0; i < 4; i++) Run("tap " + button.name, "wait 1.5");
            Assert.False(Qte.Ispassed);
            // The fifth counted tap wins and hides the button.
            Run("tap " + button.name);
            Assert.True(Qte.Ispassed && Qte.IsWin);
            Assert.False(button.activeSelf);

            StartGame(game);
            // 4 s passes the lead-in; after one tap, 1.5 s is still within the allowed gap.
            Run("wait 4", "tap " + buttons.Single(b => b.activeSelf).name, "wait 1.5");
            Assert.False(Qte.Ispassed);
            // 2.1 s since the last tap is over the 2 s gap, so the game ends lost.
            Run("wait 0.6");
            Assert.True(Qte.Ispassed);
            Assert.False(Qte.IsWin);
        }
    }

    [Fact]
    public void HideAndSeekShowsANewButtonAfterEachPress()
    {
        LoadLevel();
        QteHideAndSeek game = Qte.HideAndSeek;
        StartGame("QteHideAndSeek");
        for (int i = 0; i < 4; i++)
        {
            // After each press exactly one button is shown, and it is the one chosenbtnIndex
            // names.
            GameObject shown = game.QuickBtns.Single(b => b.activeSelf);
            Run("tap " + shown.name);
            Assert.Same(game.QuickBtns[game.chosenbtnIndex], game.QuickBtns.Single(b => b.activeSelf));
        }
        // The fifth press wins and hides every button.
        Run("tap " + Shown(game.QuickBtns));
        Assert.True(Qte.Ispassed && Qte.IsWin);
        Assert.DoesNotContain(game.QuickBtns, b => b.activeSelf);

        StartGame("QteHideAndSeek");
        // Left untouched for 2.1 s, the game ends lost.
        Run("wait 2.1");
        Assert.True(Qte.Ispassed);
        Assert.False(Qte.IsWin);
    }

    static string Shown(GameObject[] buttons) { return buttons.Single(b => b.activeSelf).name; }

    /// <summary>
    /// The flags are tested in this order, so data with none of the first three set reads as up.
    /// </summary>
    static string Way(swipeData d)
    {
        return d.IsleftToRight ? "right" : d.IsRightToLeft ? "left" : d.IsUptoDown ? "down" : "up";
    }

    [Fact]
    public void SwipeGameWantsTheShownDirection()
    {
        LoadLevel();
        QteSwipe game = Qte.swipeQte;
        // Reads chosenbtnIndex afresh on each call, so each swipe follows the target shown at that
        // moment.
        swipeData Shown() { return game.QuickBtns[game.chosenbtnIndex].GetComponent<swipeData>(); }
        StartGame("QteSwipe");
        Run("swipe " + Way(Shown())); // in the 4 s lead-in: not counted
        Run("wait 4");
        // Two counted swipes do not pass the game; the third wins it.
        for (int i = 0; i < 2; i++) Run("swipe " + Way(Shown()));
        Assert.False(Qte.Ispassed);
        Run("swipe " + Way(Shown()));
        Assert.True(Qte.Ispassed && Qte.IsWin);

        // A top-to-bottom target: a right swipe does not lose, an upward one does.
        StartGame("QteSwipe");
        Run("wait 4");
        foreach (string way in new[] { "right", "up" })
        {
            swipeData d = Shown();
            // The target is forced to top-to-bottom by clearing every other direction flag.
            d.isHorizontal = d.IsleftToRight = d.IsRightToLeft = d.IsDowntoup = false;
            d.IsUptoDown = true;
            Run("swipe " + way);
            // IsLose turns true only on the up swipe, which goes against the shown direction; the
            // right swipe across it does not lose.
            Assert.Equal(way == "up", game.IsLose);
        }
        Assert.True(Qte.Ispassed);
        Assert.False(Qte.IsWin);
    }

    [Fact]
    public void FinishCountsStarsPerfectAndOpensTheNextLevel()
    {
        Fly();
        // Star1 to Star3 and Perfect will show where they end up: at up when played, unmoved
        // otherwise.
        ShowsWhenPlayed("Star1", "Star2", "Star3", "Perfect");
        Get<dataManager>("GameManager").Score.Add(50); // a pickup, saved when the ring run starts
        // RingPlane2 is skipped, which makes it a missed ring.
        RingRun("RingPlane1", "RingPlane3");
        // Stored totals taken before the tally, to check what it adds.
        int score = Db.PlayerScoreCount(), stars = Db.PlayerStarCount(), targets = Db.PlayerTargetCount(), perfects = Db.PlayerPrefectCount();
        Run("call GameManager GameManager.StartDorParticles");
        // The next-level button stays off while the tally plays.
        Assert.False(Find("NextLevelButton").collider.enabled);
        // The tally: 1.5 s, 2 s a star, 1 s, 2 s for the perfect.
        Run("wait 12");
        // Win and no life lost (a ring missed): 2 x 100, and perfect 1000.
        int run = 1200;
        Assert.Equal(run.ToString(), Text("LastScore"));
        Assert.Equal(score + run, Db.PlayerScoreCount());
        // Star1, Star2 and Perfect were played, while Star3, held back by the missed ring, stayed
        // at zero.
        Assert.Equal(new[] { Vector3.up, Vector3.up, Vector3.zero, Vector3.up }, new[] { "Star1", "Star2", "Star3", "Perfect" }.Select(s => Find(s).transform.localPosition));
        // Two stars are stored for level 01, and the player's stars, targets and perfects rise by
        // 2, 1 and 1.
        Assert.Equal(2, Db.SelectLevelStarCount("01", "City"));
        Assert.Equal(new[] { stars + 2, targets + 1, perfects + 1 }, new[] { Db.PlayerStarCount(), Db.PlayerTargetCount(), Db.PlayerPrefectCount() });
        // Level 02's lock check returns 1 after this win.
        Assert.Equal(1, Db.LevelChekIslockLevel("02", "City"));
        Assert.True(Find("NextLevelButton").collider.enabled);

        // The load page shows the next level's name and number at once; the scene itself loads 3 s
        // later.
        Run("call GameManager GameManager.GotoNextLevel");
        Assert.Equal("City", Text("LevelNameLabel"));
        Assert.Equal("2", Text("LevelNoLabel"));
        Run("wait 3");
        Assert.Equal("City-02", Application.loadedLevelName);
        // Level 02 starts with 3 lives, a life label of 3 and a target goal of 2.
        Assert.Equal(new[] { 3, 3, 2 }, new[] { Db.SelectInGameLifeCount(), int.Parse(Text("MaxLifeLabel")), int.Parse(Text("MaxTargetLabel")) });
    }

    [Fact]
    public void LostLifeCostsAStarAndThePerfectStoredStarsOnlyRiseLastLevelHasNoNext()
    {
        LoadLevel();
        Load("City-03");
        // Stored stars start at 3, so a poorer run can be seen not to lower them.
        Db.UpdateStarCount("03", "City", "3");
        int stars = Db.PlayerStarCount(), perfects = Db.PlayerPrefectCount();
        // No help after level 01: flying 9 s in (the 4 s camera clip, 5 s more).
        Run("wait 9.5", "call GameManager GameManager.Dead", "wait 3.1", "call GameManager GameManager.StartDorParticles", "wait 12");
        // One star (100), no perfect.
        Assert.Equal((Get<dataManager>("GameManager").Score.Sum() + 100).ToString(), Text("LastScore"));
        // The run earned one star, yet 3 stay stored: a level's stored stars only rise.
        Assert.Equal(3, Db.SelectLevelStarCount("03", "City"));
        // The player's total still takes the run's one star, and the perfect count is unchanged.
        Assert.Equal(new[] { stars + 1, perfects }, new[] { Db.PlayerStarCount(), Db.PlayerPrefectCount() });
        // Level 03 is the last, so there is no next level to open, while reset and menu stay
        // available.
        Assert.False(Find("NextLevelButton").collider.enabled);
        Assert.True(Find("ResetLevelButton").collider.enabled && Find("BackToMenuButton").collider.enabled);
    }

    [Fact]
    public void ResetReloadsTheLevelAndBackGoesToTheMenu()
    {
        Fly();
        GameObject rig = Find("GameManager");
        Run("call GameManager GameManager.ResetGame");
        // The load page appears at once, and the level reloads 3 s later.
        Assert.True(Find("LoadPage").activeSelf);
        Run("wait 3");
        Assert.Equal("City-01", Application.loadedLevelName);
        // A new GameManager object, not the old one, shows the scene was rebuilt.
        Assert.NotSame(rig, Find("GameManager"));
        Run("call GameManager GameManager.BackToMenu", "wait 3");
        Assert.Equal("StartMenu", Application.loadedLevelName);
    }

    [Fact]
    public void CleanRingRunInLevelOneGivesThreeStarsAndOpensLevelTwo()
    {
        Fly();
        ShowsWhenPlayed("Star3", "Perfect");
        // The attack is started first, 2 s before the ring run.
        Run("enter RingStartTrigger", "wait 2");
        RingRun("RingPlane1", "RingPlane2", "RingPlane3");
        Run("call GameManager GameManager.StartDorParticles", "wait 12");
        Assert.Equal(Vector3.up, Find("Star3").transform.localPosition);
        Assert.Equal(Vector3.up, Find("Perfect").transform.localPosition);
        Run("call GameManager GameManager.GotoNextLevel", "wait 3");
        Assert.Equal("City-02", Application.loadedLevelName);
        Run("call GameManager GameManager.BackToMenu", "wait 3");
        // Back in the menu, level 01 shows its third star and level 02 no longer shows its lock.
        Assert.True(Find("01Star3").activeSelf);
        Assert.False(Find("02Lock").activeSelf);
    }

    [Fact]
    public void SwipesOutsideTheSwipeGameEndNoGame()
    {
        LoadLevel();
        StartGame("QteSwipe");
        Run("swipe left", "swipe right", "swipe up", "swipe down", "wait 4"); // in the lead-in
        // Four swipes in the lead-in leave the game running and undecided.
        Assert.True(Qte.swipeQte.IsStart);
        Assert.False(Qte.Ispassed);
    }

    [Fact]
    public void SwipeGameCountsNoSwipeAcrossTheShownDirection()
    {
        LoadLevel();
        QteSwipe game = Qte.swipeQte;
        StartGame("QteSwipe");
        Run("wait 4");
        // A swipe across the target's axis: up for a horizontal target, right for a vertical one.
        Run("swipe " + (game.QuickBtns[game.chosenbtnIndex].GetComponent<swipeData>().isHorizontal ? "up" : "right"));
        // pressCounter stays 0, so a swipe across the axis is not counted.
        Assert.Equal(0, game.pressCounter);
    }
}

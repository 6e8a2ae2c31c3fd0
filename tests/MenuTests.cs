/*
 * Checks the menu's first start and its use of the score. The splash waits lead to the menu, and
 * the first frame creates the tables with default rows. Upgrades and unlocks are paid from the
 * score, starting from 313. It also covers how the rolling menus, level pages and city tweens
 * respond to swipes, taps and direct calls. Most tests start from Load("StartMenu"), while the
 * start-up tests use Host.LoadScene and Host.Step to look between loading the scene and its first
 * frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Looked up again on every access, so after Host.LoadScene it reaches the fresh scene's
    /// Dbmanager.
    /// </summary>
    Dbmanager Db { get { return Get<Dbmanager>("Database"); } }

    [Fact]
    public void SplashLeadsToTheMenuAfterItsWaits()
    {
        // After 11 seconds the splash is still up, with its loading page showing. The next 1.1
        // seconds are needed to reach the menu.
        Run("wait 11");
        Assert.True(Find("LoadPage").activeSelf);
        Assert.Equal("Splash", Application.loadedLevelName);
        Run("wait 1.1");
        Assert.Equal("StartMenu", Application.loadedLevelName);
    }

    [Fact]
    public void FirstStartCreatesTheTablesBeforeTheMenuComesUp()
    {
        Host.LoadScene("StartMenu");
        // Before the first frame, both the menu manager and the menu are still off. They come on
        // only once the tables exist.
        Assert.False(Get<MenuManager>("Database").enabled);
        Assert.False(Find("Menu").activeSelf);
        Host.Step(1);
        Assert.True(Get<MenuManager>("Database").enabled);
        Assert.True(Find("Menu").activeSelf);
        Assert.Equal(new[] { "InGame", "Level", "Mushak", "Player", "Setting", "SlowMotion", "Turbo" },
            Db.Select_Tabels().FindAll(t => t != "sqlite_sequence").ToArray().OrderedCopy());
        Assert.Equal(1, Db.SelectKindOfJoyStick());
        Assert.Equal(3, Db.SelectGraphicQuality());
        Assert.Equal(new[] { 0.2f, 0.3f, 80f, 90f, 5f }, new[] { Db.SelectTurboDuration(), Db.SelectTurboDurationFull(), Db.SelectTurboSpeed(), Db.SelectTurboSpeedFull(), Db.SelectTurboFillTime() });
    }

    [Fact]
    public void DroppedTablesStartAgainFromTheirFirstRows()
    {
        Load("StartMenu");
        Run("call UpgradeHealth UpgradeScript.Upgrade");
        // One upgrade costs 100, taking the score from 313 to 213.
        Assert.Equal(213, Db.PlayerScoreCount());
        Host.LoadScene("StartMenu");
        // Set after the scene is loaded but before its first frame, which is when the tables are
        // built. The drop therefore takes effect in this start-up.
        Db.IsDropTable = true;
        Host.Step(1);
        Assert.Equal(1, Db.PlayerCount());
        // Dropping the tables restores the first player row, with a score of 313 and no upgrades,
        // and adds no second row.
        Assert.Equal(313, Db.PlayerScoreCount());
        Assert.Equal(0, Db.SelectMushakUpgHealth("Zelzal"));
    }

    [Fact]
    public void PlayerRowIsInsertedOnceAndTheScoreShown()
    {
        Load("StartMenu");
        Assert.Equal("313", Text("ScoreLabel"));
        Load("StartMenu");
        Assert.Equal(1, Db.PlayerCount());
    }

    [Fact]
    public void UpgradeLowersTheScoreOrAsksForMore()
    {
        Load("StartMenu");
        Run("call UpgradeHealth UpgradeScript.Upgrade");
        Assert.Equal("213", Text("ScoreLabel"));
        Assert.Equal("100+1", Text("ZelzalHealth"));
        // The next level costs floor(1.8^2) * 100 = 300, more than is left.
        Run("call UpgradeHealth UpgradeScript.Upgrade");
        Assert.Equal(1, Db.SelectMushakUpgHealth("Zelzal"));
        Assert.True(Find("UpgradeMessage").activeSelf);
    }

    [Fact]
    public void MissileUnlocksOnlyWithMoreScoreThanItsPrice()
    {
        Load("StartMenu");
        Run("call Zolfaghar mushakScript.UnlockmushakWithScore");
        Assert.True(Find("MessageBuyScore").activeSelf);
        Assert.Equal(0, Db.SelectMushakIsLock("Zolfaghar"));
        Db.UpdateScoreCount("1500");
        Run("call Zolfaghar mushakScript.UnlockmushakWithScore");
        // A score of 1500 falls to 500, so the missile costs 1000. The starting 313 was not
        // enough, so no unlock happened.
        Assert.Equal("500", Text("ScoreLabel"));
        Assert.False(Find("ZolfagharLock").activeSelf);
        Assert.Equal(1, Db.SelectMushakIsLock("Zolfaghar"));
    }

    [Fact]
    public void LevelsShowStarsAndLocksAndUnlockWithScore()
    {
        Load("StartMenu");
        Assert.False(Find("01Lock").activeSelf);
        Assert.True(Find("02Lock").activeSelf);
        Run("call 02 MissionScript.UnlockMissionWithScore");
        Assert.True(Find("MessageBuyScore").activeSelf);
        Db.UpdateScoreCount("600");
        Db.UpdateStarCount("01", "City", "2");
        Run("call 02 MissionScript.UnlockMissionWithScore");
        // A score of 600 falls to 100, so level 02 costs 500.
        Assert.Equal("100", Text("ScoreLabel"));
        Load("StartMenu");
        Assert.False(Find("02Lock").activeSelf);
        // Two stars stored for level 01 show its second star but not its third.
        Assert.True(Find("01Star2").activeSelf);
        Assert.False(Find("01Star3").activeSelf);
    }

    [Fact]
    public void SwipesAndTapsSlideTheRollingMenus()
    {
        Load("StartMenu");
        RollingMenu missiles = Get<RollingMenu>("MissileMenu");
        Run("swipe left", "wait 0.5");
        Assert.Equal(1, missiles.activeIndex);
        // Halfway through the slide the later item turns from two slots to one.
        Assert.InRange(Find("Sejil").transform.localRotation.eulerAngles.y, 14f, 16f);
        Run("wait 0.5");
        Assert.Equal(Vector3.zero, Find("Zolfaghar").transform.localPosition);
        Assert.Equal(new Vector3(-200, 0, 200), Find("Zelzal").transform.localPosition);
        // The active item is drawn above the one beside it.
        Assert.True(Get<UISprite>("Zolfaghar").depth > Get<UISprite>("Zelzal").depth);
        Run("swipe right", "wait 1");
        Assert.Equal(0, missiles.activeIndex);
        // Sejil is two slots away, so the slide needs the longer 2.1 second wait.
        Run("tap Sejil", "wait 2.1");
        Assert.Equal(2, missiles.activeIndex);
        Run("swipe down", "wait 1");
        Assert.Equal(1, Get<RollingMenu>("MainMenu").activeIndex);
        // Moving the main menu down hands input from the missile menu to the city menu.
        Assert.False(missiles.enabled);
        Assert.True(Get<RollingMenu>("CityMenu").enabled);
        Run("call UpgradeWin upgradeWinScript.objectChangeWin", "wait 1");
        Assert.Equal(1, Get<RollingMenu>("MainMenu").activeIndex);
    }

    [Fact]
    public void LevelMenuSwipesTurnItsPages()
    {
        Load("StartMenu");
        Run("swipe down", "wait 1", "swipe left");
        Assert.False(Find("LevelPage1").activeSelf);
        Assert.True(Find("LevelPage2").activeSelf);
        Run("wait 1", "swipe left");
        // Another left swipe on the last page stays on page 2.
        Assert.True(Find("LevelPage2").activeSelf);
        Run("wait 1", "swipe right");
        Assert.True(Find("LevelPage1").activeSelf);
        Assert.False(Find("LevelPage2").activeSelf);
    }

    [Fact]
    public void SelectingTheActiveCityAgainTogglesItAndItsTweens()
    {
        Load("StartMenu");
        TweenPosition places = Get<TweenPosition>("LevelMenu");
        // A known target makes it possible to check the end position of the tween's forward run.
        places.to = new Vector3(0, 300, 0);
        // Choosing the city that is already active hides it and plays the tween forward. Choosing
        // it again shows it and plays the tween back to its start.
        Run("call CityMenu RollingMenu.GoToPose 0", "wait 1");
        Assert.False(Find("City").activeSelf);
        Assert.Equal(places.to, places.transform.localPosition);
        Run("call CityMenu RollingMenu.GoToPose 0", "wait 1");
        Assert.True(Find("City").activeSelf);
        Assert.Equal(places.from, places.transform.localPosition);
    }
}

static class ArrayOrder
{
    /// <summary>
    /// Sorts a clone, so the caller's array is left in its original order. The ordinal comparer
    /// keeps the order the same whatever the current culture is.
    /// </summary>
    public static string[] OrderedCopy(this string[] a) { string[] c = (string[])a.Clone(); System.Array.Sort(c, System.StringComparer.Ordinal); return c; }
}

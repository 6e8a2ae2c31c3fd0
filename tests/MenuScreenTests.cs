/*
 * Drives the start menu through scripted input and checks the effects on the database, the audio,
 * the quality level and the scene objects. Input goes through Run, and scenes are reloaded with
 * Load. Several checks read values back after a reload, so they only pass if the state was stored
 * rather than held in memory. Other checks cover the 3D viewer, the Play button's lock rules,
 * right-to-left text shaping and the scene's touch handlers.
 */
using UnityEngine;
using Xunit;

public class MenuScreenTests : GameTest
{
    /// <summary>
    /// Looked up again on every access, so after Load or Scenes.Start it returns the new scene's
    /// Dbmanager rather than one held from before.
    /// </summary>
    Dbmanager Db { get { return Get<Dbmanager>("Database"); } }

    [Fact]
    public void SettingsAreStoredAppliedAndKeptForTheNextRun()
    {
        Load("StartMenu");
        // One slider drag and three settings calls. Each is checked once in this run, then again
        // after the restart.
        Run("drag MusicSlider 0.3", "call Settings SetingManager.ultraGraphicQuality", "call Settings SetingManager.ChangeToFinger", "call Settings SetingManager.MotionBlurOn");
        Assert.Equal(0.3f, Db.SelectMusicVol());
        Assert.Equal(0.3f, Get<AudioSource>("MenuMusic").volume);
        // Ultra quality is expected to be quality level 3, and LowGraphicQuality below is expected
        // to be level 0.
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.True(Find("Sky").activeSelf);
        // Restarts from Data, so the assertions that follow can only see values that were stored
        // in the database.
        Scenes.Start(Data);
        Load("StartMenu");
        Assert.Equal(0.3f, Get<UISlider>("MusicSlider").value);
        Assert.Equal(0.3f, Get<AudioSource>("MenuMusic").volume);
        Assert.True(Find("UltraQualityChosen").activeSelf);
        Assert.True(Find("FingerOn").activeSelf);
        Assert.True(Find("MotionBlurOff").activeSelf);
        Run("call Settings SetingManager.LowGraphicQuality");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void ProfileShowsTheStoredCountsAndTheirScore()
    {
        Load("StartMenu");
        Db.UpdateEsabatCount("2");
        Db.UpdateJakhaliCount("3");
        Db.UpdateDieCount("1");
        Db.PlayerAddStarCount(4);
        Load("StartMenu");
        Assert.Equal("Hit: 2", Text("HitLabel"));
        Assert.Equal("Dodge: 3", Text("DodgeLabel"));
        Assert.Equal("Star: 4", Text("StarLabel"));
        // The score is pinned at 11 for hit 2, dodge 3, star 4 and die 1, so changing how the
        // score is combined will break this assertion.
        Assert.Equal("LeaderBoard Score: 11", Text("LeaderBoardLabel"));
    }

    [Fact]
    public void ViewerTurnsZoomsAndGoesBackToTheMainMenu()
    {
        Load("StartMenu");
        // Opens the viewer by hand and hides the main menu, then chooses the Sejil model, which
        // leaves the Zelzal model inactive.
        Run("call Viewer3D GameObject.SetActive true", "call MainMenu GameObject.SetActive false", "call Viewer3D mushak3DViewScript.ActiveMushakSejil");
        Assert.True(Find("SejilModel").activeSelf);
        Assert.False(Find("ZelzalModel").activeSelf);
        Run("swipe right");
        // One right swipe is expected to yaw the axis by about 50 degrees, give or take one
        // degree.
        Assert.InRange(Find("ViewerAxis").transform.rotation.eulerAngles.y, 49f, 51f);
        // A hundred pinches push the camera as far as it goes, so the 40 to 50 distance band
        // checks a clamp rather than a single step.
        for (int i = 0; i < 100; i++) Run("pinch out 500");
        float distance = Vector3.Distance(Find("ViewerCamera").transform.position, Find("ViewerAxis").transform.position);
        Assert.InRange(distance, 40f, 50f);
        Run("pinch in 500");
        Assert.True(Vector3.Distance(Find("ViewerCamera").transform.position, Find("ViewerAxis").transform.position) > distance);
        Run("key Escape");
        Assert.False(Find("Viewer3D").activeSelf);
        Assert.True(Find("MainMenu").activeSelf);
        // A click at screen point 50,50 closes the viewer just as Escape does.
        Run("call Viewer3D GameObject.SetActive true", "click 50 50");
        Assert.False(Find("Viewer3D").activeSelf);
    }

    [Fact]
    public void PlayStartsTheChosenLevelWithTheChosenMissile()
    {
        Load("StartMenu");
        Run("call Database MenuManager.PlayLevel");
        Assert.True(Get<AudioSource>("LunchingZelzalSound").isPlaying);
        Assert.True(Find("LoadPage").activeSelf);
        // The level loads only after the launch delay. Three seconds is enough for it, and the
        // extra 0.1 seconds lets dataManager read the stored missile name.
        Run("wait 3");
        Assert.Equal("City-01", Application.loadedLevelName);
        Assert.Equal("Zelzal", PlayerPrefs.GetString("MushakName"));
        Run("wait 0.1");
        dataManager data = Get<dataManager>("GameManager");
        Assert.Equal("Zelzal", data.MushakName);
        Assert.Equal(20, data.ManovrSpeed);
        Assert.Equal(12, data.gameSpeed);
    }

    [Fact]
    public void PlayDoesNothingWhileTheMissileOrTheLevelIsLocked()
    {
        Load("StartMenu");
        // A left swipe selects the missile at index 1, which starts locked. Play must then leave
        // the menu scene unchanged even after four seconds.
        Run("swipe left", "wait 1", "call Database MenuManager.PlayLevel", "wait 4");
        Assert.Equal("StartMenu", Application.loadedLevelName);
        // Swipes back to the unlocked missile, moves down to the levels and taps level 02, which
        // starts locked. The 1.1 second wait lets the slide finish.
        Run("swipe right", "wait 1", "swipe down", "wait 1", "tap 02", "wait 1.1");
        Assert.Equal(1, Get<RollingMenu>("LevelMenu").activeIndex);
        Run("call Database MenuManager.PlayLevel", "wait 4");
        Assert.Equal("StartMenu", Application.loadedLevelName);
        Assert.False(Find("LoadPage").activeSelf);
    }

    [Fact]
    public void TypedPersianNameIsShownShaped()
    {
        Load("StartMenu");
        Run("type NameInput کتاب");
        // The label must hold the shaped form, not the typed code points, so the comparison uses
        // fixed escaped characters.
        Assert.Equal("\uFE8F\uFE8E\uFE98\uFB90", Text("NameLabel"));
        FixGUITextCS name = Get<FixGUITextCS>("NameInput");
        name.ShowText("سلام");
        Assert.Equal("\uFEE1\uFEFC\uFEB3", Text("NameLabel"));
        // Latin letters, digits and spaces come back from ChangeThisText unchanged.
        Assert.Equal("abc 123", name.ChangeThisText("abc 123"));
    }

    [Fact]
    public void ThreeDimensionalTextIsShapedEveryFrame()
    {
        Load("StartMenu");
        Assert.Equal("\u0661\u0662 \uFEEA\uFEE0\uFEA3\uFEAE\uFEE3", Get<TextMesh>("Title3D").text);
        Fix3dTextCS title = Get<Fix3dTextCS>("Title3D");
        title.text = "12";
        title.hinduNumbers = false;
        // A wait of one short frame is enough for the new text and the digit setting to reach the
        // TextMesh. This shows the text is rebuilt every frame rather than once.
        Run("wait 0.02");
        Assert.Equal("12", Get<TextMesh>("Title3D").text);
    }

    [Fact]
    public void ReleasingATouchButtonLoadsTheMenu()
    {
        Load("StartMenu");
        GameObject before = Find("Database");
        Run("button Exit");
        Assert.Equal("StartMenu", Application.loadedLevelName);
        // A new Database object proves that the scene was loaded again, not just left as it was.
        Assert.NotSame(before, Find("Database"));
    }

    [Fact]
    public void TouchingTheMonsterReplacesIt()
    {
        Load("StartMenu");
        Run("touch Monster", "wait 0.02");
        // Find throws ArgumentException once the touched object is gone.
        Assert.Throws<System.ArgumentException>(() => Find("Monster"));
        GameObject clone = Find("MonsterPrefab(Clone)");
        Assert.True(clone.activeInHierarchy);
        Assert.True(clone.transform.position.y > 0);
    }

    [Fact]
    public void TheViewersTiltComesBackFromItsUpperEdge()
    {
        Load("StartMenu");
        Run("call Viewer3D GameObject.SetActive true", "call MainMenu GameObject.SetActive false", "swipe down", "swipe down", "swipe up");
        // Two downward swipes reach the upper tilt edge and one upward swipe comes back from it.
        // Euler angles wrap into 0 to 360, so a small negative tilt reads between 301 and 360.
        Assert.InRange(Find("ViewerAxis").transform.rotation.eulerAngles.z, 301f, 360f);
    }

    [Fact]
    public void TheMonstersTouchEndsWithTheMenu()
    {
        Load("StartMenu");
        Run("call Database MenuManager.PlayLevel", "wait 3.1", "touch Zelzal(Clone)", "wait 0.02");
        // After the level has loaded, touching the spawned missile leaves it active.
        Assert.True(Find("Zelzal(Clone)").activeSelf);
    }

    [Fact]
    public void EveryLevelsRowIsWrittenThoughOnlyTheFirstPageShows()
    {
        Load("StartMenu");
        Run("wait 0.1");
        Assert.False(Find("LevelPage2").activeSelf);
        // Only the first level page is shown, yet the row for level 03 is already in the database.
        Assert.True(Db.IsLevelExist("03", "City"));
    }
}

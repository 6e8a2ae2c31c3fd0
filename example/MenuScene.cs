// Scene 1, "StartMenu": the database object (Dbmanager holding MenuManager, which comes up once the
// tables exist and then activates the sound manager and the menu screens), the rolling menus with
// their cards, the shop, settings, profile, the 3D viewer, the Persian texts, the exit button and
// the monster.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Card order in the missile menu: index i names card i and its child objects and sets the
    /// card's MushakName. The three entries must stay in step with the three-entry stat arrays
    /// below.
    /// </summary>
    public static readonly string[] Missiles = { "Zelzal", "Zolfaghar", "Sejil" };

    /// <summary>
    /// Builds scene 1. The Database object is active, but its MenuManager starts disabled. The
    /// SoundManager and Menu objects start inactive, so no script under them runs Start until
    /// MenuManager.Start has ensured the player row and activated them through ObjToEnable.
    /// </summary>
    static void Menu()
    {
        GameObject db = Obj("Database");
        Dbmanager dbm = db.Add<Dbmanager>(d => d.defaultTables = new List<string>());
        // Disabling the manager defers its Start until Dbmanager enables it. MyDb is set here
        // because that Start queries the database straight away.
        MenuManager mm = db.Add<MenuManager>(m => { m.enabled = false; m.MyDb = dbm; });
        // This back-reference is how Dbmanager reaches the manager it has to enable.
        dbm.Mymanager = mm;
        // The "MainCamera" tag is what Unity's Camera.main lookup searches for.
        Obj("MainCamera", null, true, "MainCamera").Add<Camera>();

        GameObject sounds = Obj("SoundManager", null, false, "SoundManager");
        // These two effect sources are added to the SoundManager's Effects. The same two are
        // handed to every rolling menu as its next and previous item sounds.
        AudioSource next = Sound("NextItemSound", sounds), pre = Sound("PreItemSound", sounds);
        SoundManager sm = sounds.Add<SoundManager>(s =>
        {
            s.MyManager = mm;
            s.Effects = new List<AudioSource> { next, pre };
            s.Dialogs = new List<AudioSource> { Sound("DialogSound", sounds) };
            // A 60-second clip with loop set, so the menu music repeats.
            s.Musics = new List<AudioSource> { Sound("MenuMusic", sounds, 60, true) };
            s.Musics[0].playOnAwake = true; // the scene's music plays as it comes up
            s.SoundTester = Sound("SoundTester", sounds);
            // The launching clips are 3 seconds long, the same as the wait in
            // MenuManager.LoadLevel before the level scene loads.
            s.LunchingAmbientSound = Sound("LunchingAmbientSound", sounds, 3);
            s.LunchingZelzalSound = Sound("LunchingZelzalSound", sounds, 3);
            s.LunchingZolfagharSound = Sound("LunchingZolfagharSound", sounds, 3);
            s.LunchingSejilSound = Sound("LunchingSejilSound", sounds, 3);
        });

        GameObject menu = Obj("Menu", null, false);
        // MenuManager.Start activates these in order: the sound manager first, then the menu.
        mm.ObjToEnable = new[] { sounds, menu };
        mm.SoundMgr = sm;
        mm.ScoreLabel = Label("ScoreLabel", menu);
        mm.UpgradePage = Obj("UpgradePage", menu, false);
        // The hidden message object is shared: each missile card gets the same object as its
        // BuyScoreWin.
        mm.MessageBuyScore = Label("MessageBuyScore", menu, "not enough score: buy some").gameObject;
        mm.MessageBuyScore.SetActive(false);
        mm.MySky = Obj("Sky", menu, false);
        mm.MyLight = Obj("Light", menu);
        // LoadPage has no parent and stays hidden until PlayLevel activates it for the
        // three-second wait.
        mm.LoadPage = Obj("LoadPage", null, false);
        // The play button's click is wired straight to PlayLevel.
        Button("PlayButton", menu, true, mm.PlayLevel);

        // Main menu (up/down) with one sub-menu (left/right) per item.
        GameObject main = Obj("MainMenu", menu);
        mm.MainMenu = main;
        // The main menu is the only one built with leftToRight false. The missile, city, level and
        // shop menus pass true.
        RollingMenu mainMenu = RollingMenu(main, next, pre, false);
        RollingMenu missiles = RollingMenu(Obj("MissileMenu", main), next, pre, true);
        RollingMenu cities = RollingMenu(Obj("CityMenu", main), next, pre, true);
        RollingMenu levels = RollingMenu(Obj("LevelMenu", main), next, pre, true);
        RollingMenu shop = RollingMenu(Obj("ShopMenu", main), next, pre, true);
        // Item indices 0, 1 and 2 line up with the positions of MySubMenus on the next assignment.
        // Keep both arrays in the same order. The level menu is not an item here; it is reached
        // through the city.
        mainMenu.rollingObj = new[] { Item("MissilesItem", main, mainMenu, 0), Item("CitiesItem", main, mainMenu, 1), Item("ShopItem", main, mainMenu, 2) };
        mainMenu.IsImManager = true;
        mainMenu.MySubMenus = new[] { missiles, cities, shop };
        // PlayLevel reads the active card of these two menus through their activeIndex.
        mm.MushakMenu = missiles;
        mm.LevelMenu = levels;

        // Parallel stat arrays indexed by missile. For example, i = 1 (Zolfaghar) gets health 120,
        // manovr 25, speed 14 and price 1000.
        int[] health = { 100, 120, 150 }, manovr = { 20, 25, 30 }, speed = { 12, 14, 16 }, price = { 0, 1000, 2000 };
        missiles.rollingObj = Many(3, i =>
        {
            GameObject card = Item(Missiles[i], missiles.gameObject, missiles, i);
            card.Add<mushakScript>(c =>
            {
                c.Manager = mm;
                c.MushakName = Missiles[i];
                // Only the first missile starts unlocked, and its price is 0.
                c.IsUnlock = i == 0;
                c.health = health[i];
                c.ManovrSpeed = manovr[i];
                c.GameSpeed = speed[i];
                c.PriceToUnlock = price[i];
                // Child names are the missile name plus a suffix, for example "ZelzalLock" or
                // "SejilPrice". These are the names Shell.Find resolves in commands.
                c.Lock = Label(Missiles[i] + "Lock", card, "locked").gameObject;
                c.PriceToUnlockLabel = Label(Missiles[i] + "Price", card);
                c.ViewBtn = Button(Missiles[i] + "View", card);
                c.UpgradeBtn = Button(Missiles[i] + "Upgrade", card);
                c.BuyScoreWin = mm.MessageBuyScore;
                c.Speed = Label(Missiles[i] + "Speed", card);
                c.Manovr = Label(Missiles[i] + "Manovr", card);
                c.Salamati = Label(Missiles[i] + "Health", card);
            });
            return card;
        });

        // One city; selecting it again hides it and slides the level places in.
        GameObject city = Item(City, cities.gameObject, cities, 0);
        city.Add<CityScript>(c => { c.CityName = City; c.IsUnlock = true; c.Lock = Obj(City + "Lock", city, false); });
        cities.rollingObj = new[] { city };
        cities.IsInCity = true;
        cities.LevelPlaceRollingMenu = levels;
        cities.IsImManager = true;
        cities.MySubMenus = new[] { levels };
        // The activator holds one tween: the level menu's TweenPosition. Like every tween built by
        // Tween, it starts disabled with a 0.5-second duration.
        cities.MyTweenActivator = Obj("LevelPlacesActivator", main).Add<ActiveTweenScript>(a => a.MyTweens = new UITweener[] { levels.gameObject.Tween<TweenPosition>() });

        // Levels on two pages; the level menu's swipes turn the pages.
        GameObject[] pages = { Obj("LevelPage1", levels.gameObject), Obj("LevelPage2", levels.gameObject) };
        levels.LevelPlacemgr = levels.gameObject.Add<LevelPlaceManager>(p => p.Pages = pages);
        // Indexed by level, so it needs at least Levels.Length entries.
        int[] levelPrice = { 0, 500, 1000 };
        levels.rollingObj = Many(Levels.Length, i =>
        {
            // Levels 0 and 1 go on LevelPage1 and every later level on LevelPage2. With "01", "02"
            // and "03", page 2 holds only "03".
            GameObject level = Item(Levels[i], pages[i < 2 ? 0 : 1], levels, i);
            level.Add<MissionScript>(m =>
            {
                m.Manager = mm;
                m.CityName = City;
                // Only level "01" starts unlocked, at price 0.
                m.IsUnlock = i == 0;
                m.targetCount = 2;
                m.LifeCount = 3;
                m.PriceToUnlock = levelPrice[i];
                // Three hidden stars per level, named for example "01Star1" to "01Star3".
                m.Stars = Many(3, s => { GameObject star = Label(Levels[i] + "Star" + (s + 1), level, "*").gameObject; star.SetActive(false); return star; });
                m.Lock = Label(Levels[i] + "Lock", level, "locked").gameObject;
                m.PriceToUnlockLabel = Label(Levels[i] + "Price", level);
            });
            return level;
        });

        // The shop: one row per upgrade.
        string[] upgrades = { "Health", "MoveSpeed", "ManovrSpeed", "TurboDuration", "TurboPower", "SlowDuration", "CatchHealth", "CatchShield", "CatchTurbo" };
        GameObject upgradeMessage = Label("UpgradeMessage", menu, "not enough score for this upgrade").gameObject;
        upgradeMessage.SetActive(false);
        // Row order picks the upgrade. For row i exactly one of the nine flags is true; for
        // example, i = 4 ("TurboPower") sets only IsUpgradeTurboPower.
        shop.rollingObj = Many(upgrades.Length, i =>
        {
            GameObject row = Item("Upgrade" + upgrades[i], shop.gameObject, shop, i);
            row.Add<UpgradeScript>(u =>
            {
                u.Manager = mm;
                u.StartPrice = 100;
                u.MushakName = Missiles[0];
                // Every row upgrades the first missile card. The missile cards must therefore be
                // built before this loop, or rollingObj[0] does not exist yet.
                u.MyMushak = missiles.rollingObj[0].GetComponent<mushakScript>();
                u.IsUpgradeHealth = i == 0;
                u.IsUpgradeMoveSpeed = i == 1;
                u.IsUpgradeManovrSpeed = i == 2;
                u.IsUpgradeTurboDuration = i == 3;
                u.IsUpgradeTurboPower = i == 4;
                u.IsUpgradeSlowDuration = i == 5;
                u.IsCatchHealth = i == 6;
                u.IsCatchShield = i == 7;
                u.IsCatchTurbo = i == 8;
                u.MyUpgradeName = upgrades[i];
                u.MyLabel = Label(row.name + "Name", row);
                u.MyPrice = Label(row.name + "Price", row);
                // Ten hidden level markers per row, named for example "UpgradeHealthLevel1" to
                // "UpgradeHealthLevel10".
                u.MyUpgs = Many(10, n => Obj(row.name + "Level" + (n + 1), row, false));
                // All rows share one hidden message object.
                u.UpgradeMessage = upgradeMessage;
            });
            return row;
        });
        Obj("UpgradeWin", menu).Add<upgradeWinScript>(u => { u.MyManagerRollingMenu = mainMenu; u.MessageShop = Obj("MessageShop", menu, false); });

        GameObject settings = Obj("Settings", menu);
        settings.Add<SetingManager>(s =>
        {
            s.MyManager = mm;
            s.SoundMgr = sm;
            s.MusicVolum = Slider("MusicSlider", settings);
            s.EffectVolum = Slider("EffectSlider", settings);
            s.DialogVolum = Slider("DialogSlider", settings);
            // Each of the four quality buttons is paired with a hidden "Chosen" object. The three
            // control markers that follow also start hidden.
            s.LowGrapgicBtn = Button("LowQuality", settings);
            s.LowGrapgicBtnChoose = Obj("LowQualityChosen", settings, false);
            s.MedGrapgicBtn = Button("MediumQuality", settings);
            s.MedGrapgicBtnChoose = Obj("MediumQualityChosen", settings, false);
            s.HighGrapgicBtn = Button("HighQuality", settings);
            s.HighGrapgicBtnChoose = Obj("HighQualityChosen", settings, false);
            s.UltraGrapgicBtn = Button("UltraQuality", settings);
            s.UltraGrapgicBtnChoose = Obj("UltraQualityChosen", settings, false);
            s.MotionBuilderOn = Button("MotionBlurOn", settings);
            s.MotionBuilderOff = Button("MotionBlurOff", settings);
            s.AccOn = Obj("AccOn", settings, false);
            s.JoyOn = Obj("JoyOn", settings, false);
            s.FingerOn = Obj("FingerOn", settings, false);
        });

        GameObject profile = Obj("Profile", menu);
        profile.Add<PlayerProfileScript>(p =>
        {
            p.MyManager = mm;
            p.EsabatCount = Label("HitLabel", profile);
            p.DieCount = Label("DieLabel", profile);
            p.jakhaliCount = Label("DodgeLabel", profile);
            p.playingGameCount = Label("PlayTimeLabel", profile);
            p.SlowFullCount = Label("SlowMotionFullLabel", profile);
            p.turboFullCount = Label("TurboFullLabel", profile);
            p.starCount = Label("StarLabel", profile);
            p.targetCount = Label("TargetLabel", profile);
            p.prefectCount = Label("PrefectLabel", profile);
            p.score = Label("LeaderBoardLabel", profile);
        });

        GameObject name = Obj("NameInput", menu);
        UIInput input = name.Add<UIInput>();
        FixGUITextCS nameText = name.Add<FixGUITextCS>(f => { f.Myinput = input; f.ChangedText = Label("NameLabel", menu); });
        // Assigned after FixGUITextCS exists. Each change to the input (Shell's type command) then
        // goes through MyTextChanged into NameLabel.
        input.onChange = nameText.MyTextChanged;
        GameObject title = Obj("Title3D", menu);
        // The TextMesh is added before Fix3dTextCS. Show lists the TextMesh's text among the
        // active objects.
        title.Add<TextMesh>();
        title.Add<Fix3dTextCS>(f => f.text = "مرحله 12");
        Obj("ExitButton", menu).Add<ExitButton>();

        // The missile viewer, opened from a card's view button.
        GameObject viewer = Obj("Viewer3D", null, false);
        // The viewer has no parent and starts inactive; BackToMainMenu hides it again. Of the
        // three models, only ZelzalModel starts active.
        mm.Mushak3DView = viewer;
        GameObject axis = Obj("ViewerAxis", viewer);
        viewer.Add<mushak3DViewScript>(v =>
        {
            v.MyManager = mm;
            v.MyAxis = axis;
            v.Zelzal = Obj("ZelzalModel", axis);
            v.Zolfaghar = Obj("ZolfagharModel", axis, false);
            v.Sejil = Obj("SejilModel", axis, false);
            // cam and MyCam refer to the same camera object, placed 150 units behind the axis
            // along z.
            v.cam = v.MyCam = Obj("ViewerCamera", viewer).At(0, 0, -150);
            v.MyStyle = new GUIStyle();
        });

        // Touching the monster destroys it and brings a new one in from the top of the screen.
        GameObject monster = Obj("MonsterPrefab");
        monster.Add<Collider>();
        // The template with a collider is handed to Host.Prefab. The spawner's enemy field points
        // to the same object.
        Host.Prefab(monster);
        Obj("Monster").Add<Collider>();
        Obj("MonsterSpawner").Add<Monster>(m => m.enemy = monster);
    }

    /// <summary>
    /// Every menu starts with empty arrays for sub-menus, HaveToEnable and items, rather than null.
    /// Callers replace only the arrays they use.
    /// </summary>
    static RollingMenu RollingMenu(GameObject go, AudioSource next, AudioSource pre, bool leftToRight)
    {
        return go.Add<RollingMenu>(r =>
        {
            r.IsLeftToRight = leftToRight;
            r.NextItemSound = next;
            r.PreItemSound = pre;
            r.MySubMenus = new RollingMenu[0];
            r.HaveToEnable = new GameObject[0];
            r.rollingObj = new GameObject[0];
        });
    }

    /// <summary>A rolling menu's item: tweens, depth, a sprite button with a collider, and the
    /// tap that moves the menu to it.</summary>
    static GameObject Item(string name, GameObject parent, RollingMenu menu, int index)
    {
        // Button supplies the sprite and collider. It has to run first, because ChangeDepth below
        // looks up that UISprite.
        GameObject go = Button(name, parent);
        go.Tween<TweenPosition>();
        go.Tween<TweenRotation>();
        // This UIButton has no onClick, since Button was called without a click. Taps reach
        // selectItemrollingMenu instead.
        go.Add<UIButton>();
        go.Add<ChangeDepth>(d => d.ObjToBeOnTop = new UIWidget[] { go.GetComponent<UISprite>() });
        // The item stores its index and its menu's GameObject; the index is its position in that
        // menu's rollingObj.
        go.Add<selectItemrollingMenu>(s => { s.MyIndex = index; s.MyRollingMenu = menu.gameObject; });
        return go;
    }

    static UISlider Slider(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        // The collider gives the slider a hit area, like Button's.
        go.Add<Collider>();
        return go.Add<UISlider>();
    }
}

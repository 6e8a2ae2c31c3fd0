using UnityEngine;
using System.Collections;

/// <summary>
/// The menu scene's manager. It starts disabled and the Dbmanager on its object enables it once
/// every table exists. It makes sure the player row is there before the menu screens come up,
/// shows the stored score, applies the graphics quality and starts the chosen level.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public Dbmanager MyDb;
    public int Score;
    public UILabel ScoreLabel;
    public GameObject UpgradePage;
    public GameObject MessageBuyScore;
    public GameObject MySky;
    public GameObject MyLight;
    public GameObject[] ObjToEnable;
    public GameObject MainMenu;
    public GameObject Mushak3DView;
    public RollingMenu MushakMenu;
    public RollingMenu LevelMenu;
    public SoundManager SoundMgr;
    public GameObject LoadPage;

    void Start()
    {
        // Every Player reader needs row 1, so the player is inserted on the first start, before
        // the screens that read it in their Start are activated.
        if (MyDb.PlayerCount() == 0)
        {
            MyDb.Insert_Player(string.Empty, string.Empty);
        }
        Score = MyDb.PlayerScoreCount();
        for (int i = 0; i < ObjToEnable.Length; i++)
        {
            ObjToEnable[i].SetActive(true);
        }
    }

    // Purchases and unlocks write Score back, so the label always shows the stored balance.
    void Update()
    {
        ScoreLabel.text = Score.ToString();
    }

    /// <summary>
    /// Stored codes run from 1 ultra to 4 low; the engine's quality levels run from 0 low to 3
    /// ultra.
    /// </summary>
    public void ChangeGraphicQuality()
    {
        QualitySettings.SetQualityLevel(4 - MyDb.SelectGraphicQuality());
    }

    public void BackToMainMenu()
    {
        Mushak3DView.SetActive(false);
        MainMenu.SetActive(true);
    }

    /// <summary>
    /// The play button: flies the missile card active in the missile menu on the level active in
    /// the level menu. Nothing happens while either is locked.
    /// </summary>
    public void PlayLevel()
    {
        mushakScript Mushak = MushakMenu.rollingObj[MushakMenu.activeIndex].GetComponent<mushakScript>();
        MissionScript Level = LevelMenu.rollingObj[LevelMenu.activeIndex].GetComponent<MissionScript>();
        if (!Mushak.IsUnlock || !Level.IsUnlock)
        {
            return;
        }
        // dataManager reads the missile from this key in the level scene.
        PlayerPrefs.SetString("MushakName", Mushak.MushakName);
        if (Mushak.MushakName == "Zelzal")
        {
            SoundMgr.GoingToLunchZelzal();
        }
        else if (Mushak.MushakName == "Zolfaghar")
        {
            SoundMgr.GoingToLunchZolfaghar();
        }
        else if (Mushak.MushakName == "Sejil")
        {
            SoundMgr.GoingToLunchSejil();
        }
        LoadPage.SetActive(true);
        StartCoroutine(LoadLevel(Level.CityName + "-" + Level.LevelName));
    }

    // Scene names follow "City-NN", as GameManager.NextLevelLoad builds them.
    IEnumerator LoadLevel(string SceneName)
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel(SceneName);
    }
}

/*
 * Runs one level button in the menu. On Start it adds the level to Manager.MyDb if it is missing,
 * then shows the stored star count, lock state and unlock price. The unlock methods write the
 * unlocked state back, and one of them pays for it with the player's score.
 */
using UnityEngine;

public class MissionScript :MonoBehaviour
{
	public MenuManager Manager;
	public int starCount;
	public GameObject[] Stars;
	public GameObject Lock;
	public int targetCount;
	public int LifeCount	;
	public string CityName;
	public string LevelName;
	public bool IsUnlock;
	public int PriceToUnlock;
	public UILabel PriceToUnlockLabel;
	// Use this for initialization
	void Start ()
	{
		// The GameObject's name, together with CityName, is the level's key in the database.
		LevelName = gameObject.name;

		bool isExist=Manager.MyDb.IsLevelExist(LevelName,CityName);
		if(isExist==false)
		{
			// The inspector IsUnlock matters only for this first insert. After that, the stored
			// lock value decides.
			int lockValue=0;
			if(IsUnlock==true)
			{
				lockValue=1;
			}
			Manager.MyDb.Insert_Level(LevelName,CityName,targetCount,LifeCount,PriceToUnlock,lockValue);
		}

		starCount=Manager.MyDb.SelectLevelStarCount(LevelName,CityName);
		if(starCount>0)
		{
			// Stars needs at least as many entries as the stored count.
			for (int i = 0; i < starCount; i++) {
				Stars[i].SetActive(true);
			}
		}
		int islocklevel=Manager.MyDb.LevelChekIslockLevel(LevelName,CityName);
		// Zero means locked; any other value unlocks the button.
		if(islocklevel==0)
		{
			Lock.SetActive(true);
			GetComponent<UIButton>().enabled=false;
			IsUnlock=false;
		}
		else{
			Lock.SetActive(false);
			GetComponent<UIButton>().enabled=true;
			IsUnlock=true;
		}
		PriceToUnlockLabel.text=PriceToUnlock.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void UnlockMission()
	{
		// Unlocks without charging and leaves IsUnlock as it was.
		Manager.MyDb.unlockLevel(LevelName,CityName);
		GetComponent<UIButton>().enabled=true;
		Lock.SetActive(false);
	}

	public void UnlockMissionWithScore()
	{
		Manager.Score=Manager.MyDb.PlayerScoreCount();
		// The comparison is strict. With price 100 and score 100 the player is sent to the
		// score-buying page instead.
		if(Manager.Score>PriceToUnlock)
		{
			Manager.Score-=PriceToUnlock;	
			Manager.MyDb.UpdateScoreCount(Manager.Score.ToString());
			Manager.MyDb.unlockLevel(LevelName,CityName);
			GetComponent<UIButton>().enabled=true;
			IsUnlock=true;
			Lock.SetActive(false);
		}
		else
		{
			Manager.UpgradePage.SetActive(true);
			Manager.MessageBuyScore.SetActive(true);
		}
		

	}
}

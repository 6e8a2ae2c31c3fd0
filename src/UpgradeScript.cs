/*
 * Drives one upgrade button in the shop menu. The first true flag among the Is* fields picks which
 * stored level it reads and writes through Manager.MyDb. Start, and the tail of Upgrade, read that
 * level, light the first Upg entries of MyUpgs as level pips and show the next price. Update
 * replaces the price with "Full" once the last pip is lit. Upgrade spends the stored score on one
 * level when it can, writes the new score and level back, then refreshes the display from the
 * stored values.
 */
using UnityEngine;

public class UpgradeScript : MonoBehaviour {
	
	public MenuManager Manager;
	/// <summary>
	/// Base cost. The price for a level is StartPrice times the truncated power 1.8^(level+1), so
	/// levels 0, 1, 2 and 3 cost 1, 3, 5 and 10 times StartPrice.
	/// </summary>
	public int StartPrice;
	/// <summary>
	/// Start and Upgrade test these flags in a fixed else-if order: health, move speed, maneuver
	/// speed, turbo duration, turbo power, slow duration, catch health, catch shield, catch turbo.
	/// When several are true only the earliest in that order is used; when none is true the level
	/// and price stay 0.
	/// </summary>
	public bool IsUpgradeTurboDuration;
	public bool IsUpgradeTurboPower;
	public bool IsUpgradeSlowDuration;
	public bool IsCatchHealth;
	public bool IsCatchTurbo;
	public bool IsCatchShield;
	/// <summary>
	/// Passed only to the health, move-speed and maneuver-speed queries and updates; the other
	/// upgrades ignore it.
	/// </summary>
	public string MushakName;
	public bool IsUpgradeHealth;
	public bool IsUpgradeMoveSpeed;
	public bool IsUpgradeManovrSpeed;
	
	/// <summary>
	/// Entry i is lit when the stored level exceeds i. The last entry also serves as the maxed-out
	/// signal that Update checks.
	/// </summary>
	public GameObject[] MyUpgs;
	public UILabel MyPrice;
	
	public string MyUpgradeName;
	public UILabel MyLabel;
	
	/// <summary>
	/// Shown by Upgrade when the score is too low for a level below the cap; nothing in this script
	/// hides it again.
	/// </summary>
	public GameObject UpgradeMessage; 
	
	/// <summary>
	/// Told to reload its data after a health, move-speed or maneuver-speed purchase attempt,
	/// whether or not the purchase went through.
	/// </summary>
	public mushakScript MyMushak;
	
	// Use this for initialization
	void Start () {
		MyLabel.text = MyUpgradeName;
		
		int Upg = 0;
		int price = 0;
		if (IsUpgradeHealth) {
			Upg = Manager.MyDb.SelectMushakUpgHealth(MushakName);
			// Truncation happens before the multiply: with Upg 2, 1.8^3 = 5.832 becomes 5, so a
			// StartPrice of 100 shows 500.
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeMoveSpeed) {
			Upg = Manager.MyDb.SelectMushakUpgGameSpeed(MushakName);
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeManovrSpeed) {
			Upg = Manager.MyDb.SelectMushakUpgManovrSpeed(MushakName);
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeTurboDuration) {
			Upg = Manager.MyDb.SelectTurboUpgDuration();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeTurboPower) {
			Upg = Manager.MyDb.SelectTurboUpgSpeed();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeSlowDuration) {
			Upg = Manager.MyDb.SelectSlowMotionUpgDuration();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsCatchHealth) {
			Upg = Manager.MyDb.PlayerUpgCatchHealth();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsCatchShield) {
			Upg = Manager.MyDb.PlayerUpgCatchShield();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsCatchTurbo) {
			Upg = Manager.MyDb.PlayerUpgCatchTurbo();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		}
		// Every pip is cleared first so that a lower level than before leaves no stale pips lit.
		for (int i = 0; i < MyUpgs.Length; i++) {
			MyUpgs[i].SetActive(false);
		}
		for (int i = 0; i < Upg; i++) {
			MyUpgs[i].SetActive(true);
		}
		MyPrice.text = price.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Checked every frame, so "Full" overrides whatever price Start or Upgrade last wrote.
		if (MyUpgs[MyUpgs.Length - 1].activeInHierarchy) {
			MyPrice.text = "Full";
		}
	}
	
	/// <summary>
	/// Button handler that buys one level of the selected upgrade. Every branch repeats the same
	/// steps: read the level, price it, and buy only when the stored score is strictly greater than
	/// the price and the level is below 10.
	/// </summary>
	public void Upgrade() {
		int Upg = 0;
		int price = 0;
		if (IsUpgradeHealth) {
			Upg = Manager.MyDb.SelectMushakUpgHealth(MushakName);
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			// Example: StartPrice 100 at level 1 costs 300. A score of 300 is refused and shows
			// the message; a score of 301 leaves 1 and stores level 2. At level 10 neither branch
			// runs, so nothing changes and no message appears.
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				// Manager.Score is reloaded from the database rather than set from the local
				// value.
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdateUpgHealth(Upg.ToString(), MushakName);
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
			MyMushak.UpdateMushakData();
		} else if (IsUpgradeMoveSpeed) {
			Upg = Manager.MyDb.SelectMushakUpgGameSpeed(MushakName);
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdateUpgGameSpeed(Upg.ToString(), MushakName);
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
			MyMushak.UpdateMushakData();
		} else if (IsUpgradeManovrSpeed) {
			Upg = Manager.MyDb.SelectMushakUpgManovrSpeed(MushakName);
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdateUpgManovrSpeed(Upg.ToString(), MushakName);
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
			MyMushak.UpdateMushakData();
		} else if (IsUpgradeTurboDuration) {
			Upg = Manager.MyDb.SelectTurboUpgDuration();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdateTurboUpgDuration(Upg.ToString());
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
		} else if (IsUpgradeTurboPower) {
			Upg = Manager.MyDb.SelectTurboUpgSpeed();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdateTurboUpgSpeed(Upg.ToString());
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
		} else if (IsUpgradeSlowDuration) {
			Upg = Manager.MyDb.SelectSlowMotionUpgDuration();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdateSlowMotionUpgDuration(Upg.ToString());
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
		}  else if (IsCatchHealth) {
			Upg = Manager.MyDb.PlayerUpgCatchHealth();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdatePlayerUpgCatchHealth(Upg.ToString());
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
		} else if (IsCatchShield) {
			Upg = Manager.MyDb.PlayerUpgCatchShield();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdatePlayerUpgCatchShield(Upg.ToString());
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
		} else if (IsCatchTurbo) {
			Upg = Manager.MyDb.PlayerUpgCatchTurbo();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
			int score = Manager.MyDb.PlayerScoreCount();
			if (score > price && Upg < 10) {
				score = score - price;
				Manager.MyDb.UpdateScoreCount(score.ToString());
				Manager.Score = Manager.MyDb.PlayerScoreCount();
				Upg = Upg + 1;
				Manager.MyDb.UpdatePlayerUpgCatchTurbo(Upg.ToString());
			} else if (Upg < 10) {
				UpgradeMessage.SetActive(true);
			}
		}
		
		// The level is re-read from the database instead of using the local Upg, so the pips and
		// price reflect what was stored.
		if (IsUpgradeHealth) {
			Upg = Manager.MyDb.SelectMushakUpgHealth(MushakName);
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeMoveSpeed) {
			Upg = Manager.MyDb.SelectMushakUpgGameSpeed(MushakName);
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeManovrSpeed) {
			Upg = Manager.MyDb.SelectMushakUpgManovrSpeed(MushakName);
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeTurboDuration) {
			Upg = Manager.MyDb.SelectTurboUpgDuration();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeTurboPower) {
			Upg = Manager.MyDb.SelectTurboUpgSpeed();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsUpgradeSlowDuration) {
			Upg = Manager.MyDb.SelectSlowMotionUpgDuration();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsCatchHealth) {
			Upg = Manager.MyDb.PlayerUpgCatchHealth();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsCatchShield) {
			Upg = Manager.MyDb.PlayerUpgCatchShield();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		} else if (IsCatchTurbo) {
			Upg = Manager.MyDb.PlayerUpgCatchTurbo();
			price = (int)(Mathf.Pow(1.8f, Upg + 1)) * StartPrice;
		}
		for (int i = 0; i < MyUpgs.Length; i++) {
			MyUpgs[i].SetActive(false);
		}
		for (int i = 0; i < Upg; i++) {
			MyUpgs[i].SetActive(true);
		}
		MyPrice.text = price.ToString();
	}
}

/*
 * Fills the profile screen once, when Start runs: it reads nine per-player counters from
 * MyManager.MyDb, writes each to its own UILabel and derives a leaderboard score from them.
 * Nothing here refreshes the labels later.
 */
using UnityEngine;

public class PlayerProfileScript : MonoBehaviour {
	/// <summary>
	/// Must be assigned before Start runs, because Start reaches the database through it with no
	/// null check.
	/// </summary>
	public MenuManager MyManager = null;
	public UILabel EsabatCount = null;
	public UILabel DieCount = null;
	public UILabel jakhaliCount = null;
	public UILabel playingGameCount = null;
	public UILabel SlowFullCount = null;
	public UILabel turboFullCount = null;
	public UILabel starCount = null;
	public UILabel targetCount = null;
	public UILabel prefectCount = null;
	public UILabel score = null;

	// Use this for initialization
	void Start () {
		// get player profile data
		int JakhaliCountInLevels = MyManager.MyDb.PlayerJakhaliCount ();
		int EsabatCountInLevels = MyManager.MyDb.PlayerEsabatCount ();
		int DieCountInLevels = MyManager.MyDb.PlayerDieCount ();
		int PlayingGameCountInLevels = MyManager.MyDb.PlayerPlayingGameCount ();
		int SlowFullCountInLevels = MyManager.MyDb.PlayerSlowFullCount ();
		int StarCountInLevels = MyManager.MyDb.PlayerStarCount ();
		int TargetCountInLevels = MyManager.MyDb.PlayerTargetCount ();
		int TurboFullCountInLevels = MyManager.MyDb.PlayerTurboFullCount ();
		int PrefectCountInLevels = MyManager.MyDb.PlayerPrefectCount ();

		// calculate leaderboard score
		int scoreValue = ((JakhaliCountInLevels + PlayingGameCountInLevels + SlowFullCountInLevels + StarCountInLevels + TargetCountInLevels + TurboFullCountInLevels + (PrefectCountInLevels * 10)) * 2) - (EsabatCountInLevels + DieCountInLevels);

		// show profile
		EsabatCount.text = "Hit: " + EsabatCountInLevels;
		DieCount.text = "Die: " + DieCountInLevels;
		jakhaliCount.text = "Dodge: " + JakhaliCountInLevels;
		playingGameCount.text = "Play Time: " + PlayingGameCountInLevels;
		SlowFullCount.text = "SlowMotion Full: " + SlowFullCountInLevels;
		turboFullCount.text = "Turbo Full: " + TurboFullCountInLevels;
		starCount.text = "Star: " + StarCountInLevels;
		targetCount.text = "Target: " + TargetCountInLevels;
		prefectCount.text = "Prefect: " + PrefectCountInLevels;
		// Six counters add one each and Prefect adds ten, the sum is doubled, and Hit plus Die is
		// subtracted. For example, Dodge 3, Play Time 2, SlowMotion Full 1, Star 4, Target 0,
		// Turbo Full 1 and Prefect 2 give (11 + 20) × 2 − (Hit 5 + Die 3) = 54, and the result can
		// go below zero.
		score.text = "LeaderBoard Score: " + scoreValue;
	}
}

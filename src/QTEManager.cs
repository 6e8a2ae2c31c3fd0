/*
 * Starts one of four quick-time minigames at random and holds the outcome. Each minigame sets
 * Ispassed when it ends and IsWin for its result through GetComponent, so all four must sit on
 * this GameObject.
 */
using UnityEngine;

public class QTEManager : MonoBehaviour {

    public QteQuickStatic QuickStatic;
    public QteQuickDynamic QuickDynamic;
    public QteHideAndSeek HideAndSeek;
    public QteSwipe swipeQte;

    public bool Ispassed = false;
    public bool IsWin = false;
    public int Life = 3;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void StartQte()
    {
        // Cleared first so the previous round's result is not read as this one's.
        Ispassed = false;
        IsWin = false;

        // The integer overload excludes its upper bound, so this gives 0 to 3 with equal odds, one
        // value per minigame.
        int rnd = Random.Range(0, 4);

        if (rnd == 0)
        {
            QuickStatic.StartQte();
        }
        else if(rnd == 1)
        {
            QuickDynamic.StartQte();
        }
        else if(rnd == 2)
        {
            HideAndSeek.StartQte();
        }
        else
        {
            swipeQte.StartQte();
        }

    }
}

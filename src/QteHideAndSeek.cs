/*
 * Runs a game in which one random button is shown at a time and must be pressed within rateOfPress
 * seconds of appearing. StartQte resets the round and starts startPlay, which checks the timer
 * each physics step and shows a new button after every press. BtnPressed counts presses and
 * reports a win to the QTEManager on this GameObject, and the coroutine reports a timeout as a
 * loss the same way.
 */
using UnityEngine;
using System.Collections;

public class QteHideAndSeek : MonoBehaviour {

    public GameObject[] QuickBtns;
    public int difficulty; //1 Easy/2 Medium/3 Hard
    public float rateOfPress; //How times in second each swipe
    public int pressCounter = 0;
    public int counterTarget = 0;
    public int chosenbtnIndex;
    public bool IsWin = false;
    public bool IsLose = false;
    /// <summary>
    /// Set by BtnPressed and cleared by the coroutine when it shows the next button; it tells the
    /// loop whether the current button was pressed in time.
    /// </summary>
    public bool ThisPassed = false;

    float startTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void StartQte()
    {
        IsWin = false;
        IsLose = false;
        pressCounter = 0;
        StartCoroutine(startPlay());

    }

    IEnumerator startPlay()
    {

        chosenbtnIndex = Random.Range(0, QuickBtns.Length);
        for (int i = 0; i < QuickBtns.Length; i++)
        {
            QuickBtns[i].SetActive(false);
        }
        QuickBtns[chosenbtnIndex].collider.enabled = true;
        QuickBtns[chosenbtnIndex].SetActive(true);
        startTime = Time.time;
        while (!IsWin && !IsLose)
        {
            yield return new WaitForFixedUpdate();
            // A press that lands in the same step as the timeout still counts, because the pressed
            // flag is checked before a loss is declared.
            if (Time.time - startTime > rateOfPress)
            {
                
                if (!ThisPassed)
                {
                    IsLose = true;
                    GetComponent<QTEManager>().Ispassed = true;
                    GetComponent<QTEManager>().IsWin = false;
                    Debug.Log("you lose");
                }
                else
                {
                    ThisPassed = false;
                    // The same button may come up again, since each pick is independent.
                    chosenbtnIndex = Random.Range(0, QuickBtns.Length);
                    for (int i = 0; i < QuickBtns.Length; i++)
                    {
                        QuickBtns[i].SetActive(false);
                    }
                    QuickBtns[chosenbtnIndex].collider.enabled = true;
                    QuickBtns[chosenbtnIndex].SetActive(true);
                    startTime = Time.time;
                }
                
            }
            else
            {
                if (ThisPassed)
                {
                    ThisPassed = false;
                    chosenbtnIndex = Random.Range(0, QuickBtns.Length);
                    for (int i = 0; i < QuickBtns.Length; i++)
                    {
                        QuickBtns[i].SetActive(false);
                    }
                    QuickBtns[chosenbtnIndex].collider.enabled = true;
                    QuickBtns[chosenbtnIndex].SetActive(true);
                    startTime = Time.time;
                }
            }
        }
        for (int i = 0; i < QuickBtns.Length; i++)
        {
            QuickBtns[i].SetActive(false);
        }
    }


    public void BtnPressed()
    {
        ThisPassed = true;
        pressCounter++;
        // With counterTarget left at 0 the first press wins; with 5, the fifth press does.
        if (pressCounter >= counterTarget)
        {
            GetComponent<QTEManager>().Ispassed = true;
             GetComponent<QTEManager>().IsWin = true;
            IsWin = true;
        }
        // Hidden at once so the button cannot be pressed again before the coroutine shows the next
        // one.
        QuickBtns[chosenbtnIndex].SetActive(false);


    }
}

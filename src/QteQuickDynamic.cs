/*
 * Runs a rapid-press game on one random button. StartQte shows the button with its collider off;
 * startPlay enables the collider after three seconds and starts the timer one second later. Each
 * press restarts the timer, so a gap longer than rateOfPress loses the round and reaching
 * counterTarget presses wins it. Both outcomes go to the QTEManager on this GameObject.
 */
using UnityEngine;
using System.Collections;

public class QteQuickDynamic : MonoBehaviour {

    public GameObject[] QuickBtns;
    public int difficulty; //1 Easy/2 Medium/3 Hard
    public float rateOfPress; //How times in second each swipe
    public int pressCounter = 0;
    public int counterTarget;
    public int chosenbtnIndex;
    public bool IsWin = false;
    public bool IsLose = false;

    float startTime;
	// Use this for initialization
	void Start () {
	
	}
    public void StartQte()
    {
        IsWin = false;
        IsLose = false;
        pressCounter = 0;
        int rnd = Random.Range(0, QuickBtns.Length);
        chosenbtnIndex = rnd;
        for (int i = 0; i < QuickBtns.Length; i++)
        {
            QuickBtns[i].SetActive(false);
        }
        QuickBtns[rnd].SetActive(true);
        QuickBtns[rnd].collider.enabled = false;
        
        StartCoroutine(startPlay());

    }

    IEnumerator startPlay()
    {
        yield return new WaitForSeconds(3);
        QuickBtns[chosenbtnIndex].collider.enabled = true;
        // Presses in this second are counted, but the timer restart they cause is overwritten
        // below.
        yield return new WaitForSeconds(1);
        startTime = Time.time;
        while(!IsWin && !IsLose)
        {
            yield return new WaitForFixedUpdate();
            if (Time.time - startTime > rateOfPress)
            {
                IsLose = true;
                GetComponent<QTEManager>().Ispassed = true;
                GetComponent<QTEManager>().IsWin = false;
                Debug.Log("you lose");
            }
        }
        QuickBtns[chosenbtnIndex].SetActive(false);
    }


    public void BtnPressed()
    {
        pressCounter++;
        startTime = Time.time;
        // For example, counterTarget 10 with rateOfPress 0.5 needs ten presses with no gap longer
        // than half a second.
        if (pressCounter >= counterTarget)
        {
            IsWin = true;
            GetComponent<QTEManager>().Ispassed = true;
            GetComponent<QTEManager>().IsWin = true;

            QuickBtns[chosenbtnIndex].SetActive(false);
        }
    }
}

/*
 * Runs a rapid-press game on one random button that is shown at once but can be hit only after
 * three seconds, with the timer starting a second after that. Every press restarts the timer: a
 * gap longer than rateOfPress loses, and reaching counterTarget presses wins. Either outcome is
 * written to the QTEManager on this GameObject, after which the coroutine hides the button.
 */
using UnityEngine;
using System.Collections;

public class QteQuickStatic : MonoBehaviour {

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
	
	// Update is called once per frame
	void Update () {
	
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
        // The collider stays off through the three-second lead-in, so the button cannot be hit
        // then.
        QuickBtns[rnd].collider.enabled = false;
        
        StartCoroutine(startPlay());

    }

    IEnumerator startPlay()
    {
        yield return new WaitForSeconds(3);
        QuickBtns[chosenbtnIndex].collider.enabled = true;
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
            }
        }
        QuickBtns[chosenbtnIndex].SetActive(false);
    }


    public void BtnPressed()
    {
        pressCounter++;
        startTime = Time.time;
        // With counterTarget at 0 or 1, the first press wins.
        if (pressCounter >= counterTarget)
        {
            IsWin = true;
            GetComponent<QTEManager>().Ispassed = true;
            GetComponent<QTEManager>().IsWin = true;
            QuickBtns[chosenbtnIndex].SetActive(false);
        }
    }
}

/*
 * Runs a swipe game: startPlay shows a random panel whose swipeData picks a direction, waits four
 * seconds, then sets IsStart and allows rateOfPress seconds per panel. EasyTouch events drive the
 * swipes: On_SwipeStart creates a trail for finger 0, On_Swipe moves it and loses on movement
 * against the shown direction, and On_SwipeEnd destroys it and counts a swipe in that direction.
 * Each counted swipe sets thispassed, which the coroutine answers with a new panel and timer, and
 * results go to the QTEManager on this GameObject.
 */
using UnityEngine;
using System.Collections;

public class QteSwipe : MonoBehaviour {

    public GameObject[] QuickBtns;
    public int difficulty; //1 Easy/2 Medium/3 Hard
    public float rateOfPress; //How times in second each swipe
    public int pressCounter = 0;
    public int counterTarget;
    public int chosenbtnIndex;
    public bool IsWin = false;
    public bool IsLose = false;
    /// <summary>
    /// Set by On_SwipeEnd for each counted swipe and cleared by the coroutine when it shows the
    /// next panel.
    /// </summary>
    public bool thispassed = false;
    /// <summary>
    /// True only while the timed part of the round runs; until then the swipe handlers ignore or
    /// discard swipes.
    /// </summary>
    public bool IsStart = false;

    float startTime;
	// Use this for initialization
	void Start () {
	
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
        int rnd = Random.Range(0, QuickBtns.Length);
        int rndKnd = Random.Range(0, 5);
        chosenbtnIndex = rnd;
        for (int i = 0; i < QuickBtns.Length; i++)
        {
            QuickBtns[i].SetActive(false);
        }
        QuickBtns[rnd].SetActive(true); ;
        QuickBtns[rnd].GetComponent<swipeData>().makeRandom();
        yield return new WaitForSeconds(3);
        QuickBtns[chosenbtnIndex].collider.enabled = false;
        yield return new WaitForSeconds(1);
        QuickBtns[chosenbtnIndex].collider.enabled = true;
        startTime = Time.time;
        pressCounter = 0;
        IsStart = true;
        while (!IsWin && !IsLose)
        {
            yield return new WaitForFixedUpdate();
            // The timeout loses only if no swipe was counted; a counted swipe takes the other
            // branch and gets a fresh panel and timer.
            if (Time.time - startTime > rateOfPress && thispassed == false)
            {
                IsLose = true;
                GetComponent<QTEManager>().Ispassed = true;
                GetComponent<QTEManager>().IsWin = false;
                Debug.Log("you lose");
            }
            else if (thispassed)
            {
                thispassed = false;
                rnd = Random.Range(0, QuickBtns.Length);
                chosenbtnIndex = rnd;
                for (int i = 0; i < QuickBtns.Length; i++)
                {
                    QuickBtns[i].SetActive(false);
                }
                QuickBtns[rnd].SetActive(true); ;
                QuickBtns[rnd].GetComponent<swipeData>().makeRandom();
                // Unlike the first panel, each later panel can be swiped at once, with no lead-in.
                QuickBtns[chosenbtnIndex].collider.enabled = true;
                startTime = Time.time;
            }
        }
        QuickBtns[chosenbtnIndex].SetActive(false);
        IsStart = false;
    }

    /// <summary>
    /// Handlers are attached only while the component is enabled. Removing a handler that is not
    /// attached leaves a C# event unchanged, so running the removal from both OnDisable and
    /// OnDestroy changes nothing the second time.
    /// </summary>
    private void OnEnable()
    {
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }

    private void OnDisable()
    {
        UnsubscribeEvent();
    }

    private void OnDestroy()
    {
        UnsubscribeEvent();
    }

    private void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;


    }
    /// <summary>
    /// Non-null only between a swipe's start and its end, which marks a swipe in progress for the
    /// other handlers.
    /// </summary>
    public GameObject trail;
    public GameObject BaseTrail;
    GameObject ChosenObject;
    private void On_SwipeStart(Gesture gesture)
    {
        if (gesture.fingerIndex == 0)
        {
            // Only one trail exists at a time, so a second swipe start while one is active is
            // ignored.
            if (trail == null)
            {
                Vector3 pos = gesture.GetTouchToWordlPoint(5);
                trail = Instantiate(BaseTrail, pos, Quaternion.identity) as GameObject;
            }

        }
    }
    private void On_Swipe(Gesture gesture)
    {
        // Swipes are judged only while a trail exists and this game is being played, so swipes
        // begun by other fingers, in the lead-in, in another minigame or after a win are ignored.
        if (trail != null && IsStart == true && IsWin == false)
        {
            Vector3 pos = gesture.GetTouchToWordlPoint(5);

            // Every movement step is checked against the shown direction; for left-to-right, any
            // step with a negative x delta loses at once, even a brief backward jitter.
            if (QuickBtns[chosenbtnIndex].GetComponent<swipeData>().IsleftToRight == true)
                
            {
                if (gesture.deltaPosition.x < 0)
                {

                    IsLose = true;
                    GetComponent<QTEManager>().Ispassed = true;
                    GetComponent<QTEManager>().IsWin = false;
                }

            }
            else if (QuickBtns[chosenbtnIndex].GetComponent<swipeData>().IsRightToLeft == true)
            {
                if(gesture.deltaPosition.x > 0)
                {


                    IsLose = true;
                    GetComponent<QTEManager>().Ispassed = true;
                    GetComponent<QTEManager>().IsWin = false;
                }

            }
            else if (QuickBtns[chosenbtnIndex].GetComponent<swipeData>().IsRightToLeft == true)
            {
                if (gesture.deltaPosition.x > 0)
                {

                    IsLose = true;
                    GetComponent<QTEManager>().Ispassed = true;
                    GetComponent<QTEManager>().IsWin = false;

                }

            }
            else if (QuickBtns[chosenbtnIndex].GetComponent<swipeData>().IsUptoDown == true)
            {
                // A positive y delta counts as the wrong way for an up-to-down panel, and a
                // negative one for down-to-up.
                if(gesture.deltaPosition.y > 0)
                {
                    IsLose = true;
                    GetComponent<QTEManager>().Ispassed = true;
                    GetComponent<QTEManager>().IsWin = false;
                }

            }
            else if (QuickBtns[chosenbtnIndex].GetComponent<swipeData>().IsDowntoup == true)
            {
                if(gesture.deltaPosition.y < 0)
                {

                    IsLose = true;
                    GetComponent<QTEManager>().Ispassed = true;
                    GetComponent<QTEManager>().IsWin = false;
                }
            }
            trail.transform.position = pos;
        }
    }
    private void On_SwipeEnd(Gesture gesture)
    {
        // Counts only swipes that end after the lead-in. The trail is destroyed so the next swipe
        // can create a new one, also after a swipe that ends outside the game.
        if(trail != null && IsStart == false)
            Destroy(trail);
        if(trail != null && IsStart == true)
        {
            Destroy(trail);
            float angle = gesture.GetSwipeOrDragAngle();

            // Angles run counter-clockwise from the right; the swipe must be within 45 degrees of
            // the shown direction.
            swipeData data = QuickBtns[chosenbtnIndex].GetComponent<swipeData>();
            bool isShownWay = data.IsleftToRight ? Mathf.Abs(angle) < 45 : data.IsRightToLeft ? Mathf.Abs(angle) > 135 : data.IsUptoDown ? angle < -45 && angle > -135 : angle > 45 && angle < 135;
            // A swipe that already caused a loss, or one across the shown direction, is not
            // counted, but the win check below still runs.
            if(IsLose ==false && isShownWay){
                // For example, on a left-to-right panel a swipe ending at angle 30 counts but one
                // at 60 does not; on an up-to-down panel, -90 counts.
                thispassed = true;
                pressCounter++;
            }
            // Checked after every swipe that ends in the timed part, so counterTarget 3 wins on
            // the third counted swipe, and 0 wins on the first swipe to end.
            if (pressCounter >= counterTarget)
            {
                IsWin = true;
                GetComponent<QTEManager>().Ispassed = true;
                GetComponent<QTEManager>().IsWin = true;
            }
        }
    }
}

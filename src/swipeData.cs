/*
 * Gives a swipe panel a random direction on its own axis. makeRandom sets one of the two flags for
 * that axis (horizontal when isHorizontal is true, vertical otherwise), clears the opposite flag
 * and tints the UIWidget on the same object.
 */
using UnityEngine;

public class swipeData : MonoBehaviour {

    public bool isHorizontal = false;
    public bool isVertical = false;

    public bool IsleftToRight = false;
    public bool IsRightToLeft = false;
    public bool IsUptoDown = false;
    public bool IsDowntoup = false;

	
	
	public void makeRandom () {
        int rnd = Random.Range(0, 2);
        if (isHorizontal)
        {
            // Random.Range(0, 2) yields 0 or 1 with equal odds. Here 0 picks left-to-right, and
            // below it picks up-to-down, both shown blue; 1 picks the reverse, shown red.
            if(rnd == 0)
            {
                IsleftToRight = true;
                IsRightToLeft = false;
                GetComponent<UIWidget>().color = Color.blue;
            }
            else
            {
                IsRightToLeft = true;
                IsleftToRight = false;
                GetComponent<UIWidget>().color = Color.red;
            }

        }
        else
        {
            if(rnd == 0)
            {
                IsUptoDown = true;
                IsDowntoup = false;
                GetComponent<UIWidget>().color = Color.blue;
            }
            else
            {
                IsDowntoup = true;
                IsUptoDown = false;
                GetComponent<UIWidget>().color = Color.red;
            }
        }
	}
}

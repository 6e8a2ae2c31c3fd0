/*
 * Clicking an item makes its rolling menu step toward that item, one item per move, waiting this
 * object's TweenPosition duration between moves. When the item is already active, nothing happens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class selectItemrollingMenu : MonoBehaviour {
	
	public int MyIndex;
	public GameObject MyRollingMenu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		int RolllingMenuActiveIndex = MyRollingMenu.GetComponent<RollingMenu>().activeIndex;
		if (RolllingMenuActiveIndex > this.MyIndex)
		{
			StartCoroutine(goLeft());
		}else if (RolllingMenuActiveIndex < this.MyIndex) {
			StartCoroutine(goRight());
		}
	}
	
	public IEnumerator goRight()
	{
		int preActiveIndex = this.MyRollingMenu.GetComponent<RollingMenu>().activeIndex;
		// The step count is read once, when the coroutine starts. For example, active index 2 and
		// MyIndex 5 give three GotoNextItem calls.
		int ItemsCount = this.MyIndex - preActiveIndex;
		for (int i=0; i<ItemsCount;  i++)
		{
			MyRollingMenu.GetComponent<RollingMenu>().GotoNextItem();
			yield return new WaitForSeconds( this.GetComponent<TweenPosition>().duration);
		}
	}
	
	
	public IEnumerator goLeft()
	{
		int preActiveIndex = this.MyRollingMenu.GetComponent<RollingMenu>().activeIndex;
		int ItemsCount = preActiveIndex-this.MyIndex ;
		for (int i=0; i<ItemsCount ; i++)
		{
			MyRollingMenu.GetComponent<RollingMenu>().GotoPreItem();
			// Waits one tween duration before the next step is taken.
			yield return new WaitForSeconds( this.GetComponent<TweenPosition>().duration);
		}
		
	}
}

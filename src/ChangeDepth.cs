/*
 * Raises or lowers a group of widgets by giving them depths above or below a base depth that Start
 * sets.
 */
using UnityEngine;

public class ChangeDepth : MonoBehaviour {
	
	public UIWidget[] ObjToBeOnTop;
	public int StartOfTopObjs = 5;
	// Use this for initialization
	void Start () {
		StartOfTopObjs = ObjToBeOnTop.Length + 10;
		for (int i=0; i< ObjToBeOnTop.Length; i++)
		{
			ObjToBeOnTop[i].depth = i+1+StartOfTopObjs;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void GoTop()
	{
		for (int i=0; i< ObjToBeOnTop.Length; i++)
		{
			ObjToBeOnTop[i].depth = i+1+StartOfTopObjs;
		}
	}
	
	public void GoBack()
	{
		for (int i=0; i< ObjToBeOnTop.Length; i++)
		{
			// With 3 widgets the base is 13, so GoTop gives depths 14, 15 and 16, and this gives
			// 12, 11 and 10.
			ObjToBeOnTop[i].depth = StartOfTopObjs-i-1;
		}
	}
}

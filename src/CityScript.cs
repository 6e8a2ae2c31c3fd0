/*
 * Unity component storing a city's name, unlock flag and lock GameObject reference.
 */
using UnityEngine;

public class CityScript : MonoBehaviour 
{

	public string CityName ;
	public bool IsUnlock;
	public GameObject Lock;
}

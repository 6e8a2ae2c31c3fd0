/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class levelManager : MonoBehaviour {
	
    void Start()
    {

    }
    void Update()
    {

    }

}

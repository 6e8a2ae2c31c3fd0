/*
 * Sets a 720x1280 fullscreen resolution, waits 2 s, plays SplashMovie.mp4 without controls, waits
 * 7 s, shows LoadPage, then loads scene index 1 after 3 more seconds.
 */
using UnityEngine;
using System.Collections;


using System.Collections.Generic;

public class splashScript : MonoBehaviour {


    public GameObject LoadPage;

    void Start()
    {


        Screen.SetResolution(720, 1280, true);

        StartCoroutine(PlaySplash());
    }

    IEnumerator PlaySplash()
    {
        yield return new WaitForSeconds(2);
        Handheld.PlayFullScreenMovie("SplashMovie.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        yield return new WaitForSeconds(7);
        LoadPage.SetActive(true);
        yield return new WaitForSeconds(3);
        Application.LoadLevel(1);
    }
}

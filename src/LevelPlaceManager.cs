using System.Collections;
using UnityEngine;

/// <summary>
/// Shows one page of level places at a time. The level menu's swipes turn the pages, with no
/// wrap-around, like RollingMenu's items.
/// </summary>
public class LevelPlaceManager : MonoBehaviour
{
    public GameObject[] Pages;
    public int ActivePage;

    // The other pages are hidden one frame later, so the level places on them have started (and
    // written their rows) first.
    IEnumerator Start()
    {
        yield return null;
        for (int i = 0; i < Pages.Length; i++)
        {
            Pages[i].SetActive(i == ActivePage);
        }
    }

    public void GotoNextPage()
    {
        if (ActivePage < Pages.Length - 1)
        {
            Pages[ActivePage].SetActive(false);
            ActivePage++;
            Pages[ActivePage].SetActive(true);
        }
    }

    public void GotoPrePage()
    {
        if (ActivePage > 0)
        {
            Pages[ActivePage].SetActive(false);
            ActivePage--;
            Pages[ActivePage].SetActive(true);
        }
    }
}

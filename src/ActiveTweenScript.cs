using UnityEngine;

/// <summary>
/// Plays its tweens forward when a rolling menu hides its reselected item, and back when it shows
/// it again.
/// </summary>
public class ActiveTweenScript : MonoBehaviour
{
    public UITweener[] MyTweens;

    public void ActiveMe()
    {
        for (int i = 0; i < MyTweens.Length; i++)
        {
            MyTweens[i].PlayForward();
        }
    }

    public void DeactiveMe()
    {
        for (int i = 0; i < MyTweens.Length; i++)
        {
            MyTweens[i].PlayReverse();
        }
    }
}

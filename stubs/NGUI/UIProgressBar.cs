// A small working replacement of the UI widget/tween library the scripts were written for: a
// progress bar and slider with a value in 0..1. onDragFinished fires only when a user's drag ends
// (Drag, the host's side), never when code sets value.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public delegate void OnDragFinished();

    public OnDragFinished onDragFinished;
    private float current = 1f;

    /// <summary>Clamped to 0..1.</summary>
    public float value
    {
        get { return current; }
        set { current = Mathf.Clamp01(value); }
    }

    /// <summary>Redraws the bar; nothing is drawn here.</summary>
    public void ForceUpdate() { }

    /// <summary>Host side: the user drags the thumb to value and lets go.</summary>
    public void Drag(float value)
    {
        this.value = value;
        if (onDragFinished != null) onDragFinished();
    }
}

public class UISlider : UIProgressBar { }

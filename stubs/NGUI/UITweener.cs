// A small working replacement of the UI widget/tween library the scripts were written for: tweens
// that move a value from `from` to `to` over `duration` seconds of scaled time. The factor (0..1)
// advances by deltaTime / duration in each Update while the tween is enabled, forward or in
// reverse; the value is applied there (never at Play), and the tween disables itself at its end.
// An enabled tween that was never played runs forward from where it stands.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    private float factor;
    private int direction = 1;

    /// <summary>Runs toward `to` from where the tween stands, from the next Update on.</summary>
    public void PlayForward() { direction = 1; enabled = true; }

    /// <summary>Runs back toward `from` from where the tween stands, from the next Update on.</summary>
    public void PlayReverse() { direction = -1; enabled = true; }

    /// <summary>Back to the start of the current direction (forward: `from`), applied at once.</summary>
    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0f : 1f;
        Apply(factor);
    }

    void Update()
    {
        factor = duration > 0f ? Mathf.Clamp01(factor + direction * Time.deltaTime / duration) : (direction > 0 ? 1f : 0f);
        // Float steps may fall a hair short after duration / deltaTime frames; the end is exact.
        if (direction > 0 && factor > 0.9999f) factor = 1f;
        if (direction < 0 && factor < 0.0001f) factor = 0f;
        Apply(factor);
        if (factor == (direction > 0 ? 1f : 0f)) enabled = false;
    }

    protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

/// <summary>from and to are Euler angles in degrees.</summary>
public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Apply(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

/// <summary>Drives color.a of the UIWidget on its object; without one the value stays here.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    private float alpha = 1f;

    protected override void Apply(float f)
    {
        alpha = Mathf.Lerp(from, to, f);
        UIWidget widget = GetComponent<UIWidget>();
        if (widget == null) return;
        Color c = widget.color;
        c.a = alpha;
        widget.color = c;
    }
}

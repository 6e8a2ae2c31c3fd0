// A small working replacement of the UI widget/tween library the scripts were written for: a
// button's look for its normal and disabled states, and its click. A disabled component
// (enabled = false) is a locked button.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite = "";
    public string disabledSprite = "";
    public Color defaultColor = Color.white;
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    /// <summary>Host side: what the button's click is wired to in the scene; a locked button
    /// does not fire it.</summary>
    public System.Action onClick;

    void OnClick()
    {
        if (enabled && onClick != null) onClick();
    }
}

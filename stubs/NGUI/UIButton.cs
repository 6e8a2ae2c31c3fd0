// A small working replacement of the UI widget/tween library the scripts were written for: a
// button's look for its normal and disabled states. A disabled component (enabled = false) is a
// locked button.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite = "";
    public string disabledSprite = "";
    public Color defaultColor = Color.white;
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
}

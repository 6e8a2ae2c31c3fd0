// A small working replacement of the UI widget/tween library the scripts were written for: a text
// input field. Type is the host's side: the user typing, which sets value and fires onChange (the
// field's wired change event).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string value = "";
    public System.Action onChange;

    public void Type(string text)
    {
        value = text;
        if (onChange != null) onChange();
    }
}

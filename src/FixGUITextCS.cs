/*
 * Converts Arabic text with ArabicFixer.Fix and writes it into the ChangedText label, taking it
 * either from Myinput or from a string the caller passes in.
 */
using ArabicSupport;
using UnityEngine;

public class FixGUITextCS : MonoBehaviour
{
    public string text;
    public UIInput Myinput;
    public UILabel ChangedText;
    public string s;
    public bool tashkeel = true;
    public bool hinduNumbers = true;


    void Start()
    {
        if (Myinput != null)
        {
            // Clears the input at startup, and does nothing when no input is assigned.
            Myinput.value = string.Empty;
        }
    }

    public void MyTextChanged()
    {
        ChangedText.text = ArabicFixer.Fix(Myinput.value);
    }
    public void ShowText(string Text)
    {
        ChangedText.text = ArabicFixer.Fix(Text);
    }
    public string ChangeThisText(string text)
    {
        // Returns the converted string without writing to any label.
        return ArabicFixer.Fix(text);
    }
}

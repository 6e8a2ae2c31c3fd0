/*
 * Pushes text through ArabicFixer.Fix into the sibling TextMesh, using the tashkeel and
 * hinduNumbers flags.
 */
using ArabicSupport;
using UnityEngine;

public class Fix3dTextCS : MonoBehaviour
{
    public string text;
    public bool tashkeel = true;
    public bool hinduNumbers = true;

    private void Start()
    {
        GetComponent<TextMesh>().text = ArabicFixer.Fix(text, tashkeel, hinduNumbers);
    }

    private void Update()
    {
        // Repeated every frame, so changes to text or the flags made after Start still reach the
        // TextMesh.
        GetComponent<TextMesh>().text = ArabicFixer.Fix(text, tashkeel, hinduNumbers);
    }
}

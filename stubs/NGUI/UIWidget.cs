// A small working replacement of the UI widget/tween library the scripts were written for: the
// drawn widgets. Nothing is rendered; a widget keeps its depth (higher is drawn on top) and its
// colour (its alpha is color.a), a sprite its sprite name and a label its text.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public Color color = Color.white;
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UILabel : UIWidget
{
    public string text = "";
}

// Small working replacement of the touch/gesture/virtual-joystick library the game's scripts were
// written for: the on-screen buttons' release event. The host raises it with Release.
using System;

public static class EasyButton
{
    public static event Action<string> On_ButtonUp;

    /// <summary>Host side: the named button is released.</summary>
    public static void Release(string buttonName)
    {
        if (On_ButtonUp != null) On_ButtonUp(buttonName);
    }
}

using UnityEngine;

/// <summary>
/// The finger control. Its own EasyJoystick (MyJoy) follows the finger, and the missile moves by
/// JoyController's rules, turning instead inside the building.
/// </summary>
public class Touchcontroller : JoyController {
}

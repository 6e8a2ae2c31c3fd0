using UnityEngine;

/// <summary>
/// The tilt control. Each physics step the device's tilt holds its own EasyJoystick (MyJoy), so the
/// missile moves by JoyController's rules: tilt left/right along x, forward/back along z, turning
/// instead inside the building.
/// </summary>
public class SensorController : JoyController {

	void FixedUpdate () {
		MyJoy.On_Manual(new Vector2(Input.acceleration.x, Input.acceleration.y));
	}
}

/*
 * Chooses which of the three input components (touch, sensor or joystick) is enabled: from flags
 * passed in, from the settings in MyData, or from a stored kind read through MyData.MyDB on
 * resume. It also passes the Dalun enter and end calls on to all three. ControllerTarget is the
 * object the inputs drive, and MushakController sets it when it is enabled.
 */
using UnityEngine;

public class ControllManager : MonoBehaviour {
	public Touchcontroller MyTouch;
	public SensorController MySensor;
	public JoyController MyJoy;
	public dataManager MyData;

	public GameObject ControllerTarget;
	public bool IsJoystik;
	public bool IsTouch;
	public bool IsSensor;
	public float ManovrSpeed;
	// Use this for initialization
	void Start () {
		ManovrSpeed=MyData.ManovrSpeed;
	}
	// Update is called once per frame
	void Update () {
		// ManovrSpeed is copied again every frame, so a change in MyData shows here one frame
		// later. JoyController reads the value only in its Start.
		ManovrSpeed=MyData.ManovrSpeed;
	}

	/// <summary>
	/// The three flags are applied to the components as they are given. Nothing here stops more
	/// than one input from being enabled at once.
	/// </summary>
	public void ChangeController(bool IsJoy,bool isTouchF,bool isSen)
	{
		IsJoystik=IsJoy;
		IsTouch=isTouchF;
		IsSensor=isSen;
		
		MyTouch.enabled=IsTouch;
		MyJoy.enabled=IsJoystik;
		MySensor.enabled=IsSensor;
	}

	public void CheckController()
	{
		MyTouch.enabled=MyData.IsFinger;
		MyTouch.MyJoy.enable=MyData.IsFinger;
		MyJoy.enabled=MyData.IsJoystick;
		// The component's enabled state and the inner widget's enable are set separately.
		// JoyController's OnEnable and OnDisable also set the widget, but only when the enabled
		// state actually changes.
		if(MyData.IsJoystick==true)
		{
			MyJoy.MyJoy.enable=true;
		}
		else
		{
			MyJoy.MyJoy.enable=false;
		}
		MySensor.enabled=MyData.IsAcc;
	}

	public void StartDalunCotroller()
	{
		MyJoy.EnterToDalun();
		MySensor.EnterToDalun();
		MyTouch.EnterToDalun();
	}
	public void EndDalunCotroller()
	{
		MyJoy.EndToDalun();
		MySensor.EndToDalun();
		MyTouch.EndToDalun();
	}
	/// <summary>
	/// Clears the flags and switches off both widgets and all three components. OnResumeGame does
	/// not read these flags back.
	/// </summary>
	public void OnPauseGame(){
		IsSensor = false;
		IsTouch = false;
		IsJoystik = false;
		MyJoy.MyJoy.enable = false;
		MyTouch.MyJoy.enable = false;
		
		MyTouch.enabled=false;
		MyJoy.enabled=false;
		MySensor.enabled=false;
	}

	/// <summary>
	/// Unlike a pause, this leaves the components enabled and only clears the flags and the
	/// widgets.
	/// </summary>
	void OnResetGame(){		
		IsSensor = false;
		IsTouch = false;
		IsJoystik = false;
		MyJoy.MyJoy.enable = false;
		MyTouch.MyJoy.enable = false;		
	}
	
	public void OnResumeGame(){
		
		// Kind 0 selects the joystick, 1 the sensor and 2 touch. Any other value changes nothing,
		// so after a pause all three inputs would stay off.
		int kindOfController=MyData.MyDB.SelectKindOfJoyStick();
		if(kindOfController==0)
		{
			MyJoy.enabled=true;
			MyJoy.MyJoy.enable=true;
			MyTouch.enabled=false;
			MyTouch.MyJoy.enable=false;
			MySensor.enabled=false;
		}
		else if(kindOfController==1)
		{
			MySensor.enabled=true;
			MyJoy.enabled=false;			
			MyJoy.MyJoy.enable=false;
			MyTouch.enabled=false;
			MyTouch.MyJoy.enable=false;
		}
		else if(kindOfController==2)
		{
			MyTouch.enabled=true;
			MyTouch.MyJoy.enable=true;
			MyJoy.enabled=false;			
			MyJoy.MyJoy.enable=false;
			MySensor.enabled=false;

		}
	}

}

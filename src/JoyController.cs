/*
 * Moves the object in ControllManager.ControllerTarget in response to EasyJoystick's static move
 * events. In normal mode, the x axis moves the target sideways between xStart and xEnd, and the y
 * axis moves it along local z between ZStart and ZEnd, with world y pinned to distance. Meanwhile
 * Update makes the camera follow the target's x inside CamStartX..CamEndX. In Dalun mode, which
 * ControllManager switches through EnterToDalun and EndToDalun, the same input rotates the target
 * instead. Handlers are attached in OnEnable and removed in OnDisable, so enabling this component
 * through ControllManager is what turns joystick input on or off.
 */
using UnityEngine;

public class JoyController : MonoBehaviour {

	public ControllManager ControllMgr;
	public float ManovrSpeedJoy;
	public EasyJoystick MyJoy;
	public GameObject MainCam;
	public float distance = 100.0f;

	public float xStart;
	public float xEnd;

	public float ZStart;
	public float ZEnd;
	public bool isGoingLeft;
	public bool isGoingRight;

	public float CamEndX;
	public float CamStartX;
	public float CamFollowSpeed;
	
	public GameObject mytarget;

	public MushakController MyMushak;
	public bool IsInDalun;

	public float DalunRate=2;
	public float DalunSpeed=15;
	public float backwardRate=2;
	void Start () {

		// ControllManager must sit on the same GameObject. ManovrSpeed and MushakDistance are read
		// only once, here.
		ControllMgr=GetComponent<ControllManager>();
		ManovrSpeedJoy=ControllMgr.ManovrSpeed;
		MyJoy.speed=new Vector2(ManovrSpeedJoy,ManovrSpeedJoy);
		distance = ControllMgr.MyData.MushakDistance;
	
	}
	
	// Update is called once per frame
	void Update () {
		// The camera follows the target only while it exists and Dalun mode is off. MyMushak is
		// also refreshed here every frame, and the move handlers depend on it.
		if(GetComponent<ControllManager>().ControllerTarget!=null)
		{
			if(IsInDalun==false)
			{
				MyMushak=GetComponent<ControllManager>().ControllerTarget.GetComponent<MushakController>();
				if(MainCam.transform.position.x>CamStartX)
				{
					if(MainCam.transform.position.x<CamEndX)
					{
						// CamFollowSpeed is a fraction per frame, not scaled by time. For example,
						// 0.1 with the camera at x 0 and the target at x 10 moves the camera to x
						// 1 in one frame.
						MainCam.transform.position=Vector3.Lerp(MainCam.transform.position,new Vector3(GetComponent<ControllManager>().ControllerTarget.transform.position.x,MainCam.transform.position.y,MainCam.transform.position.z),CamFollowSpeed);
					}
				}
				// A camera outside the range is pushed 0.01 back inside, so the strict checks
				// above pass again on the next frame and following resumes.
				if(MainCam.transform.position.x<CamStartX)
				{
					MainCam.transform.position=new Vector3(CamStartX+.01f,MainCam.transform.position.y,MainCam.transform.position.z);
				}
				if(MainCam.transform.position.x>CamEndX)
				{
					MainCam.transform.position=new Vector3(CamEndX-.01f,MainCam.transform.position.y,MainCam.transform.position.z);
				}
			}
		}
		
	}

	void OnEnable() {
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd+=On_JoystickMoveEnd;
		MyJoy.enable=true;
		mytarget=	GetComponent<ControllManager>().ControllerTarget;

		// ManovrSpeedJoy is set in Start, which hands it to MyJoy too; later changes to the speed
		// take effect on the next enable.
		MyJoy.speed=new Vector2(ManovrSpeedJoy,ManovrSpeedJoy);
	}
	void OnDisable() {
		EasyJoystick.On_JoystickMove -=On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd-=On_JoystickMoveEnd;
		MyJoy.enable=false;
	}

	void OnDestroy() {
		// Unsubscribes again because the events are static and would otherwise keep calling a
		// destroyed component. Removing a handler that is not attached does nothing.
		EasyJoystick.On_JoystickMove -=On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd-=On_JoystickMoveEnd;
	}

		/// <summary>
		/// Raises the joystick move end event.
		/// </summary>
		/// <param name="move">Move.</param>
		void On_JoystickMoveEnd( MovingJoystick move){
			// Runs in either mode. It returns the particles and sounds to their idle settings and
			// clears both direction flags.
			if(ControllMgr.ControllerTarget!=null)
			{
			
				isGoingRight=false;
				isGoingLeft=false;

				if(MyMushak!=null)
				{
					if(true)
					{
						MyMushak.AtishParticle.emissionRate=80;
						MyMushak.AtishParticle.startSpeed=30;
						MyMushak.SmokeParticle.emissionRate=50;
						MyMushak.SmokeParticle.startSpeed=30;
						MyMushak.PlayerBackWard.Pause();
						MyMushak.PlayerForward.Pause();
						MyMushak.PlayerIdle.Play();

					}
				}
			}
		}
	/// <summary>
	/// Raises the joystick move event.
	/// </summary>
	/// <param name="move">Move.</param>
		void On_JoystickMove( MovingJoystick move){
		
		if(ControllMgr.ControllerTarget!=null)
		{
			if(IsInDalun==false)
			{
			// Translate moves along the target's own axes by joystickValue.x per second, while the
			// limit checks use world x.
			if(move.joystickAxis.x>0)
			{
				
					if(GetComponent<ControllManager>().ControllerTarget.transform.position.x<xEnd)
					{
						isGoingRight=true;
						isGoingLeft=false;
						GetComponent<ControllManager>().ControllerTarget.transform.Translate(new Vector3(move.joystickValue.x,0,0)*Time.deltaTime);
						Vector3 tempPos=GetComponent<ControllManager>().ControllerTarget.transform.position;
						tempPos.y=distance;
						GetComponent<ControllManager>().ControllerTarget.transform.position=tempPos;
						// An overshoot is pulled back to 0.01 inside the edge. For example, x 9.9,
						// xEnd 10, value 20 and deltaTime 0.02 give a step of 0.4, landing at
						// 10.3, which is then reset to 9.99.
						if(GetComponent<ControllManager>().ControllerTarget.transform.position.x>xEnd)
						{
							Vector3 tempPos2=GetComponent<ControllManager>().ControllerTarget.transform.position;
							tempPos2.x=xEnd-.01f;
							tempPos2.y=distance;
							GetComponent<ControllManager>().ControllerTarget.transform.position=tempPos2;
						}

					}

			}
			else if(move.joystickAxis.x<0)
			{
				
					if(GetComponent<ControllManager>().ControllerTarget.transform.position.x>xStart)
					{
						isGoingRight=false;
						isGoingLeft=true;
						GetComponent<ControllManager>().ControllerTarget.transform.Translate(new Vector3(move.joystickValue.x,0,0)*Time.deltaTime);
						Vector3 tempPos=GetComponent<ControllManager>().ControllerTarget.transform.position;
						tempPos.y=distance;
						GetComponent<ControllManager>().ControllerTarget.transform.position=tempPos;
						if(GetComponent<ControllManager>().ControllerTarget.transform.position.x<xStart)
						{
							Vector3 tempPos2=GetComponent<ControllManager>().ControllerTarget.transform.position;
							tempPos2.x=xStart+.01f;
							tempPos2.y=distance;
							GetComponent<ControllManager>().ControllerTarget.transform.position=tempPos2;
						}


					}
			}
			else
			{
				isGoingRight=false;
				isGoingLeft=false;
			}

					// Depth is checked against local z only before the step and is not clamped
					// afterwards, so one frame can carry the target past ZEnd or ZStart.
					if(move.joystickAxis.y>0)
					{
						if(GetComponent<ControllManager>().ControllerTarget.transform.localPosition.z<ZEnd)
						{
							GetComponent<ControllManager>().ControllerTarget.transform.Translate(new Vector3(0,0,move.joystickValue.y)*Time.deltaTime);
							// MyMushak is set in Update, so before the first Update runs the particle
							// and sound change is skipped, as in the move-end handler.
							if(MyMushak!=null)
							{
							MyMushak.AtishParticle.emissionRate=120;
							MyMushak.AtishParticle.startSpeed=50;
							MyMushak.SmokeParticle.emissionRate=90;
							MyMushak.SmokeParticle.startSpeed=50;
							MyMushak.PlayerBackWard.Pause();
							if(MyMushak.PlayerForward.isPlaying==false)
							{
								MyMushak.PlayerForward.Play();
							}
							}
						}
				
					}
					else if(move.joystickAxis.y<0)
					{
						if(GetComponent<ControllManager>().ControllerTarget.transform.localPosition.z>ZStart)
						{
							// joystickValue.y is negative here, and backwardRate scales the
							// backward step; with 2, backing up is twice as fast as moving forward
							// at the same stick deflection.
							GetComponent<ControllManager>().ControllerTarget.transform.Translate(new Vector3(0,0,move.joystickValue.y)*backwardRate*Time.deltaTime);
							if(MyMushak!=null)
							{
							MyMushak.AtishParticle.emissionRate=40;
							MyMushak.AtishParticle.startSpeed=10;
							MyMushak.SmokeParticle.emissionRate=20;
							MyMushak.SmokeParticle.startSpeed=10;
							if(MyMushak.PlayerBackWard.isPlaying==false)
							{
								MyMushak.PlayerBackWard.Play();
							}
							MyMushak.PlayerForward.Pause();
							}
						}

					}
			}
			else
			{
				// Each move event in Dalun mode sets the stick speed to DalunSpeed. EndToDalun
				// puts ManovrSpeedJoy back.
				move.joystick.speed=new Vector2(DalunSpeed,DalunSpeed);
				if(move.joystickAxis.x>0)
				{
					
					isGoingRight=true;
					isGoingLeft=false;
					// Rotates about the target's own y axis by joystickValue.x × DalunRate ×
					// deltaTime degrees. For example, 15 × 2 × 0.02 gives 0.6 degrees.
					GetComponent<ControllManager>().ControllerTarget.transform.Rotate(new Vector3(0,1,0),move.joystickValue.x*DalunRate*Time.deltaTime);
					
					
					
					
				}
				else if(move.joystickAxis.x<0)
				{
				
					
					
						isGoingRight=false;
						isGoingLeft=true;
						GetComponent<ControllManager>().ControllerTarget.transform.Rotate(new Vector3(0,1,0),move.joystickValue.x*DalunRate*Time.deltaTime);
					
					
					
				}
				else
				{
					isGoingRight=false;
					isGoingLeft=false;
				}
				
				if(move.joystickAxis.y>0)
				{
					// Both y branches make the same call, so the sign of joystickValue.y alone
					// decides which way the target pitches about its negative local x.
					GetComponent<ControllManager>().ControllerTarget.transform.Rotate((-1)*new Vector3(1,0,0),move.joystickValue.y*DalunRate*Time.deltaTime);
				}
				else if(move.joystickAxis.y<0)
				{
					GetComponent<ControllManager>().ControllerTarget.transform.Rotate( (-1)*new Vector3(1,0,0),move.joystickValue.y*DalunRate*Time.deltaTime);
				}
				// Roll is reset to zero after every rotation, so the pitch and yaw changes never
				// leave the target tilted about z.
				Vector3 tempeuler=GetComponent<ControllManager>().ControllerTarget.transform.rotation.eulerAngles;
				tempeuler.z=0;
				GetComponent<ControllManager>().ControllerTarget.transform.rotation=Quaternion.Euler(tempeuler);
			}
		}
	}


	private void OnSlowMotionStart() {
		// Start and end must come in pairs, or the speed stays scaled by 5. EndToDalun, however,
		// overwrites the speed outright.
		MyJoy.speed*=5f;
	}
	
	private void OnSlowMotionEnd() {
		MyJoy.speed/=5f;
	}
	
	public void EnterToDalun()
	{
		// Only sets the flag; the Dalun stick speed is applied by the next move event.
		IsInDalun=true;
	}
	public void EndToDalun()
	{
		IsInDalun=false;
		MyJoy.speed=new Vector2(ManovrSpeedJoy,ManovrSpeedJoy);
	}
	
}

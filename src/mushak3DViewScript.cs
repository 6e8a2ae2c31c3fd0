/*
 * Drives a rotatable 3D missile preview. Swipes turn MyAxis about its local up axis and tilt it
 * about its local forward axis, while Update snaps the z angle back into the band between MaxUp
 * and MaxDown. Pinches move cam along its own forward axis, kept between MinDistance and
 * MaxDistance from MyAxis. Escape or the on-screen button return to the main menu through
 * MyManager. Touch handlers are attached in OnEnable and detached on disable or destroy.
 */
using UnityEngine;

public class mushak3DViewScript : MonoBehaviour {


    public MenuManager MyManager;
    public GameObject Zelzal, Zolfaghar, Sejil;

    public GameObject MyAxis;

    public GameObject cam;
    private float rotationX;
    private float rotationY;

    public GameObject MyCam;

    public GUIStyle MyStyle;

    public float MaxDistance = 200;
    public float MinDistance = 50;

    public float MaxDown = 360;
    public float MaxUp = 300;
    
    // Use this for initialization
	void Start () {
               
        // Starts the tilt at z 355, inside the default band from 300 to 360.
        MyAxis.transform.rotation =Quaternion.Euler(new Vector3(MyAxis.transform.rotation.eulerAngles.x, MyAxis.transform.rotation.eulerAngles.y, 355));
    }
	
	// Update is called once per frame
    void Update()
    {

        // Euler z lies in 0 to 360. A value between 90 and MaxUp snaps to MaxUp+0.1, so z 200
        // becomes 300.1.
        if (MyAxis.transform.rotation.eulerAngles.z > 90)
        {
        
            if (MyAxis.transform.rotation.eulerAngles.z < MaxUp)
            {

                MyAxis.transform.rotation = Quaternion.Euler(new Vector3(MyAxis.transform.rotation.eulerAngles.x, MyAxis.transform.rotation.eulerAngles.y, MaxUp+0.1F));
            
            }
        
        }

        // A value below 90 snaps to just under MaxDown, so z 10 becomes 359.9 by default.
        if (MyAxis.transform.rotation.eulerAngles.z < 90)
        {

            MyAxis.transform.rotation = Quaternion.Euler(new Vector3(MyAxis.transform.rotation.eulerAngles.x, MyAxis.transform.rotation.eulerAngles.y, MaxDown - 0.1f));
        }








       


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MyManager.BackToMainMenu();
        }
    }







    void OnGUI()
    {

        // An 80 by 80 textless button in the top-left corner, drawn again on every OnGUI pass.
        if (GUI.Button(new Rect(20, 20, 80, 80), string.Empty, MyStyle))
        {
            MyManager.BackToMainMenu();

        }


    }








    public void ActiveMushakZelzal()
    {

        Zelzal.SetActive(true);
        Zolfaghar.SetActive(false);
        Sejil.SetActive(false);
    }

    public void ActiveMushakZolfaghar()
    {

        Zelzal.SetActive(false);
        Zolfaghar.SetActive(true);
        Sejil.SetActive(false);
    }

    public void ActiveMushakSejil()
    {

        Zelzal.SetActive(false);
        Zolfaghar.SetActive(false);
        Sejil.SetActive(true);
    }







    void OnEnable()
    {
        // Subscribe at the global event
        EasyTouch.On_Swipe += On_Swipe;
        // Removing a freshly built delegate later still works, because delegates compare equal by
        // target and method.
        EasyTouch.On_PinchIn +=new EasyTouch.PinchInHandler(On_PinchIn);
        EasyTouch.On_PinchOut += new EasyTouch.PinchOutHandler(On_PinchOut);
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    // Unsubscribe to all events
    void UnsubscribeEvent()
    {
        EasyTouch.On_Swipe -= On_Swipe;
         EasyTouch.On_PinchIn -=new EasyTouch.PinchInHandler(On_PinchIn);
        EasyTouch.On_PinchOut -= new EasyTouch.PinchOutHandler(On_PinchOut);
    }




       private void On_Swipe(Gesture gesture){

           // Horizontal swipe distance becomes yaw degrees and vertical distance becomes tilt
           // degrees.
           rotationX = gesture.deltaPosition.x;
           rotationY = gesture.deltaPosition.y;

           MyAxis.transform.Rotate(Vector3.up, rotationX);

            // Tilt is applied only while z is strictly inside the band; outside it, Update pulls
            // the angle back first.
            if (MyAxis.transform.rotation.eulerAngles.z >MaxUp)
            {
                if (MyAxis.transform.rotation.eulerAngles.z < MaxDown)
                {


                    MyAxis.transform.Rotate(Vector3.forward, rotationY);

                    // Drops any x angle the two rotations produced, keeping only yaw and tilt.
                    MyAxis.transform.rotation = Quaternion.Euler(new Vector3(0, MyAxis.transform.rotation.eulerAngles.y, MyAxis.transform.rotation.eulerAngles.z));

                }
               
            }


         
    }







    void On_PinchIn(Gesture gesture)
    {

        

        // Pinching in backs the camera away while it is nearer than MaxDistance. A deltaPinch of
        // 30 over a 0.02 s frame moves it 0.6 units. The check runs before the move, so one step
        // can overshoot the limit.
        if (Vector3.Distance(cam.transform.position,MyAxis.transform.position)<MaxDistance)
        {
            
            
            float value = Time.deltaTime * gesture.deltaPinch;

            cam.transform.Translate(-1 * Vector3.forward * value);
  
        }

    }

    void On_PinchOut(Gesture gesture)
    {
        // Pinching out moves the camera forward while it is farther than MinDistance, with the
        // same per-frame scaling as pinching in.
        if (Vector3.Distance(cam.transform.position, MyAxis.transform.position) >MinDistance)
        {


            float value = Time.deltaTime * gesture.deltaPinch;

            cam.transform.Translate( Vector3.forward * value);

        }

        
    }



}

/*
 * Binds the settings screen to stored preferences. Start reads volume, graphics quality,
 * motion-blur and controller choices from MyManager.MyDb and mirrors them onto sliders and marker
 * objects, then hooks the sliders' drag-finished events. Each UI callback writes the new choice to
 * the database first, then updates the markers and notifies SoundMgr or MyManager, which read the
 * stored values back. MyManager, its MyDb and every referenced slider and marker must be assigned
 * before Start runs.
 */
using UnityEngine;

public class SetingManager : MonoBehaviour {

	public MenuManager MyManager;

	public UISlider MusicVolum;
	public UISlider DialogVolum;
	public UISlider EffectVolum;

	public GameObject LowGrapgicBtn;
	public GameObject LowGrapgicBtnChoose;
	public GameObject MedGrapgicBtn;
	public GameObject MedGrapgicBtnChoose;
	public GameObject HighGrapgicBtn;
	public GameObject HighGrapgicBtnChoose;
	public GameObject UltraGrapgicBtn;
	public GameObject UltraGrapgicBtnChoose;

	public GameObject MotionBuilderOn;
	public GameObject MotionBuilderOff;

	public GameObject AccOn;
	public GameObject JoyOn;
	public GameObject FingerOn;

	bool IsValueChanges;
	bool IsDataBaseUpdated = true;
	public SoundManager SoundMgr;
	void Start () {
		loadControllerType();
		LoadGraphicQuality ();
		LoadMotionBlur ();

		MusicVolumValue ();
		EffectVolumValue ();
		DialogVolumValue ();

		// These handlers are hooked only after the sliders are filled from storage. From then on,
		// each finished drag saves that one slider and asks SoundMgr to refresh its channel.
		MusicVolum.onDragFinished+= new UIProgressBar.OnDragFinished (ChangeMusic);
		EffectVolum.onDragFinished+= new UIProgressBar.OnDragFinished (ChangeEffect);
		DialogVolum.onDragFinished+= new UIProgressBar.OnDragFinished (ChangeDialog);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Saves all three sliders, then lets SoundMgr reload all three volumes at once. The writes
	/// must come first because SoundMgr reads the database, not the sliders.
	/// </summary>
	public void Change ()
	{
		MusicVolumChange ();
		EffectVolumChange ();
		DialogVolumChange ();
		SoundMgr.OnVolumChanged ();
	}
	
	public void ChangeMusic ()
	{
		MusicVolumChange ();
		SoundMgr.OnVolumChangedMusic ();
	}
	
	public void ChangeEffect ()
	{
		EffectVolumChange ();
		SoundMgr.OnVolumChangedEffect ();
	}
	
	public void ChangeDialog ()
	{
		DialogVolumChange ();
		SoundMgr.OnVolumChangedDialog ();
	}
	
	
	
	public void MusicVolumChange ()
	{
		// The slider's float is stored as text. The matching Select call is assigned straight back
		// to the slider's value in Start.
		MyManager.MyDb.UpdateMusicVol (MusicVolum.value.ToString ());
	}
	
	
	public void EffectVolumChange ()
	{
		MyManager.MyDb.UpdateEffectVol (EffectVolum.value.ToString ());
		
	}
	
	public void DialogVolumChange ()
	{
		MyManager.MyDb.UpdateDialogVol (DialogVolum.value.ToString ());
		
	}

	public void MusicVolumValue ()
	{
		MusicVolum.value = MyManager.MyDb.SelectMusicVol ();
	}
	
	
	public void EffectVolumValue ()
	{
		EffectVolum.value = MyManager.MyDb.SelectEffectVol ();
	}
	
	public void DialogVolumValue ()
	{
		DialogVolum.value = MyManager.MyDb.SelectDialogVol ();
	}

	/// <summary>
	/// Hides MotionBuilderOn, shows MotionBuilderOff, stores 1, enables MySky and disables MyLight.
	/// MotionBlurOff does the exact inverse and stores 0.
	/// </summary>
	public void MotionBlurOn()
	{
		MotionBuilderOn.SetActive (false);
		MotionBuilderOff.SetActive (true);
		MyManager.MyDb.UpdateIsMotionBlur (1.ToString ());
		MyManager.MySky.gameObject.SetActive (true);
		MyManager.MyLight.SetActive (false);
	}
	
	public void MotionBlurOff()
	{
		MotionBuilderOn.SetActive (true);
		MotionBuilderOff.SetActive (false);
		MyManager.MyDb.UpdateIsMotionBlur (0.ToString ());
		MyManager.MySky.gameObject.SetActive (false);
		MyManager.MyLight.SetActive (true);
	}
	
	/// <summary>
	/// Restores only the two indicator objects: 0 shows MotionBuilderOn, 1 shows MotionBuilderOff,
	/// and any other stored value leaves both hidden. MySky and MyLight are not touched here.
	/// </summary>
	public void LoadMotionBlur()
	{
		int MyIsBlur = MyManager.MyDb.SelectIsMotionBlur ();
		MotionBuilderOn.SetActive (false);
		MotionBuilderOff.SetActive (false);
		if (MyIsBlur == 0) {
			MotionBuilderOn.SetActive (true);
		} else if (MyIsBlur == 1) {
			MotionBuilderOff.SetActive (true);
		
		}
	}

	
	
	/// <summary>
	/// Quality codes run in reverse: 4 is low, 3 medium, 2 high and 1 ultra. The code is stored
	/// before MyManager.ChangeGraphicQuality runs, and exactly one choose marker is left active.
	/// </summary>
	public void LowGraphicQuality ()
	{
		MyManager.MyDb.UpdateGraphicQuality (4.ToString ());
		LowGrapgicBtnChoose.SetActive (true);
		MedGrapgicBtnChoose.SetActive (false);
		HighGrapgicBtnChoose.SetActive (false);
		UltraGrapgicBtnChoose.SetActive (false);
		MyManager.ChangeGraphicQuality ();
	}
	
	public void MedGraphicQuality ()
	{
		MyManager.MyDb.UpdateGraphicQuality (3.ToString ());
		LowGrapgicBtnChoose.SetActive (false);
		MedGrapgicBtnChoose.SetActive (true);
		HighGrapgicBtnChoose.SetActive (false);
		UltraGrapgicBtnChoose.SetActive (false);
		MyManager.ChangeGraphicQuality ();
	}
	
	public void HighGraphicQuality ()
	{
		MyManager.MyDb.UpdateGraphicQuality (2.ToString ());
		LowGrapgicBtnChoose.SetActive (false);
		MedGrapgicBtnChoose.SetActive (false);
		HighGrapgicBtnChoose.SetActive (true);
		UltraGrapgicBtnChoose.SetActive (false);
		MyManager.ChangeGraphicQuality ();
	}
	
	public void ultraGraphicQuality ()
	{
		MyManager.MyDb.UpdateGraphicQuality (1.ToString ());
		LowGrapgicBtnChoose.SetActive (false);
		MedGrapgicBtnChoose.SetActive (false);
		HighGrapgicBtnChoose.SetActive (false);
		UltraGrapgicBtnChoose.SetActive (true);
		MyManager.ChangeGraphicQuality ();
	}

	/// <summary>
	/// Hides all four markers, then shows the one matching the stored code. A code outside 1 to 4
	/// leaves none shown, but ChangeGraphicQuality still runs.
	/// </summary>
	public void LoadGraphicQuality ()
	{
		int MyGraphicQuality = MyManager.MyDb.SelectGraphicQuality ();
		LowGrapgicBtnChoose.SetActive (false);
		MedGrapgicBtnChoose.SetActive (false);
		HighGrapgicBtnChoose.SetActive (false);
		UltraGrapgicBtnChoose.SetActive (false);
		if (MyGraphicQuality == 1) {
			UltraGrapgicBtnChoose.SetActive (true);
		} else if (MyGraphicQuality == 2) {
			
			HighGrapgicBtnChoose.SetActive (true);
		} else if (MyGraphicQuality == 3) {
			
			MedGrapgicBtnChoose.SetActive (true);
			
		} else if (MyGraphicQuality == 4) {
			LowGrapgicBtnChoose.SetActive (true);
			
		}
		MyManager.ChangeGraphicQuality ();
	}
	
	
	/// <summary>
	/// UpdateIsJoy takes three flags with exactly one set: (1,0,0) here, (0,1,0) in ChangeToACC and
	/// (0,0,1) in ChangeToFinger.
	/// </summary>
	public void ChangeToJoy ()
	{
		MyManager.MyDb.UpdateIsJoy (1, 0, 0);
		AccOn.SetActive (false);
		JoyOn.SetActive (true);
		FingerOn.SetActive (false);
	}
	
	public void ChangeToACC ()
	{
		MyManager.MyDb.UpdateIsJoy (0, 1, 0);
		AccOn.SetActive (true);
		JoyOn.SetActive (false);
		FingerOn.SetActive (false);
	}

	public void ChangeToFinger ()
	{
		MyManager.MyDb.UpdateIsJoy (0, 0, 1);
		AccOn.SetActive (false);
		JoyOn.SetActive (false);
		FingerOn.SetActive (true);
	}
	
	
	/// <summary>
	/// Reads a single index rather than three flags: 0 shows JoyOn, 1 shows AccOn and 2 shows
	/// FingerOn. Any other value leaves all three hidden.
	/// </summary>
	public void loadControllerType ()
	{
		int myKindOfJostik = MyManager.MyDb.SelectKindOfJoyStick ();
		AccOn.SetActive (false);
		JoyOn.SetActive (false);
		FingerOn.SetActive (false);
		if (myKindOfJostik == 0) {
			JoyOn.SetActive (true);
		} else if (myKindOfJostik == 1) {
			AccOn.SetActive (true);
		} else if (myKindOfJostik == 2) {
			FingerOn.SetActive (true);
		}
	}






}

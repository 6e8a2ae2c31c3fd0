/*
 * Runs an in-game pause screen built from tweens. Pausing loads the three volume sliders and the
 * stored controller choice, broadcasts OnPauseGame to every GameObject, and slides the pause panel
 * and background in. A settings panel opens and closes in staged tweens, guarded by the IsOpen,
 * IsOpenning and IsCloseing flags. Resuming waits for any settings animation to finish, reverses
 * the pause panel, then broadcasts OnResumeGame. Slider drags save the volume through
 * manager.MyDB, notify SoundMgr and broadcast OnSoundVolumChange, while a separate dead-menu path
 * shows game-over text before offering menu and reset.
 */
using UnityEngine;
using System.Collections;

public class PauseManager : MonoBehaviour {
	
	public TweenPosition MainPauseTwP;
	public TweenAlpha BGTwA;
	
	public TweenRotation LeftHandTwR;
	public TweenRotation RightHandTwR;
	public TweenPosition DownMenuTwP;
	public TweenPosition DownLeftTwP;
	public TweenPosition DownRightTwP;
	
	public TweenPosition SoundSepTwP;
	public TweenPosition EffectTwP;
	public TweenPosition MusicTwP;
	public TweenPosition DialogTwP;
	public TweenPosition ControllSepTwP;
	public TweenPosition JoyTwP;
	public TweenPosition AccTwP;
	public TweenPosition fingerTwP;
	public GameManager manager;
	
	/// <summary>
	/// The three flags track the settings panel as closed (all false), opening, open or closing,
	/// and the open and close methods check them before starting a transition.
	/// </summary>
	private bool IsOpen = false;
	private bool IsOpenning = false;
	private bool IsCloseing = false;
	
	public dataManager MyDatas;
	
	public GameObject TurboGUI;
	public GameObject SlowGUI;
	public GameObject SettingBtn;
	public GameObject PlayBtn;
	public GameObject Menubtn;
	public GameObject resetBtn;
	
	public GameObject GameOverText;
	
	public UISlider MusicVolum;
	public UISlider DialogVolum;
	public UISlider EffectVolum;
	public SoundManager SoundMgr;
	
	/// <summary>
	/// Subscribing to onDragFinished saves a volume once, when the player releases a slider, not on
	/// every step of the drag.
	/// </summary>
	void Start (){
		MusicVolum.onDragFinished += ChangeMusic;
		EffectVolum.onDragFinished += ChangeEffect;	
		DialogVolum.onDragFinished += ChangeDialog;	
	}
	
	/// <summary>
	/// Turns off the colliders on the four buttons and three sliders so they stop taking touches,
	/// and ActiveColider turns the same seven back on.
	/// </summary>
	public void DeActiveColider (){
		SettingBtn.collider.enabled = false;
		PlayBtn.collider.enabled = false;
		Menubtn.collider.enabled = false;
		resetBtn.collider.enabled = false;	
		MusicVolum.collider.enabled = false;
		DialogVolum.collider.enabled = false;
		EffectVolum.collider.enabled = false;		
	}
	
	public void ActiveColider (){
		SettingBtn.collider.enabled = true;
		PlayBtn.collider.enabled = true;
		Menubtn.collider.enabled = true;
		resetBtn.collider.enabled = true;	
		MusicVolum.collider.enabled = true;
		DialogVolum.collider.enabled = true;
		EffectVolum.collider.enabled = true;		
	}
	
	/// <summary>
	/// Saves all three volumes, lets SoundMgr react, then calls OnSoundVolumChange on every
	/// GameObject found, and DontRequireReceiver keeps objects without that method from raising an
	/// error.
	/// </summary>
	public void Change (){
		MusicVolumChange ();
		EffectVolumChange ();
		DialogVolumChange ();
		SoundMgr.OnVolumChangedInGame();
		Object[] GOS = FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in GOS){
			go.SendMessage ("OnSoundVolumChange",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void ChangeMusic (){
		MusicVolumChange ();
		SoundMgr.OnVolumChangedInGameMusic();
		Object[] GOS = FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in GOS){
			go.SendMessage ("OnSoundVolumChange",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void ChangeEffect (){
		EffectVolumChange ();
		SoundMgr.OnVolumChangedInGameEffect();
		Object[] GOS = FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in GOS){
			go.SendMessage ("OnSoundVolumChange",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void ChangeDialog (){
		DialogVolumChange ();
		SoundMgr.OnVolumChangedInGameDialog();
		Object[] GOS = FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in GOS){
			go.SendMessage ("OnSoundVolumChange",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void MusicVolumValue (){
		// Copies the stored volume into the slider before the panel is shown, so the slider starts
		// at the saved setting.
		MusicVolum.value = manager.MyDB.SelectMusicVol ();
	}
	
	public void EffectVolumValue (){
		EffectVolum.value = manager.MyDB.SelectEffectVol ();
	}
	
	public void DialogVolumValue (){
		DialogVolum.value = manager.MyDB.SelectDialogVol ();
	}
	
	public void MusicVolumChange (){
		// The volume is stored as its string form, so a slider value of 0.5 is passed as "0.5".
		manager.MyDB.UpdateMusicVol (MusicVolum.value.ToString ());
	}
	
	public void EffectVolumChange (){
		manager.MyDB.UpdateEffectVol (EffectVolum.value.ToString ());
	}
	
	public void DialogVolumChange (){
		manager.MyDB.UpdateDialogVol (DialogVolum.value.ToString ());
	}
	
	void Update (){
		
	}
	
	public void ShowDeadMenu(){
		TurboGUI.SetActive(false);
		SlowGUI.SetActive(false);
		SettingBtn.SetActive(false);
		PlayBtn.SetActive(false);
		GameOverText.SetActive(true);
		Menubtn.SetActive(false);
		resetBtn.SetActive(false);
		StartCoroutine(DeadMenuCo());
	}
	
	/// <summary>
	/// Waiting for end of frame lets the activation changes from ShowDeadMenu apply before the
	/// panel tween starts, and after three seconds the game-over text gives way to the menu and
	/// reset buttons while the background fades in.
	/// </summary>
	IEnumerator DeadMenuCo (){
		yield return new WaitForEndOfFrame();
		MainPauseTwP.PlayForward();
		yield return new WaitForSeconds (3f);
		GameOverText.SetActive(false);
		Menubtn.SetActive(true);
		resetBtn.SetActive(true);
		BGTwA.PlayForward();
	}
	
	public GameObject AccInd;
	public GameObject FingerInd;
	public GameObject JoyInd;
	private bool IsPause = false;
	
    public void PausePressed ()
	{
		// IsPause is cleared only at the end of resumeToGame, so repeated presses, including
		// during the resume fade, start no extra broadcasts or coroutines.
		if (!IsPause){
			IsPause = true;
			manager.Radar.SetActive (false);
			MusicVolumValue();
			EffectVolumValue();
			DialogVolumValue();
			
			// Codes 0, 1 and 2 turn on the joystick, accelerometer and finger indicators, and any
			// other value leaves all three as they were.
			int KindOfController = manager.MyDB.SelectKindOfJoyStick ();
			if (KindOfController == 0) {
				JoyInd.SetActive (true);
			} else if (KindOfController == 1) {
				AccInd.SetActive (true);
			} else if (KindOfController == 2) {
				FingerInd.SetActive (true);
			}

			Object[] GOS = FindObjectsOfType (typeof(GameObject));
			foreach (GameObject go in GOS){
				go.SendMessage ("OnPauseGame",SendMessageOptions.DontRequireReceiver);
			}
			
			StartCoroutine(PauseMenu ());
		}
	}
	
	public void OpenSetting (){
		// A press while the panel is already open or still opening is ignored.
		if (!IsOpen && !IsOpenning){
			IsOpenning = true;
			StartCoroutine (OptionsComeIn ());
		}
	}
	
	public void Closeetting (){
		// Closing needs the panel to be fully open, so presses during opening or closing are
		// dropped.
		if (IsOpen && !IsOpenning && !IsCloseing){
			IsCloseing = true;
			StartCoroutine (OptionsGoOut ());
		}
	}
	
	IEnumerator PauseMenu ()
	{
		yield return new WaitForEndOfFrame();
		MainPauseTwP.PlayForward ();
		BGTwA.PlayForward ();
	}
	
	IEnumerator OptionsComeIn ()
	{
		
		LeftHandTwR.PlayForward ();
		RightHandTwR.PlayForward ();
		DownLeftTwP.PlayForward ();
		DownMenuTwP.PlayForward ();
		DownRightTwP.PlayForward ();
		
		// The side pieces start together and the list items wait one left-hand rotation, then each
		// item starts a tenth of SoundSepTwP's duration after the one before. With a 1s duration,
		// EffectTwP starts 0.1s after SoundSepTwP, fingerTwP at 0.7s, and the flags change at
		// 0.8s.
		yield return new WaitForSeconds (LeftHandTwR.duration);
		
		SoundSepTwP.PlayForward ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		EffectTwP.PlayForward ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		MusicTwP.PlayForward ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		DialogTwP.PlayForward ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		ControllSepTwP.PlayForward ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		JoyTwP.PlayForward ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		AccTwP.PlayForward ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		fingerTwP.PlayForward ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		// IsOpen is set only after the last stagger, so Closeetting cannot begin until every item
		// has started.
		IsOpenning = false;
		IsOpen = true;
	}
	
	IEnumerator OptionsGoOut ()
	{
		
		// Items leave in the reverse of their entry order, and a full left-hand duration passes
		// before the side pieces fold back.
		fingerTwP.PlayReverse ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);

		AccTwP.PlayReverse ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		JoyTwP.PlayReverse ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		ControllSepTwP.PlayReverse ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		DialogTwP.PlayReverse ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		MusicTwP.PlayReverse ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		EffectTwP.PlayReverse ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		SoundSepTwP.PlayReverse ();
		
		yield return new WaitForSeconds (SoundSepTwP.duration / 10f);
		
		yield return new WaitForSeconds (LeftHandTwR.duration);
		
		LeftHandTwR.PlayReverse ();
		RightHandTwR.PlayReverse ();
		DownLeftTwP.PlayReverse ();
		DownMenuTwP.PlayReverse ();
		DownRightTwP.PlayReverse ();
		
		// The flags clear as soon as the side pieces start reversing, so resumeToGame may start
		// moving the pause panel out while they are still animating.
		IsOpen = false;
		IsOpenning = false;
		IsCloseing = false;
	}
	
	public void resume() {
		StartCoroutine(resumeToGame());
	}
	
	/// <summary>
	/// Polls every fixed update until a settings panel still opening has opened, then until
	/// OptionsGoOut clears IsCloseing, so the settings panel is fully gone before the pause panel
	/// slides out.
	/// </summary>
	IEnumerator resumeToGame() {
		while (IsOpenning){
			yield return new WaitForFixedUpdate();
		}
		// If settings are open, resume closes them itself, and it sets IsCloseing first so the
		// next loop waits for OptionsGoOut.
		if (IsOpen){
			IsCloseing = true;
			StartCoroutine (OptionsGoOut ());
		}
		
		while (IsCloseing){
			yield return new WaitForFixedUpdate();
		}
		
		MainPauseTwP.PlayReverse (); 
		BGTwA.PlayReverse ();
		// The reversed pause tweens get one second to play before gameplay objects receive
		// OnResumeGame.
		yield return new WaitForSeconds (1f);
		Object[] GOS = FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in GOS){
			go.SendMessage ("OnResumeGame",SendMessageOptions.DontRequireReceiver);
		}
		
		IsPause = false;
    
    }
	
	public void ChangeControllerToAcc (){
	    // Saves the choice through MyDatas, then leaves only the matching indicator active.
	    MyDatas.ChangeControllerToAcc ();
		AccInd.SetActive (true);
		JoyInd.SetActive (false);
		FingerInd.SetActive (false);
	}
	
	public void ChangeControllerToJoy (){
		MyDatas.ChangeControllerToJoy ();
		AccInd.SetActive (false);
		JoyInd.SetActive (true);
		FingerInd.SetActive (false);
	}
	
	public void ChangeControllerToFinger (){
		MyDatas.ChangeControllerToFinger ();
		AccInd.SetActive (false);
		JoyInd.SetActive (false);
		FingerInd.SetActive (true);
	}
	
}

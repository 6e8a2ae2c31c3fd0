/*
 * Owns the game's audio sources, grouped into Effects, Dialogs and Musics. Their volumes come from
 * the database through MyManager in the menu or MyManagerInGame in a level. In game, Update starts
 * the next music once the tracked one stops, cycling musicIndex. Pause, resume and slow-motion
 * messages change the pitch of all three groups together. The launch methods stop the music and
 * drop effects to 0.1 before an intro plays. The Pick methods return a source from a list for
 * callers to play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

	public MenuManager MyManager;
	public GameManager MyManagerInGame;
	public List<AudioSource> Effects;
	public List<AudioSource> Dialogs;
	public List<AudioSource> Musics;
	public List<AudioSource> GameMusics;
	public List<AudioSource> EnemyMushakExploud;
	public List<AudioSource> BuildingExploud;
	public List<AudioSource> CatchObjectSound;
	public AudioSource SoundTester;
	
	public bool IsInGame;
	
	float StartTime;
	public int musicIndex;
	public int PremusicIndex;
	
	public AudioSource PlayerIdle;
	public AudioSource PlayerForward;
	public AudioSource PlayerBackWard;
	public AudioSource TurboStart;
	public AudioSource TurboTorboLoop;
	public AudioSource SlowStart;
	public AudioSource PauseMusic;
	bool paused;

	public AudioSource Approching;
	public AudioSource BackToLifeSound;
	public AudioSource EnterToBuildingZone;
	public AudioSource EnterToDestroyBuildingZone;
	
	public List<AudioSource> MissionFailed;
	public List<AudioSource> TargetDestroyd;
	
	public AudioSource HeartBeatSlow;
	public AudioSource HeartBeatSFast;
	
	public AudioSource WinWinSound;
	public AudioSource StarSound;
	public AudioSource PrefectSound;
	public AudioSource CoinSound;
	public List<AudioSource> InGameDialogs;
	
	public float EffectVolum=0.5f;
	public float DialogVolum=0.7f;
	public float MusicVolum=1;

	bool IsGoingToLunch=false;

	public AudioSource LunchingAmbientSound;
	public AudioSource LunchingZelzalSound;
	public AudioSource LunchingZolfagharSound;
	public AudioSource LunchingSejilSound;

	bool IsSlow;
	
	void Start () {
		
		// MyManager is checked first, so if both managers are assigned the menu database wins. If
		// neither is, the field defaults 0.5, 0.7 and 1 are never applied to the sources.
		if (MyManager != null) {
						EffectVolum = MyManager.MyDb.SelectEffectVol ();
						DialogVolum = MyManager.MyDb.SelectDialogVol ();
						MusicVolum = MyManager.MyDb.SelectMusicVol ();
			
						for (int i=0; i<Effects.Count; i++) {
								Effects [i].volume = EffectVolum;
						}
			
						for (int i=0; i<Dialogs.Count; i++) {
								Dialogs [i].volume = DialogVolum;
						}
			
						for (int i=0; i<Musics.Count; i++) {
								Musics [i].volume = MusicVolum;
						}
				} else if (MyManagerInGame != null) {
			
						EffectVolum = MyManagerInGame.MyDB.SelectEffectVol ();
						DialogVolum = MyManagerInGame.MyDB.SelectDialogVol ();
						MusicVolum = MyManagerInGame.MyDB.SelectMusicVol ();
			
						for (int i=0; i<Effects.Count; i++) {
								Effects [i].volume = EffectVolum;
						}
			
						for (int i=0; i<Dialogs.Count; i++) {
								Dialogs [i].volume = DialogVolum;
						}
			
						for (int i=0; i<Musics.Count; i++) {
								Musics [i].volume = MusicVolum;
						}
				}
		
		// PremusicIndex must name a valid GameMusics entry before the first Update reads it.
		if (IsInGame) {
			PauseMusic.Stop();
			PremusicIndex=musicIndex;
		}
	
	}


	void Update ()
	{
		if (!paused && IsInGame) {

			// When the tracked GameMusics entry stops, all game music is stopped,
			// Musics[musicIndex] starts and musicIndex advances. It wraps to 0 past
			// GameMusics.Count-1, so with three entries it runs 0, 1, 2, 0.
			if(!GameMusics[PremusicIndex].isPlaying)
			{
				
				for(int i=0;i<GameMusics.Count;i++)
				{
				   GameMusics[i].Stop();
				}
				Musics [musicIndex].Play ();
				PremusicIndex=musicIndex;
				musicIndex++;
				if(musicIndex>GameMusics.Count-1)
				{
				  musicIndex=0;
				}
			}

		}
	}

	/// <summary>
	/// Stops every music source and sets every effect to 0.1 before the ambient and launch sounds
	/// play. These volumes stay until one of the OnVolumChanged methods reapplies the stored
	/// values.
	/// </summary>
	public void GoingToLunchZelzal()
	{
		IsGoingToLunch=true;
		for (int i =0; i<Musics.Count; i++) {
			Musics[i].Stop();
		}
		for (int i =0; i<Effects.Count; i++) {
			Effects[i].volume=0.1f;
		}
		LunchingAmbientSound.Play ();
		LunchingZelzalSound.Play ();
	}



	public void GoingToLunchZolfaghar()
	{
		IsGoingToLunch=true;
		for (int i =0; i<Musics.Count; i++) {
			Musics[i].Stop();
		}
		
		for (int i =0; i<Effects.Count; i++) {
			Effects[i].volume=0.1f;
		}
		LunchingAmbientSound.Play ();
		LunchingZolfagharSound.Play ();
	}
	
	public void GoingToLunchSejil()
	{
		IsGoingToLunch=true;
		for (int i =0; i<Musics.Count; i++) {
			Musics[i].Stop();
		}
		
		for (int i =0; i<Effects.Count; i++) {
			Effects[i].volume=0.1f;
		}
		LunchingAmbientSound.Play ();
		LunchingSejilSound.Play ();
	}

	/// <summary>
	/// Stops only the three launch sounds. The ambient launch sound and the lowered effect volumes
	/// are left as they are.
	/// </summary>
	public void SkipIntro()
	{
		LunchingSejilSound.Stop ();
		LunchingZelzalSound.Stop ();
		LunchingZolfagharSound.Stop ();
	}

	/// <summary>
	/// Menu-side refresh that reads all three volumes back from MyManager.MyDb. The caller must
	/// save first, and MyManager must be set.
	/// </summary>
	public void OnVolumChanged ()
	{
		
		
		EffectVolum = MyManager.MyDb.SelectEffectVol ();
		DialogVolum = MyManager.MyDb.SelectDialogVol ();
		MusicVolum = MyManager.MyDb.SelectMusicVol ();
		
		for (int i=0; i<Effects.Count; i++) {
			Effects [i].volume = EffectVolum;
		}
		
		for (int i=0; i<Dialogs.Count; i++) {
			Dialogs [i].volume = DialogVolum;
		}
		
		for (int i=0; i<Musics.Count; i++) {
			Musics [i].volume = MusicVolum;
		}
	}
	
	/// <summary>
	/// Plays SoundTester at the new level as an audible sample. The music and dialog variants do
	/// the same with their own volume.
	/// </summary>
	public void OnVolumChangedEffect ()
	{
		
		EffectVolum = MyManager.MyDb.SelectEffectVol ();
		SoundTester.volume = EffectVolum;
		SoundTester.Play ();
		for (int i=0; i<Effects.Count; i++) {
			Effects [i].volume = EffectVolum;
		}
		
		
	}
	
	public void OnVolumChangedMusic ()
	{
		
		
		MusicVolum = MyManager.MyDb.SelectMusicVol ();
		SoundTester.volume = MusicVolum;
		SoundTester.Play ();
		for (int i=0; i<Musics.Count; i++) {
			Musics [i].volume = MusicVolum;
		}
		
		
	}
	
	public void OnVolumChangedDialog ()
	{
		DialogVolum = MyManager.MyDb.SelectDialogVol ();
		SoundTester.volume = DialogVolum;
		SoundTester.Play ();
		
		for (int i=0; i<Dialogs.Count; i++) {
			Dialogs [i].volume = DialogVolum;
		}
		
	}
	
	
	
	
	/// <summary>
	/// Works like OnVolumChanged but reads through MyManagerInGame.MyDB, for settings changed
	/// inside a level.
	/// </summary>
	public void OnVolumChangedInGame ()
	{
		
		
		EffectVolum = MyManagerInGame.MyDB.SelectEffectVol ();
		DialogVolum = MyManagerInGame.MyDB.SelectDialogVol ();
		MusicVolum = MyManagerInGame.MyDB.SelectMusicVol ();
		
		for (int i=0; i<Effects.Count; i++) {
			Effects [i].volume = EffectVolum;
		}
		
		for (int i=0; i<Dialogs.Count; i++) {
			Dialogs [i].volume = DialogVolum;
		}
		
		for (int i=0; i<Musics.Count; i++) {
			Musics [i].volume = MusicVolum;
		}
	}
	
	public void OnVolumChangedInGameEffect ()
	{
		
		EffectVolum = MyManagerInGame.MyDB.SelectEffectVol ();
		SoundTester.volume = EffectVolum;
		SoundTester.Play ();
		for (int i=0; i<Effects.Count; i++) {
			Effects [i].volume = EffectVolum;
		}
		
		
	}
	
	public void OnVolumChangedInGameMusic ()
	{
		
		
		MusicVolum = MyManagerInGame.MyDB.SelectMusicVol ();
		SoundTester.volume = MusicVolum;
		SoundTester.Play ();
		for (int i=0; i<Musics.Count; i++) {
			Musics [i].volume = MusicVolum;
		}
		
		
	}
	
	public void OnVolumChangedInGameDialog ()
	{
		DialogVolum = MyManagerInGame.MyDB.SelectDialogVol ();
		SoundTester.volume = DialogVolum;
		SoundTester.Play ();
		
		for (int i=0; i<Dialogs.Count; i++) {
			Dialogs [i].volume = DialogVolum;
		}
		
	}
	
	
	
	public void PlaySound (AudioSource MyAudio)
	{
		
		MyAudio.Play ();
		
	}
	
	
	
	public AudioSource PickExploSound ()
	{
		
		// Random.Range with int bounds excludes the maximum, so any index from 0 to Count-1 can
		// come back. On an empty list the indexer throws.
		int MyIndex = Random.Range (0, EnemyMushakExploud.Count);
		return EnemyMushakExploud[MyIndex];
		
	}
	
	public AudioSource PickBuildingExploSound ()
	{
		
		int MyIndex = Random.Range (0, BuildingExploud.Count);
		return BuildingExploud[MyIndex];
		
	}
	
	/// <summary>
	/// The index is used as given, so it must be a valid CatchObjectSound position.
	/// </summary>
	public AudioSource PickCatchObjectSound (int index)
	{
		return CatchObjectSound[index];
	}
	
	public AudioSource PickMissionFaildSound ()
	{
		int MyIndex = Random.Range (0, MissionFailed.Count);
		return MissionFailed[MyIndex];
		
	}
	
	public AudioSource PickTargetDestroyedSound ()
	{
		
		
		
		int MyIndex = Random.Range (0, TargetDestroyd.Count);
		return TargetDestroyd[MyIndex];
		
	}


	/// <summary>
	/// Pitch is reset to 1 while paused so the pause music and other sounds play at normal speed.
	/// OnResumeGame restores 0.4 if slow motion was active.
	/// </summary>
	void OnPauseGame ()
	{
		paused = true;
		Musics [PremusicIndex].Pause ();
		PauseMusic.Play ();
		for (int i=0; i<Musics.Count; i++) {
			Musics [i].pitch = 1;
			
		}
		for (int i=0; i<Effects.Count; i++) {
			Effects [i].pitch = 1;
			
		}
		for (int i=0; i<Dialogs.Count; i++) {
			Dialogs [i].pitch = 1;
			
		}
		EnterToDestroyBuildingZone.Pause ();
		EnterToBuildingZone.Pause ();
	}
	
	void OnResumeGame ()
	{
		
		
		PauseMusic.Stop ();
		Musics [PremusicIndex].Play ();
		paused = false;
		if (IsSlow) {
			
			for (int i=0; i<Musics.Count; i++) {
				Musics [i].pitch = 0.4f;
				
			}
			for (int i=0; i<Effects.Count; i++) {
				Effects [i].pitch = 0.4f;
				
			}
			for (int i=0; i<Dialogs.Count; i++) {
				Dialogs [i].pitch = 0.4f;
				
			}
		}
		// OnPauseGame paused both zone loops, so this restarts whichever one matches the
		// building-attack state.
		if (MyManagerInGame.IsAttackToBuilding) {
			if (MyManagerInGame.IsInDAlun || MyManagerInGame.IsGoingToDalun) {
				EnterToDestroyBuildingZone.Play ();
			} else {
				EnterToBuildingZone.Play ();
			}
		}
		
	}
	
	public void FinishStarAnim ()
	{
		StarSound.Stop ();
	}
	
	
	
	void OnSlowMotionStart ()
	{
		StartCoroutine ("SlowMotion");
	}
	
	/// <summary>
	/// Lowers every pitch by 0.01 per physics step until Musics[0] reaches 0.4, about 60 steps from
	/// 1. Only Musics[0] decides when the ramp stops.
	/// </summary>
	IEnumerator SlowMotion ()
	{
		IsSlow = true;
		while (Musics[0].pitch>0.4f) {
			
			for (int i=0; i<Musics.Count; i++) {
				Musics [i].pitch -= 0.01f;
				
			}
			for (int i=0; i<Effects.Count; i++) {
				Effects [i].pitch -= 0.01f;
				
			}
			for (int i=0; i<Dialogs.Count; i++) {
				Dialogs [i].pitch -= 0.01f;
				
			}
			
			
			yield return new WaitForFixedUpdate ();
		}
	}
	
	
	void OnSlowMotionEnd ()
	{
		// The falling ramp is stopped by name first so the two coroutines do not push pitch in
		// opposite directions.
		StopCoroutine ("SlowMotion");
		StartCoroutine (SlowEnd ());
	}
	
	IEnumerator SlowEnd ()
	{
		IsSlow = false;
		// Raises every pitch by 0.01 per physics step until Musics[0] is back at 1, about 60 steps
		// from 0.4.
		while (Musics[0].pitch<1) {
			
			for (int i=0; i<Musics.Count; i++) {
				Musics [i].pitch += 0.01f;
			}
			for (int i=0; i<Effects.Count; i++) {
				Effects [i].pitch += 0.01f;
				
			}
			for (int i=0; i<Dialogs.Count; i++) {
				Dialogs [i].pitch += 0.01f;
				
			}
			yield return new WaitForFixedUpdate ();
		}
	}
	
	
}

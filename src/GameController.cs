/*
 * Runs one helicopter level from intro to result. Start shows the intro panel for GameManager's
 * current level, and Btn_Begin turns on the controls and the level itself. The menu handlers
 * freeze or resume play through Time.timeScale, the radar script and the looping sounds.
 * TargetCollider and Timer call LevelComplete and OutOfTimeMenu by finding this object by name. A
 * finished level raises the saved "trackcounter" progress, and changing level reloads the current
 * scene so Start rebuilds all state. Objects such as "Click", "TimeManager" and "HeliSound" are
 * looked up by name on each call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	public HelicopterController heliController;
	public HeliRotorController Wing1;
	public HeliRotorController Wing2;
	public RCCCarCamera RCC_Cam;
	public RadarSystem RadarSystem;

	public GameObject TouchManagerUI;
	public GameObject RadarBg;
	public GameObject controls;
	public GameObject pauseBtn;
	public GameObject infoBtn;

	/// <summary>
	/// Both lists are indexed by level minus one and need six entries for levels 1 to 6: LevelPre
	/// holds the intro panels and Levels holds the level objects.
	/// </summary>
	public List<GameObject> LevelPre = new List<GameObject>();
	public List<GameObject> Levels = new List<GameObject>();

	public GameObject PauseMenu;
	public GameObject GameoverMenu;
	public GameObject LevelCompleteMenu;
	public GameObject Time_Out_Menu;
	public GameObject InfoMenu;
	public GameObject nxtBtn;
 
	/// <summary>
	/// timeOutShown lets OutOfTimeMenu freeze the game and show its menu once, until a watched ad
	/// clears it. videoPlayed is set and cleared within a single Btn_Watch_Video_For_Time call.
	/// </summary>
	bool timeOutShown = false, videoPlayed = false;

	void Start()
	{
		ConsoliAds.Instance.HideBanner();
		
		// Needed because LevelComplete leaves time frozen at 0 and Btn_NxtLevel reloads the scene
		// without unfreezing it.
		Time.timeScale = 1;

		int lvl = GameManager.Instance.currentLevel;

		// For example, level 3 shows LevelPre[2]. A level outside 1 to 6 shows no intro panel.
		switch(lvl)
		{
			case 1:LevelPre[0].gameObject.SetActive(true);
				break;
			
			case 2:LevelPre[1].gameObject.SetActive(true);
				break;
			
			case 3:LevelPre[2].gameObject.SetActive(true);
				break;

			case 4:LevelPre[3].gameObject.SetActive(true);
				break;

			case 5:LevelPre[4].gameObject.SetActive(true);
				break;

			case 6:LevelPre[5].gameObject.SetActive(true);
				break;
		}
	}

	void Update()
	{
		
	}

	public void Btn_Begin()
	{
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();

		int lvl = GameManager.Instance.currentLevel;

		// Timer.Start pauses the countdown on every level, so for levels 2 to 6 this line starts
		// it; level 1 leaves it paused.
		if (GameManager.Instance.currentLevel != 1)
        {
			GameObject.Find ("TimeManager").GetComponent<Timer> ().timePause = false;
		}
		infoBtn.SetActive (true);

		// Every case does the same work at index lvl - 1. It hides the intro panel, enables the
		// helicopter, rotor, camera and radar scripts, and shows the touch UI, radar background,
		// controls and pause button. It then activates the level object.
		switch(lvl){
		case 1:
			LevelPre [0].gameObject.SetActive (false);
				heliController.enabled = true;
				Wing1.enabled = true;
				Wing2.enabled = true;
				RCC_Cam.enabled = true;
				RadarSystem.enabled = true;
				TouchManagerUI.SetActive (true);
			RadarBg.SetActive (true);
			controls.SetActive (true);
			pauseBtn.SetActive (true);
				Levels [0].gameObject.SetActive (true);
			break;

		case 2:
			LevelPre [1].gameObject.SetActive (false);
				heliController.enabled = true;
				Wing1.enabled = true;
				Wing2.enabled = true;
				RCC_Cam.enabled = true;
				RadarSystem.enabled = true;
				TouchManagerUI.SetActive (true);
			RadarBg.SetActive (true);
			controls.SetActive (true);
			pauseBtn.SetActive (true);
				Levels [1].gameObject.SetActive (true);
			break;

		case 3:
			LevelPre [2].gameObject.SetActive (false);
				heliController.enabled = true;
				Wing1.enabled = true;
				Wing2.enabled = true;
				RCC_Cam.enabled = true;
				RadarSystem.enabled = true;
				TouchManagerUI.SetActive (true);
			RadarBg.SetActive (true);
			controls.SetActive (true);
			pauseBtn.SetActive (true);
				Levels [2].gameObject.SetActive (true);
			break;

		case 4:
			LevelPre [3].gameObject.SetActive (false);
				heliController.enabled = true;
				Wing1.enabled = true;
				Wing2.enabled = true;
				RCC_Cam.enabled = true;
				RadarSystem.enabled = true;
				TouchManagerUI.SetActive (true);
			RadarBg.SetActive (true);
			controls.SetActive (true);
			pauseBtn.SetActive (true);
				Levels [3].gameObject.SetActive (true);
			break;

		case 5:
			LevelPre [4].gameObject.SetActive (false);
				heliController.enabled = true;
				Wing1.enabled = true;
				Wing2.enabled = true;
				RCC_Cam.enabled = true;
				RadarSystem.enabled = true;
				TouchManagerUI.SetActive (true);
			RadarBg.SetActive (true);
			controls.SetActive (true);
			pauseBtn.SetActive (true);
				Levels [4].gameObject.SetActive (true);
			break;

		case 6:
			LevelPre [5].gameObject.SetActive (false);
				heliController.enabled = true;
				Wing1.enabled = true;
				Wing2.enabled = true;
				RCC_Cam.enabled = true;
				RadarSystem.enabled = true;
				TouchManagerUI.SetActive (true);
			RadarBg.SetActive (true);
			controls.SetActive (true);
			pauseBtn.SetActive (true);
				Levels [5].gameObject.SetActive (true);
			break;
		}
	}

	public void Pause(){

		// Pause shows ad sequence 2; Gameover and OutOfTimeMenu use 3 and LevelComplete uses 4.
		ConsoliAds.Instance.ShowSequence(2);

		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 0f;

		StopSounds ();
		RadarSystem.enabled = false;
		PauseMenu.SetActive (true);
	}

	public void Resume(){
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		PlaySounds ();

		// In level 1, time may have been frozen by a tutorial prompt from GameTutorial.Inst. Time
		// is unfrozen only if none of those prompts is active, so closing the pause menu over an
		// open prompt keeps the game frozen.
		if(GameManager.Instance.currentLevel == 1 && Time.timeScale == 0f){

			GameObject[] Buttons = GameObject.Find ("Level1").GetComponent<GameTutorial> ().Inst;
			bool promptActive = false;
			foreach (GameObject g in Buttons) {
				if (g.activeSelf) {
					promptActive = true;
					break;
				}
			} 
			if (promptActive == false) {
				Time.timeScale = 1;
			
			}
		}
		else
			Time.timeScale = 1;
		
		PauseMenu.SetActive (false);
		RadarSystem.enabled = true;
	}

	public void BtnMainMenu(){
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		// Loads build index 0 without resetting Time.timeScale.
		Application.LoadLevel (0);
	}

	public void Btn_NxtLevel(){
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();

		// At level 6 nothing happens; LevelComplete hides the next button there.
		if ( GameManager.Instance.currentLevel < 6){
			
			GameManager.Instance.currentLevel++;
			// Reloading reruns Start, which unfreezes time and shows the intro panel for the
			// incremented level.
			Application.LoadLevel (Application.loadedLevel);
		}
	}

	public void Replay(){
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		// currentLevel is unchanged, so the same level restarts.
		Application.LoadLevel (Application.loadedLevel);
	}


	public void Gameover(){
		
		ConsoliAds.Instance.ShowSequence(3);
		
		StopSounds ();
		GameObject.Find ("LevelFail").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 0;
		RadarSystem.enabled = false;
		GameoverMenu.SetActive (true);
	}

	public void LevelComplete(){
		
		ConsoliAds.Instance.ShowSequence(4);
		
		RadarSystem.enabled = false;
		StopSounds ();

        GameObject.Find("LevelWin").GetComponent<AudioSource>().Play();

		if (GameManager.Instance.currentLevel < 6) {
			// Saved progress only rises. With 4 stored, finishing level 2 tests 4 < 3 and writes
			// nothing, while finishing level 4 tests 4 < 5 and stores 5. Level 6 saves nothing.
			if (PlayerPrefs.GetInt ("trackcounter") < GameManager.Instance.currentLevel + 1) {
				Debug.Log ("LevelCom");
				PlayerPrefs.SetInt ("trackcounter", GameManager.Instance.currentLevel + 1);
				PlayerPrefs.Save ();
			}
		}

		LevelCompleteMenu.SetActive (true);

		if (GameManager.Instance.currentLevel == 6) {
			nxtBtn.SetActive (false);	
		}

		Time.timeScale = 0;
	}

	public void OutOfTimeMenu(){
		
		// The ad and the fail sound run on every call, but the freeze and the menu run only on the
		// first call until timeOutShown is cleared.
		ConsoliAds.Instance.ShowSequence(3);
		
		StopSounds ();
		GameObject.Find ("LevelFail").GetComponent<AudioSource> ().Play ();

		if (!timeOutShown) {
			Time.timeScale = 0;
			RadarSystem.enabled = false;
			timeOutShown = true;
			Time_Out_Menu.SetActive (true);

			if(PlayerPrefsX.GetBool("sms_unlock_remove_ads") == false)
			{
			}
		}
	}

	public void Btn_Watch_Video_For_Time(){

		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();

		// Only a true return grants extra time. Otherwise the menu stays open and time stays
		// frozen.
		bool adShown = ConsoliAds.Instance.ShowAdmobInterstitial();
		if (adShown) {
			videoPlayed = true;
		}

		if (videoPlayed) {

			timeOutShown = false;
			Time_Out_Menu.SetActive (false);
			videoPlayed = false;

			// AddTime sets seconds to 30 and leaves minutes as they are, so a timeout at 0:00
			// resumes at 0:30.
			GameObject.Find ("TimeManager").GetComponent<Timer> ().AddTime ();
			Time.timeScale = 1;
			RadarSystem.enabled = true;

			PlaySounds ();
			GameObject.Find ("LevelFail").GetComponent<AudioSource> ().Stop ();
		}
	}

	public void BtnInfo()
    {
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();

		Time.timeScale = 0f;

		StopSounds ();
		RadarSystem.enabled = false;
		InfoMenu.SetActive (true);
	}

	public void BtnInfoCross()
    {
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();

		// Uses the same tutorial-prompt check as Resume, so closing the info panel does not
		// unfreeze level 1 while a prompt is shown.
		if(GameManager.Instance.currentLevel == 1 && Time.timeScale == 0f){

			GameObject[] Buttons = GameObject.Find ("Level1").GetComponent<GameTutorial> ().Inst;
			bool promptActive = false;
			foreach (GameObject g in Buttons) {
				if (g.activeSelf) {
					promptActive = true;
					break;
				}
			} 
			if (promptActive == false) {
				Time.timeScale = 1;

			}
		}
		else
			Time.timeScale = 1;
		
		PlaySounds ();
		RadarSystem.enabled = true;

		InfoMenu.SetActive (false);
	}

	/// <summary>
	/// The sound objects are found by name, so "HeliSound" and "BG" must exist and be active when
	/// these methods run.
	/// </summary>
	public void StopSounds()
    {
		GameObject.Find ("HeliSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("BG").GetComponent<AudioSource> ().Stop ();
	}

	public void PlaySounds()
    {
		GameObject.Find ("HeliSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("BG").GetComponent<AudioSource> ().Play ();
	}
}

/*
 * Per-level countdown shown as MM:SS. Start sets the time and pauses it, GameController.Btn_Begin
 * unpauses it, and Update ticks once per second. Reaching 0:00 calls GameController.OutOfTimeMenu,
 * and AddTime resumes the countdown after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public int mins, seconds;
	private float lastUpdate;
	public Text timerText;

	bool timeOut = false;
	public bool timePause = false;
	string tempSec;

	void Start () {

		// Both branches pause, so every level waits for Btn_Begin. Level 1 and any level outside 2
		// to 6 keep the inspector's mins and seconds.
		if (GameManager.Instance.currentLevel == 1) {			
			timePause = true;
		}
		else
			timePause = true;

		if(GameManager.Instance.currentLevel == 2)
        {
			mins = 5;
			seconds = 30;
		}

		if(GameManager.Instance.currentLevel == 3)
        {
			mins = 5;
			seconds = 59;
		}

		if(GameManager.Instance.currentLevel == 4)
        {
			mins = 6;
			seconds = 59;
		}

		if(GameManager.Instance.currentLevel == 5)
        {
			mins = 7;
			seconds = 59;
		}

		if(GameManager.Instance.currentLevel == 6)
        {
			mins = 9;
			seconds = 59;
		}

		timeOut = false;
	}

	void Update () {

		if (!timeOut && !timePause)
        {
			TimeF ();
		}
	}

	public void AddTime(){
		seconds = 30;
		timeOut = false;
	}

	public void TimeF()
    {
		// Uses scaled Time.time, so the countdown stops while time is frozen.
		if (Time.time - lastUpdate >= 1) {
			lastUpdate = Time.time;
			seconds--;

			// Checked after the decrement: 0:01 ticks to 0:00, stops the countdown and opens the
			// out-of-time menu.
			if (mins == 0 && seconds == 0) {
				seconds = 0;
				timeOut = true;
				GameObject.Find ("GameController").GetComponent<GameController> ().OutOfTimeMenu ();
			}

			// Rolls over below 0. Example: 5:01 ticks to 5:00, then to 4:59.
			if (seconds < 0) {
				seconds = 59;
				if (mins > 0) {
					mins--;
				}

				if (seconds < 10) {
					tempSec = "0" + seconds;
				} else {
					tempSec = "" + seconds;
				}
			} else {				
				if (seconds < 10) {
					tempSec = "0" + seconds;
				} else {
					tempSec = "" + seconds;
				}
			}
			// For example, level 2 first shows "05:30".
			timerText.text = "0" + mins + ":" + tempSec;
		}
	}
}

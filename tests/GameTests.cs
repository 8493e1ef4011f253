/*
 * Each test builds a fresh scene through Open and then calls GameController's button handlers
 * directly. It checks the resulting object activity, audio, Time.timeScale and PlayerPrefs.
 * Engine.Step supplies the passing time that timers and coroutines need, and Land chains one
 * complete landing. LoadScene clears only objects and coroutines, so Time.timeScale, PlayerPrefs
 * and ConsoliAds.adLoaded carry over between tests. Tests that depend on those values set them
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test a job of the game, each on a fresh scene from the example's builder, run frame by frame
/// through the engine stand-in. The engine's state is static, so the tests run one at a time.
/// </summary>
public class GameTests {

	static GameController Open (int level) {
		GameManager.Instance.currentLevel = level;
		SceneManager.sceneLoaded = Scene.Build;
		SceneManager.LoadScene (1);
		// A zero-length frame runs each enabled script's Start and Update once without moving
		// Time.time.
		Engine.Step (0);
		return Find<GameController> ("GameController");
	}

	/// <summary>
	/// This throws NullReferenceException when no object of that name is active in the hierarchy.
	/// </summary>
	static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	static bool Playing (string name) => Find<AudioSource> (name).isPlaying;

	/// <summary>
	/// After a frame, which starts the spot, lands on it and runs frames until its waits are over.
	/// </summary>
	static void Land () {
		// The first frame starts the spot that has just become active. The landing test sees the
		// next spot open 4 seconds after touchdown, so eight one-second frames leave spare time.
		Engine.Step (1);
		// This finds the first active spot in creation order. After one landing the achieved spot
		// is hidden, so a second call finds the next spot.
		Object.FindObjectOfType<TargetCollider> ().gameObject.SendMessage ("OnTriggerEnter", Find<Collider> ("Helicopter"));
		for (int i = 0; i < 8; i++)
			Engine.Step (1);
	}

	[Fact]
	public void LevelOpensOnItsBriefing () {
		// Freezing time beforehand shows that opening the level sets Time.timeScale back to 1.
		Time.timeScale = 0;
		GameController gc = Open (3);
		// Level 3 means index 2, so only the third briefing is shown.
		Assert.Equal (new [] { false, false, true, false, false, false }, gc.LevelPre.Select (p => p.activeSelf));
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void BeginStartsPlay (int level) {
		GameController gc = Open (level);
		gc.Btn_Begin ();
		Assert.False (gc.LevelPre[level - 1].activeSelf);
		Assert.True (gc.heliController.enabled && gc.Wing1.enabled && gc.Wing2.enabled && gc.RCC_Cam.enabled && gc.RadarSystem.enabled);
		Assert.True (gc.TouchManagerUI.activeSelf && gc.RadarBg.activeSelf && gc.controls.activeSelf && gc.pauseBtn.activeSelf && gc.infoBtn.activeSelf);
		Assert.True (gc.Levels[level - 1].activeSelf);
		// Only level 1 is expected to start with its timer paused.
		Assert.Equal (level == 1, Find<Timer> ("TimeManager").timePause);
	}

	[Fact]
	public void TimerCountsDownAndTimesOut () {
		GameController gc = Open (2);
		gc.Btn_Begin ();
		Timer timer = Find<Timer> ("TimeManager");
		List<string> shown = new List<string> ();
		for (int i = 0; i < 31; i++) {
			Engine.Step (1);
			shown.Add (timer.timerText.text);
		}
		// Skip(28) keeps the readings after seconds 29, 30 and 31, which cross the 05:00 boundary.
		Assert.Equal (new [] { "05:01", "05:00", "04:59" }, shown.Skip (28));
		// 31 + 299 = 330 seconds in all, which brings the 05:01 reading at second 29 down to
		// 00:00.
		for (int i = 0; i < 299; i++)
			Engine.Step (1);
		Assert.Equal ("00:00", timer.timerText.text);
		Assert.True (gc.Time_Out_Menu.activeSelf && Playing ("LevelFail"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesAndResumeUndoesIt () {
		GameController gc = Open (1);
		gc.Btn_Begin ();
		gc.Pause ();
		Assert.True (gc.PauseMenu.activeSelf);
		Assert.False (Playing ("HeliSound") || Playing ("BG") || gc.RadarSystem.enabled);
		Assert.Equal (0, Time.timeScale);
		gc.Resume ();
		Assert.False (gc.PauseMenu.activeSelf);
		Assert.True (Playing ("HeliSound") && Playing ("BG") && gc.RadarSystem.enabled);
		Assert.Equal (1, Time.timeScale);

		// An active tutorial prompt keeps level 1 frozen.
		Find<GameTutorial> ("Level1").Inst[0].SetActive (true);
		gc.Pause ();
		gc.Resume ();
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void InfoMenuOpensAndCloses () {
		GameController gc = Open (2);
		gc.Btn_Begin ();
		gc.BtnInfo ();
		Assert.True (gc.InfoMenu.activeSelf);
		Assert.False (Playing ("BG") || gc.RadarSystem.enabled);
		Assert.Equal (0, Time.timeScale);
		gc.BtnInfoCross ();
		Assert.False (gc.InfoMenu.activeSelf);
		Assert.True (Playing ("BG") && gc.RadarSystem.enabled);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LandingOnATargetBoardsItsPeopleAndOpensTheNextSpot () {
		GameController gc = Open (2);
		gc.Btn_Begin ();
		Engine.Step (1);
		TargetCollider spot = Object.FindObjectOfType<TargetCollider> ();
		GameObject heli = GameObject.Find ("Helicopter");
		spot.gameObject.SendMessage ("OnTriggerEnter", heli.GetComponent<Collider> ());
		// The helicopter is held as soon as it touches down, before any frame has run.
		Assert.True (heli.GetComponent<Rigidbody> ().isKinematic);
		Engine.Step (0.5f);
		Vector3 target = heli.transform.FindChild ("Target").position;
		Assert.All (spot.people, p => Assert.Equal (target, p.GetComponent<NavMeshAgent> ().destination));
		Assert.True (spot.people.Single (p => p.name == "Deer").GetComponent<Animation> ().IsPlaying ("Run"));
		Assert.True (spot.people.Single (p => p.name != "Deer").GetComponent<Animation> ().IsPlaying ("walk"));
		Engine.Step (0.5f);
		// After 4 seconds in total, the next spot is shown, and this spot, its people and the
		// helicopter's hold are cleared.
		Engine.Step (3);
		Assert.True (spot.nxtPos.activeSelf);
		Assert.False (spot.gameObject.activeSelf || spot.people.Any (p => p.gameObject.activeSelf) || heli.GetComponent<Rigidbody> ().isKinematic);

		// An achieved spot does nothing when landed on again.
		spot.gameObject.SendMessage ("OnTriggerEnter", heli.GetComponent<Collider> ());
		Assert.False (heli.GetComponent<Rigidbody> ().isKinematic);
	}

	[Theory]
	[InlineData (3, 5, 5)]
	[InlineData (5, 3, 6)]
	[InlineData (6, 3, 3)]
	public void LevelEndsInTheCompleteMenu (int level, int trackcounter, int stored) {
		// The counter is set before the level opens. The cases expect it to rise to level + 1 only
		// when that value is larger and a next level exists. So 5 stays 5 after level 3, 3 becomes
		// 6 after level 5, and 3 stays 3 after level 6.
		PlayerPrefs.SetInt ("trackcounter", trackcounter);
		GameController gc = Open (level);
		gc.Btn_Begin ();
		Land ();
		Assert.False (gc.LevelCompleteMenu.activeSelf);
		// The second landing is on the last spot, which is a Base on odd levels and a Target on
		// even ones.
		Land ();
		Assert.True (gc.LevelCompleteMenu.activeSelf && Playing ("LevelWin"));
		Assert.Equal (level < 6, gc.nxtBtn.activeSelf);
		Assert.Equal (stored, PlayerPrefs.GetInt ("trackcounter"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void GameoverShowsTheFailMenu () {
		GameController gc = Open (2);
		gc.Btn_Begin ();
		gc.Gameover ();
		Assert.True (gc.GameoverMenu.activeSelf && Playing ("LevelFail"));
		Assert.False (Playing ("BG"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void AdAfterTheTimeOutGivesMoreTime () {
		GameController gc = Open (2);
		gc.Btn_Begin ();
		Timer timer = Find<Timer> ("TimeManager");
		// With 00:01 left, the next one-second frame times the level out.
		timer.mins = 0;
		timer.seconds = 1;
		Engine.Step (1);
		// With no ad loaded, ShowAdmobInterstitial returns false and the time-out menu is expected
		// to stay up. The flag is set back to true below because it outlives the test.
		ConsoliAds.Instance.adLoaded = false;
		gc.Btn_Watch_Video_For_Time ();
		Assert.True (gc.Time_Out_Menu.activeSelf);
		Assert.Equal (0, Time.timeScale);

		ConsoliAds.Instance.adLoaded = true;
		gc.Btn_Watch_Video_For_Time ();
		Assert.False (gc.Time_Out_Menu.activeSelf || Playing ("LevelFail"));
		Assert.True (Playing ("HeliSound") && Playing ("BG") && gc.RadarSystem.enabled);
		Assert.Equal (1, Time.timeScale);
		Engine.Step (1);
		Assert.Equal ("00:29", timer.timerText.text);
	}

	[Fact]
	public void ButtonsLoadTheirScenes () {
		GameController gc = Open (5);
		gc.Btn_NxtLevel ();
		// The handler loads the new scene at once, and this frame starts it. The old controller
		// belongs to the dropped scene, so it is fetched again.
		Engine.Step (0);
		gc = Find<GameController> ("GameController");
		Assert.Equal (6, GameManager.Instance.currentLevel);
		Assert.True (gc.LevelPre[5].activeSelf);

		// Level 6 is the last: no next level is loaded.
		gc.Btn_NxtLevel ();
		Assert.Same (gc, Find<GameController> ("GameController"));
		Assert.Equal (6, GameManager.Instance.currentLevel);

		gc.Pause ();
		// Replay is expected to load a new scene and restore Time.timeScale to 1 after Pause froze
		// it.
		gc.Replay ();
		Engine.Step (0);
		Assert.NotSame (gc, Find<GameController> ("GameController"));
		Assert.True (Find<GameController> ("GameController").LevelPre[5].activeSelf);
		Assert.Equal (1, Time.timeScale);

		// Scene 0 is built empty, so only Application.loadedLevel can be checked.
		Find<GameController> ("GameController").BtnMainMenu ();
		Assert.Equal (0, Application.loadedLevel);
	}
}

using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays Unity's part: loads the level scene for the level given (1 to 6), runs its frames, and
// takes one command a line from standard input: a GameController button handler's name,
// "wait SECONDS" or "land NAME". Prints the game's state after each.
GameManager.Instance.currentLevel = args.Length > 0 ? int.Parse (args[0]) : 1;
SceneManager.sceneLoaded = Scene.Build;
SceneManager.LoadScene (1);
Engine.Step (0.1f);
Print ();
for (string line; (line = Console.ReadLine ()) != null;) {
	string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0)
		continue;
	if (word[0] == "wait") {
		for (int i = (int) Math.Round (float.Parse (word[1]) * 10); i > 0; i--)
			Engine.Step (0.1f);
	} else if (word[0] == "land") {
		TargetCollider spot = UnityEngine.Object.FindObjectsOfType<TargetCollider> ().FirstOrDefault (t => t.name == word[1]);
		if (spot == null)
			Console.WriteLine ("No landing spot named " + word[1] + " is active.");
		else
			spot.gameObject.SendMessage ("OnTriggerEnter", GameObject.Find ("Helicopter").GetComponent<Collider> ());
	} else {
		GameObject.Find ("GameController").SendMessage (word[0]);
		if (Application.loadedLevel == 0) {
			Console.WriteLine ("Scene 0, the main menu, is not part of this project.");
			return;
		}
		// A button press takes no time; this frame starts a scene that the handler loaded.
		Engine.Step (0);
	}
	Print ();
}

static void Print () {
	GameController gc = GameObject.Find ("GameController").GetComponent<GameController> ();
	var shown = gc.LevelPre.Concat (new [] { gc.PauseMenu, gc.GameoverMenu, gc.LevelCompleteMenu, gc.Time_Out_Menu, gc.InfoMenu });
	var playing = new [] { "HeliSound", "BG", "LevelFail", "LevelWin" }.Where (n => GameObject.Find (n).GetComponent<AudioSource> ().isPlaying);
	var spots = UnityEngine.Object.FindObjectsOfType<TargetCollider> ().Select (t => t.name + "(" + string.Join (", ", t.people
		.Where (p => p.gameObject.activeSelf).Select (p => p.name + (p.GetComponent<Animation> ().IsPlaying (p.name == "Deer" ? "Run" : "walk") ? " boarding" : ""))) + ")");
	Console.WriteLine ($"level {GameManager.Instance.currentLevel} | timer {GameObject.Find ("TimeManager").GetComponent<Timer> ().timerText.text}"
		+ $" | timeScale {Time.timeScale} | shown: {string.Join (" ", shown.Where (g => g.activeSelf).Select (g => g.name))}"
		+ $" | playing: {string.Join (" ", playing)} | trackcounter {PlayerPrefs.GetInt ("trackcounter")} | spots: {string.Join (" ", spots)}");
}

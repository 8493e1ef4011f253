/*
 * Scene.Build is registered as SceneManager.sceneLoaded, so it runs right after LoadScene clears
 * the object and coroutine lists. It creates every object the level needs and stores each in a
 * GameController field. Make creates, activates or hides, and parents an object. Off disables a
 * behaviour while keeping it assignable in one expression. Spot makes a landing spot that points
 * to the spot after it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level scene (build index 1) for GameManager's current level, with the names and
/// wiring that the scripts look up, as the Unity editor's scene would hold them. Scene 0, the main
/// menu, is not part of this project and stays empty.
/// </summary>
public static class Scene {

	public static void Build (int index) {
		// Scene 0 leaves the cleared object list empty, so GameObject.Find returns null for every
		// name afterwards.
		if (index == 0)
			return;
		GameController gc = new GameObject ("GameController").AddComponent<GameController> ();

		GameObject heli = new GameObject ("Helicopter") { tag = "Helicopter" };
		heli.AddComponent<Rigidbody> ();
		heli.AddComponent<Collider> ();
		// Disabled behaviours are skipped by Engine.Step, so flight, rotors, camera and radar do
		// nothing until BeginStartsPlay's Btn_Begin enables all five.
		gc.heliController = Off (heli.AddComponent<HelicopterController> ());
		gc.Wing1 = Off (heli.AddComponent<HeliRotorController> ());
		gc.Wing2 = Off (heli.AddComponent<HeliRotorController> ());
		// The landing test expects each boarding agent's destination to equal this child's
		// position, (0, 1, 0).
		Make ("Target", true, heli).transform.position = new Vector3 { y = 1 };
		GameObject cam = new GameObject ("Camera");
		gc.RCC_Cam = Off (cam.AddComponent<RCCCarCamera> ());
		gc.RadarSystem = Off (cam.AddComponent<RadarSystem> ());

		gc.TouchManagerUI = Make ("TouchManagerUI", false);
		gc.RadarBg = Make ("RadarBg", false);
		gc.controls = Make ("controls", false);
		gc.pauseBtn = Make ("pauseBtn", false);
		gc.infoBtn = Make ("infoBtn", false);
		// Level n uses index n - 1 in both lists, so Levels[level - 1] below throws for a
		// currentLevel outside 1 to 6.
		for (int i = 1; i <= 6; i++) {
			gc.LevelPre.Add (Make ("LevelPre" + i, false));
			gc.Levels.Add (Make ("Level" + i, false));
		}
		gc.Levels[0].AddComponent<GameTutorial> ().Inst = new [] { Make ("Prompt", false, gc.Levels[0]) };
		gc.PauseMenu = Make ("PauseMenu", false);
		gc.GameoverMenu = Make ("GameoverMenu", false);
		gc.LevelCompleteMenu = Make ("LevelCompleteMenu", false);
		gc.Time_Out_Menu = Make ("Time_Out_Menu", false);
		gc.InfoMenu = Make ("InfoMenu", false);
		// Active itself but under the hidden LevelCompleteMenu, so it shows only with that menu.
		gc.nxtBtn = Make ("nxtBtn", true, gc.LevelCompleteMenu);

		foreach (string name in new [] { "Click", "HeliSound", "BG", "LevelFail", "LevelWin" })
			new GameObject (name).AddComponent<AudioSource> ();
		GameObject.Find ("HeliSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("BG").GetComponent<AudioSource> ().Play ();

		GameObject timeManager = new GameObject ("TimeManager");
		Timer timer = timeManager.AddComponent<Timer> ();
		timer.timerText = timeManager.AddComponent<Text> ();
		timer.mins = 3;

		// Odd levels end on a Base, even ones on a last Target with no next position.
		int level = GameManager.Instance.currentLevel;
		GameObject root = gc.Levels[level - 1];
		// The last spot is created hidden and has no next spot. Level 3 gives a Base, and level 2
		// gives a Target.
		TargetCollider last = Spot (level % 2 == 1 ? "Base" : "Target", false, root, null);
		// The first spot is active but sits under a level root that stays hidden until the level
		// is begun, so FindObjectsOfType sees no spot before then.
		Spot ("Target", true, root, last.gameObject);
	}

	static TargetCollider Spot (string name, bool active, GameObject root, GameObject next) {
		GameObject spot = Make (name, active, root);
		TargetCollider t = spot.AddComponent<TargetCollider> ();
		t.nxtPos = next;
		t.CurrPos = spot;
		t.people = new List<NavMeshScript> ();
		// A Base gets an empty people list, which Print shows as "Base()".
		if (name == "Target")
			foreach (string person in new [] { "Person", "Deer" }) {
				GameObject p = Make (person, true, spot);
				p.AddComponent<NavMeshAgent> ();
				p.AddComponent<Animation> ();
				t.people.Add (p.AddComponent<NavMeshScript> ());
			}
		return t;
	}

	static GameObject Make (string name, bool active, GameObject parent = null) {
		GameObject g = new GameObject (name);
		g.SetActive (active);
		// A null parent leaves the object at the root of the hierarchy.
		g.transform.parent = parent?.transform;
		return g;
	}

	static T Off<T> (T behaviour) where T : Behaviour {
		behaviour.enabled = false;
		return behaviour;
	}
}

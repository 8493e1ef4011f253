/*
 * Landing trigger for a rescue point. When the helicopter enters an object named "Target", it is
 * held still while the listed people walk to the helicopter's "Target" child. Then the next point
 * is shown and the helicopter released, or the level ends if no next point is set. Entering an
 * object named "Base" ends the level. Each point reacts only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TargetCollider : MonoBehaviour {

	/// <summary>
	/// Set on the first qualifying entry; every later entry is ignored.
	/// </summary>
	bool  isHeliLanded;
	public List<NavMeshScript> people;
	public GameObject nxtPos;
	public GameObject CurrPos;
	public GameObject finishMenu;
	public RCCCarCamera cam;

	void Start () {
		cam = FindObjectOfType<RCCCarCamera> ();
		isHeliLanded = false;
	}

	void OnTriggerEnter(Collider col){
		if (!isHeliLanded) {			
			if (col.tag == "Helicopter") {
				// If the helicopter has no "Target" child, the point is still latched and
				// retagged, but nothing else happens.
				if (gameObject.name == "Target") {					
					isHeliLanded = true;
					gameObject.tag = "TargetAchieved";
					if (col.transform.FindChild ("Target") != null) {
						// Kinematic holds the helicopter still until LoadPeople turns it off.
						col.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
						GameObject target = col.transform.FindChild ("Target").gameObject;
						StartCoroutine (LoadPeople (target, col.gameObject));
					}
				}
			}
		}
		//For final go for last target "BASE - FINAL"
		if (!isHeliLanded) {			
			if (col.tag == "Helicopter") {
				if (gameObject.name == "Base") {					
					isHeliLanded = true;
					gameObject.tag = "TargetAchieved";
					col.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
					StartCoroutine (Finish());
				}
			}
		}
	}

	IEnumerator LoadPeople(GameObject target, GameObject heli){
		foreach(NavMeshScript person in people){
			if (person.gameObject.activeSelf) {
				if (person.name.Contains ("Deer")) {
					person.GetComponent<Animation> ().Play ("Run");
				}
				person.SetDest (target);
			}
			// The wait runs for every listed person, active or not, so four people take 2 s plus
			// the 3 s below. These waits use scaled time and stop while the game is paused.
			yield return new WaitForSeconds(0.5f);
		}
		yield return new WaitForSeconds (3f);

		if (nxtPos != null) {			
			nxtPos.SetActive (true);
			foreach (NavMeshScript person in people) {	
				if (person.gameObject.activeSelf) {
					person.gameObject.SetActive (false);
				}
			}
			heli.GetComponent<Rigidbody> ().isKinematic = false;
			if (CurrPos != null) {
				CurrPos.SetActive (false);
			}
		} else {
			Debug.Log ("Level_Completed");
			StartCoroutine (Finish ());
		}
	}

	IEnumerator Finish(){
		yield return new WaitForSeconds(2f);

		GameObject.Find ("GameController").GetComponent<GameController> ().LevelComplete ();
	}
}

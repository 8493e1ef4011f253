/*
 * Sends this object's NavMeshAgent to a target's position. It plays "Run" when the object's name
 * contains "Deer" and "walk" otherwise.
 */
using UnityEngine;

public class NavMeshScript : MonoBehaviour {


	void Start () {
	
	}


	public void SetDest(GameObject target){
	
		GetComponent<NavMeshAgent> ().SetDestination (target.transform.position);
		if (gameObject.name.Contains ("Deer")) {
			GetComponent<Animation> ().Play ("Run");
		} else {
			GetComponent<Animation> ().Play ("walk");
		}
	}
}

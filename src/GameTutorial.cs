using UnityEngine;

/// <summary>
/// Sits on the Level1 object; while any of its Inst prompts is active, Resume and BtnInfoCross keep
/// level 1 frozen.
/// </summary>
public class GameTutorial : MonoBehaviour {

	public GameObject[] Inst;
}

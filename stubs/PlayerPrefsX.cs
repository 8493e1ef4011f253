// Stand-in for the PlayerPrefsX asset script: bools kept in UnityEngine.PlayerPrefs.
using UnityEngine;

/// <summary>
/// A bool stored as the int 1 in PlayerPrefs; an unset key reads false.
/// </summary>
public static class PlayerPrefsX {
	public static bool GetBool (string name) => PlayerPrefs.GetInt (name) == 1;
}

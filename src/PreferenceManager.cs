using UnityEngine;

/// <summary>
/// The player's stored choices and progress, kept in PlayerPrefs.
/// </summary>
public static class PreferenceManager {
	public static int getItemEquipped () {
		return PlayerPrefs.GetInt("ItemEquipped");
	}

	public static int getEscapeLevel () {
		return PlayerPrefs.GetInt("EscapeLevel");
	}

	public static void setEscapeLevel (int level) {
		PlayerPrefs.SetInt("EscapeLevel", level);
	}

	public static int getSuperMoveTutorial () {
		return PlayerPrefs.GetInt("SuperMoveTutorial");
	}
}

/*
 * Pauses and resumes by setting Time.timeScale to 0 or 1; tweens on unscaled time keep running.
 */
using UnityEngine;

public static class Methods {
	public static void pauseGame () {
		Time.timeScale = 0;
	}

	public static void resumeGame () {
		Time.timeScale = 1;
	}
}

/*
 * Shared static state: tag constants, the chosen mode and level, and per-level flags and counters
 * that scripts across the scene read and write. HealthController raises enemieskilledinSession,
 * for example, and PrisonScene.Build resets every non-const field to its default before each run.
 * A word wrapper for display text sits alongside.
 */
using System.Text;

/// <summary>
/// Tags, the chosen mode and level, and the per-level state the scripts share.
/// </summary>
public static class Constants {
	public const string TAG_PLAYER_POSITION = "PlayerPosition";
	public const string TANK3D_TAG_PLAYER = "Player";
	public const string TANK3D_TAG_ENEMY = "Enemy";
	public const string TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckPoint";
	public const string TANK3D_TAG_Bat_Prop = "BatProp";

	public enum GAME_MODE {
		ESCAPE,
		RIOT,
		SURVIVAL
	}

	public class WeaponInfo {
		public int id;
	}

	public static GAME_MODE SelectedGameMode;
	/// <summary>
	/// The initializer gives 1 only when the class first loads; the reflection reset zeroes it, so
	/// Build sets it again.
	/// </summary>
	public static int Selected_Level = 1;
	public static bool is_Dev_mode;
	public static bool retryWithPromoTank;
	public static WeaponInfo discountedWeaponInfo;
	public static float SelectedCamAngle;
	public static bool shouldRotateCamera;

	public static bool AttackEnabled;
	public static bool GuardKeyLevel;
	public static bool KeyEquipped;
	public static bool CardEquiped;
	public static bool firsttimedoorunlocked;
	public static int enemieskilledinSession;
	public static int totalEnemies;
	public static bool ColorChangedVariable;
	public static bool InDoorCollider;
	public static int FileCutRemains;
	public static int finalroom;
	public static string Password;
	public static bool PullButtonPressed;
	public static bool PushButtonPressed;
	public static bool is_inCart;
	public static bool movinfForcart;
	public static bool is_cart_touched_escape;
	public static bool StandingOnTiles;
	public static int tutorialIncremental;
	public static bool is_lightsOn;
	public static bool is_player_revive;

	/// <summary>
	/// Wraps the text into lines of at most size characters, breaking at spaces; a longer word
	/// keeps a line of its own.
	/// </summary>
	public static string ResolveTextSize (string text, int size) {
		StringBuilder wrapped = new StringBuilder();
		int lineLength = 0;
		// Split(' ') yields an empty word for each doubled space; mid-line, that appends an extra
		// space, so the spacing is kept. A null text throws.
		foreach (string word in text.Split(' ')) {
			// With size 10, "go to the door now" grows to "go to the" (9 characters); "door" would
			// make 14, so it starts a new line, and "now" joins it (8), giving "go to the\ndoor
			// now".
			if (lineLength > 0 && lineLength + 1 + word.Length > size) {
				wrapped.Append('\n');
				lineLength = 0;
			} else if (lineLength > 0) {
				wrapped.Append(' ');
				lineLength++;
			}
			wrapped.Append(word);
			lineLength += word.Length;
		}
		return wrapped.ToString();
	}
}

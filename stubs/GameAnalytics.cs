// Stands in for the GameAnalytics SDK: an analytics service is not rebuilt, so its events are written to the log.
namespace GameAnalyticsSDK {
	public enum GAProgressionStatus {
		Undefined,
		Start,
		Complete,
		Fail
	}

	public static class GameAnalytics {
		public static void NewDesignEvent (string eventName) {
			UnityEngine.Debug.Log("GameAnalytics design: " + eventName);
		}

		public static void NewProgressionEvent (GAProgressionStatus status, string progression01, string progression02, string progression03, int score) {
			UnityEngine.Debug.Log("GameAnalytics progression: " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " " + score);
		}
	}
}

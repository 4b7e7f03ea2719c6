// Stand-in for the GameAnalytics SDK: each event is written to the log instead of being sent.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start, Complete, Fail }

	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName) { Debug.Log("GA design " + eventName); }

		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
		{
			Debug.Log("GA progression " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " " + score);
		}
	}
}

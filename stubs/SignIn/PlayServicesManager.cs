// Stand-in for the Google Play Games sign-in: no player is ever signed in, so no leaderboard opens.
using UnityEngine;

public static class PlayServicesManager
{
	public static void ShowLeaderboard() { Debug.Log("PlayServices: no player is signed in; leaderboard not shown"); }
}

using UnityEngine;

/// <summary>
/// Analytics events go to the log (there is no analytics service here). The first-time flags
/// live in PlayerPrefs; completing a first match clears both.
/// </summary>
public class GameAnalyticsManager
{
	public static void SendCustomEvent(string eventName)
	{
		Debug.Log("Analytics event: " + eventName);
	}

	public static bool isUserPlayingFirstTime()
	{
		return PlayerPrefs.GetInt("isUserPlayingFirstTime", 1) == 1;
	}

	public static bool isUserCompleteingMatchFirstTime()
	{
		return PlayerPrefs.GetInt("isUserCompleteingMatchFirstTime", 1) == 1;
	}

	public static void userCompleteingMatchFirstTime()
	{
		PlayerPrefs.SetInt("isUserCompleteingMatchFirstTime", 0);
		PlayerPrefs.SetInt("isUserPlayingFirstTime", 0);
		PlayerPrefs.Save();
	}
}

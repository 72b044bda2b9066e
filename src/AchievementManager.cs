using UnityEngine;

/// <summary>
/// Achievement flags, one PlayerPrefs key per achievement name (1 when unlocked).
/// </summary>
public class AchievementManager
{
	public enum AchievementNames { WINKNOCKOUT, UNLOCKKNOCKOUT }

	public static bool IsAchievementUnlock(AchievementNames name)
	{
		return PlayerPrefs.GetInt("Achievement_" + name, 0) == 1;
	}
}

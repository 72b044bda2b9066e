using UnityEngine;

/// <summary>
/// Purchase flags of the store items, in PlayerPrefs under the item's key. An item is unpaid
/// until a purchase stores 1.
/// </summary>
public class StoreItemsManagerScript
{
	/// <summary>
	/// GameConstants holds no product key for perfect snatch, so it has its own.
	/// </summary>
	public const string PERFECT_SNATCH_KEY = "perfectsnatch";

	public static bool isUnlimitedEnergyUnlocked()
	{
		return PlayerPrefs.GetInt(GameConstants.INAPPKEY_UNLIMITED_ENERGY, 0) == 1;
	}

	public static bool isPerfectSnatchUnlocked()
	{
		return PlayerPrefs.GetInt(PERFECT_SNATCH_KEY, 0) == 1;
	}
}

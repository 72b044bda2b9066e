using System;
using UnityEngine;

/// <summary>
/// Applies the ad settings of AdConstants.currentState through the MediationController. Lives on
/// the object tagged "UI".
/// </summary>
public class AdManager : MonoBehaviour
{
	int[] stateCounts = new int[Enum.GetValues(typeof(AdConstants.States)).Length];

	/// <summary>
	/// Shows or hides the banner, and counts the state: once it has come its show-after count of
	/// times, its full-screen ad is shown, or stays due there until the controller can show one.
	/// </summary>
	public void ChangeState()
	{
		MediationController mediation = (MediationController)FindObjectOfType(typeof(MediationController));
		if (mediation == null)
		{
			Debug.Log("AdManager: no MediationController");
			return;
		}
		if (!GameConstants.shouldDisplayAds())
		{
			mediation.HideBannerAd();
			return;
		}

		string banner, interstitial, video;
		float showAfterCount;
		switch (AdConstants.currentState)
		{
		case AdConstants.States.OnPlaying:
			banner = AdConstants.fOnPlayingBanner; interstitial = AdConstants.fOnPlayingInterstitial;
			video = AdConstants.fOnPlayingVideo; showAfterCount = AdConstants.fOnPlayingShowAfterCount;
			break;
		case AdConstants.States.OnPause:
			banner = AdConstants.fOnPauseBanner; interstitial = AdConstants.fOnPauseInterstitial;
			video = AdConstants.fOnPauseVideo; showAfterCount = AdConstants.fOnPauseShowAfterCount;
			break;
		case AdConstants.States.OnGameOver:
			banner = AdConstants.fOnGameoverBanner; interstitial = AdConstants.fOnGameoverInterstitial;
			video = AdConstants.fOnGameoverVideo; showAfterCount = AdConstants.fOnGameoverShowAfterCount;
			break;
		default:
			banner = AdConstants.fOnMainMenuBanner; interstitial = AdConstants.fOnMainMenuInterstitial;
			video = AdConstants.fOnMainMenuVideo; showAfterCount = AdConstants.fOnMainMenuShowAfterCount;
			break;
		}

		if (isOn(banner))
		{
			mediation.ShowBannerAd();
		}
		else
		{
			mediation.HideBannerAd();
		}

		int state = (int)AdConstants.currentState;
		if (++stateCounts[state] >= showAfterCount && (isOn(interstitial) || isOn(video)))
		{
			// The controller clears the flag once it has shown an ad; then the count starts again.
			AdConstants.shouldAdDisplay = true;
			if (isOn(interstitial))
			{
				mediation.ShowInterstitialAd();
			}
			else
			{
				mediation.ShowVideoAd();
			}
			if (!AdConstants.shouldAdDisplay)
			{
				stateCounts[state] = 0;
			}
		}
	}

	public void testAds(string network)
	{
		Debug.Log("testAds: " + network);
		MediationController mediation = (MediationController)FindObjectOfType(typeof(MediationController));
		if (mediation != null)
		{
			mediation.ShowInterstitialAd();
		}
	}

	static bool isOn(string value)
	{
		return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
	}
}

/*
 * Wraps the Heyzap SDK. Start initializes it once and keeps this object across scenes, and the
 * public methods show interstitial, banner, video and rewarded ads. Each interstitial, video or
 * rewarded show clears AdConstants.shouldAdDisplay. The rewarded path grants coins through
 * GameConstants when the SDK reports a completed view.
 */
using UnityEngine;
using Heyzap;

public class MediationController : MonoBehaviour {
	/// <summary>
	/// Kept in a static field so the listener delegate stays referenced after ShowRewardedVideo
	/// returns.
	/// </summary>
	private static HZIncentivizedAd.AdDisplayListener videoComplete;
	void Start () {
		DontDestroyOnLoad (this);
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
	}
	
	void Update () {
	
	}

	public void ShowInterstitialAd() {
		if (HZInterstitialAd.IsAvailable ()) {
				HZInterstitialAd.Show ();
				AdConstants.shouldAdDisplay = false;
		}
	}

	public void ShowBannerAd() {
		HZBannerAd.ShowWithOptions(new HZBannerShowOptions{Position=HZBannerShowOptions.POSITION_BOTTOM});
	}
	
	public void HideBannerAd() {
		HZBannerAd.Hide ();
	}  
	
	public void ShowVideoAd() {
		Debug.Log (" videos ad calle.d ");
		if (HZVideoAd.IsAvailable ()) {
						HZVideoAd.Show ();
						AdConstants.shouldAdDisplay = false;
		}
		// Requests the next video whether or not one was just shown, so a later call can find one
		// available.
		HZVideoAd.Fetch ();
	}  
	
	public void ShowRewardedVideo() {
		if (HZIncentivizedAd.IsAvailable ()) {
			HZIncentivizedAd.Show();
			AdConstants.shouldAdDisplay = false;
		} else {
			AlertDialogManager.descriptionText = "No video available right now";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
			AlertDialogManager.shouldDisplayCoinLabel = false;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
		HZIncentivizedAd.Fetch ();
		// Built and registered again on every call. A complete result adds
		// GameConstants.neededCoins to the balance, so 120 coins plus 30 needed becomes 150, and
		// shows a thank-you alert. An incomplete result only shows an alert, and any other state
		// is ignored.
		videoComplete = new HZIncentivizedAd.AdDisplayListener(delegate(string adState, string adTag) {
			if (adState.Equals("incentivized_result_complete")) {
				GameConstants.updateCoins(GameConstants.getCoins()+ GameConstants.neededCoins);
				AlertDialogManager.descriptionText = "Thank-you for watching video.\n" + GameConstants.neededCoins + " Coins has been added ";
				AlertDialogManager.enableCloseButton = true;
				AlertDialogManager.shouldShowCoinWidget = false;
				AlertDialogManager.shouldDisplayCoinLabel = false;
				Instantiate (Resources.Load ("SubMenus/AlertDialog"));
			}
			if (adState.Equals("incentivized_result_incomplete")) {
				AlertDialogManager.descriptionText = "video not watched completely";
				AlertDialogManager.enableCloseButton = true;
				AlertDialogManager.shouldShowCoinWidget = false;
				AlertDialogManager.shouldDisplayCoinLabel = false;
				Instantiate (Resources.Load ("SubMenus/AlertDialog"));
			}
			
			// The incentivized video was not completed. Don't reward the user
		});
		HZIncentivizedAd.SetDisplayListener(videoComplete);
	}

	void OnGUIs() {
				if (GUI.Button (new Rect (0, 0, Screen.width, 70), "Intersitatl")) {
						ShowInterstitialAd ();
				}

				if (GUI.Button (new Rect (0, 80, Screen.width, 70), "Video")) {
						ShowVideoAd ();
				}

				if (GUI.Button (new Rect (0, 160, Screen.width, 70), " show Banner")) {
						ShowBannerAd ();
				}

				if (GUI.Button (new Rect (0, 250, Screen.width, 70), "Hide Banner")) {
						HideBannerAd ();
				}
		}

}

/// <summary>
/// Ad settings per screen state, filled by LoadPlistData from the ad property list. Banner,
/// interstitial and video hold "true" or "false"; the show-after count is how many times the
/// state is entered per full-screen ad.
/// </summary>
public class AdConstants
{
	public enum States { OnMainMenu, OnPlaying, OnPause, OnGameOver }

	public static States currentState;
	/// <summary>
	/// Set when a full-screen ad is due; MediationController clears it once one is shown.
	/// </summary>
	public static bool shouldAdDisplay;

	public static string fOnBecomeActiveBanner, fOnBecomeActiveInterstitial, fOnBecomeActiveVideo;
	public static float fOnBecomeActiveShowAfterCount;
	public static string fOnGameoverBanner, fOnGameoverInterstitial, fOnGameoverVideo;
	public static float fOnGameoverShowAfterCount;
	public static string fOnHalfSummaryMenuBanner, fOnHalfSummaryMenuInterstitial, fOnHalfSummaryMenuVideo;
	public static float fOnHalfSummaryMenuShowAfterCount;
	public static string fOnMainMenuBanner, fOnMainMenuInterstitial, fOnMainMenuVideo;
	public static float fOnMainMenuShowAfterCount;
	public static string fOnPauseBanner, fOnPauseInterstitial, fOnPauseVideo;
	public static float fOnPauseShowAfterCount;
	public static string fOnPlayingBanner, fOnPlayingInterstitial, fOnPlayingVideo;
	public static float fOnPlayingShowAfterCount;
}

/*
 * Holds shared settings for store links, rating prompts, return-reminder text and in-app purchase
 * product identifiers as static fields and constants, plus a few static helpers. The rating
 * helpers keep a single flag in PlayerPrefs. The page-opening helper asks the Android package
 * manager, through Unity's Java bridge, whether a given app is installed, then picks between an
 * app URL scheme and a web address.
 */
using UnityEngine;


public class AndroidNativeConstants : MonoBehaviour {

	public const  string PlusUrl =    "https://play.google.com/store/apps/details?id=com.example.game";

	public static string GoogleAnalyticsKey = "";

	public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY"; 
	public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET"; 
	

	public  static int ratePopupRateMeAfter = 3;
	public  static string ratePopupTitle = "Rate Me";
	public  static string ratePopupMessage =  "Please rate my app. I read all comments.";
	public  static string ratePopupUrl =  "https://play.google.com/store/apps/details?id=com.example.game";
	public  static string ratePopupMoreGamesUrl =  "https://play.google.com/store/apps/dev?id=0000000000000000000";

	public const string leaderBoardKey = "leaderboard_score";
	public const string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	public const string facebookIDNumber = "";
	public const string facebookUsername = "";
	public static int	comeBackMessagesArraySize;
	public static int	signupGooglePlayServices;
	public static int	getEmail;
	/// <summary>
	/// Measured in seconds, so 86400 is 24 hours.
	/// </summary>
	public static int 	comeBackMessageAfterSeconds = 86400;
	public static string comeBackTitle = "Street Basketball";
	public static string comeBackMessage = "Lets Play Street Basketball Again";
	public static string shareFacebook = "";
	public static string shareTwitter = "";
	public static string shareGooglePlus ="";
	public static string shareWebsite ="";



	 public static string INAPPKEY_REMOVEADS = "com.bulky.sports.disableads";
		public static string INAPPKEY_GERMANY_STADIUM = "ZalbeVel.PlayFootballMatch.GermanyStadium";
		public static string INAPPKEY_BRAZIL_STADIUM = "ZalbeVel.PlayFootballMatch.BrazilStadium";
		public const string INAPPKEY_PILE_OF_COINS = "com.bulky.sports.pileofcoins";
		public const string INAPPKEY_BAG_OF_COINS = "com.bulky.sports.bagofcoins";
		public const string INAPPKEY_SACK_OF_COINS = "com.bulky.sports.sackofcoins";
		public const string INAPPKEY_PITCHER_OF_COINS = "com.bulky.sports.pitcherofcoins";
		public const string INAPPKEY_TRUNK_OF_COINS = "com.bulky.sports.trunkofcoins";
		public static string REMOVE_ADS_KEY = "REMOVE_ADS_KEY";
		

		
	public static void SaveScoreinLeaderboard( int score) {
	}


	/// <summary>
	/// Stores 1 under the isAppRate key and calls Save at once, so the flag is written right away
	/// instead of waiting for the application to exit.
	/// </summary>
	public static void userHasRatedApp(){
		PlayerPrefs.SetInt ("isAppRate", 1);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Any stored value other than 1 counts as not rated, and the default of 0 covers a fresh
	/// install.
	/// </summary>
	public static bool hasUserRatedApp(){
		return PlayerPrefs.GetInt ("isAppRate", 0) == 1;
	}
	
	
	/// <summary>
	/// Gets the current Unity activity's PackageManager, walks the whole installed-package list by
	/// index and compares each packageName to the argument. It returns true on the first match and
	/// false once the list is exhausted. It needs a running Android player, because it resolves the
	/// UnityPlayer Java class at runtime.
	/// </summary>
	static bool CheckPackageAppIsPresent(string package)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject pm = currentActivity.Call<AndroidJavaObject>("getPackageManager");		
		AndroidJavaObject installedPackages  = pm.Call<AndroidJavaObject>("getInstalledPackages",0);
		int size = installedPackages.Call<int>("size");
		for(int i = 0; i< size; i++){
			AndroidJavaObject app = installedPackages.Call<AndroidJavaObject>("get", i );
			string PackageName = app.Get<string>("packageName");
			
			if(PackageName.CompareTo(package) == 0)
				return true;
		}
		
		return false;
	}

	public static void OpenFacebookPage(){
		
		
		if( CheckPackageAppIsPresent("com.facebook.katana") ){
			Application.OpenURL("fb://profile/");
		} else {
			Application.OpenURL("http://facebook.com/");
		}		
	}


}

/*
 * Static hub for match setup and persistent settings: the static fields carry teams, difficulty,
 * defence distances and feature switches between scenes, and the methods wrap PlayerPrefs keys for
 * toggles, rating, the tutorial flag, match counters, time factor and stadium unlocks. Every
 * setter saves PlayerPrefs at once, and each getter supplies a default for a key never written.
 * Scene helpers load the menu or the match, and a cleanup method destroys match objects.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour {

    public static string team1 = string.Empty;
    public static string team2 = string.Empty;
    public static string winningTeam;
	public static string tournamentPlayingTeam = string.Empty;
	public static bool matchDraw;
    public static int rateCount = 1; 
	public static bool isTournament;
	public static int timeFactor = 1;
	public static bool isRatesUS;
	public static bool isGameEnd;
    
    // Defence Offset
    public static float smallDist;
    public static float mediumDist;
    public static float largeDist;
    public static float xlargeDist;

    // Difficulty state
    public enum DifficultyState {EASY,NORMAL,HARD}
    /// <summary>
    /// Defaults to EASY, the first enum value, until something assigns it.
    /// </summary>
    public static DifficultyState difficultyState;

    // store sprint status
    public static bool sprintEnabled;
    
    public static bool playerKickEnabled;
    public static bool playerPassEnabled;
    public static bool playerForceSnatchEnabled;

    public static bool playerGoldenShoeEnabled;



    public static void LoadMenuScene()
    {
        Application.LoadLevel ("MainMenuScene");
    }

    /// <summary>
    /// The loading menu is created first so it is on screen while the match scene loads
    /// asynchronously.
    /// </summary>
    public static void LoadGamePlayScene(){
        Instantiate( Resources.Load("SubMenus/LoadingMenu") );
        Application.LoadLevelAsync ("Basket_Match");
    }


    /// <summary>
    /// Builds a new 44-name array on every call, so callers can change it freely.
    /// </summary>
    public static string[] getArrayOfTeams(){
        return new string[] {"Azerbaijan","USA","Spain","Argentina","France","Japan","Russia","Turkey","Brazil","Austrailia","China","Angola","Dominican","Mexico","Germany","Newzealand","Venezuela","England","Uruguay","Philippines","South Korea","Senegal","Panama","Italy","Poland","Ukraine","Thailand","Pakistan","India","Indonesia","Ireland","Iraq","Bulgaria","Cuba","North Korea","Nicaragua","South Africa","Kazakhstan","Ivory Coast","Egypt","Fiji","PNG","Canada","Jamaica"};
    }

	public static bool isFacebookSharingEnabled() {

		// Enabled by default; only a stored 1 reads as on, so toggleFacebookSharingOnOff(2) turns
		// sharing off.
		return PlayerPrefs.GetInt("FacebookSharing", 1) == 1;
	}

	public static void toggleFacebookSharingOnOff(int flag) {
		
		PlayerPrefs.SetInt("FacebookSharing", flag);

		PlayerPrefs.Save();
	}



	/// <summary>
	/// Reads the same EveryPlay key and default as isEveryPlayOn, which EveryPlayOnOff writes.
	/// </summary>
	public static bool isEveryPlayOnOffEnabled() {
		
		return PlayerPrefs.GetInt("EveryPlay", 1) == 1;
	}
	
	public static void EveryPlayOnOff(int flag) {
		
		PlayerPrefs.SetInt("EveryPlay", flag);
		
		PlayerPrefs.Save();
	}

	

	public static bool isAutoReplayEnabled() {

		// Off by default, unlike the other toggles.
		return PlayerPrefs.GetInt("AutoReplay", 0) == 1;
	}


	public static void AutoReplayOnOff(int flag) {

		PlayerPrefs.SetInt("AutoReplay", flag);

		PlayerPrefs.Save();
	}




	public static bool isRadarOn  () {
		
		return 1 == PlayerPrefs.GetInt ("radarEnabled", 1) ;
	}

	/// <summary>
	/// Stores 1 or 0 under radarEnabled, which reads as on when never written.
	/// </summary>
	public static void toggleRadarOnOff(bool shouldRadarEnabled) {
		
		if(shouldRadarEnabled) {
			
			PlayerPrefs.SetInt ("radarEnabled", 1);
			
		} else {
			
			PlayerPrefs.SetInt ("radarEnabled", 0);
		}
		
		PlayerPrefs.Save();
	}
	
	public static bool isSoundOn  () {
		
		return 1 == PlayerPrefs.GetInt("soundEnabled", 1);
	}

	/// <summary>
	/// Turning sound on starts the crowd in the Basket_Match scene and menu music elsewhere;
	/// turning it off stops menu music in any scene and also the crowd in the match.
	/// </summary>
	public static void toggleSoundOnOff(bool shouldSoundEnabled) {
		
		if(shouldSoundEnabled) {
			
			PlayerPrefs.SetInt ("soundEnabled", 1);

			// play the crowd sound only on gameplay
			if(Application.loadedLevelName == "Basket_Match" ) {
				
				SoundEffectManager.instance.playCrowdSound();

				// other wise play BGM
			} else {
				
				MenuMusicController.instance.play();
			}
			
			
		} else {
			
			PlayerPrefs.SetInt ("soundEnabled", 0);
			
			MenuMusicController.instance.stop();

			// play the crowd sound only on gameplay
			if(Application.loadedLevelName == "Basket_Match" ) {
				
				SoundEffectManager.instance.stopCrowdSound();
			} else {
				
				MenuMusicController.instance.stop();
			}
		}

		PlayerPrefs.Save();
	}

	public static MenuMusicController getBGMController() {

		// Looks the controller up by the BGMController tag on each call.
		return GameObject.FindGameObjectWithTag("BGMController").GetComponent<MenuMusicController>();
	}

	public static bool isEveryPlayOn() {
		
		return 1 == PlayerPrefs.GetInt("EveryPlay", 1);
	}


	public static void userHasRatedApp() {

		// Persists the rating under the isRatesUS key; the static isRatesUS field is separate and
		// not changed here.
		PlayerPrefs.SetInt("isRatesUS", 1);
		
		PlayerPrefs.Save();
	}

	public static bool hasUserRatedApp() {

		return PlayerPrefs.GetInt("isRatesUS", 0) == 1;
	}

	public static void userHasViewedTutorial() {

		PlayerPrefs.SetInt("ViewedTutorial", 1);
		
		PlayerPrefs.Save();
	}

	public static bool hasUserViewedTutorial() {

		return PlayerPrefs.GetInt("ViewedTutorial", 0) == 1;
	}

	public static void submitScoreToLeaderBoard( int score, string leaderboard_key) {
	}

	public static void displayLeaderBoard(string leaderboard_key) {
	}



	public static int totalNumberOfMatchesPlayed() {

		return PlayerPrefs.GetInt("MatchedPlayed", 0);
	}

	/// <summary>
	/// Read, increment, write: the first completed match stores 1 because the key defaults to 0.
	/// </summary>
	public static void recordAMatchComplete() {

		int matches = totalNumberOfMatchesPlayed();
		matches++;
		
		PlayerPrefs.SetInt("MatchedPlayed", matches);
		
		PlayerPrefs.Save();
	}

	



	public static int totalNumberOfMatchesWon() {
		
		return PlayerPrefs.GetInt("MatchedWon", 0);
	}
	
	public static void recordAMatchWon() {
		
		int matchesWon = totalNumberOfMatchesWon();
		matchesWon++;
		
		PlayerPrefs.SetInt("MatchedWon", matchesWon);
		
		PlayerPrefs.Save();
	}


	public static string getSocialSharingMessage() {

		return "we win " ;
	}

    /// <summary>
    /// Writes only the saved setting; the static timeFactor field is not touched. An unset value
    /// reads back as 3.
    /// </summary>
    public static void  setGamePlayTimeFactor(int factor) {
        PlayerPrefs.SetInt("GamePlayTimeCounter", factor);
        PlayerPrefs.Save();
    }

    public static int getGamePlayTimeFactor() {
        return PlayerPrefs.GetInt("GamePlayTimeCounter", 3);
    }

	public static void  setCurrentSelectedStadium(int stadium) {
		PlayerPrefs.SetInt("CurrentSelectedStadium", stadium);
		
		PlayerPrefs.Save();
	}

	public static int getCurrentSelectedStadium() {
		
		return PlayerPrefs.GetInt("CurrentSelectedStadium", 1);
	}
	
	
	/// <summary>
	/// The stadium name itself is the PlayerPrefs key, so unlockStadium("stadium2") makes
	/// isStadiumUnlock("stadium2") true until lockStadiums runs.
	/// </summary>
	public static bool isStadiumUnlock(string stadium) {
		
		return PlayerPrefs.GetInt(stadium, 0) == 1;
	}

    public static void unlockStadium (string stadium)
    {
        PlayerPrefs.SetInt (stadium, 1);
        PlayerPrefs.Save ();
    }

	/// <summary>
	/// Resets only stadium2 and stadium3; the default selected stadium is 1.
	/// </summary>
	public static void lockStadiums() {
		
		PlayerPrefs.SetInt("stadium2", 0);
		PlayerPrefs.SetInt("stadium3", 0);
		
		PlayerPrefs.Save();
	}

	 /// <summary>
	 /// Acts only in Basket_Match, destroying every PlayerTeam1 and OponentTeam object, the first
	 /// GoalKeeper and GoalKeeper_Oponent found, and the main camera.
	 /// </summary>
	 public static void manuallyDestroyAnimationClipsFromPlayers() {

	 	Debug.Log (Application.loadedLevelName);

		if(Application.loadedLevelName == "Basket_Match" ) {

			Debug.Log ("manuallyDestroyAnimationClipsFromPlayers Basket_Match");

			GameObject [] Players = GameObject.FindGameObjectsWithTag("PlayerTeam1"); 
			GameObject [] enemies = GameObject.FindGameObjectsWithTag("OponentTeam");
			
		    foreach (GameObject go in Players)
		        Destroy(go);
			
			foreach (GameObject go in enemies)
		        Destroy(go);
			
			Destroy(GameObject.FindGameObjectWithTag("GoalKeeper"));
		    Destroy(GameObject.FindGameObjectWithTag("GoalKeeper_Oponent"));
		    
			Destroy(Camera.main.gameObject);

			Debug.Log (Application.loadedLevelName + " End");
		}
    }

}

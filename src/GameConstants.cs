/*
 * Keeps the game's shared settings and progress in static fields, and wraps PlayerPrefs for values
 * that must outlive a session: ad removal, mode unlock flags, coins, tutorial flags, the selected
 * team and unfinished knockout or tournament progress. Each mode has a Save and Load pair: Save
 * writes a flag of 1 with the match number and team list, and Load restores the list only when
 * that flag reads 1. The quit-and-reset methods write 0 to the flag so a later Load skips
 * restoring. The recording helpers call Everyplay only while isEveryPlayVideoSupported is true.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Linq;
public class GameConstants
{
    public static int TOTAL_NUMBER_OF_TEAMS = 5;
    public const string INAPPKEY_REMOVEADS = "basketball2016.removeads";
    public const string INAPPKEY_UNLIMITED_ENERGY = "basketball2016.unlimitedenergy";
    public const string INAPPKEY_100_COINS = "basketball2016.100coins";
    public const string INAPPKEY_300_COINS = "basketball2016.300coins";
    public const string INAPPKEY_500_COINS = "basketball2016.500coins";
    public const string INAPPKEY_RESTART_MATCH = "basketball2016.restartmatch";

    public static bool isEveryPlayVideoSupported = false;
    public static float playerRunningSpeed = 7f;
    public static string INAPPKEY_ARENA_1 = "basketball2016.dallasarena";
    public static string INAPPKEY_ARENA_2 = "basketball2016.miamiarena";
    public static string FACEBOOK_SHARING_MESSAGE = "Beach Basketball 2017! #ZalbeVel Download and Play Beach 3D game in your phone ";
    public static int CURRENT_ROUND_NUMBER = 0;
    public static bool isDev = true;
    public static bool isHalfTimeAnimationRunning = false;
    public static int perfectSnatchAvailableCount = 2;
    public static bool isfirstTime = true;
    public static int neededCoins;
    public static int matchesNeedToUpgradeLevel = 5;
    public static int coinsToUnlockTournament = 120;
    public static int coinsToUnlockKnockOut = 100;
    public static int coinsToUnlockWorldCup = 150;
    public static int coinsToUnlockStadium3 = 200;
    public static int coinsToUnlockStadium2 = 250;
    public static int CoinsEarnQuickMatchWin = 20;
    public static int CoinsEarnQuickMatchLose = 0;
    public static int coinsEarnKnockoutWin = 20;
    public static int coinsEarnKnockoutLose = 0;
    public static int coinsToRestartKnockoutMatch = 100;
    public static int coinsEarntournamentMatchWin = 20;
    public static int coinsEarntournamentMatchLose = 0;
    public static int coinsEarntournamentMatchDraw = 10;
    public static int coinsEarntournamentWin = 200;
    public static string mySelectedTeam = string.Empty;
    public static int knockoutSave = 0;
    public static int knockoutMatchNumber = 0;
    /// <summary>
    /// Also sets how many team slots the knockout save and load loops write and read, one
    /// PlayerPrefs key per slot.
    /// </summary>
    public static int knockoutTotalMatches = 3;
    /// <summary>
    /// Entries are saved with ToString and come back from PlayerPrefs as strings.
    /// </summary>
    public static ArrayList knockoutPlayingTeams = new ArrayList();
    public static string tournamentOpponentTeam;
    public static int tournamentMatchWinPoints = 2;
    public static int tournamentMatchLosePoints = 0;
    public static int tournamentMatchDrawPoints = 1;
    public const int tournamentTotalMatches = 9;
    public static int tournamentSave = 0;
    public static int tournamentMatchNumber = 0;
    public static ArrayList tournamentPlayingTeams = new ArrayList();
    void Start()
    {
    }

    /// <summary>
    /// The default of 1 means a fresh install shows ads, and only disableAds writing 0 turns them
    /// off.
    /// </summary>
    public static bool shouldDisplayAds()
    {
        return PlayerPrefs.GetInt("ADS_KEY", 1) == 1;
    }

    public static void disableAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        // Save writes to disk at once instead of waiting for a normal quit, so the change survives
        // a crash.
        PlayerPrefs.Save();
    }

    public static bool isKnockoutUnlocked()
    {
        // The default of 0 keeps each mode locked until its unlock method writes exactly 1.
        return PlayerPrefs.GetInt("KNOCKOUT", 0) == 1;
    }

    public static void lockKnockout()
    {
        PlayerPrefs.SetInt("KNOCKOUT", 0);
        PlayerPrefs.Save();
    }

    public static void unlockKnockout()
    {
        PlayerPrefs.SetInt("KNOCKOUT", 1);
        PlayerPrefs.Save();
    }

    public static bool isWorldcupUnlocked()
    {
        return PlayerPrefs.GetInt("WORLDCUP", 0) == 1;
    }

    public static void unlockWorldCup()
    {
        PlayerPrefs.SetInt("WORLDCUP", 1);
        PlayerPrefs.Save();
    }

    public static void lockWorldCup()
    {
        PlayerPrefs.SetInt("WORLDCUP", 0);
        PlayerPrefs.Save();
    }

    public static bool isTournamentUnlock()
    {
        return PlayerPrefs.GetInt("TOURNAMENT", 0) == 1;
    }

    public static void unLockTournament()
    {
        PlayerPrefs.SetInt("TOURNAMENT", 1);
        PlayerPrefs.Save();
    }
    public static void LockTournament()
    {
        PlayerPrefs.SetInt("TOURNAMENT", 0);
        PlayerPrefs.Save();
    }

    public static bool hasTutorialPlayed(string tutorialType)
    {
        // The caller's string is the PlayerPrefs key itself, so it shares one key space with every
        // other key here and must not reuse one such as "COINS_KEY".
        return PlayerPrefs.GetInt(tutorialType, 0) == 1;
    }

    public static void unlockTutorial(string tutorialType)
    {
        PlayerPrefs.SetInt(tutorialType, 1);
        PlayerPrefs.Save();
    }

    public static void updateCoins(int coins)
    {
        // Stores an absolute balance, not a change: with the default of 50, a quick-match win is
        // saved as updateCoins(getCoins() + 20) = 70.
        PlayerPrefs.SetInt("COINS_KEY", coins);
        PlayerPrefs.Save();
    }

    public static int getCoins()
    {
        // 50 is the starting balance before any coins were ever saved.
        return PlayerPrefs.GetInt("COINS_KEY", 50);
    }

    /* mySelectedTeam */

    public static void saveMySelectedTeam()
    {
        // No PlayerPrefs.Save here, so the value reaches disk on the next Save or a normal quit.
        PlayerPrefs.SetString("mySelectedTeam", mySelectedTeam);
    }

    public static void loadMySelectedTeam()
    {
        // Gives an empty string when no team has been saved.
        mySelectedTeam = PlayerPrefs.GetString("mySelectedTeam", string.Empty);
    }

    /* Team Name and Player Age */

    public static string getPlayerName()
    {
        return PlayerPrefs.GetString("playerName", string.Empty);
    }
    public static int getPlayerAge()
    {
        return PlayerPrefs.GetInt("playerAge", 1);
    }

    /* Save and Load Knockout Match */

    public static void KnockoutQuitAndResetStaticVariables()
    {
        // Writes 0 for the flag and the match number so the next Load leaves the in-memory state
        // untouched.
        knockoutPlayingTeams.Clear();
        knockoutSave = 0;
        PlayerPrefs.SetInt("knockoutSave", knockoutSave);
        PlayerPrefs.SetInt("knockoutMatchNumber", 0);
    }

    public static void SaveKnockoutStaticVariablesValue()
    {
        Debug.Log("zzzz   knocout playing teams are    " + knockoutPlayingTeams.Count);
        // Needs at least two teams; otherwise the previous save stays as it was.
        if (knockoutPlayingTeams.Count > 1)
        {
            PlayerPrefs.SetInt("knockoutSave", 1);
            for (int i = 0; i < knockoutTotalMatches; i++)
            {
                // One key per slot: with knockoutTotalMatches = 3 these are
                // "knockoutPlayingTeams0" to "knockoutPlayingTeams2".
                PlayerPrefs.SetString("knockoutPlayingTeams" + i, knockoutPlayingTeams[i].ToString());
            }
            PlayerPrefs.SetInt("knockoutMatchNumber", knockoutMatchNumber);
            PlayerPrefs.Save();
        }
    }

    public static void LoadKnockoutStaticVariablesValue()
    {
        // Read before the flag check, so the match number is restored even without a save (falling
        // back to 0).
        knockoutMatchNumber = PlayerPrefs.GetInt("knockoutMatchNumber", 0);

        Debug.Log("zzzz   knocout playing teams are    " + knockoutPlayingTeams.Count + "  knockoutsave value " + knockoutSave + " knockout match number " + knockoutMatchNumber);
        knockoutSave = PlayerPrefs.GetInt("knockoutSave", 0);
        if (knockoutSave == 1)
        {
            knockoutPlayingTeams.Clear();
            for (int i = 0; i < knockoutTotalMatches; i++)
            {
                // A missing slot key is added as null.
                knockoutPlayingTeams.Add(PlayerPrefs.GetString("knockoutPlayingTeams" + i, null));
            }
            
        }
    }

    /* Save and Load tournament Match */

    public static void tournamentQuitAndResetStaticVariables()
    {
        tournamentPlayingTeams.Clear();
        tournamentMatchNumber = 0;
        tournamentSave = 0;
        // Also relocks tournament mode; LockTournament calls PlayerPrefs.Save, which writes the
        // two values set below only if another Save follows.
        LockTournament();
        PlayerPrefs.SetInt("tournamentSave", 0);
        PlayerPrefs.SetInt("tournamentMatchNumber", 0);
    }

    

    public static void SavetournamentStaticVariablesValue()
    {
        Debug.Log(" save tournmanet values visitin team . " + tournamentPlayingTeams.Count + "   match number " + tournamentMatchNumber);
        if (tournamentPlayingTeams.Count > 1)
        {
            PlayerPrefs.SetInt("tournamentSave", 1);
            PlayerPrefs.SetInt("tournamentMatchNumber", tournamentMatchNumber);
            // The tournament team list is handed to GameStorage instead of being written as one
            // key per slot as in the knockout save.
            GameStorage.Save(tournamentPlayingTeams);
            PlayerPrefs.Save();
        }
    }



    public static void LoadtournamentStaticVariablesValue()
    {
        
        Debug.Log("load tournament visitin team . "+tournamentPlayingTeams.Count +"   match number " +tournamentMatchNumber);
        tournamentSave = PlayerPrefs.GetInt("tournamentSave", 0);
        Debug.Log("load caleed. " + tournamentSave);
        if (tournamentSave == 1)
        {
            tournamentPlayingTeams.Clear();
            // Unlike the knockout load, the match number is restored only when the flag is 1.
            tournamentMatchNumber = PlayerPrefs.GetInt("tournamentMatchNumber", 0);
            // The list was just cleared, and the return value of GameStorage.Load is not assigned
            // here.
            GameStorage.Load();
        }
    }

    
    public static void resetEverythingForTesting()
    {
    }

    public static void unlockEverything()
    {
    }

    public static void startRecording()
    {
        if (isEveryPlayVideoSupported)
        {
            // Needs an object tagged PlayerRing with a Ring component in the scene; its replay
            // button is hidden before recording starts.
            GameObject.FindGameObjectWithTag("PlayerRing").GetComponent<Ring>().hideReplayButton();
            Everyplay.StartRecording();
        }
    }

    public static void pauseRecording()
    {
        if (isEveryPlayVideoSupported)
        {
            // Pausing applies only to an active recording, and resuming only to a paused one.
            if (Everyplay.IsRecording())
            {
                Everyplay.PauseRecording();
            }
        }
    }

    public static void resumeRecording()
    {
        if (isEveryPlayVideoSupported)
        {
            if (Everyplay.IsPaused())
            {
                Everyplay.ResumeRecording();
            }
        }
    }

    public static void stopRecording() {
        if (isEveryPlayVideoSupported)
        {
            // Stopping covers both the recording and the paused state.
            if (Everyplay.IsRecording() || Everyplay.IsPaused())
            {
                Everyplay.StopRecording();
            }
        }
    }

    public static void showRecording()
    {
        if (isEveryPlayVideoSupported)
        {
            Everyplay.PlayLastRecording();
        }
    }

    public static void thumbnailRecording()
    {
        if (isEveryPlayVideoSupported)
        {
            // A thumbnail is taken only while a recording is running.
            if (Everyplay.IsRecording())
            {
                Everyplay.TakeThumbnail();
            }
        }
    }
    
}

/*
 * Shared world cup state: scoring and coin values, the group and knockout match counters, and team
 * lists for the group, eight-team, semifinal and final stages. Saving writes the counters and
 * lists through PlayerPrefs and GameStorage, loading restores them only when the save flag is 1,
 * and quitting clears everything, relocks the cup and returns to the menu.
 */
using UnityEngine;
using System.Collections;

public class wcGameConstants
{
	public const int wcTotalMatches=3;

	public static int wcMatchWinPoints = 2;
	public static int wcMatchLosePoints = 0;
	public static int wcMatchDrawPoints = 1;
	
	public static int coinsEarnWCMatchWin = 30;
	public static int coinsEarnWCMatchLose = 0;
	public static int coinsEarnWCMatchDraw = 5;
	
	public static int coinsToRestartwcMatch=120;
	public static int coinsToWinCup=250;
	public static int coinsToLooseCup=50;
	
	public static int wcMatchNumber = 0;
	public static int wcknockoutMatch=0;
	public static int wctournamentSave=0;
	
	public static ArrayList wcPlayingTeams=new ArrayList();
	public static ArrayList wcKOTeams=new ArrayList();
	public static ArrayList wcSFTeams=new ArrayList();
	public static ArrayList wcFinalTeams=new ArrayList();
	
	//persisant variable
	public static void  wcSaveWinningTeam()
	{
		PlayerPrefs.SetString ("WinningTeam", ControllerScript.winningTeam);
	}
	public static void wcLoadWinningTeam()
	{
		ControllerScript.winningTeam=PlayerPrefs.GetString("WinningTeam",string.Empty);
	}
	
	
	 
	public static void wcSavetournamentStaticVariablesValue()
	{
		// Nothing is saved until the group list holds more than one team, so an unstarted
		// tournament never sets the save flag.
		if(wcPlayingTeams.Count>1)
		{
			PlayerPrefs.SetInt("wcSave",1);
			PlayerPrefs.SetInt("wcMatchNumber",wcMatchNumber);
			PlayerPrefs.SetInt("wcKOMatchNumber",wcknockoutMatch);
			GameStorage.wcSave(wcPlayingTeams);
			GameStorage.wcS8Save(wcKOTeams);
			GameStorage.wcS4Save(wcSFTeams);
			GameStorage.wcFinalSave(wcFinalTeams);
			wcSaveWinningTeam();
			PlayerPrefs.Save();
		}
	}
	public static void wcLoadtournamentStaticVariablesValue()
	{  
	 	// The flag is copied into wctournamentSave even when it is 0, so callers can see whether a
	 	// saved run exists.
	 	wctournamentSave=PlayerPrefs.GetInt("wcSave",0);
		if(wctournamentSave==1)
		{
			wcPlayingTeams.Clear();
			wcMatchNumber=PlayerPrefs.GetInt("wcMatchNumber",0);
			wcknockoutMatch=PlayerPrefs.GetInt("wcKOMatchNumber",0);
			GameStorage.wcLoad ();
			GameStorage.wcS8Load();
			GameStorage.wcSFLoad();
			GameStorage.wcFinalLoad();
			wcLoadWinningTeam();
		}
	}
	
	public static void wcQuitAndResetStaticVariables()
	{
	   	wcPlayingTeams.Clear();
		wcSFTeams.Clear();
		wcFinalTeams.Clear();
		wcKOTeams.Clear();		
		wcMatchNumber=0;
		wctournamentSave=0;
		wcknockoutMatch=0;
		
		GameConstants.lockWorldCup();
		
		// Clearing the flag makes later loads skip restoring, so the next group stage starts a
		// fresh draw.
		PlayerPrefs.SetInt("wcSave",0);
		PlayerPrefs.SetInt("wcMatchNumber",0);
		PlayerPrefs.SetInt("wcKOMatchNumber",0);
		PlayerPrefs.SetString ("WinningTeam", string.Empty);
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMenuScene();
	}
	
	
}

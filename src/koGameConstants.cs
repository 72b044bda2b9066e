/*
 * Holds the sudden-death tournament's static settings and progress; the match number and winner
 * flag are stored in PlayerPrefs. LoadSuddenDeathTournament reads the match number, or 1 if none
 * is saved, and saveSuddenDeathTournament writes it. The reset writes match 1 and winner flag 1.
 */
using UnityEngine;

public class koGameConstants : MonoBehaviour 
{


	public static int suddenDeathTournamentEntryFees=100;
	public static int suddenDeathMatchNumber=1;
	public static int suddenDeathTotalMatches=8;

	public static int coinsToRestartSuddenDeathMatch=100;
	public static int coinsToWinSuddenDeathMatch=20;
	public static int totalCoinEarnKOMatchWin=350;

	public static int coinsToLooseSuddenDeathMatch=10;

	public static int coinsToWinSuddenDeathTournament=150;

	public static int isSuddenMatchWinner;



	public static void SuddenDeathQuitAndResetStaticVariables()
	{
		PlayerPrefs.SetInt("SuddenDeathMatchNumber",1);
		GameConstants.lockKnockout();
		isSuddenMatchWinner=1;
		PlayerPrefs.SetInt("isSuddenMatchWinner", isSuddenMatchWinner);
		
	}

	public static void saveSuddenDeathTournament()
	{

		PlayerPrefs.SetInt("SuddenDeathMatchNumber",suddenDeathMatchNumber);
	}

	public static void LoadSuddenDeathTournament()
	{

		suddenDeathMatchNumber = PlayerPrefs.GetInt("SuddenDeathMatchNumber", 1);
	}

}

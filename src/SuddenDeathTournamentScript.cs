/*
 * Builds the sudden-death tournament ladder from the saved match number. It loads progress,
 * unlocks and animates the flags of matches reached, labels each slot with a team and sets the
 * next opponent in ControllerScript.team2. That opponent and the saved winner flag choose the
 * message and whether the cup shows. The next button opens the versus menu while the tournament is
 * running. After a win or loss it asks through the shared alert dialog to reset, and the confirm
 * handler clears progress and returns to the main menu.
 */
using UnityEngine;

public class SuddenDeathTournamentScript : MonoBehaviour 
{
	public UISprite[] flags;
	public GameObject[] locked;
	public UILabel[] playerNames;
	public UILabel message;
	public UILabel totalKOTeamsLabel;
	public GameObject cup;
	public GameObject nextBtn;
	public GameObject arrow;
	
	string teamName;
	/// <summary>
	/// Evaluated when the component is created, before Start. The array must hold at least
	/// suddenDeathTotalMatches + 1 names, since indices up to that total are read.
	/// </summary>
	string[] teamNamesArray = ControllerScript.getArrayOfTeams ();
	
	// Use this for initialization
	void Start () 
	{
		cup.SetActive(false);

		koGameConstants.LoadSuddenDeathTournament ();
		
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		
		
		// Match numbers 1 to 8 unlock that many slots and highlight slot match - 1, so match 3
		// unlocks slots 0 to 2 and pulses slot 2 in yellow. Number 9, after the final win, unlocks
		// all eight slots with no highlight.
		if (koGameConstants.suddenDeathMatchNumber < 9) 
		{
			for (int i=0; i<koGameConstants.suddenDeathMatchNumber; i++) 
			{

				locked[i].SetActive(false);
				iTween.ScaleFrom(flags[i].gameObject, iTween.Hash("x",0,"y",0,"z",0, "Time",0.6f, "ignoretimescale",true, "EaseType","easeOutBounce"));

			}
			iTween.ScaleTo(flags[koGameConstants.suddenDeathMatchNumber-1].gameObject.transform.GetChild(0).gameObject, iTween.Hash("x",1.08f,"y",1.08f,"z",1f, "Time",0.6f, "ignoretimescale",true, "EaseType","linear", "looptype","pingpong"));

			flags[koGameConstants.suddenDeathMatchNumber-1].gameObject.transform.GetChild(0).gameObject.GetComponent<UISprite>().color=Color.yellow;


		} else 
		{
			for (int i=0; i<koGameConstants.suddenDeathMatchNumber-1; i++) 
			{
				locked[i].SetActive(false);
			}
		}
		
		// A slot's index is total minus i, so with 8 matches team 8 fills slot 0 and team 1 fills
		// slot 7, the order opponents are met in. If the player's own team is in that range, its
		// slot shows Austrailia instead.
		for (int i=koGameConstants.suddenDeathTotalMatches; i>=1; i--) 
		{
			
			if (GameConstants.mySelectedTeam!=teamNamesArray[i]) 
			{
				teamName=teamNamesArray[i];
				flags[Mathf.Abs(i-koGameConstants.suddenDeathTotalMatches)].spriteName=teamNamesArray[i];
			}else 
			{
				teamName="Austrailia";
				flags[Mathf.Abs(i-koGameConstants.suddenDeathTotalMatches)].spriteName="Austrailia";
			}
			playerNames[Mathf.Abs(i-koGameConstants.suddenDeathTotalMatches)].text=teamName.Substring(0,3).ToUpper();
			
			
		}
		
		// The opponent index is 8 - (match - 1): match 1 gives team 8 and match 8 gives team 1.
		// After the final win it gives index 0, the finished state checked below, which is kept
		// even when index 0 is the player's own team.
		if (GameConstants.mySelectedTeam!=teamNamesArray[koGameConstants.suddenDeathTotalMatches-(koGameConstants.suddenDeathMatchNumber-1)] || koGameConstants.suddenDeathMatchNumber==9) 
		{
			ControllerScript.team2=teamNamesArray[koGameConstants.suddenDeathTotalMatches-(koGameConstants.suddenDeathMatchNumber-1)];
		}else 
		{
			// Same swap as the slots: if the opponent would be the player's own team, Austrailia
			// is used.
			ControllerScript.team2="Austrailia";
		}
		
		// Defaults to 1 when nothing is saved, so a new tournament reads as still running.
		koGameConstants.isSuddenMatchWinner=PlayerPrefs.GetInt("isSuddenMatchWinner", 1);
		// Three outcomes: opponent index 0 with flag 1 is a won tournament, any other opponent
		// with flag 1 is still running, and flag 0 is a loss.
		if (ControllerScript.team2==teamNamesArray[0] && koGameConstants.isSuddenMatchWinner==1) 
		{
			message.text="congratulations!!! you win the tournament.";
			cup.SetActive(true);
			
		}
		else if (ControllerScript.team2!=teamNamesArray[0] && koGameConstants.isSuddenMatchWinner==1)
		{
			message.text="knockout all teams.";
		}else 
		{
			message.text="you are knocked out !!!";
		}
		
		// Counts the teams beaten so far, e.g. match 4 shows 3.
		totalKOTeamsLabel.text=string.Empty+(koGameConstants.suddenDeathMatchNumber-1);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void backButtonClicked()
	{
		Instantiate(Resources.Load("Menus/MainMenu"));

		Destroy(transform.root.gameObject);
		
	}
	public void nextButtonClicked()
	{
		
		
		// Only a running tournament goes on to the versus menu; a finished one, won or lost, first
		// asks to reset.
		if (ControllerScript.team2!=teamNamesArray[0] && koGameConstants.isSuddenMatchWinner==1) 
		{
			Instantiate(Resources.Load("Menus/VersusMenu"));
			Destroy(transform.root.gameObject);
			
		}else if (ControllerScript.team2==teamNamesArray[0] && koGameConstants.isSuddenMatchWinner==1)
		{
			
			
			// Removing before adding leaves exactly one subscription, even after several presses.
			AlertDialogManager.AlertDialogConfirmButtonClicked -=
				new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
			AlertDialogManager.AlertDialogConfirmButtonClicked +=
				new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
			
			AlertDialogManager.descriptionText = "current tournament will be reset?";
			AlertDialogManager.shouldDisplayCoinLabel=false;
			AlertDialogManager.enableCloseButton=true;
			Instantiate(Resources.Load("SubMenus/AlertDialog"));
			
			
			
		}else
		{
			AlertDialogManager.AlertDialogConfirmButtonClicked -=
				new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
			AlertDialogManager.AlertDialogConfirmButtonClicked +=
				new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
			
			AlertDialogManager.descriptionText = "tournament lost. Reset current data?";
			AlertDialogManager.shouldDisplayCoinLabel=false;
			AlertDialogManager.enableCloseButton=true;
			Instantiate(Resources.Load("SubMenus/AlertDialog"));
			
		}
	}
	void AlertDialogConfirmButtonClicked()
	{
		Debug.Log("onclick Event recieved in button listener");
		// Resets saved progress to match 1 with winner flag 1 and locks knockout, then returns to
		// the main menu.
		koGameConstants.SuddenDeathQuitAndResetStaticVariables ();
		restartSuddenDeathTournament();

	} 
	void restartSuddenDeathTournament()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMenuScene();

		// Unsubscribing after handling keeps a later dialog from calling this handler. OnDestroy
		// does the same if the dialog is never confirmed.
		AlertDialogManager.AlertDialogConfirmButtonClicked -=
			new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}
	void OnDestroy()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked -=
			new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}
}

/*
 * Runs the end-of-match screen for a knockout match. It freezes time, decides whether the player
 * goes on and pays coins for the result. On a loss it removes the navigation buttons; on a win it
 * animates the next-match button. A win on the last sudden-death match opens the victory menu,
 * while other wins raise the saved knockout match number. The button handlers restore time, write
 * sudden-death progress to PlayerPrefs and load the menu scene. The restart path goes through the
 * shared alert-dialog event, subscribed on click and removed on confirm or destroy.
 */
using UnityEngine;

public class KnockoutMatchEndMenuManager : MonoBehaviour 
{
	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	public UILabel coinsEarn;
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	public GameObject nextMatchButton;
	public GameObject restartMatchButton;
	/// <summary>
	/// Set by restartButtonClicked, so the shared confirm event restarts the match only when this
	/// screen's restart button opened the dialog.
	/// </summary>
	bool isRestartButtonClicked=false;
	bool isPlayerWonMatch=false;
	
	// Use this for initialization
	void Start () 
	{
		// A timeScale of 0 freezes gameplay while the screen is up; the next, quit and restart
		// handlers set it back to 1 before leaving.
		Time.timeScale=0;

		if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
		{
			isPlayerWonMatch=true;
		}


		// In knockout mode a draw also counts as going on, so it takes the win path.
		if(GameModeManager.mode==GameModeManager.GameMode.KNOCKOUT)
		{
			if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam) || ControllerScript.matchDraw)
			{
				isPlayerWonMatch=true;
			}
		}
		// A loss destroys both navigation buttons, shows a toast and adds the knockout losing
		// amount to the saved coins.
		if(!isPlayerWonMatch)
		{
			Destroy(nextMatchButton);
			Destroy(restartMatchButton);
			ToastDialogManager.message = "Oops.. Knocked Out.";
			Instantiate(Resources.Load("SubMenus/Toast"));

			coinsEarn.text=GameConstants.coinsEarnKnockoutLose.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue=GameConstants.coinsEarnKnockoutLose;
			GameConstants.updateCoins(GameConstants.getCoins()+GameConstants.coinsEarnKnockoutLose);
		}

		else
		{
			// Animates the next-match button's first child from local y 73 in a loop.
			iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild(0).gameObject,iTween.Hash("y",73,  "loopType","loop", "isLocal",true,"Time",1f));
		}

		if(isPlayerWonMatch)
		{
			nextMatchButton.SetActive(true);

			print("KO Match Number: "+koGameConstants.suddenDeathMatchNumber);
			// A win adds coinsToWinSuddenDeathMatch (20 by default) to the current coins, so 100
			// coins become 120.
			int winBonus = koGameConstants.coinsToWinSuddenDeathMatch;
			
			print("Win Bonus: "+winBonus);	
			coinsEarn.text=winBonus.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue=winBonus;
			GameConstants.updateCoins(GameConstants.getCoins()+winBonus);

			// Reaching the total (8 by default) ends the tournament: both buttons go, a
			// knockoutWin event is sent, knockout state is reset and the victory menu opens.
			if(koGameConstants.suddenDeathMatchNumber==koGameConstants.suddenDeathTotalMatches)
			{

				Destroy(nextMatchButton);
				Destroy(restartMatchButton);
				GameAnalyticsManager.SendCustomEvent("knockoutWin");
				GameConstants.KnockoutQuitAndResetStaticVariables();				

				if(!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINKNOCKOUT))
				{

					
				}
				Instantiate(Resources.Load("Menus/VictoryMenu"));
				
			}else
			{
				GameConstants.knockoutMatchNumber++;
				GameConstants.SaveKnockoutStaticVariablesValue();
			}
		}
		Debug.Log(GameConstants.knockoutMatchNumber + " "+ GameConstants.knockoutTotalMatches);

		team1Label.text=GameConstants.mySelectedTeam;
		team2Label.text=ControllerScript.team2;
		
		team1Sprite.spriteName=GameConstants.mySelectedTeam;
		team2Sprite.spriteName=ControllerScript.team2;
		
		// Score text is local, then visiting, joined by a dash, e.g. "3-2".
		goalsLabel.text=Camera.main.GetComponent<InGameState>().score_local +"-" + Camera.main.GetComponent<InGameState>().score_visiting;

		displayStoreItemDialog();
	}
	public void restartButtonClicked()
    {
		isRestartButtonClicked = true;
		// Removing before adding leaves exactly one subscription, even after several presses.
		AlertDialogManager.AlertDialogConfirmButtonClicked -=
			new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.AlertDialogConfirmButtonClicked +=
			new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		
		AlertDialogManager.descriptionText = "restart match?";
		AlertDialogManager.enableCloseButton=true;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));


	}
	public void nextMatchButtonClicked()
	{

		Time.timeScale = 1;
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		ControllerScript.LoadMenuScene();
		
		Time.timeScale = 1;
		MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;

		// SuddenDeathTournamentScript reads this progress. A loss stores winner flag 0; a win
		// stores 1 and advances the match number. The match number is saved before the menu scene
		// loads again.
		if (!isPlayerWonMatch)
		{
			koGameConstants.isSuddenMatchWinner=0;
			PlayerPrefs.SetInt("isSuddenMatchWinner", koGameConstants.isSuddenMatchWinner);
		} else
		{
			koGameConstants.isSuddenMatchWinner=1;
			koGameConstants.suddenDeathMatchNumber++;
			PlayerPrefs.SetInt("isSuddenMatchWinner", koGameConstants.isSuddenMatchWinner);
		}
		koGameConstants.saveSuddenDeathTournament();
		if (koGameConstants.suddenDeathMatchNumber == 9 && koGameConstants.isSuddenMatchWinner==1)
		{
			ControllerScript.LoadMenuScene();
			Destroy(transform.root.gameObject);
			
		}
		else 
		{
			ControllerScript.LoadMenuScene();
			Destroy(transform.root.gameObject);
		}
	}
	public void tellFriendButtonClicked()
	{
		
	}
	
	/// <summary>
	/// Quitting takes the same path as the next-match button.
	/// </summary>
	public void QuitMatchButtonClicked()
	{
		
		Time.timeScale = 1;
		nextMatchButtonClicked();

	}
	void displayStoreItemDialog()
	{
		if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
		{
			return;
		}
		
		if( ControllerScript.totalNumberOfMatchesPlayed()%2==0)
		{
			if(!StoreItemsManagerScript.isUnlimitedEnergyUnlocked())
			{
			}else if(!StoreItemsManagerScript.isPerfectSnatchUnlocked())
			{
			}
				
		}else
		{
			if(!StoreItemsManagerScript.isPerfectSnatchUnlocked())
			{
			}else if(!StoreItemsManagerScript.isUnlimitedEnergyUnlocked())
			{
			}				
		}
	}
	void AlertDialogConfirmButtonClicked()
	{
		// A restart costs coinsToRestartSuddenDeathMatch (100 by default). With 150 coins the
		// player keeps 50 and the match scene reloads; below 100 nothing happens.
		if(GameConstants.getCoins()>=koGameConstants.coinsToRestartSuddenDeathMatch)
		{
			
			//Removing Coins
			Debug.Log("onclick Event recieved in button listener");
			GameConstants.updateCoins (GameConstants.getCoins() - koGameConstants.coinsToRestartSuddenDeathMatch);
			Debug.Log ("2: " + GameConstants.getCoins ());
			
			
			if (isRestartButtonClicked) 
			{
				restartMatchForCoins();
			}
			
			// Calling OnDestroy directly only drops the event subscription; the object is not
			// destroyed.
			OnDestroy();
		}else
		{
		}
		
	} 
	void restartMatchForCoins()
	{
		Time.timeScale = 1;
		ControllerScript.LoadGamePlayScene();
	}
	void AlertDialogCancelButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.KnockoutQuitAndResetStaticVariables();
		ControllerScript.LoadMenuScene();
	}
	void AlertDialogDeductCoinsConfirmButtonClicked()
	{
		
	}
	void AlertDialogDeductCoinsCancelButtonClicked()
	{
		
	}
	void OnDestroy()
	{
		Debug.Log ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -=
			new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}
	
}

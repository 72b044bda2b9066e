/*
 * Drives the game-mode selection menu, where each button either opens a mode directly or offers to
 * buy a locked mode with coins. Menu changes set MenuManager state, instantiate the next menu
 * prefab from Resources and destroy this menu's root. For purchases, two flags record which mode
 * the shared AlertDialog is confirming. This component subscribes to the static confirm event when
 * it offers a purchase and unsubscribes in OnDestroy.
 */
using UnityEngine;
public class SelectionMenuListener : MainMenuListener
{
		public static string centerObject;
		public GameObject menuItemsWidget;
		public GameObject lockIconTournamentGameObject;
		public GameObject lockIconWorldcupGameObject;
		public GameObject lockIconKnockoutGameObject;
		/// <summary>
		/// These flags tell AlertDialogConfirmButtonClicked which purchase is pending. With neither
		/// set, it takes the knockout branch.
		/// </summary>
		bool isTournamentGoingToUnlock = false;
		bool isWorldcupGoingToUnlock = false;
		void Awake ()
		{
				MenuManager.setVisibleAnimated (menuItemsWidget);
		}

		void Start ()
		{
				// Lock icons are destroyed for modes already unlocked, so any icon that remains
				// marks a locked mode.
				if (GameConstants.isTournamentUnlock ()) {
						Destroy (lockIconTournamentGameObject);
				}

				if (GameConstants.isWorldcupUnlocked ()) {
						Destroy (lockIconWorldcupGameObject);
				}

		}
		
		public void OpenQucikGame ()
		{
				GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
				MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
				MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
				Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
				// Destroys the whole menu hierarchy, not just this component, after the
				// replacement menu has been created.
				Destroy (transform.root.gameObject);
		}

		public void OpenKnockout ()
		{
				startKnockout ();	
		}

		/// <summary>
		/// An unlocked mode starts at once. For a locked mode, coins equal to the fee are enough: a
		/// fee of 300 with 300 coins opens the confirm dialog and leaves 0 after purchase. With
		/// fewer coins, CoinsAlertDialog is shown with the cost and item name instead.
		/// </summary>
		public void OpenWorldCup ()
		{
				if (GameConstants.isWorldcupUnlocked ()) {
						startWorldCup ();	
				} else {
					if(GameConstants.coinsToUnlockWorldCup <= GameConstants.getCoins()){
						isWorldcupGoingToUnlock = true;
						isTournamentGoingToUnlock = false;
						// Removing before adding keeps a single subscription for this handler even
						// when the button is pressed repeatedly, so one confirm does not charge
						// the fee twice.
						AlertDialogManager.AlertDialogConfirmButtonClicked-=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
						AlertDialogManager.AlertDialogConfirmButtonClicked+=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
						AlertDialogManager.descriptionText = "ENTRY FEE FOR WORLDCUP: \n" + GameConstants.coinsToUnlockWorldCup + " coins";
						AlertDialogManager.prizeValue = wcGameConstants.coinsToWinCup;
						AlertDialogManager.enableCloseButton = true;
						Instantiate (Resources.Load ("SubMenus/AlertDialog"));	
					}else{
						CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockWorldCup;
						CoinsAlertMenuListener.itemName = "WorldCup Mode";
						Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));	
					}


				}
		}

		void startKnockout ()
		{
				GameModeManager.mode = GameModeManager.GameMode.KNOCKOUT;
				MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;
				Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
				Destroy (transform.root.gameObject);
		}

		void startTournament ()
		{	
				GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
				MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
				Instantiate (Resources.Load ("Menus/TournamentLevelsMenu"));		
				Destroy (transform.root.gameObject);
		}
		
		public void startWorldCup ()
		{
				GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
				MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
				Instantiate (Resources.Load ("Menus/wcGroupStage"));
				Destroy (transform.root.gameObject);
		}
		
		public void Opentournament ()
		{
				if (GameConstants.isTournamentUnlock ()) {
						startTournament ();
				} else {
					// Same purchase flow as OpenWorldCup, using the tournament fee and prize and
					// setting the flags the other way round.
					if(GameConstants.coinsToUnlockTournament <= GameConstants.getCoins()){
						isTournamentGoingToUnlock = true;
						isWorldcupGoingToUnlock = false;
						AlertDialogManager.AlertDialogConfirmButtonClicked-=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
						AlertDialogManager.AlertDialogConfirmButtonClicked+=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
						AlertDialogManager.descriptionText = "ENTRY FEE FOR TOURNAMENT: \n" + GameConstants.coinsToUnlockTournament + " coins"; 
						AlertDialogManager.prizeValue = GameConstants.coinsEarntournamentWin;
						AlertDialogManager.enableCloseButton = true;
						Instantiate (Resources.Load ("SubMenus/AlertDialog"));	
					}else{
						CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockTournament;
						CoinsAlertMenuListener.itemName = "Tournament Mode";
						Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));	
					}
				}
		}

		public void OpenTraningMatch(){
			GameModeManager.mode = GameModeManager.GameMode.TRAINING;
			ControllerScript.LoadGamePlayScene();
		}
		
		public void OpenRemoveAdsDialog ()
		{

		}
		
		public void OpenRateUsDialog ()
		{
				Debug.Log(" open rate us dialog. ");
				RateUsButtonClicked();
		}
		
		/// <summary>
		/// Before returning to the main menu, switches the ad state to OnMainMenu, but only when a
		/// UI-tagged object exists.
		/// </summary>
		public void BackButtonClicked ()
		{
				GameObject uiObject = GameObject.FindGameObjectWithTag ("UI");
				if (uiObject != null) {
						AdConstants.currentState = AdConstants.States.OnMainMenu;
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
				}
				MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate (Resources.Load ("Menus/MainMenu"));
				Destroy (transform.root.gameObject);
		}
		
		public void openStoreMenu ()
		{
				Instantiate (Resources.Load ("Menus/StoreMenu"));
				MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
				MenuManager.state = MenuManager.MenuState.STORE_MENU;
				Destroy (transform.root.gameObject);
		}
		
		/// <summary>
		/// Deducts the pending fee from the current balance, records the unlock and opens the mode,
		/// so 500 coins minus a 300 fee leaves 200. Opening the mode schedules this menu's
		/// destruction, and the header bar is then found by tag and refreshed, so a
		/// HeaderMenu-tagged object must exist.
		/// </summary>
		void AlertDialogConfirmButtonClicked ()
		{
				if (isTournamentGoingToUnlock) {
				Debug.Log("isTournamentGoingToUnlock");
						GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.coinsToUnlockTournament);
						if (!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKKNOCKOUT)) {
						}
						GameAnalyticsManager.SendCustomEvent ("Unlock:tournament");
						GameConstants.unLockTournament ();
						startTournament ();
				} else if (isWorldcupGoingToUnlock) {
				Debug.Log("isWorldcupGoingToUnlock");
						GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.coinsToUnlockWorldCup);
						GameConstants.unlockWorldCup ();
						startWorldCup ();
				} else {
				Debug.Log("KnockOutIs Going to be unlocked");
						GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.coinsToUnlockKnockOut);
						if (!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKKNOCKOUT)) {
						}
						GameAnalyticsManager.SendCustomEvent ("Unlock:knockout");
						GameConstants.unlockKnockout ();
						startKnockout ();
				}
				GameObject.FindGameObjectWithTag("HeaderMenu").GetComponent<HeaderBarListener>().updateTeam();
		}
		
		void OnDestroy ()
		{
				// The event is static, so without this the handler would keep firing on a
				// destroyed listener after the menu closes.
				AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
		}

}

/*
 * Backs the settings submenu. Start reads the saved team and each toggle setting from
 * GameConstants and ControllerScript and shows them as BtnOn or BtnOff sprites, and each toggle
 * handler flips its sprite and writes the new value back. The sprite name itself is the toggle's
 * state: handlers read it to pick the new value. The two reset actions share one confirmation
 * dialog, with isKnockoutAlertDialog recording which reset the confirm handler runs. The dialog
 * handlers are attached to static AlertDialogManager events and removed in OnDestroy.
 */
using UnityEngine;

public class SettingsMenuListener : MonoBehaviour {

	public GameObject musicStatus;
	public GameObject everyPlayStatus;
	public GameObject shareStatus;
	public GameObject selectedTeam;
	public GameObject autoReplayStatus;
	/// <summary>
	/// ResetKnockout sets this true and ResetTournament sets it false before the dialog opens;
	/// AlertDialogConfirmButtonClicked reads it.
	/// </summary>
	bool isKnockoutAlertDialog = false;
	// Use this for initialization
	void Start () {
		// Loaded first so mySelectedTeam is current before the flag sprite is chosen.
		GameConstants.loadMySelectedTeam();
		Debug.Log(this);
		Debug.Log("settings menu called. ");
		

		// An empty team name means no team has been chosen and shows a placeholder sprite;
		// otherwise the team name doubles as its sprite name.
		if (GameConstants.mySelectedTeam == string.Empty)
		{
			selectedTeam.GetComponent<UISprite>().spriteName = "with question mark";
		}
		else
		{
			selectedTeam.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
		}

		if (ControllerScript.isFacebookSharingEnabled())
		{
			shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
		}
		else
		{
			shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
		}

		if (ControllerScript.isSoundOn())
		{
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
		}
		else
		{
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
		}

		if (ControllerScript.isEveryPlayOn())
		{
			everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
		}
		else
		{
			everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
		}

		if (ControllerScript.isAutoReplayEnabled())
		{
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
		}
		else
		{
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
		}

	}
	void OnClick() {

	}
	public void ResetKnockout() 
	{

		isKnockoutAlertDialog = true;
		
		// The events are static, so these handlers stay attached after the dialog closes until
		// OnDestroy removes them.
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
		AlertDialogManager.descriptionText = "All your progress will be lost ? ";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}

	public void ResetTournament()
	{
		
		isKnockoutAlertDialog = false;
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
		AlertDialogManager.descriptionText = "All your progress will be lost ?";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}

	public void CloseDialog(){
		// Destroys the hierarchy root, so the whole settings menu goes, not just this component's
		// object.
		Destroy(transform.root.gameObject);
	}
	public void MusicStatus()
	{
		// Only the sprite name is read: BtnOn turns sound off, and any other name turns it on.
		if (musicStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn")
		{ 
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
			ControllerScript.toggleSoundOnOff(false);	
		}
		else
		{
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
			ControllerScript.toggleSoundOnOff(true);

		}
	}

	public void facebookShareStatus()
	{
		if (shareStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn")
		{ 
			shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
			// Sharing takes 0 or 1 rather than the bool that toggleSoundOnOff takes.
			ControllerScript.toggleFacebookSharingOnOff(0);	
		}
		else
		{
			shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
			ControllerScript.toggleFacebookSharingOnOff(1);

		}
	}

	public void EveryPlayStatus()
	{
		if (everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn")
		{ 
			everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
			// Auto replay follows EveryPlay: turning EveryPlay off also turns auto replay off, and
			// turning it on turns auto replay on.
			ControllerScript.EveryPlayOnOff(0);
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
			ControllerScript.AutoReplayOnOff(0);
		}
		else
		{
			everyPlayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
			ControllerScript.EveryPlayOnOff(1);
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
			ControllerScript.AutoReplayOnOff(1);
		}
	}

	public void AutoEveryPlayReplayStatus()
	{
		if (autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn")
		{ 
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
			ControllerScript.AutoReplayOnOff(0);
		}
		else
		{
			autoReplayStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
			ControllerScript.AutoReplayOnOff(1);
		}
	}
	
	public void RestorePurchases()
	{
	}

	public void OpenTutorial () 
	{
		Instantiate(Resources.Load("SubMenus/TutorialMenu"));
	}

	public void OpenLeaderboard()
	{
	}

	/// <summary>
	/// Runs the reset chosen by isKnockoutAlertDialog, then returns MenuManager to SETTING_MENU in
	/// either case, as cancel does.
	/// </summary>
	void AlertDialogConfirmButtonClicked() {

			if (isKnockoutAlertDialog) {
				koGameConstants.SuddenDeathQuitAndResetStaticVariables ();
			}
			else {
				
				GameConstants.tournamentQuitAndResetStaticVariables ();
			}
		


		MenuManager.state = MenuManager.MenuState.SETTING_MENU;
	}
	
	void AlertDialogCancelButtonClicked() {

		MenuManager.state = MenuManager.MenuState.SETTING_MENU;
	}

	void OnDestroy()
	{
		// Removing the handlers here keeps the static events from calling into this destroyed
		// listener.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}

	public void ChangeTeam()
	{
		// previousState SETTING_MENU is what TeamSelectionMenuListener.backButtonClicked checks to
		// rebuild both the settings and main menus.
		MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
		Instantiate(Resources.Load("Menus/TeamSelectMenu"));
		MenuManager.previousState = MenuManager.MenuState.SETTING_MENU;
		Destroy(transform.root.gameObject);
		
		// Team selection instantiates a new MainMenu on each of its exits, so any existing object
		// tagged MainMenu is destroyed here.
		GameObject mainMenu = GameObject.FindGameObjectWithTag("MainMenu");

		if (mainMenu != null)
		{
			Destroy(mainMenu);
		}
	}
}

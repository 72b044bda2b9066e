/*
 * Runs the team and player-profile screen. Start names each child of CountryWidget after a team
 * from ControllerScript.getArrayOfTeams, restores the saved name and age group, and shows the
 * current team's flag. Arrow and flag buttons change GameConstants.mySelectedTeam at once, while
 * nextButtonClicked checks the age choice, saves name and age, and commits the team. Changing an
 * already saved team needs confirmation through the static AlertDialogManager events, whose
 * confirm handler saves the team and resets progress in every career mode. The confirm, cancel and
 * unchanged-team paths all end in OpenSelectionMenu, which builds the main menu and destroys this
 * one.
 */
using UnityEngine;

public class TeamSelectionMenuListener : MonoBehaviour
{
	public UISprite team1Logo;
	/// <summary>
	/// Start never sets this from the saved team, so the first arrow press steps from index 0, not
	/// from the current team.
	/// </summary>
	int indexOfTeam1;
	string[] arrayOfTeamLogo;
	/// <summary>
	/// The team saved before this screen opened; nextButtonClicked compares against it to tell a
	/// first choice, a change or no change apart.
	/// </summary>
	string prevSelectedTeam;
	public UILabel teamName;

	public UILabel nameLabel;
	public UILabel ageLabel;
	public UILabel status;

	public UIToggle option1;
	public UIToggle option2;
	public UIToggle option3; 
	

	string playerName;
	int age;

	int teamIndex=0;
	public GameObject closeBtn;
    public Transform CountryWidget;


	// Use this for initialization

	void Start()
	{
		GameConstants.loadMySelectedTeam();
		prevSelectedTeam = GameConstants.mySelectedTeam;
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams();
		
		if((GameObject.FindGameObjectWithTag("TutorGuide")) != null)
		{
			TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.SELECT_COUNTRY;
			TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
		}

        // Children are named in order, and sliderFlagButtonClicked later reads that name.
        // CountryWidget needs no more children than there are teams, or the array index runs past
        // its end.
        foreach (Transform child in CountryWidget)
		{

			child.name=arrayOfTeamLogo[teamIndex];

			child.GetComponent<UISprite>().spriteName=arrayOfTeamLogo[teamIndex];
			child.GetComponent<UIButton>().normalSprite=arrayOfTeamLogo[teamIndex];
			teamIndex++;
		}



		// An empty saved name means there is no profile yet, so the close button is removed.
		if (GameConstants.getPlayerName()==string.Empty)
		{
			Destroy(closeBtn);
		}
		else
		{
			nameLabel.text=GameConstants.getPlayerName();
			// Age groups 1 and 2 select the first two toggles; any other saved value, including 3,
			// selects the third.
			if (GameConstants.getPlayerAge()==1)
			{
				option1.value=true;
			}
			else if(GameConstants.getPlayerAge()==2)
			{
				option2.value=true;
			}
			else
			{
				option3.value=true;
			}
		}
		
		
		// Only null is replaced with the first team; an empty name is kept.
		if (GameConstants.mySelectedTeam == null)
		{
			GameConstants.mySelectedTeam = arrayOfTeamLogo[0];
		}
		
		team1Logo.spriteName = GameConstants.mySelectedTeam;


	}
	
	void OnClick()
	{
		if (gameObject.name.Equals("DownArrow_1"))
		{
			downArrowClicked();
		}
		else if (gameObject.name.Equals("UpArrow_1"))
		{
			upArrowClicked();
		}
		else if (gameObject.name.Equals("StartButton"))
		{
		}
		else if (gameObject.name.Equals("BackButton"))
		{
			
		}
	}
	
	
	public void downArrowClicked()
	{
		// Wraps around: with 10 teams, index 9 goes to 0. The later % changes nothing, since the
		// index is already in range.
		if (++indexOfTeam1 >= arrayOfTeamLogo.Length)
		{		
			indexOfTeam1 = 0;
		}
		Debug.Log("idnex2" + indexOfTeam1);
		team1Logo.spriteName = arrayOfTeamLogo[indexOfTeam1 % arrayOfTeamLogo.Length];
		GameConstants.mySelectedTeam = arrayOfTeamLogo[indexOfTeam1 % arrayOfTeamLogo.Length];
		
		team1Logo.gameObject.transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(team1Logo.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.05f));

		GameConstants.loadMySelectedTeam();
	}
	
	public void upArrowClicked()
	{
		// Wraps from 0 back to the last index.
		if (--indexOfTeam1 < 0)
		{		
			indexOfTeam1 = arrayOfTeamLogo.Length - 1;
		}

		
		team1Logo.spriteName = arrayOfTeamLogo[indexOfTeam1 % arrayOfTeamLogo.Length];
		GameConstants.mySelectedTeam = arrayOfTeamLogo[indexOfTeam1 % arrayOfTeamLogo.Length];
		team1Logo.gameObject.transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(team1Logo.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.05f, "EaseType", "easeOutBounce"));
		
	}
	
	public void backButtonClicked(int backButton)
	{	
		
		// SettingsMenuListener.ChangeTeam sets previousState to SETTING_MENU; that path rebuilds
		// both the settings and main menus.
		if (MenuManager.previousState == MenuManager.MenuState.SETTING_MENU) 
		{
			Instantiate(Resources.Load("SubMenus/SettingsMenu"));
			Instantiate(Resources.Load("Menus/MainMenu"));
		}
		else if(MenuManager.previousState == MenuManager.MenuState.MAIN_MENU)
		{
			Instantiate(Resources.Load("Menus/MainMenu"));
		}
		else 
		{
			Instantiate(Resources.Load("Menus/SelectionMenu"));
		}

		Destroy(transform.root.gameObject);

	}
	
	public void nextButtonClicked()
	{	


		
		// The first set toggle wins; age 0 means none is set, and nothing is saved.
		if (option1.value==true)
		{
			age=1;
		}
		else if (option2.value==true)
		{
			age=2;
		}
		else if (option3.value==true)
		{
			age=3;
		}
		else
		{
			age=0;
		}
		
		if (age!=0)
		{
			// An empty name field is stored as the literal "Name".
			if (nameLabel.text!=string.Empty)
			{
				playerName=nameLabel.text;
				PlayerPrefs.SetString("playerName",playerName);
			}
			else
			{
				playerName="Name";
				PlayerPrefs.SetString("playerName",playerName);
			}
			
			PlayerPrefs.SetInt("playerAge",age);
			PlayerPrefs.Save();
			status.text="updated";

			// The flag sprite is taken as the final choice, overriding what mySelectedTeam held.
			GameConstants.mySelectedTeam = team1Logo.spriteName;
			
			// With no previous team the choice is saved straight away. A different team first
			// needs confirmation, and the confirm handler saves it. The same team needs no save.
			if (prevSelectedTeam == string.Empty) {
				GameConstants.saveMySelectedTeam();
					GameAnalyticsManager.SendCustomEvent ("teamSelectionMenu:firstTeam:" + GameConstants.mySelectedTeam);
					OpenSelectionMenu ();
				}
			else if(!prevSelectedTeam.Equals(GameConstants.mySelectedTeam))
			{
				AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
				AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
				AlertDialogManager.descriptionText = "Career mode will be reset ? ";
				AlertDialogManager.enableCloseButton = true;
				Instantiate(Resources.Load("SubMenus/AlertDialog"));
				Debug.Log(" -------------- 2 --------------");
			}
			else
			{
				Debug.Log(" -------------- 3 --------------");
				OpenSelectionMenu();
			}
			
		}
		else
		{
			status.text="enter compulsory fields";
		}
		
		
	}
	public void sliderFlagButtonClicked (GameObject flag)
	{
		team1Logo.spriteName=flag.name;
		teamName.text=flag.name;
		GameConstants.mySelectedTeam = flag.name;
		

	}

	/// <summary>
	/// Saving and resetting knockout, tournament, world cup and sudden-death progress happen only
	/// on confirm; cancel leaves the saved team unchanged but still leaves the screen.
	/// </summary>
	void AlertDialogConfirmButtonClicked() {
		GameConstants.saveMySelectedTeam();
		GameAnalyticsManager.SendCustomEvent("teamSelectionMenu:changeTeam:"+GameConstants.mySelectedTeam);
		GameConstants.KnockoutQuitAndResetStaticVariables();
		GameConstants.tournamentQuitAndResetStaticVariables();
		wcGameConstants.wcQuitAndResetStaticVariables();
		koGameConstants.SuddenDeathQuitAndResetStaticVariables();
		OpenSelectionMenu();
	}
	
	void AlertDialogCancelButtonClicked() {
		OpenSelectionMenu();
	}

	void OpenSelectionMenu()
	{
		Instantiate(Resources.Load("Menus/MainMenu"));
		GameObject.FindGameObjectWithTag("HeaderMenu").GetComponent<HeaderBarListener>().updateTeam();
		// Records the state this menu was reached from before state moves to MAIN_MENU.
		MenuManager.previousState = MenuManager.state;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		if((GameObject.FindGameObjectWithTag("TutorGuide")) != null)
		{
			TutorGuideMenuManager.instance.state = TutorGuideMenuManager.TutorGuideState.QUICK_MATCH;
			TutorGuideMenuManager.instance.shouldCheckBoxCollider = true;
		}
		Destroy(transform.root.gameObject);
	}
	
	void OnDestroy()
	{
		Debug.Log ("Removed From Listener");
		// Unsubscribing stops a later dialog's static events from reaching this destroyed
		// listener.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}
}

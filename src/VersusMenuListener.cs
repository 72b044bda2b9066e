/*
 * Builds the pre-match versus screen. Awake resets difficulty to easy, fills the player's
 * win-ratio, accuracy and quickness bars, then derives an opponent stat index from the current
 * game mode. setupOpponentTeams writes that index's values into the shared TeamManagementScript
 * enemy stats and then redraws the opponent bars through setTeamValues, so each stat change goes
 * through that pair. In quick match the arrow buttons step TeamNum through the team list. The
 * remaining handlers adjust the match-time factor or difficulty, or replace this menu with another
 * menu or the gameplay scene.
 */
using UnityEngine;

public class VersusMenuListener : MonoBehaviour {
	
	public UILabel OpponentRank;
	public UILabel team1Name;
	public UILabel team2Name;
	
	public UISprite team1Flag;
	public UISprite team2Flag;
	
	public GameObject teamChangingWidget;
	
	public UISlider opponentDefense;
	public UISlider opponentAccuracy;
	public UISlider opponentQuickness;
	
	public UILabel opponentDefenseLabel;
	public UILabel opponentAccuracyLabel;
	public UILabel opponentQuicknessLabel;
	
	public UISlider playerAccuracy;
	public UISlider playerQuickness;
	public UISlider playerWinRatio;
	
	public UILabel playerAccuracyLabel;
	public UILabel playerQuicknessLabel;
	public UILabel playerWinRatioLabel;
	
	public GameObject time;
	
	/// <summary>
	/// Starting opponent index for quick match; it indexes teamsArray and is also shown as the
	/// rank, so the screen opens on teamsArray[18] labelled Rank: 18.
	/// </summary>
	private int TeamNum = 18;
	
	/// <summary>
	/// Filled once by the field initializer when the component is created; setTeam reads names
	/// through this field, while the arrow buttons take the length from a fresh getArrayOfTeams
	/// call.
	/// </summary>
	private string[] teamsArray = ControllerScript.getArrayOfTeams();
	
	void Awake(){
		// Difficulty goes back to easy each time this menu is created, so a choice made with the
		// difficulty buttons lasts only until the next versus screen.
		ControllerScript.difficultyState = ControllerScript.DifficultyState.EASY;
	// Rank text is shown only in quick match; setTeamValues repeats this same check whenever the
	// opponent stats are redrawn.
	if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH){
		OpponentRank.text = "Rank: "+TeamNum;
		
		} else {
			OpponentRank.text = string.Empty;
		}
		
		
		setMyTeamValues();
		
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH){
			// setTeam copies teamsArray[TeamNum] into ControllerScript.team2, which the name and
			// flag assignments at the end of Awake read back.
			setTeam();
			setupOpponentTeams(TeamNum);
			teamChangingWidget.SetActive(true);
		} else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){
			// The index falls as the knockout match number rises, e.g. match 3 gives |10-3| = 7;
			// Abs keeps it non-negative past match 10.
			setupOpponentTeams(Mathf.Abs(10-koGameConstants.suddenDeathMatchNumber));
			teamChangingWidget.SetActive(false);
		} else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
			// Tournament match 2 gives |8-2| = 6, so later matches select lower indices.
			setupOpponentTeams(Mathf.Abs(8-GameConstants.tournamentMatchNumber));
			teamChangingWidget.SetActive(false);
		} else if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP||GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL){
			teamChangingWidget.SetActive(false);
			// Group and knockout counters are summed, e.g. wcMatchNumber 3 plus wcknockoutMatch 1
			// gives |6-4| = 2.
			setupOpponentTeams(Mathf.Abs(6-(wcGameConstants.wcMatchNumber+wcGameConstants.wcknockoutMatch)));
		} else if(GameModeManager.mode == GameModeManager.GameMode.STORY){
			teamChangingWidget.SetActive(false);
			// Story level 1 gives |4-1| = 3.
			setupOpponentTeams(Mathf.Abs(4-StoryModeConstants.levelNumber));
		}
		else {
			// Any other mode hides the widget and never calls setupOpponentTeams, so the enemy
			// values and opponent bars keep whatever they held before.
			teamChangingWidget.SetActive(false);
		}
		
		team1Name.text = GameConstants.mySelectedTeam;
		team2Name.text = ControllerScript.team2;
		
		// Flags use the team name itself as the sprite name, so each team name must match a sprite
		// name.
		team1Flag.spriteName = GameConstants.mySelectedTeam;
		team2Flag.spriteName = ControllerScript.team2;
		
		// The arrow handlers parse the label tagged TimeLabel with int.Parse, so that label must
		// hold a plain integer such as this factor.
		time.GetComponent<UILabel>().text = ControllerScript.getGamePlayTimeFactor().ToString();
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	//CLICK EVENT FUNCTIONS
	public void backButtonClicked(){
		
		// Each mode instantiates its own menu prefab; a mode with no branch opens nothing, yet the
		// root is still destroyed below.
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH){
			Instantiate(Resources.Load("Menus/MainMenu"));
		} else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){
			Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
		} else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
			Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
		} else if(GameModeManager.mode == GameModeManager.GameMode.STORY){
			Instantiate(Resources.Load("Menus/SubStoryMenu"));
		} else if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP||GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL){
			// The knockout menu opens only when the group match count has reached wcTotalMatches
			// and the knockout counter is above zero, e.g. wcMatchNumber 3 of 3 with
			// wcknockoutMatch 1; otherwise the group stage opens.
			if(wcGameConstants.wcMatchNumber == wcGameConstants.wcTotalMatches&&wcGameConstants.wcknockoutMatch>0){
				Instantiate(Resources.Load("Menus/wcKnockOuts"));
			} else {
				Instantiate(Resources.Load("Menus/wcGroupStage"));
			}
		}
		
		// Destroying the root removes the whole versus menu hierarchy, not only the object holding
		// this script.
		Destroy(transform.root.gameObject);
	}
	
	public void TeamUpgradeButton(){
		// Set before instantiating, so the state is already VERSUS_MENU when the upgrade menu's
		// Awake runs during Instantiate.
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Instantiate(Resources.Load("Menus/TeamUpgradeMenu"));
		Destroy(transform.root.gameObject);
	}
	
	
	public void startMatchButtonClicked(){
		// The UI-tagged object is optional; when it exists, its AdManager is switched to the
		// OnPlaying state before the gameplay scene is requested.
		GameObject AdObject = GameObject.FindGameObjectWithTag("UI");
		if(AdObject!=null){
		AdConstants.currentState=AdConstants.States.OnPlaying;
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		} 
		MenuManager.state = MenuManager.MenuState.HUD_MENU;
		ControllerScript.LoadGamePlayScene();
	}
	
	public void LeftArrowClick(){
		// Reads the current factor back from the label rather than from ControllerScript, so label
		// and stored factor must stay in step; both are written together below.
		UILabel timeLabel = GameObject.FindGameObjectWithTag("TimeLabel").GetComponent<UILabel>();
		int num = int.Parse(timeLabel.text);
		// Lower bound 1: at "1" the click does nothing.
		if(num>1){
			num--;
			ControllerScript.setGamePlayTimeFactor(num);
			timeLabel.text = string.Empty+num;
		}
	}
	
	public void RightArrowClick(){
		UILabel timeLabel = GameObject.FindGameObjectWithTag("TimeLabel").GetComponent<UILabel>();
		int num = int.Parse(timeLabel.text);
		// Upper bound 5, so the factor stays within 1 to 5; e.g. "4" becomes 5 and a further click
		// is ignored.
		if(num<5){
			num++;
			ControllerScript.setGamePlayTimeFactor(num);
			timeLabel.text = string.Empty+num;
		}
		
	}
	
	/// <summary>
	/// The three difficulty handlers only set the shared state; nothing on screen changes here.
	/// </summary>
	public void easyButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.EASY;
	}
	
	public void mormalButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.NORMAL;
	}
	
	public void hardButtonClicked(){
		ControllerScript.difficultyState = ControllerScript.DifficultyState.HARD;
	}
	
	/// <summary>
	/// Writes the three shared enemy stats for an opponent index from 0 to 47; an index outside
	/// that range matches no case, leaves the previous values in place, and still redraws the bars.
	/// </summary>
	private void setupOpponentTeams(int OpponentTeamNumber){
	switch(OpponentTeamNumber){
		// Case 0 as an example: defence 2 shows as 80%, accuracy 9 as 90%, and quickness 7 as 7 *
		// 12.85 = 89.95, rounded to 90%.
		case 0:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2.0f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 9f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 7f;
			break;
		
		case 1:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 9f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.7f;
			break;
		
		case 2:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 9f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.5f;
			break;
		
		case 3:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 8f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.2f;
			break;
		
		case 4:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 4f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 7f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6f;
			break;
		
		case 5:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 4f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 8f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.7f;
			break;
		
		case 6:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 7f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.4f;
			break;
		
		case 7:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.2f;
			break;
		
		case 8:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5f;
			break;
		
		case 9:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5f;
			break;
		
		case 10:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.5f;
			break;
		case 11:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 7f;
			break;
		case 12:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.7f;
			break;
		case 13:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.5f;
			break;
		case 14:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 6f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.2f;
			break;
		case 15:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 4f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6f;
			break;
		case 16:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 4f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.7f;
			break;
		case 17:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 6f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.4f;
			break;
		
		case 18:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5.3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.2f;
			break;
		case 19:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.2f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.7f;
			break;
		case 20:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.5f;
			break; 
		case 21:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.5f;
			break;
		
		case 22:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 7f;
			break;
		case 23:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 2f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.7f;
			break;
		case 24:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.5f;
			break;
		case 25:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6.2f;
			break;
		case 26:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6f;
			break;
		case 27:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.2f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.5f;
			break;
		case 28:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.2f;
			break;
		case 29:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.8f;
			break;
		case 30:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5f;
			break;
		case 31:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6f;
			break;
		case 32:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.5f;
			break;
			
		case 33:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.4f;
			break;
		
		
		case 34:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5.3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.2f;
			break;
		
		case 35:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5.4f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.2f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.2f;
			break;
		
		case 36:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5.5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.1f;
			break;
		
		case 37:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4f;
			break;
		
		
		case 38:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5.2f;
			break;
		
		case 39:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.8f;
			break;
		
		case 40:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 5f;
			break;
		
		case 41:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 6f;
			break;
		
		case 42:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.5f;
			break;
			
		case 43:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.4f;
			break;
		case 44:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5.3f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.2f;
			break;
		case 45:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5.4f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 4.2f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.2f;
			break;
		case 46:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 5.5f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4.1f;
			break;
		case 47:
			TeamManagementScript.ENEMY_DEFENCE_VALUE = 6f;
			TeamManagementScript.ENEMY_ACCURACY_VALUE = 3.5f;
			TeamManagementScript.ENEMY_QUICKNESS_VALUE = 4f;
			break;
			
			
		}
	
		// Redraws the rank and opponent bars from the values just written.
		setTeamValues();
	}
	
	public void buttonUpClicked(){
		// Up steps to a smaller index and wraps from 1 to the last index, so index 0 is never
		// reached by the buttons; with 48 teams the range is 1 to 47.
		if(TeamNum>1){
			TeamNum = TeamNum-1;
			setTeam();
			setupOpponentTeams(TeamNum);
		} else {
			TeamNum = ControllerScript.getArrayOfTeams().Length-1;
			setTeam();
			setupOpponentTeams(TeamNum);
		}
	}
	public void buttonDownClicked(){
		// Down steps to a larger index and wraps from the last index back to 1.
		if(TeamNum<ControllerScript.getArrayOfTeams().Length-1){
			TeamNum = TeamNum+1;
			setTeam();
			setupOpponentTeams(TeamNum);
		} else {
			TeamNum = 1;
			setTeam();
			setupOpponentTeams(TeamNum);
		}
	}
	
	private void setTeam(){
			ControllerScript.team2 = teamsArray[TeamNum];
			team2Name.text = ControllerScript.team2;
			team2Flag.spriteName = ControllerScript.team2;
	}
	
	private void setTeamValues(){
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH){
			OpponentRank.text = "Rank: "+TeamNum;
		} else {
			OpponentRank.text = string.Empty;
		}
	// Defence is shown inverted: ENEMY_DEFENCE_VALUE 5.3 gives 100 - 53 = 47, so the slider is
	// 0.47 and the label 47%.
	opponentDefense.value =  (100f-(TeamManagementScript.ENEMY_DEFENCE_VALUE*10f))/100f;
	opponentDefenseLabel.text = (100f-(TeamManagementScript.ENEMY_DEFENCE_VALUE*10f)).ToString("f0")+"%";
	
	// Accuracy is on a 0 to 10 scale: 4.5 gives slider 0.45 and label 45%.
	opponentAccuracy.value = (TeamManagementScript.ENEMY_ACCURACY_VALUE /10f);
	opponentAccuracyLabel.text = (TeamManagementScript.ENEMY_ACCURACY_VALUE*10f).ToString("f0")+"%";
	
	// Quickness is scaled by 12.85, e.g. 5.2 gives 66.82, slider 0.6682 and a label rounded to
	// 67%.
	opponentQuickness.value = ((TeamManagementScript.ENEMY_QUICKNESS_VALUE*12.85f)/100f);
	opponentQuicknessLabel.text = (TeamManagementScript.ENEMY_QUICKNESS_VALUE*12.85f).ToString("f0")+"%";
	
	}
	
	private void setMyTeamValues(){
	// The counts are held as floats so the division below is not integer division.
	float numOfMatchesWon = ControllerScript.totalNumberOfMatchesWon();
    float numOfMatchesPlayed = ControllerScript.totalNumberOfMatchesPlayed();
	float winningRatio;
	
    // Zero matches played gives a 0% ratio instead of dividing by zero; 3 wins of 4 played gives
    // 0.75 and 75%.
    if(numOfMatchesPlayed!=0){
      winningRatio = numOfMatchesWon/numOfMatchesPlayed;
      } else {
      winningRatio = 0f;
      }
	  
	  playerWinRatioLabel.text = (winningRatio*100f).ToString("f0")+"%";
	  playerWinRatio.value = winningRatio;
		
	// The slider divides getMyTeamAccuracy by 100, so it expects a 0 to 100 value, unlike the
	// opponent's 0 to 10 accuracy.
	playerAccuracy.value = TeamManagementScript.getMyTeamAccuracy()/100f;
	playerAccuracyLabel.text = TeamManagementScript.PLAYER_ACCURACY_VALUE.ToString("f0")+"%";
	
	// Uses the same 12.85 scaling as opponent quickness, so the two bars share one scale.
	playerQuickness.value = (TeamManagementScript.getMyTeamQuickness()*12.85f)/100f;
	playerQuicknessLabel.text = (TeamManagementScript.getMyTeamQuickness()*12.85f).ToString("f0")+"%";	
	}
	
}

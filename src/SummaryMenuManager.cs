/*
 * Shows the between-rounds or full-time score panel. Start stops recording and crowd sound, pauses
 * with timeScale 0, hides the replay button and mobile joystick, fills in team names, flags and
 * goals, and scales the panel in. While CURRENT_ROUND_NUMBER is 4 or less the title shows a round
 * number and continue resumes play. Past that the panel is the match summary: it may offer a
 * rate-us dialog and sends first-completion analytics, and continue spawns the end menu for the
 * current game mode and switches the ad state to game over.
 */
using System;
using UnityEngine;

public class SummaryMenuManager : MonoBehaviour
{
	public UILabel title;
	public UILabel name_team1;
	public UILabel name_team2;
	public UILabel goals_team1;
	public UILabel goals_team2;
	public UISprite flag_team1;
	public UISprite flag_team2;
	public GameObject content;
	public GameObject background;

	
	/// <summary>
	/// Start resets this to false before CallAnalytics reads it.
	/// </summary>
	private bool isHalfTime=false;
	GameObject mobileJoystick;
	
	
	
	// Use this for initialization
	void Start()
	{
		GameConstants.stopRecording();
		SoundEffectManager.instance.stopCrowdSound();
		// Paused while the panel is up; the background scale tween passes ignoretimescale so it
		// still plays.
		Time.timeScale = 0; 
		GameObject.FindGameObjectWithTag("PlayerRing").GetComponent<Ring>().hideReplayButton();

		mobileJoystick  = GameObject.FindGameObjectWithTag("MobileJoystick");
		
		// The joystick may not exist in this scene, so it is hidden only if found, and
		// continueButtonClicked re-shows it only in that case.
		if(mobileJoystick != null){
			mobileJoystick.SetActive(false);
		}	
		
		updateData();
		content.SetActive(true);


		iTween.ScaleFrom(background, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1,"ignoretimescale",true));

		isHalfTime=false;
		if (GameConstants.CURRENT_ROUND_NUMBER <= 4)
		{
			// Shows one less than CURRENT_ROUND_NUMBER: a value of 3 gives "Round 2".
			title.text = "Round " + (GameConstants.CURRENT_ROUND_NUMBER - 1);
		}
		else 
		{
			title.text = "SUMMARY";
			
			displayRateUsDialog();
			
			CallAnalytics();
			
		}
		
	}
	
	void updateData()
	{
		name_team1.text = GameConstants.mySelectedTeam;
		name_team2.text = ControllerScript.team2;
		flag_team1.spriteName = GameConstants.mySelectedTeam;
		flag_team2.spriteName = ControllerScript.team2;
		// Prefixing string.Empty turns the int goal counts into text.
		goals_team1.text = string.Empty + GameStatsScript.ownTeamGoals;
		goals_team2.text = string.Empty + GameStatsScript.otherTeamGoals;
	}
	
	void showContent()
	{
	}
	
	public void continueButtonClicked()
	{
		// These steps run on both paths: positions swap, crowd sound resumes and timeScale returns
		// to 1 before the round check.
		Camera.main.GetComponent<InGameState>().swapPositions();
		SoundEffectManager.instance.playCrowdSound();
		Camera.main.GetComponent<Camera_Game>().isPassing = true;
		Time.timeScale = 1; 
		if (GameConstants.CURRENT_ROUND_NUMBER <= 4)
		{
			Time.timeScale = 1;
			// Destroying the root removes the whole summary panel, and recording restarts for the
			// next round.
			Destroy(gameObject.transform.root.gameObject);
				GameConstants.startRecording();

			if(mobileJoystick != null){
			mobileJoystick.SetActive(true);
		}	

		}
		else 
		{
			// Only the listed modes spawn an end menu; any other mode spawns none, though the
			// panel is still destroyed below.
			if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.STORY)
			{
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Quick"));
			}
			else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT)
			{
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Knockout"));
			}
			else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT)
			{
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Tournament"));
			}
			else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL)
			{
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_WC"));
			}
			// The ad state changes only when an object tagged UI exists; its AdManager is then
			// told to switch to OnGameOver.
			GameObject obj = GameObject.FindGameObjectWithTag("UI");
			if(obj != null)
			{
				AdConstants.currentState = AdConstants.States.OnGameOver;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}
			Destroy(gameObject.transform.root.gameObject);
		}        
	}
	
	void displayRateUsDialog()
	{
		// Asks only on a nonzero, even match count when the user has not rated: 2, 4 and 6
		// qualify, while 0 and 3 do not.
		if( ControllerScript.totalNumberOfMatchesPlayed() != 0 && ControllerScript.totalNumberOfMatchesPlayed() % 2 == 0 && !ControllerScript.hasUserRatedApp()){
			Instantiate ( Resources.Load("SubMenus/RateUsDialog") );	
		}
	}
	
	//call analytics frst for the firstTime playing and completed and then just the first completed
	void CallAnalytics()
	{
		print (ControllerScript.winningTeam);
		// Users playing and completing for the first time get events with a firstimeplaying
		// segment; users only completing their first match get the shorter names; anyone else
		// sends nothing. In the non-halftime branch, userCompleteingMatchFirstTime is called after
		// the first event.
		if(GameAnalyticsManager.isUserCompleteingMatchFirstTime() && GameAnalyticsManager.isUserPlayingFirstTime())
		{
			if (isHalfTime){
				GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:mode:"+GameModeManager.mode);
			}
			else{
				GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:firstMatchComplete");
				
				GameAnalyticsManager.userCompleteingMatchFirstTime();
				// Draw is checked before winningTeam is compared, so a draw is never reported as a
				// win or a loss.
				if(ControllerScript.matchDraw) 
				{
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:draw");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:drawGoal:"+GameStatsScript.ownTeamGoals);
				}
				else if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
				{
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:win");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:winGoal:"+GameStatsScript.ownTeamGoals);
					// Goal difference is winner minus loser, so it is positive in both cases: 3-1
					// sends winGoalDiff:2, and 1-3 sends loseGoalDiff:2.
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:winGoalDiff:"+(GameStatsScript.ownTeamGoals-GameStatsScript.otherTeamGoals));
				}
				else
				{
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:lose");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:loseGoal:"+GameStatsScript.ownTeamGoals);
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:loseGoalDiff:"+(GameStatsScript.otherTeamGoals-GameStatsScript.ownTeamGoals));
				}
			}
		}
		else if(GameAnalyticsManager.isUserCompleteingMatchFirstTime())
		{
			if (isHalfTime){
				GameAnalyticsManager.SendCustomEvent("firstMatchComplete:mode:"+GameModeManager.mode);
			}
			else{
				GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstMatchComplete");
				
				GameAnalyticsManager.userCompleteingMatchFirstTime();
				if(ControllerScript.matchDraw) 
				{
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:draw");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:drawGoal:"+GameStatsScript.ownTeamGoals);
				}
				else if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
				{
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:win");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:winGoal:"+GameStatsScript.ownTeamGoals);
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:winGoalDiff:"+(GameStatsScript.ownTeamGoals-GameStatsScript.otherTeamGoals));
				}
				else
				{
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:lose");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:loseGoal:"+GameStatsScript.ownTeamGoals);
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:loseGoalDiff:"+(GameStatsScript.otherTeamGoals-GameStatsScript.ownTeamGoals));
				}
			}
		}
	}
	
}

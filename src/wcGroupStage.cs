/*
 * Runs the world cup group stage screen. Start builds a 16-team line-up with the player's team
 * first, restores or creates the tournament teams, splits them into four groups of four, sorts
 * each by points once a match has been played and shows group A. Each group view fills its rows
 * and records its top two teams in the static a1..d2 fields read by the knockout screen. Next
 * either moves on after the last group match or picks the next group A opponent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class wcGroupStage : MonoBehaviour
{
	/// <summary>
	/// Counts taps on the reset button; two taps are needed to reset.
	/// </summary>
	private	int			resetCount;
	public	UILabel		resetCounter;
	public	UILabel		group;
	public	UILabel		matchTitleLabel;
	public 	GameObject[]	wcGroupA;
	public 	GameObject[]	wcGroupB;
	public 	GameObject[]	wcGroupC;
	public 	GameObject[]	wcGroupD;
	public 	GameObject	gA;
	public	GameObject	gB;
	public 	GameObject	gC;
	public	GameObject	gD;
	/// <summary>
	/// Top two of each group as of its last display; a1 holds the player's team when it finished
	/// second in group A.
	/// </summary>
	public static string a1;
	public static string b1;
	public static string c1;
	public static string d1;
	public static string a2;
	public static string b2;
	public static string c2;
	public static string d2;
	
	private wcTournament tournament1;
	private wcTournament tournament2;
	private wcTournament tournament3;
	private wcTournament tournament4;
	
	private string[] teamNamesArray;
	private string[] wcTeamArray=new string[20];
	
	void Awake()
	{}
	
	public void loadtournamentTeams()
	{
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		matchTitleLabel.text="Match # "+ wcGameConstants.wcMatchNumber.ToString();
		// A fresh draw happens only when there is no match progress and no team list; otherwise
		// the restored list is kept.
		if(wcGameConstants.wcMatchNumber==0 && wcGameConstants.wcPlayingTeams.Count<=0)
		{
			this.tournamentRandomTeamSelection();
		}	
		else
		{
			
		}
		
	}				  			
	
	// Use this for initialization
	void Start()
	{
		resetCount=0;
		resetCounter.text="Reset WorldCup";
		GameConstants.loadMySelectedTeam();
		ControllerScript.team1=GameConstants.mySelectedTeam;
		teamNamesArray = ControllerScript.getArrayOfTeams();
		// The line-up must be built before loadtournamentTeams, since a fresh draw reads
		// wcTeamArray.
		teamLineUp();
		loadtournamentTeams();
		tournament1=new wcTournament();
		// Groups take consecutive slices of four, so on a fresh draw the player's team at index 0
		// lands in group A.
		tournament1.initialize(wcGameConstants.wcPlayingTeams,0,3);
		tournament2=new wcTournament();
		tournament2.initialize(wcGameConstants.wcPlayingTeams,4,7);
		tournament3=new wcTournament();
		tournament3.initialize(wcGameConstants.wcPlayingTeams,8,11);
		tournament4=new wcTournament();
		tournament4.initialize(wcGameConstants.wcPlayingTeams,12,15);
		// Before the first match every team has zero points, so sorting is skipped; afterwards
		// rows rank by points, highest first.
		if(wcGameConstants.wcMatchNumber>=1)
		{
			tournament1.wcTeams.Sort(new sortTeamsByPoints());
			tournament2.wcTeams.Sort(new sortTeamsByPoints());
			tournament3.wcTeams.Sort(new sortTeamsByPoints());
			tournament4.wcTeams.Sort(new sortTeamsByPoints());
		}
		gA.SetActive(true);
		gB.SetActive(false);
		gC.SetActive(false);
		gD.SetActive(false);
		groupA();
		// Marks the first team whose matchNumber equals the current match as playing.
		for(int i=0;i<wcGameConstants.wcPlayingTeams.Count;i++)
		{
			tournamentTeam tt=(tournamentTeam)wcGameConstants.wcPlayingTeams[i];
			if(tt.matchNumber==wcGameConstants.wcMatchNumber)
			{
				tt.playing=true;
				break;
			}
		}
	}
	
	public void teamLineUp()
	{
		gA.SetActive(true);
		gB.SetActive(false);
		gC.SetActive(false);
		gD.SetActive(false);
		teamNamesArray[0]=GameConstants.mySelectedTeam;
		wcTeamArray[0]=teamNamesArray[0];
		for (int i=1;i<16;i++) {
            // If the player's team appears again in slots 1 to 15, that slot takes the array's
            // last name so the team is not drawn twice; with the player's team at slot 5, slot 5
            // becomes the final entry.
            if(teamNamesArray[i].Equals(GameConstants.mySelectedTeam))
            {
				print("matched: "+ teamNamesArray[i]);
                teamNamesArray[i]=teamNamesArray[teamNamesArray.Length-1];                
            }
				wcTeamArray[i]=teamNamesArray[i];

		}	
	}
	
	public void groupA()
	{
		GameConstants.loadMySelectedTeam();
		gA.SetActive(true);
		gB.SetActive(false);
		gC.SetActive(false);
		gD.SetActive(false);
		group.text="Group: A";
		for(int i=0;i<4;i++)
		{
			// Rows follow the sorted group order, so row 0 is the leader; each row's labels are
			// wins, losses, draws and points in child order.
			tournamentTeam tT=(tournamentTeam)tournament1.wcTeams[i];
			UILabel[] labels=wcGroupA[i].GetComponentsInChildren<UILabel>();
			wcGroupA[i].GetComponentInChildren<UISprite>().spriteName=tT.name;
			labels[0].text=tT.win.ToString();
			labels[1].text=tT.lose.ToString();
			labels[2].text=tT.draw.ToString();
			labels[3].text=tT.pointss.ToString();			
		}
		a1=wcGroupA[0].GetComponentInChildren<UISprite>().spriteName;
		a2=wcGroupA[1].GetComponentInChildren<UISprite>().spriteName;	
		// Keeps the player's team in a1 when it is second, so the knockout screen puts it in the
		// first qualifier slot.
		if(a2==GameConstants.mySelectedTeam)
		{
			a1=wcGroupA[1].GetComponentInChildren<UISprite>().spriteName;
			a2=wcGroupA[0].GetComponentInChildren<UISprite>().spriteName;
		}
	}
	
	public void groupB()
	{
		gA.SetActive(false);
		gB.SetActive(true);
		gC.SetActive(false);
		gD.SetActive(false);
		group.text="Group: B";
		for(int i=0;i<4;i++)
		{
			tournamentTeam tT=(tournamentTeam)tournament2.wcTeams[i];
			wcGroupB[i].GetComponentInChildren<UISprite>().spriteName=tT.name;
			UILabel[] labels=wcGroupB[i].GetComponentsInChildren<UILabel>();
			labels[0].text=tT.win.ToString();
			labels[1].text=tT.lose.ToString();
			labels[2].text=tT.draw.ToString();
			labels[3].text=tT.pointss.ToString();
			
		}
		b1=wcGroupB[0].GetComponentInChildren<UISprite>().spriteName;
		b2=wcGroupB[1].GetComponentInChildren<UISprite>().spriteName;	
	}
	
	public void groupC()
	{
		gA.SetActive(false);
		gB.SetActive(false);
		gC.SetActive(true);
		gD.SetActive(false);
		group.text="Group: C";
		for(int i=0;i<4;i++)
		{
			tournamentTeam tT=(tournamentTeam)tournament3.wcTeams[i];
			wcGroupC[i].GetComponentInChildren<UISprite>().spriteName=tT.name;
			UILabel[] labels=wcGroupC[i].GetComponentsInChildren<UILabel>();
			labels[0].text=tT.win.ToString();
			labels[1].text=tT.lose.ToString();
			labels[2].text=tT.draw.ToString();
			labels[3].text=tT.pointss.ToString();
			
		}
		c1=wcGroupC[0].GetComponentInChildren<UISprite>().spriteName;
		c2=wcGroupC[1].GetComponentInChildren<UISprite>().spriteName;	
	}
	public void groupD()
	{
		gA.SetActive(false);
		gB.SetActive(false);
		gC.SetActive(false);
		gD.SetActive(true);
		group.text="Group: D";
		for(int i=0;i<4;i++)
		{
			tournamentTeam tT=(tournamentTeam)tournament4.wcTeams[i];
			wcGroupD[i].GetComponentInChildren<UISprite>().spriteName=tT.name;
			UILabel[] labels=wcGroupD[i].GetComponentsInChildren<UILabel>();
			labels[0].text=tT.win.ToString();
			labels[1].text=tT.lose.ToString();
			labels[2].text=tT.draw.ToString();
			labels[3].text=tT.pointss.ToString();
			
		}
		d1=wcGroupD[0].GetComponentInChildren<UISprite>().spriteName;
		d2=wcGroupD[1].GetComponentInChildren<UISprite>().spriteName;	
	}
	private class sortTeamsByPoints : IComparer {
			/// <summary>
			/// Orders by points descending: more points sorts first, and equal points compare as 0.
			/// </summary>
			int IComparer.Compare( System.Object a, System.Object b ) 
			{
				tournamentTeam tA = (tournamentTeam)a;
				tournamentTeam tB = (tournamentTeam)b;
			
				if ( tA.pointss < tB.pointss )
				return 1;
				if ( tA.pointss > tB.pointss )
					return -1;
				else
					return 0;
			}
	}
	
	public void nextButtonClicked()
	{
		// Progress is saved first, then all four groups are redrawn so a1..d2 reflect current
		// standings before they are read.
		wcGameConstants.wcSavetournamentStaticVariablesValue();
		groupA();groupB();groupC();groupD();
		// After the third group match the player goes on only if their team is in group A's top
		// two; otherwise the loss menu opens over this screen.
		if(wcGameConstants.wcMatchNumber==wcGameConstants.wcTotalMatches)
		{
			if(a1==GameConstants.mySelectedTeam|| a2==GameConstants.mySelectedTeam)
			{
				Instantiate(Resources.Load("Menus/wcKnockOuts"));
				Destroy(transform.root.gameObject);	
			}
			else
			{
				Instantiate(Resources.Load("SubMenus/wcLossMenu"));	
			}
		}	
		else
		{

			// Scans group A slots 1 to 3 for the first opponent not yet played, resetting each
			// name from the line-up; if none qualifies, tournamentOpponentTeam keeps its previous
			// value.
			for(int i=1;i<4;i++)
			{
				tournamentTeam tT = (tournamentTeam)wcGameConstants.wcPlayingTeams[i];
				tT.name=wcTeamArray[i];
				if(tT.alreadyPlayedWithHost==false && tT.name!=GameConstants.mySelectedTeam)
				{
					tT.alreadyPlayedWithHost=true;
					GameConstants.tournamentOpponentTeam=tT.name;
					break;
				}
				
			}
			ControllerScript.team2=GameConstants.tournamentOpponentTeam;
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			Instantiate(Resources.Load("Menus/VersusMenu"));
			Destroy(transform.root.gameObject);	
		} 
	}
	public void backButtonClicked()
	{
		// When the knockout counter is 3, going back asks to reset; removing the handler before
		// adding it keeps it subscribed only once.
		if(wcGameConstants.wcknockoutMatch==3)
		{
			AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
			AlertDialogManager.AlertDialogConfirmButtonClicked += resetWorldCupAllSettings;
			AlertDialogManager.descriptionText="reset the tournament? all changes will be lost.";
			AlertDialogManager.enableCloseButton=true;
			Instantiate (Resources.Load("SubMenus/AlertDialog"));
		}
		else
		{
			 MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
			Instantiate (Resources.Load("Menus/MainMenu"));
			Destroy (transform.root.gameObject);
		}
		
	}
	void resetWorldCupAllSettings()
	{
 		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		Instantiate (Resources.Load("Menus/MainMenu"));
		wcGameConstants.wcQuitAndResetStaticVariables();
		resetCount=0;
		Destroy (transform.root.gameObject);
		// The event is static, so the handler is removed to stop it calling this destroyed screen.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;	
	}
	void OnDestroy()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
	}
	public void tournamentRandomTeamSelection()
	{
		if(wcGameConstants.wcPlayingTeams == null )
		{
			Debug.Log(" tournament playing teams was null . ");
			wcGameConstants.wcPlayingTeams = new ArrayList();
		}
		// Length minus 4 is 16, so only the filled slots 0 to 15 become teams, each given its slot
		// index.
		for(int i=0;i<wcTeamArray.Length-4;i++)
		{
			
			tournamentTeam tt=new tournamentTeam(wcTeamArray[i],0,i,false,0,0,0,false);
			wcGameConstants.wcPlayingTeams.Add(tt);
		}
		
	}	
	public void resetWorldCup()
	{
		// The first tap only changes the label; the second resets and returns to the main menu,
		// then the counter restarts.
		resetCount++;
		if(resetCount==1)
		{
			resetCounter.text="Tap Again";
		}
		if(resetCount==2)
		{
			Instantiate (Resources.Load("Menus/MainMenu"));
			wcGameConstants.wcQuitAndResetStaticVariables();
			resetCount=0;
			resetCounter.text="Reset WorldCup";
			Destroy (transform.root.gameObject);	
		}
	}
}

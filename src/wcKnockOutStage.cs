/*
 * Builds the world cup knockout screen from the group results and the stage counter
 * wcknockoutMatch. Start fills eight quarterfinal slots from the group stage's a1..d2, then adds
 * semifinal slots once the counter is at least 1 and final slots at 2 or more, saving after each.
 * The next button starts the player's match for the current round, or opens the loss menu when the
 * player's team is not first in that round's slots.
 */
using UnityEngine;
using System.Collections;


public class wcKnockOutStage : MonoBehaviour
{
	
	public 	UISprite[] 		qualifiers;
	public  UISprite[] 		semiFinalist;
	public  UISprite[] 		Finalist;
	public 	UISprite 		Winner;
	public	GameObject		nextBtn;
	
	private wcTournament tournament5;
	private wcTournament tournament6;
	private wcTournament final;
	
	private string[] wcQualifiedTeam=new string[8];	
	private string[] wcSemifinalTeam=new string[4];
	private string[] wcfinalTeam=new string[2];
	
	// Use this for initialization
	void Start ()
	{
		// At 3 the cup is finished: the winner is shown and the next button removed.
		if(wcGameConstants.wcknockoutMatch==3)
		{
			Winner.spriteName=ControllerScript.winningTeam;
			Destroy(nextBtn);
		}
		if(!ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
		{
		}
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		
		// Group winners fill slots 0 to 3 and runners-up 4 to 7, so slot 0 is group A's a1, the
		// player's team when it qualified.
		wcQualifiedTeam[0]=wcGroupStage.a1;
		wcQualifiedTeam[1]=wcGroupStage.b1;
		wcQualifiedTeam[2]=wcGroupStage.c1;
		wcQualifiedTeam[3]=wcGroupStage.d1;
		wcQualifiedTeam[4]=wcGroupStage.a2;
		wcQualifiedTeam[5]=wcGroupStage.b2;
		wcQualifiedTeam[6]=wcGroupStage.c2;
		wcQualifiedTeam[7]=wcGroupStage.d2;
		
		super8Selection();
		tournament5=new wcTournament();
		tournament5.initialize(wcGameConstants.wcKOTeams,0,7);
		for(int i=0;i<8;i++)
		{
			tournamentTeam tT=(tournamentTeam)wcGameConstants.wcKOTeams[i];
			qualifiers[i].spriteName=tT.name;
		}
		
		// Semifinal slot 0 takes the last match winner from ControllerScript.winningTeam; the
		// other three come from fixed group positions.
		wcSemifinalTeam[0]=ControllerScript.winningTeam;
		wcSemifinalTeam[1]=wcGroupStage.c1;
		wcSemifinalTeam[2]=wcGroupStage.b2;
		wcSemifinalTeam[3]=wcGroupStage.d2;
		super4();
			// The final pairs the last match winner with group D's runner-up.
			wcfinalTeam[0]=ControllerScript.winningTeam;
			int select2;
			select2=Random.Range(0,2);
				 wcfinalTeam[1]=wcGroupStage.d2;
				 print("D2 Team: "+wcGroupStage.d2);
			finalContender();
		
	}
	
	// Update is called once per frame
	void Update ()
	{}
	public void super8Selection()
	{
		// Saved lists are restored first, then the eight-team list is cleared and rebuilt from
		// wcQualifiedTeam.
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		if(wcGameConstants.wcKOTeams == null )
		{
			Debug.Log(" tournament playing teams was null . ");
			wcGameConstants.wcKOTeams = new ArrayList();
		}
		wcGameConstants.wcKOTeams.Clear();
		for(int i=0;i<8;i++)
		{
			
			tournamentTeam tt=new tournamentTeam(wcQualifiedTeam[i],0,i,false,0,0,0,false);
			wcGameConstants.wcKOTeams.Add(tt);
		}
		
	}
	void super4()
	{
		// Semifinal slots are built only once wcknockoutMatch is 1 or more.
		if(wcGameConstants.wcknockoutMatch>=1)
		{
		super4Selection();
		for(int i=0;i<4;i++)
		{
			tournamentTeam tT=(tournamentTeam)wcGameConstants.wcSFTeams[i];
			semiFinalist[i].spriteName=tT.name;
		}
		tournament6=new wcTournament();
		tournament6.initialize(wcGameConstants.wcSFTeams,0,3);
		// Saving here persists the rebuilt semifinal list and counters.
		wcGameConstants.wcSavetournamentStaticVariablesValue();
		}
	}
	
	public void super4Selection()
	{
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		if(wcGameConstants.wcSFTeams == null )
		{
			Debug.Log(" tournament playing teams was null . ");
			wcGameConstants.wcSFTeams = new ArrayList();
		}
		wcGameConstants.wcSFTeams.Clear();
		for(int i=0;i<4;i++)
		{
			
			tournamentTeam tt=new tournamentTeam(wcSemifinalTeam[i],0,i,false,0,0,0,false);
			wcGameConstants.wcSFTeams.Add(tt);
			print(tt.name);
		}
		
	}
	void finalContender()
	{
		// Final slots are built only from the second knockout step on.
		if(wcGameConstants.wcknockoutMatch>=2)
		{
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		if(wcGameConstants.wcFinalTeams == null )
		{
			Debug.Log(" tournament playing teams was null . ");
			wcGameConstants.wcFinalTeams = new ArrayList();
		}
		wcGameConstants.wcFinalTeams.Clear();
		for(int i=0;i<2;i++)
		{
			
			tournamentTeam tt=new tournamentTeam(wcfinalTeam[i],0,i,false,0,0,0,false);
			wcGameConstants.wcFinalTeams.Add(tt);
		}
			for(int i=0;i<2;i++)
		{
			tournamentTeam tT=(tournamentTeam)wcGameConstants.wcFinalTeams[i];
			Finalist[i].spriteName=tT.name;
		}
		final=new wcTournament();
		final.initialize(wcGameConstants.wcFinalTeams,0,1);
		wcGameConstants.wcSavetournamentStaticVariablesValue();	
		}
	}
	public void backBtn()
	{
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		Instantiate(Resources.Load("Menus/wcGroupStage"));
		Destroy(transform.root.gameObject);
	}
	
	public void nextButtonClicked()
	{
		GameModeManager.mode = GameModeManager.GameMode.QUARTERFINAL;
		MenuManager.state = MenuManager.MenuState.WCKNOCKOUTS;
		// Each round is played only when the player's team holds slot 0 of that round, against
		// slot 1; round 0 has no loss branch.
		if(wcGameConstants.wcknockoutMatch==0 && qualifiers[0].spriteName.Equals(GameConstants.mySelectedTeam))
		{
			GameConstants.tournamentOpponentTeam=qualifiers[1].spriteName;
			ControllerScript.team2=GameConstants.tournamentOpponentTeam;
			Instantiate(Resources.Load("Menus/VersusMenu"));
			Destroy(transform.root.gameObject);
		}
		// These checks are separate ifs, but only the one matching the unchanged counter runs its
		// body.
		if(wcGameConstants.wcknockoutMatch==1)
		{
			if(semiFinalist[0].spriteName.Equals(GameConstants.mySelectedTeam))
			{
				GameConstants.tournamentOpponentTeam=semiFinalist[1].spriteName;
				ControllerScript.team2=GameConstants.tournamentOpponentTeam;
				Instantiate(Resources.Load("Menus/VersusMenu"));
				Destroy(transform.root.gameObject);
			}
			else
			{
				// The loss menu opens over this screen, which stays in place.
				Instantiate(Resources.Load("SubMenus/wcLossMenu"));	
				print("You loosed the tournament");
			}
		}
		if(wcGameConstants.wcknockoutMatch==2)
		{
			if(Finalist[0].spriteName.Equals(GameConstants.mySelectedTeam))
			{
				GameConstants.tournamentOpponentTeam=Finalist[1].spriteName;
				ControllerScript.team2=GameConstants.tournamentOpponentTeam;
				Instantiate(Resources.Load("Menus/VersusMenu"));
				Destroy(transform.root.gameObject);
			}
			else
			{
				Instantiate(Resources.Load("SubMenus/wcLossMenu"));	
				print("You loosed the tournament");
			}
		}
	}
		
}

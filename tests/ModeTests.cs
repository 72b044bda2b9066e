/*
 * Drives the knockout, victory, round-summary and World Cup screens through the GameTest host.
 * Each test seeds static game state and player prefs, opens a prefab by its resource path, taps
 * named child buttons, and reads back labels, sprites and saved values. Shared helpers build the
 * state a screen reads when it opens: KnockoutEnd saves a Spain-versus-Russia result over a 21-15
 * match scene, Summary builds the match-scene objects the summary menu touches, and Qualified
 * fills the eight World Cup group places. Screens read statics when they open and write prefs when
 * tapped, so several tests reload from prefs before asserting what a tap saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Mode = GameModeManager.GameMode;

/// <summary>Knockout bracket and match end, victory, round summary and the World Cup screens.</summary>
public class ModeTests : GameTest
{
	/// <summary>
	/// Enumerating a Transform yields only its direct children. The end-menu tests use this to see
	/// whether a button object was removed, not merely hidden.
	/// </summary>
	static bool Has(GameObject r, string name) { return r.transform.Cast<Transform>().Any(t => t.name == name); }
	/// <summary>
	/// Gives each label its own new object, so the summary's title, names and goals never share a
	/// component.
	/// </summary>
	static UILabel Label() { return Make<UILabel>("Label"); }
	/// <summary>
	/// Saves the selected team as well as setting it, so code that loads the team from prefs sees
	/// it too. Also sets the game mode the screen branches on.
	/// </summary>
	static void Team(string team, Mode mode) { GameConstants.mySelectedTeam = team; GameConstants.saveMySelectedTeam(); GameModeManager.mode = mode; }
	/// <summary>
	/// Returns the indices of the eight bracket slots whose Lock child is inactive. For example,
	/// saved match 3 gives {0, 1, 2}.
	/// </summary>
	static int[] Unlocked(GameObject b) { return Enumerable.Range(0, 8).Where(i => !Child(b, "Bracket/Slot" + i + "/Lock").activeSelf).ToArray(); }

	/// <summary>The match scene's camera (with its score) and ball.</summary>
	static InGameState MatchScene(int local = 0, int visiting = 0)
	{
		// The camera needs a ball and the MainCamera tag, and the score sits on an InGameState
		// attached to the camera's own object.
		Sphere ball = Make<Sphere>("Ball");
		Camera_Game cam = Make<Camera_Game>("Main Camera", c => c.sphere = ball, "MainCamera");
		cam.gameObject.AddComponent<Camera>();
		InGameState s = cam.inGame = cam.gameObject.AddComponent<InGameState>();
		s.score_local = local;
		s.score_visiting = visiting;
		return s;
	}

	/// <summary>
	/// The coin figures in the tests that use this start from the default balance of 50, unless a
	/// test sets coins first.
	/// </summary>
	static GameObject KnockoutEnd(string winner, bool draw, int match)
	{
		Team("Spain", Mode.KNOCKOUT);
		ControllerScript.team2 = "Russia";
		ControllerScript.winningTeam = winner;
		ControllerScript.matchDraw = draw;
		// The match number is saved as well as set, because tests later reload it from prefs to
		// see what the menu wrote over it.
		koGameConstants.suddenDeathMatchNumber = match;
		koGameConstants.saveSuddenDeathTournament();
		// This score is what the end menu shows as "21-15" in its Goals label.
		MatchScene(21, 15);
		return Open("SubMenus/MatchEndMenu_Knockout");
	}

	[Fact]
	public void BracketShowsSavedProgressAndOpensTheNextMatch()
	{
		Team("Spain", Mode.KNOCKOUT);
		// The bracket reads the saved match number when it opens. With 3, slots 0 to 2 unlock and
		// slot 2 is highlighted as the current match.
		PlayerPrefs.SetInt("SuddenDeathMatchNumber", 3);
		GameObject b = Open("Menus/SuddenDeathTournament");
		Assert.Equal(new[] { 0, 1, 2 }, Unlocked(b));
		Assert.Equal(Color.yellow, Child(b, "Bracket/Slot2/Flag/Highlight").GetComponent<UISprite>().color);
		Assert.Equal("Brazil", Sprite(b, "Bracket/Slot0/Flag"));
		Assert.Equal("Austrailia", Sprite(b, "Bracket/Slot6/Flag"));
		Assert.Equal("AUS", Text(b, "Bracket/Slot6/Name"));
		// Opening the bracket itself sets team2 to the current match's opponent. The Next tap then
		// carries that opponent into the versus screen.
		Assert.Equal("Russia", ControllerScript.team2);
		Assert.Equal("knockout all teams.", Text(b, "Message"));
		// KnockedOut counts matches already won: match 3 means 2.
		Assert.Equal("2", Text(b, "KnockedOut"));
		Assert.False(Child(b, "Cup").activeSelf);
		Tap(b, "Back");
		Assert.NotNull(Screen("MainMenu"));
		// The bracket is reopened after Back, because Back closed it.
		Tap(Open("Menus/SuddenDeathTournament"), "Next");
		Assert.Equal("Russia", Text(Screen("VersusMenu"), "Opponent/Name"));
		Assert.Null(Screen("SuddenDeathTournament"));
	}

	/// <summary>
	/// Match 9 with winner flag 1 is a finished, won run, for the selected team or any other team.
	/// Match 4 with flag 0 is a run lost at the fourth match.
	/// </summary>
	[Theory]
	[InlineData("Spain", 9, 1, "congratulations!!! you win the tournament.", "current tournament will be reset?")]
	[InlineData("Azerbaijan", 9, 1, "congratulations!!! you win the tournament.", "current tournament will be reset?")]
	[InlineData("Spain", 4, 0, "you are knocked out !!!", "tournament lost. Reset current data?")]
	public void BracketOfAFinishedRunAsksToResetIt(string team, int match, int winner, string message, string question)
	{
		Team(team, Mode.KNOCKOUT);
		// Knockout is unlocked first, so the reset can be seen to lock it again.
		GameConstants.unlockKnockout();
		PlayerPrefs.SetInt("SuddenDeathMatchNumber", match);
		PlayerPrefs.SetInt("isSuddenMatchWinner", winner);
		GameObject b = Open("Menus/SuddenDeathTournament");
		Assert.Equal(message, Text(b, "Message"));
		Assert.Equal(match == 9, Child(b, "Cup").activeSelf);
		// The number of open slots is capped at eight, so match 9 still opens only 8 slots.
		Assert.Equal(System.Math.Min(match, 8), Unlocked(b).Length);
		// On a finished run, Next raises the reset question instead of the versus screen.
		Tap(b, "Next");
		GameObject d = Screen("AlertDialog");
		Assert.Equal(question, Text(d, "Description"));
		Assert.Null(Screen("VersusMenu"));
		Tap(d, "OkButton");
		// Reloads from prefs, since the confirmed reset wrote there and not necessarily to the
		// static that is read next.
		koGameConstants.LoadSuddenDeathTournament();
		Assert.Equal(1, koGameConstants.suddenDeathMatchNumber);
		Assert.False(GameConstants.isKnockoutUnlocked());
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Null(Screen("SuddenDeathTournament"));
	}

	[Fact]
	public void KnockoutWinPaysAndMovesToTheNextMatch()
	{
		GameObject m = KnockoutEnd("Spain", false, 3);
		// The end menu freezes time when it opens. A win at match 3 credits 20 coins at once (50
		// to 70), while the Coins label counts up to "20" over about 20 frames.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(70, GameConstants.getCoins());
		Host.Run(20);
		Assert.Equal("20", Text(m, "Coins"));
		Assert.Equal("21-15", Text(m, "Goals"));
		Assert.Equal("Russia", Text(m, "Team2/Name"));
		Assert.Equal("Spain", Sprite(m, "Team1/Flag"));
		// NextMatch saves match 4, restores time scale 1 and returns to the main menu scene.
		Tap(m, "NextMatch");
		koGameConstants.LoadSuddenDeathTournament();
		Assert.Equal(4, koGameConstants.suddenDeathMatchNumber);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	/// <summary>A draw goes on like a win; a loss shows the toast, drops the buttons and is saved as knocked out.</summary>
	[Theory]
	[InlineData("Russia", true, 70, 4, 1)]
	[InlineData("Russia", false, 50, 3, 0)]
	public void KnockoutDrawGoesOnAndLossKnocksOut(string winner, bool draw, int coins, int nextMatch, int stillIn)
	{
		// A draw pays like a win (70 coins), moves on to match 4 and saves flag 1. A loss pays
		// nothing, stays at match 3 and saves flag 0.
		GameObject m = KnockoutEnd(winner, draw, 3);
		Assert.Equal(coins, GameConstants.getCoins());
		// A loss removes both buttons from the menu's children.
		Assert.Equal(draw, Has(m, "NextMatch") && Has(m, "Restart"));
		// With no toast screen, the null-conditional yields null, which matches the draw case.
		Assert.Equal(draw ? null : "Oops.. Knocked Out.", Screen("Toast")?.GetComponentInChildren<UILabel>().text);
		// Quit is tapped in both cases, and the asserts read what the end menu saved.
		Tap(m, "Quit");
		koGameConstants.LoadSuddenDeathTournament();
		Assert.Equal(nextMatch, koGameConstants.suddenDeathMatchNumber);
		Assert.Equal(stillIn, PlayerPrefs.GetInt("isSuddenMatchWinner", -1));
	}

	/// <summary>
	/// With 50 coins the win makes 70, below the 100 a restart takes, so nothing is taken and
	/// Loader loads. With 200 coins the win makes 220; a restart leaves 120 and reloads the match
	/// scene.
	/// </summary>
	[Theory]
	[InlineData(50, 70, "Loader")]
	[InlineData(200, 120, "Basket_Match")]
	public void KnockoutRestartCostsCoinsAfterTheDialog(int coins, int after, string level)
	{
		// updateCoins sets the balance rather than adding to it: the win then adds 20 on top of
		// this figure.
		GameConstants.updateCoins(coins);
		GameObject m = KnockoutEnd("Spain", false, 3);
		Tap(m, "Restart");
		GameObject d = Screen("AlertDialog");
		Assert.Equal("restart match?", Text(d, "Description"));
		Tap(d, "OkButton");
		Assert.Equal(after, GameConstants.getCoins());
		Assert.Equal(level, Application.loadedLevelName);
	}

	/// <summary>A dialog's handler ends with its dialog or screen: a cancelled fee, closed settings, a left cup or a refused restart takes or resets nothing later.</summary>
	[Fact]
	public void DialogHandlersEndWithTheirDialogOrScreen()
	{
		// From 500 coins the World Cup fee of 150 leaves 350. The cancelled tournament dialog
		// before it must take nothing and open no levels menu.
		GameConstants.updateCoins(500);
		Header();
		GameObject menu = Open("Menus/SelectionMenu");
		Tap(menu, "Widget/Tournament");
		Tap(Screen("AlertDialog"), "CloseButton");
		Tap(menu, "Widget/WorldCup");
		Tap(Screen("AlertDialog"), "OkButton");
		Assert.Equal((350, true, null), (GameConstants.getCoins(), GameConstants.isWorldcupUnlocked(), Screen("TournamentLevelsMenu")));
		// Exactly one group-stage object shows the OK handler opened the cup once.
		Assert.Single(Host.Objects, g => g.name.StartsWith("wcGroupStage"));

		GameObject settings = Open("SubMenus/SettingsMenu");
		// The knockout reset is confirmed and settings closed before the saves below. Those saves
		// must not be undone by anything the closed settings screen still holds.
		Tap(settings, "ResetKnockout");
		Tap(Screen("AlertDialog"), "OkButton");
		Tap(settings, "Close");
		koGameConstants.suddenDeathMatchNumber = 3;
		koGameConstants.saveSuddenDeathTournament();
		GameConstants.unlockKnockout();
		PlayerPrefs.SetInt("isSuddenMatchWinner", 0);
		GameObject bracket = Open("Menus/SuddenDeathTournament");
		// A run saved as lost at match 3 raises the reset question; closing it and leaving must
		// keep match 3 and the unlock.
		Tap(bracket, "Next");
		Tap(Screen("AlertDialog"), "CloseButton");
		Tap(bracket, "Back");
		// After all those dismissals, a paid tournament opens its levels menu, and the knockout
		// progress is still 3 and unlocked.
		Tap(Open("Menus/SelectionMenu"), "Widget/Tournament");
		Tap(Screen("AlertDialog"), "OkButton");
		koGameConstants.LoadSuddenDeathTournament();
		Assert.Equal((3, true), (koGameConstants.suddenDeathMatchNumber, GameConstants.isKnockoutUnlocked()));
		Assert.NotNull(Screen("TournamentLevelsMenu"));

		Team("Spain", Mode.WORLDCUP);
		wcGameConstants.wcknockoutMatch = 3;
		GameObject cup = Open("Menus/wcGroupStage");
		// Back's dialog is closed, then the two Reset taps reset the cup. Buying it again
		// afterwards must still unlock it and open the group stage.
		Tap(cup, "Back");
		Tap(Screen("AlertDialog"), "CloseButton");
		Tap(cup, "Reset");
		Tap(cup, "Reset");
		Header();
		Tap(Open("Menus/SelectionMenu"), "Widget/WorldCup");
		Tap(Screen("AlertDialog"), "OkButton");
		Assert.True(GameConstants.isWorldcupUnlocked() && Screen("wcGroupStage") != null);

		// 250 plus the 20 for the win is 270. The refused restart takes nothing and the confirmed
		// one takes 100, leaving 170.
		GameConstants.updateCoins(250);
		GameObject end = KnockoutEnd("Spain", false, 3);
		Tap(end, "Restart");
		Tap(Screen("AlertDialog"), "CloseButton");
		Tap(end, "Restart");
		Tap(Screen("AlertDialog"), "OkButton");
		Assert.Equal(170, GameConstants.getCoins());
	}

	[Fact]
	public void KnockoutEighthWinEndsInTheVictoryMenu()
	{
		// Match 8 is the last: the end menu offers no next match or restart, logs the knockout win
		// and opens the victory menu.
		GameObject m = KnockoutEnd("Spain", false, 8);
		Assert.False(Has(m, "NextMatch") || Has(m, "Restart"));
		Assert.True(Logged("knockoutWin"));
		GameObject v = Screen("VictoryMenu");
		Host.Run(40);
		Assert.Equal("KNOCKOUT WON", Text(v, "Title"));
		Assert.Equal("150", Text(v, "Prize"));
		// Starting from 50, the win adds 20 and the knockout prize adds 150, for 220.
		Assert.Equal(220, GameConstants.getCoins());
	}

	[Theory]
	[InlineData(Mode.TOURNAMENT, "TOURNAMENT WON", 200, "Loader")]
	[InlineData(Mode.WORLDCUP, "WORLDCUP WON", 250, "MainMenuScene")]
	public void VictoryCreditsTheModesPrize(Mode mode, string title, int prize, string level)
	{
		GameModeManager.mode = mode;
		GameObject v = Open("Menus/VictoryMenu");
		// The prize is credited as the menu opens, while its label starts below the prize and
		// counts up. After one frame it shows something between 1 and prize minus 1; after 40
		// frames it shows the full prize.
		Assert.Equal(50 + prize, GameConstants.getCoins());
		Host.Frame();
		Assert.InRange(int.Parse(Text(v, "Prize")), 1, prize - 1);
		Host.Run(40);
		Assert.Equal(title, Text(v, "Title"));
		Assert.Equal(prize.ToString(), Text(v, "Prize"));
		// Closing leads on to each mode's own level: Loader after a tournament, the main menu
		// scene after a World Cup.
		Tap(v, "Close");
		Assert.Null(Screen("VictoryMenu"));
		Assert.Equal(level, Application.loadedLevelName);
	}

	/// <summary>The summary as the match scene holds it, with the ring, crowd, players and ad object.</summary>
	static SummaryMenuManager Summary(int round, out AudioSource crowd, out Transform mine, out Transform theirs)
	{
		// Goals 7 to 5 give the goal difference of 2 that the first-match analytics line expects.
		// The round number picks between the "Round n" and "SUMMARY" titles.
		Team("Spain", Mode.QUICK_MATCH);
		ControllerScript.team2 = "Russia";
		ControllerScript.winningTeam = "Spain";
		GameStatsScript.ownTeamGoals = 7;
		GameStatsScript.otherTeamGoals = 5;
		GameConstants.CURRENT_ROUND_NUMBER = round;
		// Video support is switched on so the summary's effect on recording can be observed.
		GameConstants.isEveryPlayVideoSupported = true;
		MatchScene();
		Make<Ring>("PlayerRing", r => r.replayButton = new GameObject("Replay"), "PlayerRing");
		Make<AdManager>("UI", null, "UI");
		crowd = Make<SoundEffectManager>("Crowd").gameObject.AddComponent<AudioSource>();
		mine = Make<Player>("Mine", null, "PlayerTeam").transform;
		// Mine starts at (1,0,0) so the later position check can show the two sides exchanged.
		mine.position = Vector3.right;
		theirs = Make<Player>("Theirs", null, "OponentTeam").transform;
		// The crowd sound and recording are started here so the test can check that the summary
		// stops both.
		SoundEffectManager.instance.playCrowdSound();
		Everyplay.StartRecording();
		SummaryMenuManager s = Make<SummaryMenuManager>("SummaryMenu", m =>
		{
			m.title = Label(); m.name_team1 = Label(); m.name_team2 = Label(); m.goals_team1 = Label(); m.goals_team2 = Label();
			m.flag_team1 = Make<UISprite>("Flag1"); m.flag_team2 = Make<UISprite>("Flag2");
			// Content starts hidden so the test can check the summary reveals it.
			m.content = new GameObject("Content"); m.content.SetActive(false); m.background = new GameObject("Background");
		});
		// One frame lets the summary's start code run against these objects.
		Host.Frame();
		return s;
	}

	[Fact]
	public void RoundSummaryPausesAndContinuesWithSidesSwapped()
	{
		// Round 2 gives the title "Round 1", the round before it. The summary pauses time, stops
		// the crowd and stops recording.
		SummaryMenuManager s = Summary(2, out AudioSource crowd, out Transform mine, out Transform theirs);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Everyplay.IsRecording());
		Assert.False(crowd.isPlaying);
		Assert.Equal("Round 1", s.title.text);
		Assert.Equal("Russia", s.name_team2.text);
		Assert.Equal("Spain", s.flag_team1.spriteName);
		Assert.Equal("7", s.goals_team1.text);
		Assert.Equal("5", s.goals_team2.text);
		Assert.True(s.content.activeSelf);
		s.continueButtonClicked();
		// After continue and a frame, Mine sits at the origin and Theirs at (1,0,0). Time, crowd
		// and recording come back, and since this was not the last round no end menu opens.
		Host.Frame();
		Assert.Equal(Vector3.zero, mine.position);
		Assert.Equal(Vector3.right, theirs.position);
		Assert.Equal(1, Time.timeScale);
		Assert.True(crowd.isPlaying);
		Assert.True(Everyplay.IsRecording());
		Assert.Null(Screen("SummaryMenu"));
		Assert.Null(Screen("MatchEndMenu_Quick"));
	}

	/// <summary>After the last round: rate dialog every second match while unrated, first-match analytics, the mode's end menu.</summary>
	[Theory]
	[InlineData(2, false, true)]
	[InlineData(3, false, false)]
	[InlineData(2, true, false)]
	public void MatchSummaryAsksForARatingEverySecondMatch(int matches, bool rated, bool asks)
	{
		// Each call counts one completed match: two matches ask for a rating, three do not, and a
		// rated app is never asked.
		for (int i = 0; i < matches; i++) ControllerScript.recordAMatchComplete();
		if (rated) ControllerScript.userHasRatedApp();
		SummaryMenuManager s = Summary(5, out _, out _, out _);
		Assert.Equal("SUMMARY", s.title.text);
		Assert.Equal(asks, Screen("RateUsDialog") != null);
		// The 7-5 score appears as winGoalDiff:2. The first-time flag is cleared afterwards.
		Assert.True(Logged("firstMatchComplete:firstimeplaying:winGoalDiff:2"));
		Assert.False(GameAnalyticsManager.isUserCompleteingMatchFirstTime());
		s.continueButtonClicked();
		Host.Frame();
		Assert.NotNull(Screen("MatchEndMenu_Quick"));
		// Continuing past the last round opens the quick-match end menu and moves the ad state to
		// game over.
		Assert.Equal(AdConstants.States.OnGameOver, AdConstants.currentState);
		Assert.Null(Screen("SummaryMenu"));
	}

	/// <summary>
	/// Reads the flag sprite names of one group's four rows, top to bottom.
	/// </summary>
	static string[] Row(GameObject g, string group) { return Enumerable.Range(0, 4).Select(i => Sprite(g, group + "/Row" + i + "/Flag")).ToArray(); }

	[Fact]
	public void WorldCupGroupsPutOwnTeamFirstAndOpenTheFirstOpponent()
	{
		Team("Spain", Mode.WORLDCUP);
		GameObject g = Open("Menus/wcGroupStage");
		Assert.Equal(16, wcGameConstants.wcPlayingTeams.Count);
		Assert.Equal("Match # 0", Text(g, "MatchTitle"));
		// The selected team is placed first in group A, and the bracket's first opponent, USA,
		// follows it.
		Assert.Equal(new[] { "Spain", "USA", "Jamaica", "Argentina" }, Row(g, "GroupA"));
		Tap(g, "TabD");
		// The D tab shows group D and hides group A.
		Assert.Equal("Group: D", Text(g, "GroupLabel"));
		Assert.True(Child(g, "GroupD").activeSelf && !Child(g, "GroupA").activeSelf);
		Assert.Equal(new[] { "Dominican", "Mexico", "Germany", "Newzealand" }, Row(g, "GroupD"));
		Tap(g, "Next");
		Assert.Equal("USA", Text(Screen("VersusMenu"), "Opponent/Name"));
		Assert.Null(Screen("wcGroupStage"));
		// The list is emptied and reloaded to show the group draw was saved, with Spain still
		// first among 16.
		wcGameConstants.wcPlayingTeams.Clear();
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		Assert.Equal("Spain", ((tournamentTeam)wcGameConstants.wcPlayingTeams[0]).name);
		Assert.Equal(16, wcGameConstants.wcPlayingTeams.Count);
	}

	/// <summary>After the group matches the saved tables are sorted by points; the top two go on to the knockouts.</summary>
	[Theory]
	[InlineData(4, "Menus/wcKnockOuts")]
	[InlineData(0, "SubMenus/wcLossMenu")]
	public void WorldCupGroupTopTwoGoToTheKnockouts(int ownPoints, string next)
	{
		Team("Spain", Mode.WORLDCUP);
		// Group A gets these points. The other twelve teams get their index (4 to 15), which keeps
		// them out of group A's ranking.
		int[] points = { ownPoints, 6, 2, 1 };
		// Spain goes first, followed by every other team from the team list after its first entry,
		// to make the 16 names.
		string[] names = new[] { "Spain" }.Concat(ControllerScript.getArrayOfTeams().Skip(1).Where(t => t != "Spain")).ToArray();
		for (int i = 0; i < 16; i++)
			wcGameConstants.wcPlayingTeams.Add(new tournamentTeam(names[i], i < 4 ? points[i] : i, i, false, 0, 0, 0, true));
		// Match 3 means all group matches have been played, so Next decides qualification.
		wcGameConstants.wcMatchNumber = 3;
		ControllerScript.winningTeam = "Spain";
		// Saved and then cleared, so the group stage has to load the tables from the save.
		wcGameConstants.wcSavetournamentStaticVariablesValue();
		wcGameConstants.wcPlayingTeams.Clear();
		GameObject g = Open("Menus/wcGroupStage");
		Assert.Equal("Match # 3", Text(g, "MatchTitle"));
		// Sorted by points, USA's 6 heads group A.
		Assert.Equal("USA", Row(g, "GroupA")[0]);
		Assert.Equal("6", Text(g, "GroupA/Row0/Points"));
		Tap(g, "Next");
		// With 4 points Spain is second behind USA, and a1 holds Spain. With 0 points Spain is
		// last, a1 is USA, and the loss menu opens while the group stage stays open.
		Assert.Equal(ownPoints > 2 ? "Spain" : "USA", wcGroupStage.a1);
		Assert.NotNull(Screen(next.Split('/')[1]));
		Assert.Equal(ownPoints > 2, Screen("wcGroupStage") == null);
		if (ownPoints > 2) Assert.Equal("Spain", Sprite(Screen("wcKnockOuts"), "QuarterFinals/Q0"));
	}

	[Fact]
	public void WorldCupResetNeedsTwoTapsAndBackLeavesIt()
	{
		Team("Spain", Mode.WORLDCUP);
		GameConstants.unlockWorldCup();
		Tap(Open("Menus/wcGroupStage"), "Back");
		Assert.NotNull(Screen("MainMenu"));
		GameObject g = Open("Menus/wcGroupStage");
		Tap(g, "Next");
		// Next closed the group stage, so it is reopened here before Reset.
		Tap(g = Open("Menus/wcGroupStage"), "Reset");
		// The first Reset tap only asks for confirmation: the label changes and the cup stays
		// unlocked.
		Assert.Equal("Tap Again", Text(g, "Reset/Label"));
		Assert.True(GameConstants.isWorldcupUnlocked());
		// The second tap locks the cup, saves 0 under wcSave, empties the team list and goes to
		// the main menu scene.
		Tap(g, "Reset");
		Assert.False(GameConstants.isWorldcupUnlocked());
		Assert.Equal(0, PlayerPrefs.GetInt("wcSave", -1));
		Assert.Empty(wcGameConstants.wcPlayingTeams);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	static void Qualified()
	{
		Team("Spain", Mode.WORLDCUP);
		wcGroupStage.a1 = "Spain"; wcGroupStage.b1 = "Brazil"; wcGroupStage.c1 = "China"; wcGroupStage.d1 = "Mexico";
		wcGroupStage.a2 = "USA"; wcGroupStage.b2 = "Turkey"; wcGroupStage.c2 = "Angola"; wcGroupStage.d2 = "Germany";
	}

	[Fact]
	public void WorldCupQuarterFinalsComeFromTheGroups()
	{
		Qualified();
		ControllerScript.winningTeam = "Spain";
		GameObject k = Open("Menus/wcKnockOuts");
		string[] q = Enumerable.Range(0, 8).Select(i => Sprite(k, "QuarterFinals/Q" + i)).ToArray();
		// Quarter-final slots run through the four group winners, then the four runners-up.
		Assert.Equal(new[] { "Spain", "Brazil", "China", "Mexico", "USA", "Turkey", "Angola", "Germany" }, q);
		Assert.Equal("", Sprite(k, "SemiFinals/S0"));
		Tap(k, "Next");
		// Next moves to quarter-final mode against Brazil in Q1, so Q0 plays Q1.
		Assert.Equal(Mode.QUARTERFINAL, GameModeManager.mode);
		Assert.Equal("Brazil", Text(Screen("VersusMenu"), "Opponent/Name"));
	}

	/// <summary>Semi-final, final and winner as the knockout match number grows; a lost round offers the loss menu, and the same round won after it shows the new winner.</summary>
	[Theory]
	[InlineData(1, "Spain", "SemiFinals/S1", "China", "China")]
	[InlineData(1, "Brazil", "SemiFinals/S0", "Brazil", null)]
	[InlineData(2, "Spain", "Final/F1", "Germany", "Germany")]
	[InlineData(3, "Spain", "Winner", "Spain", null)]
	[InlineData(1, "Spain", "SemiFinals/S0", "Spain", "China", "Brazil")]
	[InlineData(2, "Spain", "Final/F0", "Spain", "Germany", "Brazil")]
	public void WorldCupKnockoutRoundsFollowTheWins(int round, string winner, string slot, string shown, string opponent, string lostBefore = null)
	{
		Qualified();
		// The knockout counter says how many rounds have been played: 1 fills the semi-finals, 2
		// the final, and 3 the winner.
		wcGameConstants.wcknockoutMatch = round;
		// Opening the screen first with a loss recorded means the second Open, with the win, must
		// replace what the first one filled in.
		if (lostBefore != null) { ControllerScript.winningTeam = lostBefore; Open("Menus/wcKnockOuts"); }
		ControllerScript.winningTeam = winner;
		GameObject k = Open("Menus/wcKnockOuts");
		Assert.Equal(shown, Sprite(k, slot));
		// Once there is a winner the screen offers no Next, and Back returns to the group stage.
		if (round == 3)
		{
			Assert.False(Has(k, "Next"));
			Tap(k, "Back");
			Assert.NotNull(Screen("wcGroupStage"));
			return;
		}
		Tap(k, "Next");
		if (opponent == null) Assert.NotNull(Screen("wcLossMenu"));
		else Assert.Equal(opponent, Text(Screen("VersusMenu"), "Opponent/Name"));
	}

	[Theory]
	[InlineData(50, 50, 2, "Not enough coins to restart match")]
	[InlineData(200, 80, 1, null)]
	public void WorldCupLostMatchRestartsForCoins(int coins, int after, int round, string message)
	{
		Team("Spain", Mode.QUARTERFINAL);
		GameConstants.updateCoins(coins);
		ControllerScript.winningTeam = "Brazil";
		// A loss at knockout counter 2 asks for 120 coins to replay the match.
		wcGameConstants.wcknockoutMatch = 2;
		wcLooseAlert a = Make<wcLooseAlert>("wcLooseAlert", l => l.descriptionLabel = Label());
		Host.Frame();
		Assert.Equal("You loose the match.\nDo you want to restart match for\n 120 Coins", a.descriptionLabel.text);
		// With 50 coins nothing is taken: the label explains why, the counter stays at 2, Brazil
		// stays the winner, and Loader loads. With 200 coins, 120 is taken, leaving 80; the
		// counter steps back to 1, the own team is written as winner, and the match scene reloads.
		a.okButtonClicked();
		Host.Frame();
		Assert.Equal(after, GameConstants.getCoins());
		Assert.Equal(round, wcGameConstants.wcknockoutMatch);
		if (message != null) Assert.Equal(message, a.descriptionLabel.text);
		Assert.Equal(message == null ? "Spain" : "Brazil", ControllerScript.winningTeam);
		Assert.Equal(message == null ? "Basket_Match" : "Loader", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Body/Ok", 0)]
	[InlineData("Body/Close", 1)]
	public void WorldCupLossMenuResetsOrKeepsTheCup(string button, int kept)
	{
		Team("Spain", Mode.WORLDCUP);
		GameConstants.unlockWorldCup();
		// Two teams are seeded, so a Close that keeps the cup leaves exactly 2 entries.
		wcGameConstants.wcPlayingTeams.AddRange(new[] { new tournamentTeam("Spain", 2, 0, false, 1, 0, 0, false), new tournamentTeam("USA", 0, 1, false, 0, 1, 0, true) });
		GameObject l = Open("SubMenus/wcLossMenu");
		Assert.StartsWith("Badluck", Text(l, "Body/Description"));
		// Ok resets the cup, saving 0, locking it and emptying the list. Close keeps the save at
		// 1, the unlock and both teams.
		Tap(l, button);
		Assert.Null(Screen("wcLossMenu"));
		Assert.Equal(kept, PlayerPrefs.GetInt("wcSave", -1));
		Assert.Equal(kept == 1, GameConstants.isWorldcupUnlocked());
		Assert.Equal(kept * 2, wcGameConstants.wcPlayingTeams.Count);
	}
}

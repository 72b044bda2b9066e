/*
 * Tests for the start and menu screens. Each test builds one screen from a prefab or a bare
 * component and drives it through the GameTest host: it clicks named children, steps frames or
 * simulated seconds, then checks the visible labels and sprites along with the static game state.
 * The menu tests read the shared statics MenuManager.state and previousState to confirm where each
 * tap leads. The three loader tests use real file and loopback socket addresses. RunUntilLoaded
 * gives those background fetches wall-clock time until the first level switch happens.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using State = MenuManager.MenuState;
using Mode = GameModeManager.GameMode;

/// <summary>Start and menu screens: loader, mode selection, settings, team selection, versus, story, achievement dialog, more-games menu, skip.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Reports whether the path resolves under r, treating the ArgumentException that Child throws
	/// for a missing path as false. Any other exception still propagates.
	/// </summary>
	static bool Has(GameObject r, string p) { try { Child(r, p); return true; } catch (ArgumentException) { return false; } }
	/// <summary>
	/// Builds a loader on a fresh object with the bundled AdSettings asset always attached. local
	/// chooses the bundled list, url is the address fetched otherwise, and tries goes into
	/// timeToWieghtForLoading as it stands.
	/// </summary>
	static LoadPlistData Loader(bool local, string url = null, int tries = 0)
	{
		return Make<LoadPlistData>("Loader", l => { l.isLocalXML = local; l.androidLinkXML = url; l.timeToWieghtForLoading = tries; l.androidXmlDataFile = Resources.Load<TextAsset>("AdSettings"); });
	}

	/// <summary>
	/// Runs at most 40 rounds and stops as soon as loadedLevel leaves 0. Each round sleeps 50 real
	/// milliseconds so a background fetch can finish, then advances one simulated second.
	/// </summary>
	static void RunUntilLoaded()
	{
		for (int i = 0; i < 40 && Application.loadedLevel == 0; i++) { Thread.Sleep(50); Host.RunSeconds(1); }
	}

	[Fact]
	public void Loader_ReadsBundledSettingsCreatesAdsAndMovesOn()
	{
		// The bundled path needs only one frame to parse the list, fill AdConstants, create the
		// mediation object and switch to level 1.
		LoadPlistData loader = Loader(true);
		Host.Frame();
		Assert.Equal(("false", "true", 3f), (AdConstants.fOnBecomeActiveBanner, AdConstants.fOnBecomeActiveInterstitial, AdConstants.fOnBecomeActiveShowAfterCount));
		Assert.Equal(("true", 2f), (AdConstants.fOnGameoverInterstitial, AdConstants.fOnGameoverShowAfterCount));
		Assert.Equal(("true", "true", "true", "false"), (AdConstants.fOnHalfSummaryMenuBanner, AdConstants.fOnMainMenuBanner, AdConstants.fOnPauseBanner, AdConstants.fOnPlayingBanner));
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Object.FindObjectOfType(typeof(MediationController)));
		Assert.True(Logged("Heyzap: started"));
		// Starting training from the loader sets the TRAINING mode before the match scene loads.
		loader.OpenTraningMatch();
		Host.Frame();
		Assert.Equal(Mode.TRAINING, GameModeManager.mode);
		Assert.Equal("Basket_Match", Application.loadedLevelName);
	}

	/// <summary>A fetched list that does not parse gives way to the bundled one.</summary>
	[Theory, InlineData("<integer>7</integer>", 7f), InlineData("<integer>7", 2f)]
	public void Loader_UsesFetchedListWhenTheAddressAnswers(string value, float count)
	{
		// A copy of the bundled list is written with only its "<integer>2</integer>" entry
		// replaced, so the show-after-count is the only value that tells the two sources apart.
		string file = Path.Combine(Application.persistentDataPath, "ads.plist");
		File.WriteAllText(file, Resources.Load<TextAsset>("AdSettings").text.Replace("<integer>2</integer>", value));
		// A file URI stands in for a remote address. With 50 as the wait value, the fallback never
		// fires before the fetch completes.
		Loader(false, new Uri(file).AbsoluteUri, 50);
		Host.Frame();
		RunUntilLoaded();
		// With the well-formed "<integer>7</integer>" the count reads 7. The unterminated
		// "<integer>7" fails to parse, so the bundled value 2 is kept.
		Assert.Equal(count, AdConstants.fOnGameoverShowAfterCount);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory, InlineData(false), InlineData(true)]
	public void Loader_FallsBackToBundledListWhenTheAddressFailsOrNeverAnswers(bool hangs)
	{
		// Port 0 takes any free loopback port. Nothing ever reads from or answers this listener,
		// so a request to it simply hangs.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		try
		{
			// hangs=true points at the silent listener with a wait of 3. hangs=false points at a
			// file that was never written, with a wait of 50, so there the failure itself has to
			// trigger the fallback.
			Loader(false, hangs ? "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/ads.plist" : new Uri(Path.Combine(Application.persistentDataPath, "missing.plist")).AbsoluteUri, hangs ? 3 : 50);
			Host.Frame();
			// With a wait of 3 the level is still 0 at 2.9 seconds and has switched by 3.1, which
			// pins the fallback to the wait value.
			if (hangs) { Host.RunSeconds(2.9f); Assert.Equal(0, Application.loadedLevel); Host.RunSeconds(0.2f); }
			else RunUntilLoaded();
			Assert.Equal(1, Application.loadedLevel);
			// Both failures end on the bundled count of 2.
			Assert.Equal(2f, AdConstants.fOnGameoverShowAfterCount);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void Selection_OpensEachModeAndScreen()
	{
		// Each section opens a fresh SelectionMenu, because a tap that opens another screen also
		// destroys the menu.
		Tap(Open("Menus/SelectionMenu"), "Widget/QuickGame");
		Assert.NotNull(Screen("StadiumSelectMenu"));
		Assert.Null(Screen("SelectionMenu"));
		// QuickGame records SELECTION_MENU as the previous state so that later screens can return
		// to it.
		Assert.Equal((Mode.QUICK_MATCH, State.STADIUM_SELECTION_MENU, State.SELECTION_MENU), (GameModeManager.mode, MenuManager.state, MenuManager.previousState));
		Tap(Open("Menus/SelectionMenu"), "Widget/Knockout");
		Assert.NotNull(Screen("SuddenDeathTournament"));
		Assert.Equal((Mode.KNOCKOUT, State.KNOCKOUT_MENU), (GameModeManager.mode, MenuManager.state));
		Tap(Open("Menus/SelectionMenu"), "Widget/Store");
		Assert.NotNull(Screen("StoreMenu"));
		Assert.Equal(State.STORE_MENU, MenuManager.state);
		Make<AdManager>("UI", null, "UI");
		// Setting OnPlaying first proves that Back moves the ad state to OnMainMenu. Without it
		// the check would pass trivially.
		AdConstants.currentState = AdConstants.States.OnPlaying;
		GameObject menu = Open("Menus/SelectionMenu");
		// RateUs opens a dialog but leaves the menu open, so the same menu is reused for the Back
		// tap.
		Tap(menu, "Widget/RateUs");
		Assert.NotNull(Screen("RateUsDialog"));
		Tap(menu, "Widget/Back");
		Assert.NotNull(Screen("MainMenu"));
		Assert.Null(Screen("SelectionMenu"));
		Assert.Equal((AdConstants.States.OnMainMenu, State.MAIN_MENU), (AdConstants.currentState, MenuManager.state));
		// The AdManager here has no mediation object next to it, which is why this message is
		// logged.
		Assert.True(Logged("AdManager: no MediationController"));
		Tap(Open("Menus/SelectionMenu"), "Widget/Training");
		Assert.Equal(Mode.TRAINING, GameModeManager.mode);
		Assert.Equal("Basket_Match", Application.loadedLevelName);
	}

	/// <summary>
	/// Tournament costs exactly the 120 coins held and ends at 0; WorldCup takes 150 of 500 and
	/// leaves 350. Each case also checks its own prize label and destination screen.
	/// </summary>
	[Theory, InlineData("Tournament", 120, 120, "TournamentLevelsMenu", "200"), InlineData("WorldCup", 500, 150, "wcGroupStage", "250")]
	public void Selection_EntryFeeConfirmTakesCoinsUnlocksAndOpens(string mode, int coins, int fee, string opens, string prize)
	{
		HeaderBarListener header = Header();
		GameConstants.updateCoins(coins);
		Tap(Open("Menus/SelectionMenu"), "Widget/" + mode);
		GameObject dialog = Screen("AlertDialog");
		// The fee appears only inside the dialog text, and no coins change until OK is tapped.
		Assert.Contains(fee + " coins", Text(dialog, "Description"));
		Assert.Equal(prize, Text(dialog, "CoinWidget/Prize"));
		Tap(dialog, "OkButton");
		Assert.Equal(coins - fee, GameConstants.getCoins());
		Assert.True(mode == "Tournament" ? GameConstants.isTournamentUnlock() : GameConstants.isWorldcupUnlocked());
		Assert.NotNull(Screen(opens));
		Assert.Null(Screen("SelectionMenu"));
		Assert.Null(Screen("AlertDialog"));
		// The header label has to show the new balance after the dialog closes.
		Assert.Equal((coins - fee).ToString(), header.coins.text);
	}

	[Fact]
	public void Selection_ShortOfCoinsShowsCoinAlertAndUnlockedModesLoseTheirLock()
	{
		// Holding 149 coins, one short of the World Cup fee, brings up the coin alert instead of
		// the confirm dialog.
		GameConstants.updateCoins(GameConstants.coinsToUnlockWorldCup - 1);
		GameObject menu = Open("Menus/SelectionMenu");
		Tap(menu, "Widget/WorldCup");
		Assert.Null(Screen("AlertDialog"));
		GameObject alert = Screen("CoinsAlertDialog");
		Assert.Equal(("WorldCup Mode", "150 coins"), (Text(alert, "ItemName"), Text(alert, "ItemCost")));
		// No coins are taken and nothing unlocks while the player is short.
		Assert.Equal(149, GameConstants.getCoins());
		Assert.False(GameConstants.isWorldcupUnlocked());
		Assert.True(Has(menu, "Widget/Tournament/Lock"));
		// Lock children are decided when the menu is built, so it is destroyed and reopened after
		// the tournament is unlocked.
		Object.Destroy(menu);
		GameConstants.unLockTournament();
		menu = Open("Menus/SelectionMenu");
		Assert.False(Has(menu, "Widget/Tournament/Lock"));
		Assert.True(Has(menu, "Widget/WorldCup/Lock"));
		Tap(menu, "Widget/Tournament");
		Assert.NotNull(Screen("TournamentLevelsMenu"));
		// An unlocked mode opens straight away and charges nothing, so the balance is still 149.
		Assert.Equal(149, GameConstants.getCoins());
	}

	[Fact]
	public void Settings_ShowsSavedSwitchesAndTogglesThem()
	{
		// The music object gets a clip and an AudioSource so the music switch can be checked
		// against real playback.
		MenuMusicController music = Make<MenuMusicController>("BGM", m => m.menuMusicLoop = new[] { new AudioClip() }, "BGMController");
		music.gameObject.AddComponent<AudioSource>();
		GameConstants.mySelectedTeam = "Spain";
		GameConstants.saveMySelectedTeam();
		// The in-memory team is cleared after saving, so the flag shown on the screen can only
		// come from the saved value.
		GameConstants.mySelectedTeam = "";
		// Sharing starts switched off, so its status sprite reads BtnOff and the first tap
		// switches it on.
		ControllerScript.toggleFacebookSharingOnOff(0);
		GameObject s = Open("SubMenus/SettingsMenu");
		Assert.Equal(("Spain", "BtnOn", "BtnOff", "BtnOn", "BtnOff"), (Sprite(s, "ChangeTeam/Flag"), Sprite(s, "Music/Status"), Sprite(s, "FacebookShare/Status"), Sprite(s, "EveryPlay/Status"), Sprite(s, "AutoReplay/Status")));
		Tap(s, "Music");
		Assert.Equal(("BtnOff", false, false), (Sprite(s, "Music/Status"), ControllerScript.isSoundOn(), music.GetComponent<AudioSource>().isPlaying));
		Tap(s, "Music");
		Assert.Equal(("BtnOn", true, true), (Sprite(s, "Music/Status"), ControllerScript.isSoundOn(), music.GetComponent<AudioSource>().isPlaying));
		Tap(s, "FacebookShare");
		Assert.True(ControllerScript.isFacebookSharingEnabled());
		Tap(s, "EveryPlay");
		// Turning the EveryPlay row off also turns auto replay off. Turning it back on restores
		// both, as the next assert shows.
		Assert.Equal(("BtnOff", "BtnOff", false), (Sprite(s, "EveryPlay/Status"), Sprite(s, "AutoReplay/Status"), ControllerScript.isEveryPlayOn()));
		Tap(s, "EveryPlay");
		Assert.True(ControllerScript.isEveryPlayOn() && ControllerScript.isAutoReplayEnabled());
		Tap(s, "AutoReplay");
		Assert.Equal(("BtnOff", false), (Sprite(s, "AutoReplay/Status"), ControllerScript.isAutoReplayEnabled()));
		Tap(s, "Tutorial");
		Assert.NotNull(Screen("TutorialMenu"));
		Tap(s, "Close");
		Assert.Null(Screen("SettingsMenu"));
	}

	[Fact]
	public void Settings_ResetsAfterTheDialogAndChangesTeam()
	{
		// Match number 5 is saved so the reset has a non-default value to bring back to 1.
		koGameConstants.suddenDeathMatchNumber = 5;
		koGameConstants.saveSuddenDeathTournament();
		GameConstants.unlockKnockout();
		GameConstants.unLockTournament();
		GameObject s = Open("SubMenus/SettingsMenu");
		Tap(s, "ResetKnockout");
		// Closing the dialog with CloseButton changes nothing; knockout stays unlocked until OK is
		// tapped.
		Tap(Screen("AlertDialog"), "CloseButton");
		Tap(s, "ResetKnockout");
		Assert.True(GameConstants.isKnockoutUnlocked());
		Tap(Screen("AlertDialog"), "OkButton");
		// The match number is reloaded from storage so the check sees what the reset saved, not
		// what is in memory.
		koGameConstants.LoadSuddenDeathTournament();
		// Resetting knockout leaves the tournament unlock alone.
		Assert.Equal((1, false, true), (koGameConstants.suddenDeathMatchNumber, GameConstants.isKnockoutUnlocked(), GameConstants.isTournamentUnlock()));
		Tap(s, "ResetTournament");
		Tap(Screen("AlertDialog"), "OkButton");
		Assert.False(GameConstants.isTournamentUnlock());
		// The settings screen stays open through both resets.
		Assert.Equal(State.SETTING_MENU, MenuManager.state);
		// A main menu is opened here so the test can see that ChangeTeam closes it along with
		// settings.
		Open("Menus/MainMenu");
		Tap(s, "ChangeTeam");
		Assert.NotNull(Screen("TeamSelectMenu"));
		Assert.Null(Screen("SettingsMenu"));
		Assert.Null(Screen("MainMenu"));
		Assert.Equal((State.TEAM_SELECTION_MENU, State.SETTING_MENU), (MenuManager.state, MenuManager.previousState));
	}

	[Fact]
	public void TeamSelect_FirstTeamNeedsAgeThenIsSavedAndOpensMainMenu()
	{
		HeaderBarListener header = Header();
		GameObject t = Open("Menus/TeamSelectMenu");
		// A player with no saved name gets no close button on team select.
		Assert.False(Has(t, "CloseButton"));
		Assert.Equal(("USA", "USA"), (Child(t, "Countries/Grid").transform.GetChild(1).name, Child(t, "Countries/Grid/USA").GetComponent<UIButton>().normalSprite));
		Tap(t, "DownArrow_1");
		Assert.Equal("USA", Sprite(t, "Team/Logo"));
		Tap(t, "UpArrow_1");
		Tap(t, "UpArrow_1");
		Assert.Equal("Jamaica", Sprite(t, "Team/Logo"));
		Tap(t, "Countries/Grid/Spain");
		Assert.Equal(("Spain", "Spain"), (Sprite(t, "Team/Logo"), Text(t, "Team/Name")));
		// Writing the label text directly stands in for typing a name.
		Child(t, "NameInput/Label").GetComponent<UILabel>().text = "Bob";
		Tap(t, "Next");
		// Having a name without an age choice is rejected, and nothing is saved.
		Assert.Equal("enter compulsory fields", Text(t, "Status"));
		Assert.Equal("", GameConstants.getPlayerName());
		Child(t, "Age/Option2").GetComponent<UIToggle>().value = true;
		Tap(t, "Next");
		// The saved team is reloaded to prove that Next persisted it and did not just set it in
		// memory.
		GameConstants.loadMySelectedTeam();
		Assert.Equal(("Bob", 2, "Spain"), (GameConstants.getPlayerName(), GameConstants.getPlayerAge(), GameConstants.mySelectedTeam));
		Assert.NotNull(Screen("MainMenu"));
		Assert.Null(Screen("TeamSelectMenu"));
		Assert.Equal(("Spain", State.MAIN_MENU), (header.flag.spriteName, MenuManager.state));
	}

	[Theory, InlineData("USA", false), InlineData("Spain", true), InlineData("Spain", false)]
	public void TeamSelect_ChangedTeamAsksToResetCareer(string pick, bool confirm)
	{
		Header();
		// A saved team, name and age 3 make the screen act as a team change rather than a first
		// pick.
		GameConstants.mySelectedTeam = "USA";
		GameConstants.saveMySelectedTeam();
		PlayerPrefs.SetString("playerName", "Bob");
		PlayerPrefs.SetInt("playerAge", 3);
		GameConstants.unLockTournament();
		GameObject t = Open("Menus/TeamSelectMenu");
		Assert.Equal(("Bob", true), (Text(t, "NameInput/Label"), Child(t, "Age/Option3").GetComponent<UIToggle>().value));
		Tap(t, "Countries/Grid/" + pick);
		Tap(t, "Next");
		GameObject dialog = Screen("AlertDialog");
		// The reset dialog appears only when the pick differs from the saved team. Picking USA
		// again goes straight through.
		Assert.Equal(pick != "USA", dialog != null);
		if (dialog != null) Tap(dialog, confirm ? "OkButton" : "CloseButton");
		GameConstants.loadMySelectedTeam();
		// Only a confirmed reset saves Spain and clears the tournament unlock. Cancelling keeps
		// USA and the unlock.
		Assert.Equal((confirm ? "Spain" : "USA", !confirm), (GameConstants.mySelectedTeam, GameConstants.isTournamentUnlock()));
		// Confirming reloads MainMenuScene, while cancelling or picking the same team just opens
		// the main menu screen.
		Assert.True(confirm ? Application.loadedLevelName == "MainMenuScene" : Screen("MainMenu") != null);
		Assert.Null(Screen("TeamSelectMenu"));
	}

	[Theory, InlineData(State.SETTING_MENU, "SettingsMenu"), InlineData(State.MAIN_MENU, "MainMenu"), InlineData(State.SELECTION_MENU, "SelectionMenu")]
	public void TeamSelect_BackGoesToThePreviousMenu(State previous, string opens)
	{
		// With a saved name the close button is present, which is what this test taps.
		PlayerPrefs.SetString("playerName", "Bob");
		MenuManager.previousState = previous;
		Tap(Open("Menus/TeamSelectMenu"), "CloseButton");
		Assert.NotNull(Screen(opens));
		// Returning to settings also reopens the main menu beneath it.
		if (previous == State.SETTING_MENU) Assert.NotNull(Screen("MainMenu"));
		Assert.Null(Screen("TeamSelectMenu"));
	}

	[Fact]
	public void Versus_QuickMatchFiguresOpponentWrapTimeDifficultyAndStart()
	{
		GameModeManager.mode = Mode.QUICK_MATCH;
		GameConstants.mySelectedTeam = "Spain";
		// Four completed matches with one win gives the 25% win ratio checked below.
		for (int i = 0; i < 4; i++) ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchWon();
		GameObject v = Open("Menus/VersusMenu");
		Assert.Equal(("Spain", "Spain", "Uruguay", "Rank: 18"), (Text(v, "Player/Name"), Sprite(v, "Player/Flag"), Text(v, "Opponent/Name"), Text(v, "Opponent/Rank")));
		Assert.Equal(("47%", "45%", "67%"), (Text(v, "Opponent/Defense/Label"), Text(v, "Opponent/Accuracy/Label"), Text(v, "Opponent/Quickness/Label")));
		Assert.Equal(("50%", "64%", "25%", "3"), (Text(v, "Player/Accuracy/Label"), Text(v, "Player/Quickness/Label"), Text(v, "Player/WinRatio/Label"), Text(v, "Time/Label")));
		Assert.True(Child(v, "Opponent/TeamChanger").activeSelf);
		// Up moves from Uruguay at rank 18 to England at rank 17, and the opponent's figures
		// update with it.
		Tap(v, "Opponent/TeamChanger/Up");
		Assert.Equal(("England", "Rank: 17", "50%"), (Text(v, "Opponent/Name"), Text(v, "Opponent/Rank"), Text(v, "Opponent/Defense/Label")));
		for (int i = 0; i < 26; i++) Tap(v, "Opponent/TeamChanger/Down");
		Assert.Equal(("Jamaica", "Jamaica"), (ControllerScript.team2, Sprite(v, "Opponent/Flag")));
		// The list wraps: one Down past Jamaica lands on rank 1, and Up goes back to Jamaica.
		Tap(v, "Opponent/TeamChanger/Down");
		Assert.Equal("Rank: 1", Text(v, "Opponent/Rank"));
		Tap(v, "Opponent/TeamChanger/Up");
		Assert.Equal("Jamaica", Text(v, "Opponent/Name"));
		// Time starts at 3. Three Right taps would give 6, but it holds at 5, and five Left taps
		// hold at 1.
		for (int i = 0; i < 3; i++) Tap(v, "Time/Right");
		Assert.Equal(("5", 5), (Text(v, "Time/Label"), ControllerScript.getGamePlayTimeFactor()));
		for (int i = 0; i < 5; i++) Tap(v, "Time/Left");
		Assert.Equal(("1", 1), (Text(v, "Time/Label"), ControllerScript.getGamePlayTimeFactor()));
		Tap(v, "Difficulty/Hard");
		Assert.Equal(ControllerScript.DifficultyState.HARD, ControllerScript.difficultyState);
		Tap(v, "Difficulty/Normal");
		Assert.Equal(ControllerScript.DifficultyState.NORMAL, ControllerScript.difficultyState);
		// TeamUpgrade is tapped on a second VersusMenu. The first menu v is reused afterwards, so
		// StartMatch is checked on v.
		Tap(Open("Menus/VersusMenu"), "TeamUpgrade");
		Assert.NotNull(Screen("TeamUpgradeMenu"));
		Assert.Equal(State.VERSUS_MENU, MenuManager.state);
		Make<AdManager>("UI", null, "UI");
		// StartMatch switches the ad state and the menu state to in-match values and loads the
		// match scene.
		Tap(v, "StartMatch");
		Assert.Equal((AdConstants.States.OnPlaying, State.HUD_MENU, "Basket_Match"), (AdConstants.currentState, MenuManager.state, Application.loadedLevelName));
	}

	[Theory]
	[InlineData(Mode.QUICK_MATCH, 0, "47%", "MainMenu")]
	[InlineData(Mode.KNOCKOUT, 0, "80%", "SuddenDeathTournament")]
	[InlineData(Mode.TOURNAMENT, 0, "60%", "TournamentLevelsMenu")]
	[InlineData(Mode.STORY, 0, "70%", "SubStoryMenu")]
	[InlineData(Mode.WORLDCUP, 1, "70%", "wcKnockOuts")]
	[InlineData(Mode.QUARTERFINAL, 0, "70%", "wcGroupStage")]
	public void Versus_OpponentFiguresAndBackFollowTheMode(Mode mode, int wcKnockoutMatch, string defense, string back)
	{
		// Every mode's counter is set so that each case reads only its own, giving a different
		// defense figure per mode.
		GameModeManager.mode = mode;
		koGameConstants.suddenDeathMatchNumber = 10;
		GameConstants.tournamentMatchNumber = 4;
		StoryModeConstants.levelNumber = 2;
		wcGameConstants.wcMatchNumber = 3;
		// The one case with knockout match 1 sends Back to wcKnockOuts; the other modes ignore
		// this value.
		wcGameConstants.wcknockoutMatch = wcKnockoutMatch;
		ControllerScript.team2 = "Cuba";
		GameObject v = Open("Menus/VersusMenu");
		Assert.Equal(defense, Text(v, "Opponent/Defense/Label"));
		Assert.Equal(mode == Mode.QUICK_MATCH, Child(v, "Opponent/TeamChanger").activeSelf);
		// Outside quick match the opponent is fixed to team2, with a blank rank and no team
		// changer.
		if (mode != Mode.QUICK_MATCH) Assert.Equal(("Cuba", ""), (Text(v, "Opponent/Name"), Text(v, "Opponent/Rank")));
		Host.Click(Child(v, "Back"));
		Assert.NotNull(Screen(back));
		Assert.Null(Screen("VersusMenu"));
	}

	[Fact]
	public void Story_RegionOpensLevelsAndLevelOpensItsOpponent()
	{
		// The region object is named "4" and sits under a StoryMenu, and the click sets story
		// number 4 to match that name.
		GameObject stories = new GameObject("StoryMenu");
		GameObject region = new GameObject("4");
		region.transform.SetParent(stories.transform);
		region.AddComponent<OpenStories>();
		Host.Click(region);
		Host.Frame();
		Assert.Equal(4, StoryModeConstants.storyNumber);
		Assert.Null(Screen("StoryMenu"));
		GameModeManager.mode = Mode.STORY;
		// Level 4 sets the level number and picks USA as the opponent before the versus screen
		// opens.
		Tap(Screen("SubStoryMenu"), "Levels/4");
		Assert.Equal((4, "USA"), (StoryModeConstants.levelNumber, ControllerScript.team2));
		GameObject v = Screen("VersusMenu");
		Assert.Equal(("USA", "80%"), (Text(v, "Opponent/Name"), Text(v, "Opponent/Defense/Label")));
		Assert.Null(Screen("SubStoryMenu"));
		// The story number is changed before Back so the rebuilt SubStoryMenu shows the levels of
		// story 1, with four level buttons.
		StoryModeConstants.storyNumber = 1;
		Host.Click(Child(v, "Back"));
		Host.Frame();
		Assert.Equal(4, Child(Screen("SubStoryMenu"), "Levels").GetComponentsInChildren<OpenLevels>().Length);
	}

	[Fact]
	public void Achievement_PopsInOnUnscaledTimeClosesItselfAndOpensMenu()
	{
		AchievementDialogManager dialog = Make<AchievementDialogManager>("AchievementDialog", a => a.background = Part(a, "Background"));
		Host.Frame();
		// Time is frozen, yet the pop-in still advances, so it must run on unscaled time: about
		// half scale after 1 second, and closed by 2.1 seconds.
		Time.timeScale = 0;
		Host.RunSeconds(1);
		Assert.InRange(dialog.background.transform.localScale.x, 0.4f, 0.6f);
		Host.RunSeconds(1.1f);
		Assert.Null(Screen("AchievementDialog"));
		MenuManager.state = State.VERSUS_MENU;
		dialog = Make<AchievementDialogManager>("AchievementDialog", a => a.background = Part(a, "Background"));
		Host.Frame();
		// The time scale is back at 1 by the time a second dialog is shown.
		Assert.Equal(1f, Time.timeScale);
		dialog.OpenAchievementMenu();
		Host.Frame();
		Assert.NotNull(Screen("PlayerAchievementsMenu"));
		Assert.Null(Screen("AchievementDialog"));
		// Opening the achievements menu records the state that was current, VERSUS_MENU, as
		// previous.
		Assert.Equal((State.ACHIEVEMENT_MENU, State.VERSUS_MENU), (MenuManager.state, MenuManager.previousState));
	}

	/// <summary>In the football scene closing the menu also shows the joystick again.</summary>
	[Theory, InlineData(false), InlineData(true)]
	public void MoreGames_KnobOpensPausedShowsButtonsAfterSlideClosesAndRates(bool football)
	{
		// Loading Football_Match as scene 0 puts the menu in the football scene for that case.
		if (football) { Host.Scenes = new[] { "Football_Match" }; Application.LoadLevel(0); Host.Frame(); }
		// The stick carries the MobileJoystick tag, and its activeSelf shows whether closing the
		// menu brings it back.
		GameObject stick = new GameObject("Stick") { tag = "MobileJoystick" };
		MoreGamesSlidingMenuManager m = Make<MoreGamesSlidingMenuManager>("MoreGames", s =>
		{
			s.knobArrowSprite = Part(s, "Knob").AddComponent<UISprite>();
			s.slidingBackground = Part(s, "Slide");
			s.transparentBackgroudImage = Part(s, "Shade");
			s.facebookButton = Part(s, "Facebook");
			s.rateUsButton = Part(s, "RateUs");
		});
		Host.RunSeconds(1);
		// After 1 second the slide rests at x = -339, with the buttons and the shade hidden.
		Assert.Equal(-339f, m.slidingBackground.transform.localPosition.x, 2);
		Assert.False(m.rateUsButton.activeSelf || m.transparentBackgroudImage.activeSelf);
		stick.SetActive(false);
		m.knobArrowButtonClicked();
		// Opening the menu freezes time, so the slide after this point is driven by unscaled time.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(m.transparentBackgroudImage.activeSelf);
		Host.RunSeconds(0.5f);
		// Buttons stay hidden at 0.5 seconds and appear only once the slide reaches x = 28 by 1.1
		// seconds.
		Assert.False(m.rateUsButton.activeSelf);
		Host.RunSeconds(0.6f);
		Assert.True(m.rateUsButton.activeSelf && m.facebookButton.activeSelf);
		Assert.Equal(28f, m.slidingBackground.transform.localPosition.x, 2);
		m.rateusButtonClicked();
		Assert.True(ControllerScript.hasUserRatedApp());
		// Rating records the flag and logs an OpenURL call to a store page.
		Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id="));
		m.knobArrowButtonClicked();
		// Closing restores time, hides every button and the shade, then slides back to -339.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(m.rateUsButton.activeSelf || m.facebookButton.activeSelf || m.transparentBackgroudImage.activeSelf);
		Assert.Equal(football, stick.activeSelf);
		Host.RunSeconds(1);
		Assert.Equal(-339f, m.slidingBackground.transform.localPosition.x, 2);
	}

	[Fact]
	public void Skip_OnlyTheSkipButtonHidesItself()
	{
		// Both objects carry the same listener, and only the one named btnSkip deactivates when
		// clicked.
		GameObject skip = Make<SkipMenuListener>("btnSkip").gameObject, other = Make<SkipMenuListener>("btnOther").gameObject;
		Host.Click(skip);
		Host.Click(other);
		Assert.Equal((false, true), (skip.activeSelf, other.activeSelf));
	}
}

/*
 * Exercises the static save, settings, recording, ads, store and inventory classes, mostly without
 * opening screens. A common pattern is: write values, call Restart to flush prefs and reset the
 * host over the same persistent data path, then check that the load methods and getters read the
 * values back. The Teams helper flattens tournament entries into one string for whole-list
 * comparison, and filters over Debug.lines turn logged SDK calls into ordered sequences. Ad, store
 * and inventory components come from Make or resource prefabs and are driven by frames, button
 * presses and clicks.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using A = AdConstants;
using C = ControllerScript;
using Droid = AndroidNativeConstants;
using G = GameConstants;
using K = koGameConstants;
using Stats = GameStatsScript;
using Store = IOS_StoreKitManagerScript;
using Story = StoryModeConstants;
using T = TeamManagementScript;
using W = wcGameConstants;

/// <summary>Services and saved progress.</summary>
public class ServiceTests : GameTest
{
	const InvBaseItem.Slot Weapon = InvBaseItem.Slot.Weapon;
	/// <summary>
	/// Prefs are flushed before the host reset, so only what was saved carries over, as in a fresh
	/// start of the app.
	/// </summary>
	static void Restart() { PlayerPrefs.Save(); Host.Reset(Application.persistentDataPath); }
	static string Text(GameObject g) { return g.GetComponent<UILabel>().text; }
	static string Teams(ArrayList l)
	{
		// Puts every field of each entry side by side, so two lists compare equal only when names,
		// points, match numbers and flags all match in order.
		return string.Join(",", l.Cast<tournamentTeam>().Select(t => $"{t.name}{t.pointss}{t.matchNumber}{t.playing}{t.win}{t.lose}{t.draw}{t.alreadyPlayedWithHost}"));
	}
	/// <summary>
	/// Builds an entry with fixed figures; only the name and points vary between calls.
	/// </summary>
	static tournamentTeam Team(string name, int points) { return new tournamentTeam(name, points, 2, true, 1, 0, 1, false); }

	[Fact] // 24: fresh defaults, then every setting read back after a restart; locks close the modes again.
	public void ProgressAndSettingsSurviveARestart()
	{
		Assert.True(G.shouldDisplayAds());
		Assert.False(G.isKnockoutUnlocked() || G.isTournamentUnlock() || G.isWorldcupUnlocked() || G.hasTutorialPlayed("HowToPlay"));
		Assert.Equal((50, "", 1), (G.getCoins(), G.getPlayerName(), G.getPlayerAge()));
		// disableAds is set along with the unlocks, and it is what shouldAdDisplays reads back as
		// false after the restart.
		G.disableAds(); G.unlockKnockout(); G.unLockTournament(); G.unlockWorldCup();
		G.unlockTutorial("HowToPlay"); G.updateCoins(170);
		G.mySelectedTeam = "Spain"; G.saveMySelectedTeam();
		PlayerPrefs.SetString("playerName", "Ann"); PlayerPrefs.SetInt("playerAge", 12);
		Restart();
		// The selected team is blanked before loading, to prove the value comes back from the save
		// and not from the static field.
		G.mySelectedTeam = ""; G.loadMySelectedTeam();
		// Only HowToPlay was marked as played, so TeamSelect stays unplayed: tutorials are tracked
		// by name.
		Assert.False(G.shouldDisplayAds() || G.hasTutorialPlayed("TeamSelect"));
		Assert.True(G.isKnockoutUnlocked() && G.isTournamentUnlock() && G.isWorldcupUnlocked() && G.hasTutorialPlayed("HowToPlay"));
		Assert.Equal((170, "Spain", "Ann", 12), (G.getCoins(), G.mySelectedTeam, G.getPlayerName(), G.getPlayerAge()));
		// The lock calls undo the unlocks that survived the restart.
		G.lockKnockout(); G.LockTournament(); G.lockWorldCup();
		Assert.False(G.isKnockoutUnlocked() || G.isTournamentUnlock() || G.isWorldcupUnlocked());
	}

	[Fact] // 25: both runs come back after a restart into the same lists; quitting drops them and locks the tournament.
	public void KnockoutAndTournamentRunsSaveAndLoadBack()
	{
		ArrayList ko = G.knockoutPlayingTeams, t = G.tournamentPlayingTeams;
		ko.AddRange(new[] { "USA", "Spain", "Japan" }); G.knockoutMatchNumber = 2;
		t.Add(Team("USA", 4)); t.Add(new tournamentTeam("Cuba", 1, 3, false, 0, 2, 1, true)); G.tournamentMatchNumber = 4;
		string saved = Teams(t);
		G.SaveKnockoutStaticVariablesValue(); G.SavetournamentStaticVariablesValue();
		Restart();
		// The lists and counters are emptied by hand, so the load below must restore them.
		ko.Clear(); t.Clear(); G.knockoutMatchNumber = G.tournamentMatchNumber = 0;
		G.LoadKnockoutStaticVariablesValue(); G.LoadtournamentStaticVariablesValue();
		Assert.Equal(new object[] { "USA", "Spain", "Japan" }, ko.ToArray());
		// Loading also sets knockoutSave to 1, marking a saved run.
		Assert.Equal((2, 1, 4), (G.knockoutMatchNumber, G.knockoutSave, G.tournamentMatchNumber));
		// The load fills the existing list object rather than swapping in a new one.
		Assert.Same(t, G.tournamentPlayingTeams);
		Assert.Equal(saved, Teams(t));
		G.unLockTournament();
		// Quitting both runs clears the lists and counters and locks the tournament, even though
		// it was unlocked just before.
		G.KnockoutQuitAndResetStaticVariables(); G.tournamentQuitAndResetStaticVariables();
		G.LoadKnockoutStaticVariablesValue(); G.LoadtournamentStaticVariablesValue();
		Assert.Empty(ko); Assert.Empty(t);
		Assert.Equal((0, 0, 0), (G.knockoutMatchNumber, G.knockoutSave, G.tournamentMatchNumber));
		Assert.False(G.isTournamentUnlock());
	}

	[Fact] // 25: one team is no run: nothing is saved.
	public void ASingleTeamRunIsNotSaved()
	{
		G.knockoutPlayingTeams.Add("USA"); G.tournamentPlayingTeams.Add(Team("USA", 0));
		G.SaveKnockoutStaticVariablesValue(); G.SavetournamentStaticVariablesValue();
		Restart();
		G.LoadKnockoutStaticVariablesValue(); G.LoadtournamentStaticVariablesValue();
		// Both save flags stay 0 after a load when each list held a single team.
		Assert.Equal((0, 0), (G.knockoutSave, G.tournamentSave));
	}

	[Fact] // 26: recording runs only when supported; pause, resume, thumbnail and stop each from their own state.
	public void RecordingFollowsTheSupportFlagAndState()
	{
		// With the support flag off, start leaves nothing recording.
		G.startRecording();
		Assert.False(Everyplay.IsRecording());
		G.isEveryPlayVideoSupported = true;
		GameObject replay = new GameObject("Replay");
		// The replay button is hidden when recording starts.
		Make<Ring>("Ring", r => r.replayButton = replay, "PlayerRing");
		G.startRecording();
		Assert.True(Everyplay.IsRecording()); Assert.False(replay.activeSelf);
		// Of the two thumbnail calls, only the first, taken while recording, appears in the log;
		// the one taken while paused does not.
		G.thumbnailRecording(); G.pauseRecording(); G.thumbnailRecording(); G.resumeRecording();
		G.pauseRecording(); G.stopRecording(); G.showRecording();
		Assert.False(Everyplay.IsRecording() || Everyplay.IsPaused());
		Assert.Equal("recording started|thumbnail taken|recording paused|recording resumed|recording paused|recording stopped|playing the last recording",
			string.Join("|", Debug.lines.Where(l => l.StartsWith("Everyplay: ")).Select(l => l.Substring(11))));
		// With support switched off, stop does nothing, so the recording started just before keeps
		// running.
		G.startRecording(); G.isEveryPlayVideoSupported = false; G.stopRecording();
		Assert.True(Everyplay.IsRecording());
	}

	[Fact] // 27: switches, rating, tutorial, match counts, time factor, stadiums: defaults, then back after a restart.
	public void ControllerSettingsAndStatsSurviveARestart()
	{
		Assert.True(C.isFacebookSharingEnabled() && C.isEveryPlayOnOffEnabled() && C.isRadarOn() && C.isSoundOn());
		Assert.False(C.isAutoReplayEnabled() || C.hasUserRatedApp() || C.hasUserViewedTutorial() || C.isStadiumUnlock("stadium2"));
		// Defaults: no matches played or won, time factor 3 and stadium 1.
		Assert.Equal((0, 0, 3, 1), (C.totalNumberOfMatchesPlayed(), C.totalNumberOfMatchesWon(), C.getGamePlayTimeFactor(), C.getCurrentSelectedStadium()));
		// The toggles take 0 or 1 for off and on, while radar takes a bool.
		C.toggleFacebookSharingOnOff(0); C.EveryPlayOnOff(0); C.AutoReplayOnOff(1); C.toggleRadarOnOff(false);
		C.userHasRatedApp(); C.userHasViewedTutorial();
		C.recordAMatchComplete(); C.recordAMatchComplete(); C.recordAMatchWon();
		C.setGamePlayTimeFactor(5); C.unlockStadium("stadium2"); C.unlockStadium("stadium3"); C.setCurrentSelectedStadium(3);
		Restart();
		// isEveryPlayOn also reads false once the switch saved as off is reloaded.
		Assert.False(C.isFacebookSharingEnabled() || C.isEveryPlayOnOffEnabled() || C.isEveryPlayOn() || C.isRadarOn());
		Assert.True(C.isAutoReplayEnabled() && C.hasUserRatedApp() && C.hasUserViewedTutorial() && C.isStadiumUnlock("stadium3"));
		Assert.Equal((2, 1, 5, 3), (C.totalNumberOfMatchesPlayed(), C.totalNumberOfMatchesWon(), C.getGamePlayTimeFactor(), C.getCurrentSelectedStadium()));
		// lockStadiums locks every unlocked stadium again, here 2 and 3, while radar turns back on
		// independently.
		C.toggleRadarOnOff(true); C.lockStadiums();
		Assert.True(C.isRadarOn());
		Assert.False(C.isStadiumUnlock("stadium2") || C.isStadiumUnlock("stadium3"));
	}

	[Fact] // 27: the sound switch drives the menu music in menus, and the crowd (and music off) in the match.
	public void SoundSwitchDrivesMusicAndCrowd()
	{
		// The music controller is found by its BGMController tag and plays the first loop clip.
		AudioSource music = Make<MenuMusicController>("BGM", m => { m.gameObject.AddComponent<AudioSource>(); m.menuMusicLoop = new[] { new AudioClip { name = "loop" } }; }, "BGMController").GetComponent<AudioSource>();
		C.toggleSoundOnOff(false);
		Assert.False(C.isSoundOn() || music.isPlaying);
		C.toggleSoundOnOff(true);
		Assert.True(C.isSoundOn() && music.isPlaying);
		Assert.Equal("loop", music.clip.name);
		// In the gameplay scene the switch drives the crowd instead, and the menu music stays off.
		Application.LoadLevel("Basket_Match"); Host.Frame();
		AudioSource crowd = Make<SoundEffectManager>("Crowd", s => s.gameObject.AddComponent<AudioSource>()).GetComponent<AudioSource>();
		C.toggleSoundOnOff(false);
		Assert.False(crowd.isPlaying || music.isPlaying);
		// With sound off, a request for crowd sound plays nothing.
		SoundEffectManager.instance.playCrowdSound();
		Assert.False(crowd.isPlaying);
		C.toggleSoundOnOff(true);
		// Turning sound back on starts the crowd on a loop.
		Assert.True(crowd.isPlaying && crowd.loop);
		Assert.False(music.isPlaying);
	}

	[Fact] // 27: the gameplay scene loads behind the loading menu; the clean-up removes the match objects there only.
	public void GameplaySceneLoadsAndPlayersAreCleanedUpThere()
	{
		GameObject[] Cast()
		{
			// One object for each tag the clean-up looks for. The camera tag also gets a Camera
			// component.
			GameObject[] c = new[] { "PlayerTeam1", "OponentTeam", "GoalKeeper", "GoalKeeper_Oponent", "MainCamera" }.Select(t => new GameObject(t) { tag = t }).ToArray();
			c[4].AddComponent<Camera>();
			return c;
		}
		GameObject[] cast = Cast();
		// Outside the gameplay scene the clean-up leaves all five objects alive.
		C.manuallyDestroyAnimationClipsFromPlayers(); Host.Frame();
		Assert.All(cast, g => Assert.True(g != null));
		// The loading menu appears at once, and the gameplay scene replaces it after one frame.
		C.LoadGamePlayScene();
		Assert.NotNull(Screen("LoadingMenu"));
		Host.Frame();
		Assert.Equal("Basket_Match", Application.loadedLevelName);
		Assert.Null(Screen("LoadingMenu"));
		cast = Cast();
		// In the gameplay scene the clean-up destroys all five objects by the next frame, and
		// Unity's null check then reports each as null.
		C.manuallyDestroyAnimationClipsFromPlayers(); Host.Frame();
		Assert.All(cast, g => Assert.True(g == null));
	}

	[Fact] // 28: sudden-death number and World Cup lists come back (each list from its own file); resets clear them and lock.
	public void SuddenDeathAndWorldCupSaveLoadAndReset()
	{
		K.suddenDeathMatchNumber = 5; K.saveSuddenDeathTournament();
		K.suddenDeathMatchNumber = 1; K.LoadSuddenDeathTournament();
		Assert.Equal(5, K.suddenDeathMatchNumber);
		// The reset sets the match number back to 1, locks knockout and saves flag 1 as
		// isSuddenMatchWinner.
		G.unlockKnockout(); K.SuddenDeathQuitAndResetStaticVariables(); K.LoadSuddenDeathTournament();
		Assert.Equal((1, false, 1), (K.suddenDeathMatchNumber, G.isKnockoutUnlocked(), PlayerPrefs.GetInt("isSuddenMatchWinner")));

		ArrayList[] lists = { W.wcPlayingTeams, W.wcKOTeams, W.wcSFTeams, W.wcFinalTeams };
		string[] names = { "USA", "Cuba", "Fiji", "Iraq" };
		// Each of the four World Cup lists gets two different entries, so any mix-up between their
		// files would show.
		for (int i = 0; i < 4; i++) { lists[i].Add(Team(names[i], i)); lists[i].Add(Team("Peru", 9)); }
		string[] saved = lists.Select(Teams).ToArray();
		W.wcMatchNumber = 3; W.wcknockoutMatch = 1; C.winningTeam = "USA";
		W.wcSavetournamentStaticVariablesValue();
		Restart();
		foreach (ArrayList l in lists) l.Clear();
		// The counters and winning team are cleared so the load must restore them, including
		// winningTeam "USA".
		W.wcMatchNumber = W.wcknockoutMatch = 0; C.winningTeam = null;
		W.wcLoadtournamentStaticVariablesValue();
		Assert.Equal(saved, lists.Select(Teams).ToArray());
		Assert.Equal((1, 3, 1, "USA"), (W.wctournamentSave, W.wcMatchNumber, W.wcknockoutMatch, C.winningTeam));
		// The quit runs from the knockout menu state; after a frame it must be back in the main
		// menu state and scene.
		G.unlockWorldCup(); MenuManager.state = MenuManager.MenuState.WCKNOCKOUTS;
		W.wcQuitAndResetStaticVariables(); Host.Frame();
		W.wcLoadtournamentStaticVariablesValue();
		Assert.All(lists, l => Assert.Empty(l));
		// The winning team is saved as an empty string, not removed, since the "x" fallback is not
		// returned.
		Assert.Equal((0, 0, 0, ""), (W.wctournamentSave, W.wcMatchNumber, W.wcknockoutMatch, PlayerPrefs.GetString("WinningTeam", "x")));
		Assert.False(G.isWorldcupUnlocked());
		Assert.Equal((MenuManager.MenuState.MAIN_MENU, "MainMenuScene"), (MenuManager.state, Application.loadedLevelName));
	}

	[Fact] // 28: story levels unlock per story; team figures default and read back; match stats reset to zero.
	public void StoryUnlocksTeamFiguresAndStatsReset()
	{
		// Unlocking level 3 in story 2 leaves level 4 locked there, and level 3 stays locked in
		// story 1.
		Story.storyNumber = 2; Story.unlockLevel(3);
		Assert.True(Story.isLevelUnlocked(3)); Assert.False(Story.isLevelUnlocked(4));
		Story.storyNumber = 1;
		Assert.False(Story.isLevelUnlocked(3));
		Assert.Equal((50f, 5f, 3), (T.getMyTeamAccuracy(), T.getMyTeamQuickness(), T.getMyTeamDunks()));
		T.setMyTeamAccuracy(70); T.setMyTeamQuickness(8); T.setMyTeamDunks(6);
		// The setters also update the static figures that gameplay reads.
		Assert.Equal((70f, 8f, 6, 70f, 8f, 6), (T.getMyTeamAccuracy(), T.getMyTeamQuickness(), T.getMyTeamDunks(), T.PLAYER_ACCURACY_VALUE, T.PLAYER_QUICKNESS_VALUE, T.PLAYER_DUNKS));
		Stats.ownTeamGoals = Stats.otherTeamGoals = Stats.ownTeamAttacks = Stats.otherTeamAttacks = 3;
		Stats.ownTeamCorner = Stats.otherTeamCorner = Stats.ownTeamPasses = Stats.otherTeamPasses = 4;
		Stats.resetStatsData();
		// GetValue(null) reads each field as static, so after the reset every public field of the
		// stats class must be 0.
		Assert.All(typeof(Stats).GetFields(), f => Assert.Equal(0, f.GetValue(null)));
	}

	[Fact] // 29: rated flag; the Facebook page opens in the app only when its exact package is installed.
	public void AndroidRatingAndFacebookPage()
	{
		Assert.False(Droid.hasUserRatedApp());
		Droid.userHasRatedApp();
		Assert.True(Droid.hasUserRatedApp());
		// A similarly named package is not enough: the page opens at its web address.
		Host.InstalledPackages.Add("com.facebook.katana.lite");
		Droid.OpenFacebookPage();
		Assert.Equal("OpenURL http://facebook.com/", Debug.lines.Last());
		// Once the exact package is present, the page opens through the app's own address.
		Host.InstalledPackages.Add("com.facebook.katana");
		Droid.OpenFacebookPage();
		Assert.Equal("OpenURL fb://profile/", Debug.lines.Last());
	}

	/// <summary>
	/// Substring(8) drops the "Heyzap: " prefix.
	/// </summary>
	static string[] Heyzap() { return Debug.lines.Where(l => l.StartsWith("Heyzap: ")).Select(l => l.Substring(8)).ToArray(); }

	[Fact] // 30: interstitial (the kit fetches the next), banner and video through Heyzap; a rewarded video pays neededCoins, or the dialog says why not.
	public void MediationShowsAdsAndPaysForAWatchedVideo()
	{
		MediationController ads = ((GameObject)Object.Instantiate(Resources.Load("Ads/MediationController"))).GetComponent<MediationController>();
		A.shouldAdDisplay = true;
		// Before the first frame the kit has not started, so this call shows nothing and leaves
		// the flag set.
		ads.ShowInterstitialAd();
		Assert.True(A.shouldAdDisplay);
		Host.Frame();
		// After start, each interstitial is shown and clears the flag. The test sets the flag
		// again to show the next one.
		for (int i = 0; i < 2; i++) { ads.ShowInterstitialAd(); Assert.False(A.shouldAdDisplay); A.shouldAdDisplay = true; }
		ads.ShowBannerAd(); ads.HideBannerAd();
		// Of the two video calls, only one shows a video.
		ads.ShowVideoAd(); ads.ShowVideoAd();
		Assert.Equal(new[] { "started", "interstitial shown", "interstitial shown", "banner shown at the bottom", "banner hidden", "video shown" }, Heyzap());
		G.neededCoins = 30;
		// The first rewarded video is unavailable: the dialog says so and the balance stays at the
		// default 50.
		ads.ShowRewardedVideo(); Host.Frame();
		Assert.Equal("No video available right now", Text(Child(Screen("AlertDialog"), "Description")));
		Assert.Equal(50, G.getCoins());
		Tap(Screen("AlertDialog"), "CloseButton");
		ads.ShowRewardedVideo(); Host.Frame();
		// The second one pays neededCoins, so 50 plus 30 makes 80.
		Assert.Equal(80, G.getCoins());
		Assert.Equal("Thank-you for watching video.\n30 Coins has been added ", Text(Child(Screen("AlertDialog"), "Description")));
	}

	[Fact] // 30: AdManager per state: banner, a full-screen ad each time the state has come its count of times; nothing without ads.
	public void AdManagerAppliesTheStateSettings()
	{
		AdManager ads = Open("Ads/MediationController").GetComponent<AdManager>();
		// Main menu: banner only, shown on every visit.
		A.fOnMainMenuBanner = "true"; A.fOnMainMenuInterstitial = A.fOnMainMenuVideo = "false"; A.fOnMainMenuShowAfterCount = 1;
		// Game over: no banner and an interstitial every second visit. Four calls give two hide,
		// hide, interstitial groups in the log.
		A.fOnGameoverBanner = "false"; A.fOnGameoverInterstitial = "true"; A.fOnGameoverVideo = "false"; A.fOnGameoverShowAfterCount = 2;
		// Pause: a video on every visit.
		A.fOnPauseBanner = A.fOnPauseInterstitial = "false"; A.fOnPauseVideo = "true"; A.fOnPauseShowAfterCount = 1;
		ads.ChangeState();
		A.currentState = A.States.OnGameOver;
		for (int i = 0; i < 4; i++) ads.ChangeState();
		// The flag is read after the game-over calls, and again after the first pause call.
		Assert.False(A.shouldAdDisplay);
		A.currentState = A.States.OnPause;
		ads.ChangeState();
		Assert.True(A.shouldAdDisplay);
		ads.ChangeState();
		// With ads disabled, the main menu call adds no banner, only the final hide in the log.
		G.disableAds(); A.currentState = A.States.OnMainMenu;
		ads.ChangeState();
		string[] gameOver = { "banner hidden", "banner hidden", "interstitial shown" };
		Assert.Equal(new[] { "started", "banner shown at the bottom" }.Concat(gameOver).Concat(gameOver).Concat(new[] { "banner hidden", "banner hidden", "video shown", "banner hidden" }), Heyzap());
	}

	[Fact] // 30: the debug overlay's network buttons test ads through the UI object's AdManager, also after a scene change.
	public void DebugOverlayButtonsTestEachNetwork()
	{
		Open("Ads/MediationController");
		Make<UIHandling>("Overlay");
		// The first button press runs before the scene change, and the Admob press after it shows
		// the overlay still reaches an AdManager.
		Host.Press("Facebook");
		Application.LoadLevel("MainMenuScene"); Host.Frame();
		Host.Press("Admob");
		Assert.Equal(new[] { "testAds: Facebook", "Heyzap: interstitial shown", "testAds: Admob", "Heyzap: interstitial shown" }, Debug.lines.Where(l => l.StartsWith("testAds") || l.Contains("shown")));
	}

	[Fact] // 31: purchase and restore go to the native bridge, which answers on the next frame as a store that takes no payment; native callbacks raise the purchase (empty key on failure) and restore events.
	public void StoreBridgeAndNativeCallbacks()
	{
		GameObject store = Make<IOS_StoreKitManagerScript>("IOS_StoreKitManagerScript").gameObject;
		// Sent before any listener is added, so it must not reach the list below.
		store.SendMessage("InAppSuccessfull", "unheard");
		List<string> heard = new List<string>();
		Store.itemPurchaseCompleteEvent += k => heard.Add("buy:" + k);
		Store.itemRestoreSuccessfullEvent += k => heard.Add("restore:" + k);
		Store.PurchaseItem(G.INAPPKEY_100_COINS);
		Store.RestoreProducts();
		// Purchase and restore answer on the next frame, not during the call.
		Assert.Empty(heard);
		Host.Frame();
		Assert.True(Logged(G.INAPPKEY_100_COINS + " InAppFailed") && Logged(" RestoreFailed"));
		store.SendMessage("InAppSuccessfull", G.INAPPKEY_100_COINS);
		store.SendMessage("RestoreSuccessfull", G.INAPPKEY_REMOVEADS);
		// The failed purchase raises the purchase event with an empty key, followed by the two
		// native successes.
		Assert.Equal(new[] { "buy:", "buy:" + G.INAPPKEY_100_COINS, "restore:" + G.INAPPKEY_REMOVEADS }, heard);
	}

	[Fact] // 32: items equipped by id and at random show their prefab on the attachment point; slot clicks move them.
	public void InventoryEquipsAttachesAndSwapsItems()
	{
		InvBaseItem sword = new InvBaseItem { id16 = 1, name = "Sword", slot = Weapon, minItemLevel = 3, maxItemLevel = 4, attachment = new GameObject("SwordModel") };
		InvBaseItem axe = new InvBaseItem { id16 = 2, name = "Axe", slot = Weapon, attachment = new GameObject("AxeModel") };
		Make<InvDatabase>("Db", d => d.items = new List<InvBaseItem> { sword, axe });
		// Id 99 matches no database item, so it is logged and skipped, while 1 equips the sword.
		GameObject hero = Make<EquipItems>("Hero", e => e.itemIDs = new[] { 1, 99 }).gameObject;
		Transform hand = Make<InvAttachmentPoint>("Hand", p => p.slot = Weapon).transform;
		hand.parent = hero.transform; hand.localPosition = new Vector3(1, 2, 3);
		// After one frame, EquipItems has equipped its ids and removed itself.
		Host.Frame();
		InvEquipment gear = hero.GetComponent<InvEquipment>();
		InvGameItem first = gear.GetItem(Weapon);
		Assert.Same(sword, first.baseItem);
		// The item level is drawn from the sword's range of 3 to 4.
		Assert.InRange(first.itemLevel, 3, 4);
		Assert.True(Logged("Can't resolve the item ID of 99"));
		Assert.Null(hero.GetComponent<EquipItems>());
		// The sword's prefab is cloned under the matching attachment point at local zero, whatever
		// the point's own offset.
		Assert.Equal(("SwordModel(Clone)", Vector3.zero), (hand.GetChild(0).name, hand.GetChild(0).localPosition));

		UIEquipmentSlot worn = Make<UIEquipmentSlot>("Worn", s => { s.equipment = gear; s.slot = Weapon; s.label = s.gameObject.AddComponent<UILabel>(); });
		UIItemStorage bag = Make<UIItemStorage>("Bag");
		UIStorageSlot pocket = Make<UIStorageSlot>("Pocket", s => { s.storage = bag; s.label = s.gameObject.AddComponent<UILabel>(); });
		// Clicking the worn slot and then the pocket moves the sword out: the worn label is
		// emptied, and the clone leaves the hand.
		Host.Click(worn.gameObject); Host.Click(pocket.gameObject); Host.Frame();
		Assert.Equal(("", first.name), (worn.label.text, pocket.label.text));
		Assert.Equal(0, hand.childCount);
		// The random equip fills the weapon slot with either item.
		Host.Click(Make<EquipRandomItem>("Random", r => r.equipment = gear).gameObject);
		InvGameItem random = gear.GetItem(Weapon);
		Assert.Contains(random.baseItem, new[] { sword, axe });
		// Pocket, worn and pocket again exchange the two items: the sword returns to the slot, the
		// random item goes to the pocket, and the hand holds one sword clone.
		Host.Click(pocket.gameObject); Host.Click(worn.gameObject); Host.Click(pocket.gameObject); Host.Frame();
		Assert.Equal((first.name, random.name), (worn.label.text, pocket.label.text));
		Assert.Same(first, gear.GetItem(Weapon));
		Assert.Equal("SwordModel(Clone)", hand.Cast<Transform>().Single().name);
	}
}

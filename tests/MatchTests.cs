/*
 * Builds a match scene by hand from bare objects and drives it frame by frame through Host,
 * checking the HUD buttons, camera views, tutorial steps, court triggers, effects, the FPS counter
 * and the menu music against numbers taken from the scene layout. Match creates every object a
 * test needs, keeps them in fields and runs one frame so the scripts have started. Tests then
 * change the ball's owner, positions or static values such as TrainingPopUps.state,
 * Player.playerSpeedFactor and Time.timeScale, run frames or seconds, and assert what the scripts
 * did.
 */
using UnityEngine;
using Xunit;
using Mode = GameModeManager.GameMode;
using Step = TrainingPopUps.TutorialState;

/// <summary>Objects of the match scene: HUD, tutorial, camera, court triggers, effects and menu music.</summary>
public class MatchTests : GameTest
{
	/// <summary>
	/// Set only by Match; tests that build their own objects leave these null.
	/// </summary>
	GameObject ball, me, foe, cam, pass, block, dunk, avail, replay, scores;
	GameObject[] tex;
	Sphere sphere; InGameState game; Ring ring; HudmanagerScript hud; UILabel camLabel, dunkNo, message; TrainingPopUps tips;

	/// <summary>Makes frames look slow to the FPS counter: time runs at half speed while scripts update.</summary>
	class Lag : MonoBehaviour
	{
		/// <summary>
		/// While timeScale is 0.5, a script reading Time.deltaTime in Update sees frames half as
		/// long. The slow-frames test expects the counter to read 25 where the effects test reads
		/// 50. LateUpdate puts the scale back to 1.
		/// </summary>
		void Update() { Time.timeScale = 0.5f; }
		void LateUpdate() { Time.timeScale = 1; }
	}

	/// <summary>
	/// A root object on the ground plane at (x, 0, z). Root objects are what Screen finds by name,
	/// so buttons made here can be looked up with it.
	/// </summary>
	static GameObject Go(string name, string tag = "Untagged", float x = 0, float z = 0)
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, 0, z);
		return g;
	}
	/// <summary>
	/// A cube collider of side size centred on the object. Triggers stand for areas and lines;
	/// solid boxes stand for the ball, rim, board and wall.
	/// </summary>
	static BoxCollider Box(GameObject g, float size, bool trigger = false)
	{
		BoxCollider c = g.AddComponent<BoxCollider>();
		c.size = Vector3.one * size;
		c.isTrigger = trigger;
		return c;
	}
	/// <summary>
	/// The label and the script T share one object, and the label is returned so the test can read
	/// what the script wrote.
	/// </summary>
	static UILabel Label<T>(string name) where T : Component
	{
		GameObject g = Go(name);
		UILabel l = g.AddComponent<UILabel>();
		g.AddComponent<T>();
		return l;
	}
	/// <summary>
	/// A tolerance of 0.01 absorbs float error from lerps and settling; on failure the actual
	/// position is the message.
	/// </summary>
	static void Near(Vector3 want, Vector3 got) { Assert.True(Vector3.Distance(want, got) < 0.01f, got.ToString()); }

	/// <summary>The match scene: ball, one player a side, rings, main camera, HUD and the tutorial pop-ups; runs a frame.</summary>
	void Match(Mode mode)
	{
		// The mode is set before any object is made, so every script sees the test's mode when it
		// starts.
		GameModeManager.mode = mode;
		ball = Go("Ball", "Ball");
		sphere = ball.AddComponent<Sphere>();
		// My player stands at x = 15 and the foe at x = −15. My ring is at x = −20 and theirs at x
		// = 20.
		me = Go("Me", "PlayerTeam", 15);
		me.AddComponent<Player>();
		me.AddComponent<Animation>();
		foe = Go("Foe", "OponentTeam", -15);
		foe.AddComponent<Player>();
		replay = Go("Replay");
		ring = Go("MyRing", "PlayerRing", -20).AddComponent<Ring>();
		ring.replayButton = replay;
		Go("TheirRing", "OponentRing", 20);
		scores = Go("Scores", "HudScores");
		cam = Go("Camera", "MainCamera");
		// The camera starts at (−15, 8, 0), which is the follow offset the camera test finds again
		// around the ball.
		cam.transform.position = new Vector3(-15, 8, 0);
		cam.AddComponent<Camera>();
		game = cam.AddComponent<InGameState>();
		game.blockButton = block = Go("Block");
		Camera_Game view = cam.AddComponent<Camera_Game>();
		view.sphere = sphere;
		view.inGame = game;
		tex = new[] { Go("Tex0"), Go("Tex1") };
		// Make keeps the object inactive while these references are filled, so they are already
		// set when the HUD wakes.
		hud = Make<HudmanagerScript>("Hud", h =>
		{
			h.sphere = ball; h.playerDunkTexture = tex; h.joystickDummyButton = Go("Joystick");
			h.passButton = pass = Go("PassButton"); h.dunkButton = dunk = Go("DunkButton"); h.dunkAvailabilty = avail = Go("DunkLine");
			h.cameraName = camLabel = Go("CameraLabel").AddComponent<UILabel>(); h.dunkNo = dunkNo = Go("DunksLeft").AddComponent<UILabel>();
		});
		tips = Make<TrainingPopUps>("Tips", t =>
		{
			t.sphere = ball; t.passBtn = pass; t.dunkBtn = dunk; t.shootBtn = Go("ShootButton"); t.cameraBtn = Go("CameraButton");
			t.dunkArea = Go("DunkArea"); t.message = message = Go("Message").AddComponent<UILabel>(); t.errors = Go("Errors").AddComponent<UILabel>();
		});
		// One frame runs every Start before the test looks at anything.
		Host.Frame();
	}

	/// <summary>Block or pass by owner, dunk button and texture, button flags, shoot released after 1 s, replay.</summary>
	[Fact]
	public void HudButtonsFollowTheBall()
	{
		// With no owner, block and scores are shown, pass and dunk are hidden, and three dunks are
		// left.
		Match(Mode.KNOCKOUT);
		Assert.False(tips.gameObject.activeSelf);
		Assert.True(block.activeSelf && scores.activeSelf);
		Assert.False(pass.activeSelf || dunk.activeSelf);
		Assert.Equal("3", dunkNo.text);
		// Pressed with no owner, this must not leave blockButtonEnded set once the ball is ours.
		hud.blockButtonClicked();
		sphere.owner = me;
		Host.Frame();
		Assert.True(pass.activeSelf && dunk.activeSelf && avail.activeSelf);
		Assert.False(block.activeSelf || sphere.blockButtonEnded);
		hud.passButtonClicked();
		hud.dunkButtonClicked();
		Host.Frame();
		Assert.True(sphere.passButtonEnded && sphere.dunkButtonEnded && tex[0].activeSelf);
		Assert.Equal(3f, Player.playerSpeedFactor);
		// The shoot flag is still set at 0.9 s and cleared by 1.1 s. Shooting also releases the
		// dunk, hides its texture and zeroes the speed factor.
		hud.shootButtonClicked();
		Host.RunSeconds(0.9f);
		Assert.True(sphere.shootButtonEnded);
		Assert.False(sphere.dunkButtonEnded || tex[0].activeSelf);
		Assert.Equal(0f, Player.playerSpeedFactor);
		Host.RunSeconds(0.2f);
		Assert.False(sphere.shootButtonEnded);
		sphere.owner = foe;
		Host.Frame();
		Assert.True(block.activeSelf);
		Assert.False(pass.activeSelf || sphere.passButtonEnded || dunk.activeSelf);
		// No frame runs here, so the button is hidden by the click itself.
		hud.replayButtonClicked();
		Assert.False(replay.activeSelf);
	}

	/// <summary>Dunk button: own ball within 9, no throw-in, dunks left; texture: dunk held within 12 at normal speed, by round parity.</summary>
	[Fact]
	public void DunkButtonAndTextureKeepTheirLimits()
	{
		Match(Mode.KNOCKOUT);
		// A dunk press while the foe holds the ball sets nothing.
		sphere.owner = foe;
		hud.dunkButtonClicked();
		Host.Frame();
		Assert.False(sphere.dunkButtonEnded || dunk.activeSelf);
		sphere.owner = me;
		Player p = me.GetComponent<Player>();
		p.state = Player.Player_State.THROW_IN;
		Host.Frame();
		Assert.False(dunk.activeSelf);
		p.state = Player.Player_State.PLAYING;
		// Zero dunks left hides the button even with our own ball in play.
		game.totalPlayerDunks = 0;
		Host.Frame();
		Assert.False(dunk.activeSelf);
		game.totalPlayerDunks = 2;
		Host.Frame();
		Assert.True(dunk.activeSelf);
		Assert.Equal("2", dunkNo.text);
		// At x = 11 the player is 9 from TheirRing at x = 20, and the button hides, so 9 is
		// already too far for it. At x = 8 (12 away) the texture hides too.
		me.transform.position = new Vector3(11, 0, 0);
		hud.dunkButtonClicked();
		// An odd round shows the second texture instead of the first.
		game.roundCount = 1;
		Host.Frame();
		Assert.False(dunk.activeSelf || tex[0].activeSelf);
		Assert.True(tex[1].activeSelf);
		// At half speed the texture hides; the scale is restored so later frames run normally.
		Time.timeScale = 0.5f;
		Host.Frame();
		Assert.False(tex[1].activeSelf);
		Time.timeScale = 1;
		me.transform.position = new Vector3(8, 0, 0);
		Host.Frame();
		Assert.False(tex[1].activeSelf);
	}

	/// <summary>Camera button: label 1→2→3→1 with the camera; quick match starts on the low camera.</summary>
	[Theory]
	[InlineData(Mode.KNOCKOUT, "1NORMAL 2LOW_CAMERA 3BEHIND 1NORMAL")]
	[InlineData(Mode.QUICK_MATCH, "1LOW_CAMERA 2BEHIND 3NORMAL 1LOW_CAMERA")]
	public void CameraButtonCyclesAngles(Mode mode, string cycle)
	{
		Match(mode);
		// Each reading is the label followed by the camera state. Four readings over three presses
		// show the cycle coming back to its start.
		string seen = camLabel.text + Camera_Game.state;
		for (int i = 0; i < 3; i++)
		{
			hud.changeCameraAngle();
			seen += " " + camLabel.text + Camera_Game.state;
		}
		Assert.Equal(cycle, seen);
	}

	/// <summary>Replay plays the last recording only when not recording (and then moves the tutorial on); the button hides either way.</summary>
	[Fact]
	public void ReplayPlaysOnlyWhenNotRecording()
	{
		Match(Mode.TRAINING);
		// Recording is possible and running, so the first replay press must play nothing and leave
		// the tutorial step unchanged.
		GameConstants.isEveryPlayVideoSupported = true;
		Everyplay.StartRecording();
		TrainingPopUps.state = Step.REPLAYS;
		hud.replayButtonClicked();
		Host.RunSeconds(2.1f);
		Assert.False(replay.activeSelf || Logged("playing the last recording"));
		Assert.Equal(Step.REPLAYS, TrainingPopUps.state);
		Everyplay.StopRecording();
		// The first press hid the button, so it is shown again before the second press.
		replay.SetActive(true);
		hud.replayButtonClicked();
		Host.RunSeconds(2.1f);
		Assert.False(replay.activeSelf);
		Assert.True(Logged("playing the last recording"));
		Assert.Equal(Step.DUNK, TrainingPopUps.state);
	}

	/// <summary>Team names (not in training), score label, pause menu only while time runs.</summary>
	[Fact]
	public void HudShowsTeamsScoreAndPause()
	{
		GameModeManager.mode = Mode.TRAINING;
		UILabel training = Label<HudScript>("Team1Name");
		Host.Frame();
		// In training the team label is left empty.
		Assert.Equal("", training.text);
		GameModeManager.mode = Mode.KNOCKOUT;
		// "Spain" and "Argentina" are expected to show as SPA and ARG.
		GameConstants.mySelectedTeam = "Spain";
		ControllerScript.team2 = "Argentina";
		// The score label reads its numbers from this InGameState on the MainCamera-tagged object.
		InGameState state = Make<InGameState>("Camera", null, "MainCamera");
		UILabel mine = Label<HudScript>("Team1Name"), theirs = Label<HudScript>("Team2Name"), score = Label<ScoreHUD>("Score");
		GameObject pause = Go("PauseButton");
		pause.AddComponent<HudScript>();
		Host.Frame();
		Assert.Equal("SPA ARG 0 - 0", mine.text + " " + theirs.text + " " + score.text);
		state.score_local = 3;
		state.score_visiting = 2;
		Host.Frame();
		Assert.Equal("3 - 2", score.text);
		Host.Click(pause);
		// The second click comes with time stopped, so only the first opens a pause menu and
		// Single finds exactly one.
		Time.timeScale = 0;
		Host.Click(pause);
		Assert.Single(Host.Objects, g => g.name.StartsWith("PauseMenu"));
	}

	/// <summary>Pass → shoot → dunk → camera steps, then HowToPlay unlocked and the menu scene; HUD stays out of the way.</summary>
	[Fact]
	public void TrainingWalksThroughItsSteps()
	{
		// Auto replay is switched on first, so the assertion below shows that training turns it
		// off.
		ControllerScript.AutoReplayOnOff(1);
		Match(Mode.TRAINING);
		Assert.False(scores.activeSelf || pass.activeSelf || dunk.activeSelf || ControllerScript.isAutoReplayEnabled());
		Assert.Equal("Pick the ball to perform passing", message.text);
		sphere.owner = me;
		Host.Frame();
		Assert.Equal(Step.PASS, TrainingPopUps.state);
		Assert.True(pass.activeSelf);
		// A tween runs on the pass button during the PASS step and is gone once the step moves on.
		Assert.NotNull(pass.GetComponent<iTween>());
		tips.passPerformed();
		Host.RunSeconds(3.1f);
		Assert.Null(pass.GetComponent<iTween>());
		Assert.Equal(Step.SHOOT, TrainingPopUps.state);
		Assert.True(Screen("ShootButton").activeSelf);
		Assert.False(pass.activeSelf || dunk.activeSelf);
		// shootPerformed moves the player back to (15, 0, 0) at once, with no frame run in
		// between.
		me.transform.position = Vector3.zero;
		tips.shootPerformed();
		Near(new Vector3(15, 0, 0), me.transform.position);
		Host.RunSeconds(2.1f);
		Assert.Equal(Step.DUNK, TrainingPopUps.state);
		Assert.True(dunk.activeSelf);
		Assert.Equal("press & hold dunk button to dunk", message.text);
		tips.dunkPerformed();
		Host.RunSeconds(3.1f);
		Assert.Equal(Step.CAMERA, TrainingPopUps.state);
		Assert.True(Screen("CameraButton").activeSelf);
		// Three camera presses keep the step on CAMERA; the fourth finishes the tutorial.
		for (int i = 0; i < 3; i++) hud.changeCameraAngle();
		Host.Frame();
		Assert.Equal(Step.CAMERA, TrainingPopUps.state);
		hud.changeCameraAngle();
		Host.Frame();
		Assert.Equal(Step.FINISHED, TrainingPopUps.state);
		Assert.Equal("Great Job.", message.text);
		// After the closing message, the tutorial is marked as played and the menu scene is
		// loaded.
		Host.RunSeconds(8.2f);
		Assert.True(GameConstants.hasTutorialPlayed("HowToPlay"));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	/// <summary>A loose ball past the step's grace time prompts; picking it up reruns the step.</summary>
	[Theory]
	[InlineData(Step.PASS, 1f, "Pick the ball first", "PassButton", "Press the Pass button")]
	[InlineData(Step.SHOOT, 3f, "Pick the ball first and shoot again.", "ShootButton", "Move towards the left pole")]
	[InlineData(Step.DUNK, 2f, "Pick the ball to perform dunk", "DunkButton", "press & hold dunk button")]
	[InlineData(Step.CAMERA, 2f, "Pick the ball & take a look on different camera angles", "CameraButton", "Press Camera button")]
	public void LooseBallPromptsThenStepReruns(Step step, float grace, string prompt, string button, string again)
	{
		Match(Mode.TRAINING);
		sphere.owner = me;
		Host.Frame();
		// The step is forced after a pickup frame. The step's button is hidden and the message
		// cleared, so whatever reappears must come from the loose-ball handling.
		TrainingPopUps.state = step;
		GameObject btn = Screen(button);
		btn.SetActive(false);
		message.text = "";
		sphere.owner = null;
		// No prompt at grace − 0.1 s and a prompt by grace + 0.1 s bracket when the step's grace
		// time runs out.
		Host.RunSeconds(grace - 0.1f);
		Assert.Equal("", message.text);
		Host.RunSeconds(0.2f);
		Assert.Equal(prompt, message.text);
		// Picking the ball up again shows the button and the step's instruction, and the step
		// stays the same.
		sphere.owner = me;
		Host.Frame();
		Assert.StartsWith(again, message.text);
		Assert.True(btn.activeSelf);
		Assert.Equal(step, TrainingPopUps.state);
	}

	/// <summary>Views follow the ball or its owner; what stands between camera and ball turns see-through.</summary>
	[Fact]
	public void CameraFollowsAndSeesThrough()
	{
		Match(Mode.KNOCKOUT);
		Camera_Game view = cam.GetComponent<Camera_Game>();
		ball.transform.position = new Vector3(5, 0, 5);
		// The ball at (5, 0, 5) brings the camera to (−10, 8, 5), the ball plus the offset (−15,
		// 8, 0); 300 frames let it settle.
		Host.Run(300);
		Near(new Vector3(-10, 8, 5), cam.transform.position);
		GameObject wall = Go("Wall"), tree = Go("Tree", z: 30);
		// The wall box spans x 2.5 to 12.5 between the camera at (0, 8, 0) and the player at x =
		// 15, while the tree at z = 30 is off that line. Only the wall's shader is expected to
		// change.
		wall.transform.position = new Vector3(7.5f, 4, 0);
		Box(wall, 10).gameObject.AddComponent<Renderer>();
		Box(tree, 1).gameObject.AddComponent<Renderer>();
		ball.transform.position = me.transform.position;
		sphere.owner = me;
		Host.Run(300);
		// With an owner, the camera follows the player: (15, 0, 0) plus (−15, 8, 0).
		Near(new Vector3(0, 8, 0), cam.transform.position);
		Assert.Equal("Transparent/Diffuse", wall.GetComponent<Renderer>().material.shader.name);
		Assert.Null(tree.GetComponent<Renderer>().material.shader);
		hud.changeCameraAngle();
		Host.Run(300);
		Near(new Vector3(0, 4, 0), cam.transform.position);
		hud.changeCameraAngle();
		Host.Frame();
		// The behind view sets the near clip to 8 and keeps the camera 20 from (15, 3, 0).
		Assert.Equal(8f, cam.GetComponent<Camera>().nearClipPlane);
		Assert.Equal(20f, Vector3.Distance(cam.transform.position, new Vector3(15, 3, 0)), 3);
		// ABOVE and FAR cannot be reached with the button, so their offsets are checked by calling
		// updateCameraStates directly.
		Camera_Game.state = Camera_Game.CameraState.ABOVE;
		view.updateCameraStates();
		Assert.Equal(new Vector3(0, 30, 0), view.targetOffsetPos);
		Camera_Game.state = Camera_Game.CameraState.FAR;
		view.updateCameraStates();
		Assert.Equal(new Vector3(-40, 20, 0), view.targetOffsetPos);
	}

	/// <summary>A dunk that reaches the board early is cut to a shot, a late one to idle; a board out of reach changes nothing.</summary>
	[Theory]
	[InlineData("dunk", 0f, 0.6f, "shoot")]
	[InlineData("dunk2_", 0.1f, 0.6f, "shoot")]
	[InlineData("dunk3_", 0.05f, 0.6f, "idle")]
	[InlineData("dunk", 0f, 1f, "dunk")]
	public void DunkAtTheBoardIsCutOff(string clip, float at, float boardZ, string next)
	{
		Match(Mode.KNOCKOUT);
		sphere.owner = me;
		// The speed factor of 3 shows whether the dunk kept going (still 3) or was cut off (0).
		sphere.isdunkShoot = true;
		Player.playerSpeedFactor = 3;
		GameObject eye = Go("Eye");
		eye.transform.parent = ball.transform;
		eye.AddComponent<AnimationController>();
		// A box of side 1 at z = 0.6 spans z 0.1 to 1.1, and at z = 1 it spans 0.5 to 1.5. Only
		// the first cuts the dunk off.
		Box(Go("Board", z: boardZ), 1);
		Animation anim = me.GetComponent<Animation>();
		anim.Play(clip);
		anim[clip].normalizedTime = at;
		Host.Frame();
		Assert.True(anim.IsPlaying(next));
		Assert.Equal(next != "shoot", sphere.isdunkShoot);
		Assert.Equal(next == clip ? 3f : 0f, Player.playerSpeedFactor);
	}

	/// <summary>A player leaving the area, ring hits (accuracy flags), and the ball out giving a throw-in at the near ring.</summary>
	[Fact]
	public void AreaRingHitsAndBallOut()
	{
		Match(Mode.KNOCKOUT);
		sphere.owner = game.lastTouched = me;
		game.shouldPlayerAccuracyFactorAdded = true;
		Box(ball, 0.5f);
		Box(me, 1);
		// The area trigger of side 4 covers x 13 to 17, so moving the player to x = 30 takes them
		// out of it.
		Box(Go("Area", x: 15), 4, true).gameObject.AddComponent<Area>();
		GameObject rim = Go("Rim", z: 20);
		Box(rim, 1);
		rim.AddComponent<AudioSource>();
		rim.AddComponent<SoundDetection>();
		Go("Goal", "GoalRings", 20, 30);
		Go("Goal", "GoalRings", -20, 30);
		GameObject line = Go("Baseline", x: 20, z: 40);
		Box(line, 2, true);
		line.AddComponent<BallDetection>().baseLine = true;
		Host.Frame();
		me.transform.position = new Vector3(30, 0, 0);
		Host.Frame();
		Assert.False(me.GetComponent<Player>().inArea);
		// The ball first goes to the origin for a frame, so each move onto the rim counts as a new
		// contact.
		void Hit()
		{
			ball.transform.position = Vector3.zero;
			Host.Frame();
			ball.transform.position = rim.transform.position;
			Host.Frame();
		}
		Hit();
		Assert.False(game.shouldPlayerAccuracyFactorAdded);
		// With the foe as last toucher, hits leave the game's flag set until the ring clears its
		// own. The loop allows at most 50 hits for that to happen.
		ring.isAccuracyFactorAdded = game.shouldPlayerAccuracyFactorAdded = true;
		game.lastTouched = foe;
		for (int i = 0; i < 50 && ring.isAccuracyFactorAdded; i++)
		{
			Hit();
			Assert.True(game.shouldPlayerAccuracyFactorAdded);
		}
		Assert.False(ring.isAccuracyFactorAdded);
		Hit();
		Assert.False(game.shouldPlayerAccuracyFactorAdded);
		// The ball lands in the baseline trigger at (20, 0, 40). The expected throw-in spot (20,
		// 1, 30) shares x and z with the goal ring at x = 20, the nearer one.
		ball.transform.position = new Vector3(20, 1, 40);
		Host.Frame();
		Assert.Null(sphere.owner);
		Assert.Equal(InGameState.GameState.THROW_IN, game.state);
		Near(new Vector3(20, 1, 30), game.positionSide);
		Assert.True(game.baseLine);
	}

	/// <summary>Sprite sheet frame, FPS label, self-destroy after 3 s (Light) or 5 s, team shield.</summary>
	[Fact]
	public void EffectsAnimateCountExpireAndShield()
	{
		GameObject sheet = Go("Sheet");
		Material mat = sheet.AddComponent<Renderer>().material;
		SpriteSheet frames = sheet.AddComponent<SpriteSheet>();
		// Four by two tiles give a tile scale of (0.25, 0.5).
		frames._uvTieX = 4;
		frames._uvTieY = 2;
		// A sheet with no Renderer is expected to disable itself.
		SpriteSheet bare = Go("Bare").AddComponent<SpriteSheet>();
		GameObject light = Go("Light"), smoke = Go("Smoke");
		light.AddComponent<DestroyItself>();
		smoke.AddComponent<DestroyItself>();
		GUIText fps = Go("Fps").AddComponent<GUIText>();
		fps.gameObject.AddComponent<FPSTest>();
		PlayerPrefs.SetString("LocalTeam", "Ivory Coast");
		SpriteRenderer shield = Go("Shield").AddComponent<SpriteRenderer>();
		shield.gameObject.AddComponent<SetShield>().localOrVisiting = "LocalTeam";
		Host.Run(68);
		Assert.Equal(new Vector2(0.25f, 0), mat.textureOffsets["_MainTex"]);
		Assert.Equal(new Vector2(0.25f, 0.5f), mat.textureScales["_MainTex"]);
		Assert.False(bare.enabled);
		Assert.Equal("FPS = 50.00", fps.text);
		Assert.Equal("Shield_Ivory Coast", shield.sprite.name);
		// Going by the counter's 50 FPS, the 68 frames above are 1.36 s. Adding 1.8 s gives 3.16
		// s, past Light's 3 s but before the 5 s limit. The further 2 s passes 5 s.
		Host.RunSeconds(1.8f);
		Assert.True(light == null && smoke != null);
		Host.RunSeconds(2);
		Assert.True(smoke == null);
	}

	/// <summary>Under 30 FPS for more than 2 s of counted time, recording stops and Everyplay is switched off.</summary>
	[Fact]
	public void SlowFramesSwitchEveryplayOff()
	{
		GameConstants.isEveryPlayVideoSupported = true;
		Everyplay.StartRecording();
		Go("Lag").AddComponent<Lag>();
		GUIText fps = Go("Fps").AddComponent<GUIText>();
		fps.gameObject.AddComponent<FPSTest>();
		// At 2.2 s recording still runs; by 2.7 s the slow frames have switched Everyplay off
		// entirely.
		Host.RunSeconds(2.2f);
		Assert.Equal("FPS = 25.00", fps.text);
		Assert.True(GameConstants.isEveryPlayVideoSupported && Everyplay.IsRecording());
		Host.RunSeconds(0.5f);
		Assert.False(GameConstants.isEveryPlayVideoSupported || Everyplay.IsRecording() || ControllerScript.isEveryPlayOnOffEnabled());
	}

	/// <summary>One music object kept across scenes with the loading menu; plays a clip of the loop only while sound is on; stops.</summary>
	[Fact]
	public void MenuMusicIsKeptPlaysAndStops()
	{
		// Each call makes a new music object tagged BGMController, so the second call tests the
		// one-instance rule.
		MenuMusicController Music()
		{
			GameObject g = Go("BGM", "BGMController");
			g.AddComponent<AudioSource>();
			return g.AddComponent<MenuMusicController>();
		}
		MenuMusicController music = Music();
		AudioClip[] clips = { new AudioClip { name = "a" }, new AudioClip { name = "b" } };
		music.menuMusicLoop = clips;
		MenuMusicController second = Music();
		Host.Frame();
		// On the first frame the second object is destroyed with a DESTROY log line, and the first
		// one stays as the instance.
		Assert.True(second == null && music != null && Logged("DESTROY"));
		Assert.Same(music, MenuMusicController.instance);
		Assert.Single(Host.Objects, g => g.name.StartsWith("LoadingMenu"));
		AudioSource src = music.GetComponent<AudioSource>();
		// With sound off, play starts nothing; turning sound on starts a clip from the loop.
		ControllerScript.toggleSoundOnOff(false);
		music.play();
		Assert.False(src.isPlaying);
		ControllerScript.toggleSoundOnOff(true);
		Assert.True(src.isPlaying);
		Assert.Contains(src.clip, clips);
		music.stop();
		Assert.False(src.isPlaying);
		// Basket_Match is in the scene list, so it loads at the end of the next frame. The music
		// object survives the load; the loading menu does not.
		Application.LoadLevel("Basket_Match");
		Host.Frame();
		Assert.True(music != null && Screen("LoadingMenu") == null);
	}
}

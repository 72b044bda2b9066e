/*
 * Guides a training session through fixed steps: pass, shoot, dunk, then switching camera views,
 * tracked in the static state field. Other code reports each finished step by calling the public
 * methods ending in Performed. Each of these stops the current button's pulse and uses Invoke to
 * start the next step after a delay. Every physics step, FixedUpdate measures how long the ball
 * has been without an owner. It shows a hint past the step's limit and restores the step's prompt
 * once the ball is owned again.
 */
using UnityEngine;
using System.Collections;

public class TrainingPopUps : MonoBehaviour {

    public enum TutorialState
    {
        NO_OWNER,
        PASS ,
        SHOOT ,
        SHOOT_PERFORMED ,
        DUNK ,
        DUNK_PERFORMED ,
        CAMERA,
		REPLAYS,
		FINISHED
    }

	public GameObject sphere;
	private Sphere ballComponent;
	public GameObject passBtn;
	public GameObject shootBtn;
	public GameObject dunkBtn;
	public GameObject dunkArea;
	public GameObject cameraBtn;
	private bool isballOwned=false;
	private bool callMethod=false;
	public int cameraBtnCount =0;
	public UILabel message;
	public UILabel errors;
	/// <summary>
	/// Static, so other code can read the current step without a reference to this object; Start
	/// resets it on each load.
	/// </summary>
	public static TutorialState state;
	private float ballTimeWithoutPlayer=0f;



	static TrainingPopUps tInstance=null;
	
	public static TrainingPopUps instance
	{
		get
		{
			return tInstance;
		}
	}
	
	public void Awake()
	{
		// The first instance is the one returned by instance; any later one destroys its whole
		// game object, not just this component.
		if (tInstance == null)
		{
			tInstance = this;
		}
		else
		{                
			Debug.Log("DESTROY");
			Destroy(gameObject); 
		}
	}
	// Use this for initialization
	void Start () {
		state = TutorialState.NO_OWNER;
		ballComponent = sphere.GetComponent<Sphere>();

		// Outside training mode the whole pop-up object is switched off, so Update and FixedUpdate
		// never run.
		if (GameModeManager.mode == GameModeManager.GameMode.TRAINING) {
		
			passBtn.SetActive (false);
			shootBtn.SetActive (false);
			dunkBtn.SetActive (false);
			cameraBtn.SetActive (false);
		
			ControllerScript.AutoReplayOnOff (0);
		
			message.text = "Go get the ball";
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	public void callPassMethod()
	{
		// Delays the pass step by three seconds; FixedUpdate can also start it at once when a
		// loose ball gets an owner.
		Invoke ("passTutorial", 3f);
	}

	void passTutorial(){
		state = TutorialState.PASS;
		
		passBtn.SetActive (true);
		// Pulses the button up to 1.2 scale in a ping-pong loop, unaffected by time scale, until
		// the matching Performed method destroys the iTween component.
		iTween.ScaleTo (passBtn, iTween.Hash ("x", 1.2f, "y", 1.2f, "z", 1.2f,
		                                     "Time", 0.6f, "ignoretimescale", true,
		                                     "EaseType", "easeOutBounce", "looptype", "pingpong"));
		message.text = "Press the Pass button to pass nearest player";
	}

	public void passPerformed(){
		
		passBtn.SetActive (false);
		message.text = "Great Pass ";
		Destroy (passBtn.GetComponent<iTween> ());
		Invoke ("shotTutorial", 3f);
	}

	void shotTutorial(){
		state = TutorialState.SHOOT;
		shootBtn.SetActive (true);
		iTween.ScaleTo (shootBtn, iTween.Hash ("x", 1.2f, "y", 1.2f, "z", 1.2f,
		                                     "Time", 0.6f, "ignoretimescale", true,
		                                     "EaseType", "easeOutBounce", "looptype", "pingpong"));
		message.text = "Move towards the left pole & press the Shoot button to bucket";
	}

	public void shootPerformed(){
		Camera.main.gameObject.GetComponent<InGameState> ().resetMyPlayerPositions();
		state = TutorialState.SHOOT_PERFORMED;
		shootBtn.SetActive (false);
		Destroy (shootBtn.GetComponent<iTween> ());
		message.text = "Great Shoot";

		if (GameConstants.isEveryPlayVideoSupported) {
			Invoke("dunkTutorial",2f);
		} else {
			Invoke ("dunkTutorial", 2f);
		}
	}

	void replayTutorial()
	{
		state = TutorialState.REPLAYS;
		message.text = "Watch your replays. \n you can also share replays on Facebook, Twitter and youtube.";

	}

	public void replayTutorialPerformed()
	{
		Invoke ("dunkTutorial", 2f);
	}

	void dunkTutorial(){
		state = TutorialState.DUNK;
		// The dunk button is not shown here; Update reveals it only when the player team holds the
		// ball near the goal.
		shootBtn.SetActive (false);
		iTween.ScaleTo (dunkBtn, iTween.Hash ("x", 1.2f, "y", 1.2f, "z", 1.2f,
		                                     "Time", 0.6f, "ignoretimescale", true,
		                                     "EaseType", "easeOutBounce", "looptype", "pingpong"));
		dunkArea.SetActive (true);
		message.text = "Move inside dunk line with a ball";
	}
	
	public void dunkPerformed(){
		state = TutorialState.DUNK_PERFORMED;
		passBtn.SetActive (true);
		shootBtn.SetActive (true);
		dunkBtn.SetActive (true);
		dunkArea.SetActive (false);
		message.text = "Great Dunk";
		Destroy (dunkBtn.GetComponent<iTween> ());
		Invoke ("cameraTutorial", 3f);
	}

	void cameraTutorial(){
		state = TutorialState.CAMERA;
		cameraBtn.SetActive (true);
		iTween.ScaleTo (cameraBtn, iTween.Hash ("x", 1.2f, "y", 1.2f, "z", 1.2f,
		                                      "Time", 0.6f, "ignoretimescale", true,
		                                      "EaseType", "easeOutBounce", "looptype", "pingpong"));
		message.text = "Press Camera button to view 2 other camera angles.";
		
	}

	public void cameraTutorialPerformed(){
		message.text = "Great Job.";
		Destroy (cameraBtn.GetComponent<iTween> ());
		state = TutorialState.FINISHED;
		Invoke ("finishedTutorial", 3f);
		StartCoroutine(finishedTutorial());
	}

	/// <summary>
	/// Shows the closing messages on a timeline of two, three and three seconds, then switches the
	/// pop-up off and loads the menu scene.
	/// </summary>
	IEnumerator finishedTutorial()
	{
		yield return new WaitForSeconds(2f);
		message.text = "Good Job.\n your training has been completed.";
		Camera.main.gameObject.GetComponent<InGameState> ().resetMyPlayerPositions ();

		yield return new WaitForSeconds(3f);
		message.gameObject.AddComponent<TypewriterEffect>();
		message.text = " play the training mode again to get more out of it.";
		yield return new WaitForSeconds(3f);
		disablePopUpMenu ();

		GameConstants.unlockTutorial ("HowToPlay");


		ControllerScript.AutoReplayOnOff (0);
		
	}

	void disablePopUpMenu(){
		gameObject.SetActive (false);
		ControllerScript.LoadMenuScene ();
	}

	void Update(){
		if (state == TutorialState.DUNK) {

			// A distance under 9, with a PlayerTeam player not in throw-in holding the ball, shows
			// the dunk button; any other owner hides it. With no owner nothing changes, leaving
			// FixedUpdate's hint.
			if (ballComponent.goalDistanceFromPlayer < 9f && ballComponent.owner != null && ballComponent.owner.tag.Equals ("PlayerTeam") && ballComponent.owner.GetComponent<Player> ().state != Player.Player_State.THROW_IN) {
				dunkBtn.SetActive (true);
				dunkArea.SetActive (false);
				message.text = "press & hold dunk button to dunk";
			} else
			if (ballComponent.owner != null) {
				dunkBtn.SetActive (false);
				dunkArea.SetActive (true);
				message.text = "move inside dunk line with a ball";
			}
		}
	}

	void FixedUpdate () {

		// Any owner resets the loose-ball time to zero. Inside FixedUpdate, Time.deltaTime is the
		// fixed step, so at 0.02 s about fifty loose steps pass the PASS limit of 1.
		if (ballComponent.owner != null) 
		{
			ballTimeWithoutPlayer = 0f;
		}
		else
		{
			ballTimeWithoutPlayer+=Time.deltaTime;
		}

		switch (state)
		{
		case TutorialState.NO_OWNER:
			// Each case has its own limit: 0 here, then 1, 3, 2 and 2. callMethod records that a
			// hint replaced the prompt, so the step's method runs once when the ball is owned
			// again.
			if (ballTimeWithoutPlayer>0f) {
				message.text = "Pick the ball to perform passing";
				callMethod= true;
			}
			else if (callMethod)
			{
				passTutorial();
				callMethod= false;
			}
			break;
		case TutorialState.PASS:
			if (ballTimeWithoutPlayer>1f) {
				message.text = "Pick the ball first";
				callMethod= true;
			}
			else if (callMethod)
			{
				passTutorial();
				callMethod= false;
			}
			break;
		case TutorialState.SHOOT:
			if (ballTimeWithoutPlayer>3f) {
				message.text = "Pick the ball first and shoot again." ;
				callMethod= true;
			}
			else if (callMethod)
			{
				shotTutorial();
				callMethod= false;
			}
			break;
		case TutorialState.DUNK:
 			if (ballTimeWithoutPlayer>2f) {
				message.text = "Pick the ball to perform dunk";
				callMethod= true;
			}
			else if (callMethod)
			{
				dunkTutorial();
				callMethod= false;
			}
			break;
		case TutorialState.CAMERA:
			if (ballTimeWithoutPlayer>2f) {
				message.text = "Pick the ball & take a look on different camera angles" ;
				cameraBtn.SetActive(false);
				callMethod= true;
			}
			else if (callMethod)
			{
				cameraTutorial();
				callMethod= false;
			}
			break;
		}
		// When the counter reaches 3 or more, training ends and the counter resets, so the next
		// step does not end it again.
		if (cameraBtnCount > 2) {
		    cameraTutorialPerformed();
			cameraBtnCount =0;
		}
	}
}

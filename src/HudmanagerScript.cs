/*
 * Drives the in-match HUD from the ball's state and turns button presses into flags on the ball's
 * Sphere component. Start sets the first camera mode, then caches the Sphere and the main camera's
 * InGameState, which LateUpdate needs on every frame. LateUpdate swaps the pass and block buttons
 * by who holds the ball. It also shows the dunk texture and dunk button by distance to the goal
 * and the dunks left. The button handlers only set or clear the Sphere's flags and the shared
 * Player.playerSpeedFactor. changeCameraAngle steps the label number and the camera state
 * together.
 */
using UnityEngine;

public class HudmanagerScript : MonoBehaviour 
{
	public GameObject sphere;
	Sphere ballComponent;
	public GameObject joystickDummyButton;
	public UILabel cameraName;
	public UILabel dunkNo;
	public GameObject[] playerDunkTexture;
	public GameObject dunkAvailabilty;	
	
	
	/// <summary>
	/// Camera label number, stepped 1, 2, 3 and back to 1 by changeCameraAngle; it starts at 1 to
	/// match the label written in Start.
	/// </summary>
	int cameraCount=1;
	
	public GameObject dunkButton;
	public GameObject passButton;
	
	InGameState inGame;
	
	// Use this for initialization
	void Start () 
	{

		if (GameModeManager.mode == GameModeManager.GameMode.TRAINING) 
		{
			HideHudScoresInTrainingMode ();
		}
		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) 
		{


			Camera_Game.state = Camera_Game.CameraState.LOW_CAMERA;		
		}else
		{
			Camera_Game.state = Camera_Game.CameraState.NORMAL;		
			
		}
		
		cameraName.text=string.Empty+cameraCount;


		ballComponent = sphere.GetComponent<Sphere> ();
		inGame = Camera.main.GetComponent<InGameState>();

		dunkNo.text=string.Empty+inGame.totalPlayerDunks;
	}
	void LateUpdate()
	{
		if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) 
		{
			// With no owner or an opponent holding the ball the block button shows, otherwise the
			// pass button. The flag of the hidden button is cleared so that a press still held
			// when it disappeared does not stay set.
			if (ballComponent.owner == null || ballComponent.owner.tag.Equals("OponentTeam")) 
			{
				
				inGame.blockButton.SetActive(true);
				passButton.SetActive(false);				
				ballComponent.passButtonEnded=false;
				
				
			} 
			else 
			{

				passButton.SetActive(true);
				inGame.blockButton.SetActive(false);				
				ballComponent.blockButtonEnded=false;
			}
		
		}
		
		// Round parity picks the texture: even rounds use index 0 and odd rounds index 1, so round
		// 3 shows index 1. The timeScale check keeps both hidden while the game is paused or
		// slowed.
		if (ballComponent.goalDistanceFromPlayer < 12 && ballComponent.dunkButtonEnded && Time.timeScale == 1) 
		{
			if(inGame.roundCount%2==0)
			{
				playerDunkTexture[0].SetActive(true);
			}else
			{
				playerDunkTexture[1].SetActive(true);
			}
			
		} else 
		{
			
			
			playerDunkTexture[0].SetActive(false);
			playerDunkTexture[1].SetActive(false);
		}
		
		// Dunk availability is checked in every mode, but in training only once the tutorial has
		// reached FINISHED.
		if((GameModeManager.mode == GameModeManager.GameMode.TRAINING && TrainingPopUps.state==TrainingPopUps.TutorialState.FINISHED)|| GameModeManager.mode != GameModeManager.GameMode.TRAINING) 
		{

			// All four must hold: within 9 units of the goal, a player-team member holding the
			// ball, that player not in a throw-in, and at least one dunk left.
			if(ballComponent.goalDistanceFromPlayer < 9 &&  ballComponent.owner!=null && ballComponent.owner.tag.Equals ("PlayerTeam") 
			   && ballComponent.owner.GetComponent<Player>().state!=Player.Player_State.THROW_IN && inGame.totalPlayerDunks>0)
			{
				
				dunkAvailabilty.SetActive(true);
				dunkButton.SetActive(true);				
				dunkNo.text=string.Empty+inGame.totalPlayerDunks;
				
			} else 
			{
				
				dunkAvailabilty.SetActive(false);
				dunkButton.SetActive(false);
			}
			
		}
		
	}
	
	
	//THROW BALL
	public void blockButtonClicked()
	{
		ballComponent.blockButtonEnded=true;
	}
	public void blockButtonReleased()
	{
		ballComponent.blockButtonEnded=false;
	}		
	public void passButtonClicked()
	{
		ballComponent.passButtonEnded=true;
		
	}
	public void passButtonReleased()
	{
		ballComponent.passButtonEnded=false;
		
	}	
	public void throwButtonClicked()
	{
		sphere.GetComponent<Sphere>().shootButtonEnded=true;
	}
	public void throwButtonReleased()
	{
		ballComponent.shootButtonEnded=false;
		ballComponent.dunkButtonEnded=false;
		Player.playerSpeedFactor=0.0f;
		
	}
	public void dunkButtonClicked()
	{
		if(ballComponent.owner!=null && ballComponent.owner.tag.Equals ("PlayerTeam") ) 
		{
			// The speed factor rises to 3 only when the player's team has the ball;
			// throwButtonReleased and shootButtonClicked set it back to 0.
			Player.playerSpeedFactor=3.0f;
			
			ballComponent.dunkButtonEnded=true;
		}
		
	}
	public void dunkButtonReleased()
	{
		
	}
	public void shootButtonClicked()
	{
		ballComponent.shootButtonEnded=true;
		ballComponent.dunkButtonEnded=false;
		
		Player.playerSpeedFactor=0.0f;
		// Invoke runs throwButtonReleased one second later, which clears the shoot and dunk flags
		// again.
		Invoke("throwButtonReleased",1.0f);
		
	}
	public void joystickDummyButtonClicked()
	{
		
		joystickDummyButton.SetActive (false);
	}
	
	public void replayButtonClicked()
	{
		
		// The recording is shown only when Everyplay is not recording. The replay tutorial step
		// advances only then, and only in training at the REPLAYS step. The replay button is
		// hidden in either case.
		if (!Everyplay.IsRecording()) 
		{

			GameConstants.showRecording();


			if(GameModeManager.mode == GameModeManager.GameMode.TRAINING && TrainingPopUps.state == TrainingPopUps.TutorialState.REPLAYS) 
			{
				TrainingPopUps.instance.replayTutorialPerformed();
			}
			
		}
		
		GameObject.FindGameObjectWithTag ("PlayerRing").GetComponent<Ring> ().hideReplayButton ();
		
	}
	
	void HideHudScoresInTrainingMode()
	{
		GameObject temp = GameObject.FindGameObjectWithTag ("HudScores");
		if (temp != null) 
		{
			
			temp.SetActive (false);
		}
	}
	
	public void changeCameraAngle()
	{
		
		// cameraCount runs 1, 2, 3, 1. In training, the steps from 1 and 2 add to cameraBtnCount;
		// the wrap back to 1 does not.
		if(cameraCount<3)
		{
			cameraCount++;
			
			if (GameModeManager.mode == GameModeManager.GameMode.TRAINING) 
			{
				
				TrainingPopUps.instance.cameraBtnCount++;
			}
			
		}else
		{
			
			cameraCount=1;
		}
		cameraName.text=string.Empty+cameraCount;
		
		
		// The state cycles NORMAL, LOW_CAMERA, BEHIND and back to NORMAL apart from cameraCount;
		// any other state also falls back to NORMAL. The camera component is then told to apply
		// it.
		if (Camera_Game.state == Camera_Game.CameraState.NORMAL) 
		{
			
			Camera_Game.state = Camera_Game.CameraState.LOW_CAMERA;
		}
		else if (Camera_Game.state == Camera_Game.CameraState.LOW_CAMERA) 
		{
			
			Camera_Game.state = Camera_Game.CameraState.BEHIND;
		}else
		{
			
			Camera_Game.state = Camera_Game.CameraState.NORMAL;
		}
		
		Camera.main.GetComponent<Camera_Game>().updateCameraStates ();
		
	}
	
	
}

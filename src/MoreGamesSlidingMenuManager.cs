/*
 * Drives a slide-out panel toggled by a knob arrow. Opening pauses the game with Time.timeScale 0,
 * shows a dimming image, slides the panel in with a bounce, and pops in the two extra buttons only
 * after that slide finishes. Closing sets timeScale back to 1, hides those buttons at once, slides
 * the panel out, turns the knob arrow to 180 degrees and, in the Football_Match scene, re-enables
 * the object tagged MobileJoystick. Every tween passes ignoretimescale, so the animations still
 * run while the game is paused.
 */
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour
{
	public UISprite knobArrowSprite;
	public GameObject slidingBackground;
	public GameObject transparentBackgroudImage;
	public GameObject facebookButton;
	public GameObject rateUsButton;

	/// <summary>
	/// Decides which way knobArrowButtonClicked goes; openSlidingMenu sets it true and
	/// closeSlidingMenu sets it false.
	/// </summary>
	bool isMenuOpen;
	GameObject joystick;

	// Use this for initialization

	void Awake()
	{
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		// Looked up once here; closeSlidingMenu and OnDestroy reactivate it, and only in the
		// Football_Match scene.
		joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		
		// Starting closed also sets timeScale to 1 and moves the panel to local x = -339.
		closeSlidingMenu(true);
	}

	void Start()
	{
	}

	public void knobArrowButtonClicked()
	{
		if (isMenuOpen)
		{
			closeSlidingMenu(true);
		}
		else
		{
			openSlidingMenu(true);
		}
	}

	public void facebookButtonClicked()
	{
	}

	public void rateusButtonClicked()
	{
		ControllerScript.userHasRatedApp();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.cyvetor.play.real.basketball.games.league");
	}

	void openSlidingMenu(bool animated)
	{

		// Pausing here is why every tween in this class passes ignoretimescale; otherwise they
		// would not advance.
		Time.timeScale=0;
		isMenuOpen = true;
		transparentBackgroudImage.SetActive(true);

		// With animated false the move takes 0 s and the panel snaps into place, while the knob
		// rotation still takes 1 s.
		float time = 0.7f;
		if (!animated)
		{
			time = 0;
		}

		iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1,
		                                                        "isLocal", true,"ignoretimescale",true));
		// oncomplete calls displayOtherButtons on this object once the panel reaches local x = 28,
		// so the buttons appear only after the slide.
		iTween.MoveTo(slidingBackground, iTween.Hash("x", 28f, "y", 0, "z", 0,
		                                             "Time", time, 
		                                             "isLocal", true,
		                                             "EaseType", "easeOutBounce",
		                                             "oncomplete", "displayOtherButtons",
		                                             "oncompletetarget", gameObject,
		                                             "ignoretimescale", true));
	}

	void closeSlidingMenu(bool animated)
	{
		Time.timeScale =1;
		isMenuOpen = false;
		transparentBackgroudImage.SetActive(false);
		// Hidden immediately rather than after the tween, so they never show on a closing panel.
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		
		float time = 0.7f;
		if (!animated )
		{
			time = 0;
		}

		iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0, "z", 180, "Time", 1, "isLocal", true,"ignoretimescale",true));
		iTween.MoveTo(slidingBackground, iTween.Hash("x", -339f, "y", 0, "z", 0,
		                                             "Time", time,
		                                             "isLocal", true,
		                                             "EaseType", "easeOutBounce",
		                                             "ignoretimescale", true));
		
		if(Application.loadedLevelName.Equals("Football_Match"))
		{
			joystick.SetActive(true);
		}
	}

	void displayOtherButtons()
	{
		facebookButton.SetActive(true);
		rateUsButton.SetActive(true);

		// ScaleFrom starts each button at zero scale and grows it back to its current scale over
		// 0.6 s.
		iTween.ScaleFrom(facebookButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", .6f, "isLocal", true,"ignoretimescale",true));
		iTween.ScaleFrom(rateUsButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", .6f, "isLocal", true,"ignoretimescale",true));
	}

	void OnDestroy()
	{
		if(Application.loadedLevelName.Equals("Football_Match"))
		{
			joystick.SetActive(true);
		}
	}

}

/*
 * Outside training mode, fills the two team-name labels with the first three letters of each team,
 * upper-cased, and opens the pause menu when the pause button is clicked.
 */
using UnityEngine;

public class HudScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) 
		{
			
			if (gameObject.name == "Team1Name") 
			{
				// Team names need at least three characters, because Substring(0, 3) throws on a
				// shorter string.
				gameObject.GetComponent<UILabel>().text = GameConstants.mySelectedTeam.Substring(0, 3).ToUpper();
			}
			else if (gameObject.name == "Team2Name") 
			{
				gameObject.GetComponent<UILabel>().text = (ControllerScript.team2).Substring(0, 3).ToUpper();
			}
			
		}
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void OnClick()
	{


		// Acts only while the game clock runs, so a click while time is stopped does nothing.
		if (gameObject.name.Equals ("PauseButton") && Time.timeScale>0.0f) 
		{

			GameObject temp = GameObject.FindGameObjectWithTag ("UI");
			if(temp != null)
			{
			}
			
			Instantiate (Resources.Load ("SubMenus/PauseMenu"));
		}

	}


}

/*
 * Offers the player a paid restart after losing a world cup match. Confirming with enough coins
 * spends coinsToRestartwcMatch, steps the knockout counter back one when it is above zero, saves
 * and reloads the tournament state and loads the gameplay scene; closing saves and closes.
 */
using UnityEngine;

public class wcLooseAlert : MonoBehaviour {

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;
	
	
	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	
	public static bool enableCloseButton;
	
	void Start ()
	{
		descriptionLabel.text="You loose the match.\nDo you want to restart match for\n "+wcGameConstants.coinsToRestartwcMatch+" Coins";
	}
		
	void Awake ()
	{
		
	}
	public void closeButtonClicked()
	{
		Debug.Log("cancel button click");
		wcGameConstants.wcSavetournamentStaticVariablesValue();
		Destroy (transform.root.gameObject);	
	}
	public void okButtonClicked()
	{
		Debug.Log ("ok button taped on alertbox: "+GameConstants.getCoins() );
		// At the default cost of 120, a balance of 120 or more allows the restart; with less the
		// dialog stays open and only its text changes.
		if(GameConstants.getCoins()>=wcGameConstants.coinsToRestartwcMatch)
		{
			print("enough coins");
			GameConstants.updateCoins (GameConstants.getCoins() - wcGameConstants.coinsToRestartwcMatch);
			if(wcGameConstants.wcknockoutMatch>0)
			{
				wcGameConstants.wcknockoutMatch--;
			}
			else if(wcGameConstants.wcMatchNumber<=wcGameConstants.wcTotalMatches && wcGameConstants.wcknockoutMatch==0)
			{
			}
			// Sets the player's team as winningTeam before the save writes it.
			ControllerScript.winningTeam= GameConstants.mySelectedTeam;
			wcGameConstants.wcSavetournamentStaticVariablesValue();
			wcGameConstants.wcLoadtournamentStaticVariablesValue();
			ControllerScript.LoadGamePlayScene();
			Destroy (transform.root.gameObject);
		}
		else
		{
			descriptionLabel.text="Not enough coins to restart match";
		}
	}
	
	public void destory()
	{
		Destroy (transform.root.gameObject); 
	}
}

/*
 * Tells the player they are out of the world cup. Confirming resets all tournament state and
 * returns to the menu scene; closing saves progress and closes the dialog.
 */
using UnityEngine;

public class wcLossMenuListener : MonoBehaviour {

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;
	
	
	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	
	public static string descriptionText;
	public static bool enableCloseButton;
	
	void Start ()
	{
		// Start runs after Awake, so this fixed text replaces the descriptionText set there.
		descriptionLabel.text="Badluck, You couldn't \n make it to the next Round.\n Reset World Cup ?";
	}
		
	void Awake ()
	{
		descriptionLabel.text=descriptionText;
	}
	public void closeButtonClicked()
	{
		Debug.Log("cancel button click");
		wcGameConstants.wcSavetournamentStaticVariablesValue();
		Destroy (transform.root.gameObject);	
	}
	public void okButtonClicked()
	{
		wcGameConstants.wcQuitAndResetStaticVariables();
		// After the reset the save flag is 0, so this load only sets wctournamentSave to 0.
		wcGameConstants.wcLoadtournamentStaticVariablesValue();
		ControllerScript.LoadMenuScene();
		
		Destroy (transform.root.gameObject);
	}
	
	public void destory()
	{
		Destroy (transform.root.gameObject); 
	}
}

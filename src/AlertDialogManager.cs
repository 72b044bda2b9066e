using UnityEngine;

/// <summary>
/// The shared confirm dialog (SubMenus/AlertDialog). Callers set the static text and flags and
/// subscribe to the events before opening it; the flags go back to their defaults once read, so
/// they hold for one dialog only.
/// </summary>
public class AlertDialogManager : MonoBehaviour {

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;

	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject coinWidget;
	public UILabel prizeLabel;

	public static string descriptionText;
	public static bool enableCloseButton;
	public static bool shouldShowCoinWidget = true;
	public static bool shouldDisplayCoinLabel = true;
	public static int prizeValue;

	void Start ()
	{
		descriptionLabel.text = descriptionText;
		closeButton.SetActive(enableCloseButton);
		coinWidget.SetActive(shouldShowCoinWidget);
		prizeLabel.gameObject.SetActive(shouldDisplayCoinLabel);
		prizeLabel.text = prizeValue.ToString();

		enableCloseButton = false;
		shouldShowCoinWidget = true;
		shouldDisplayCoinLabel = true;
		prizeValue = 0;
	}

	public void okButtonClicked()
	{
		if (AlertDialogConfirmButtonClicked != null)
		{
			AlertDialogConfirmButtonClicked();
		}
		Destroy (transform.root.gameObject);
	}

	public void closeButtonClicked()
	{
		if (AlertDialogCancelButtonClicked != null)
		{
			AlertDialogCancelButtonClicked();
		}
		Destroy (transform.root.gameObject);
	}
}

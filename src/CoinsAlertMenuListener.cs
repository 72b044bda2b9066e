using UnityEngine;

/// <summary>
/// Tells the player that an item costs more coins than they have (SubMenus/CoinsAlertDialog).
/// </summary>
public class CoinsAlertMenuListener : MonoBehaviour {

	public static int itemCost;
	public static string itemName;

	public UILabel itemNameLabel;
	public UILabel itemCostLabel;

	void Start ()
	{
		itemNameLabel.text = itemName;
		itemCostLabel.text = itemCost + " coins";
	}

	public void closeButtonClicked()
	{
		Destroy (transform.root.gameObject);
	}
}

using UnityEngine;

/// <summary>
/// The main menu (Menus/MainMenu), and the base of the menus that offer its rate-us button.
/// </summary>
public class MainMenuListener : MonoBehaviour
{
	public void RateUsButtonClicked()
	{
		Instantiate(Resources.Load("SubMenus/RateUsDialog"));
	}
}

using UnityEngine;

/// <summary>
/// The header bar (tagged "HeaderMenu"): the selected team's flag and the coin balance.
/// </summary>
public class HeaderBarListener : MonoBehaviour
{
	public UISprite flag;
	public UILabel coins;

	void Start()
	{
		updateTeam();
	}

	public void updateTeam()
	{
		flag.spriteName = GameConstants.mySelectedTeam;
		coins.text = GameConstants.getCoins().ToString();
	}
}

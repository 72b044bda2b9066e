using UnityEngine;

/// <summary>
/// The menu the player is on and the one before it, and the shared show animation.
/// </summary>
public class MenuManager
{
	public enum MenuState
	{
		MAIN_MENU, SELECTION_MENU, SETTING_MENU, TEAM_SELECTION_MENU, STADIUM_SELECTION_MENU,
		VERSUS_MENU, HUD_MENU, KNOCKOUT_MENU, TOURNAMENT_MENU, WORLDCUP_MENU, WCKNOCKOUTS,
		STORE_MENU, ACHIEVEMENT_MENU
	}

	public static MenuState state;
	public static MenuState previousState;

	/// <summary>
	/// Shows the widget and scales it in from nothing, also while the game is paused.
	/// </summary>
	public static void setVisibleAnimated(GameObject widget)
	{
		widget.SetActive(true);
		iTween.ScaleFrom(widget, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.3f, "ignoretimescale", true));
	}
}

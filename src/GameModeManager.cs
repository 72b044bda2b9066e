/// <summary>
/// The mode of play currently chosen in the menus.
/// </summary>
public class GameModeManager
{
	public enum GameMode { QUICK_MATCH, TRAINING, KNOCKOUT, TOURNAMENT, WORLDCUP, QUARTERFINAL, STORY }

	public static GameMode mode;
}

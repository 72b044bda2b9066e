using UnityEngine;

/// <summary>
/// A player on the court. A new player starts in normal play, inside the area.
/// </summary>
public class Player : MonoBehaviour
{
	public enum Player_State { PLAYING, THROW_IN }

	public static float playerSpeedFactor;
	public bool inArea = true;
	public Player_State state;
}

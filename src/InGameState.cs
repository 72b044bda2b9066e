using UnityEngine;

/// <summary>
/// Match state on the main camera: play or throw-in, scores, rounds and the dunks left.
/// </summary>
public class InGameState : MonoBehaviour
{
	public enum GameState { PLAYING, THROW_IN, THROW_IN_DOING, THROW_IN_CHASING }

	public GameState state;
	public Vector3 positionSide;
	public bool baseLine;
	public GameObject lastTouched;
	public GameObject blockButton;
	public int totalPlayerDunks;
	public int roundCount;
	public int score_local;
	public int score_visiting;
	public bool shouldPlayerAccuracyFactorAdded;

	GameObject[] myPlayers = new GameObject[0];
	Vector3[] myStartPositions = new Vector3[0];

	void Awake()
	{
		// Set in Awake so the HUD reads it in its own Start.
		totalPlayerDunks = TeamManagementScript.getMyTeamDunks();
	}

	void Start()
	{
		myPlayers = GameObject.FindGameObjectsWithTag("PlayerTeam");
		myStartPositions = new Vector3[myPlayers.Length];
		for (int i = 0; i < myPlayers.Length; i++)
		{
			myStartPositions[i] = myPlayers[i].transform.position;
		}
	}

	/// <summary>
	/// Puts the own team's players back where they stood at Start.
	/// </summary>
	public void resetMyPlayerPositions()
	{
		for (int i = 0; i < myPlayers.Length; i++)
		{
			if (myPlayers[i] != null)
			{
				myPlayers[i].transform.position = myStartPositions[i];
			}
		}
	}

	/// <summary>
	/// Swaps each own player's place with the opponent of the same index, for the next round.
	/// </summary>
	public void swapPositions()
	{
		GameObject[] mine = GameObject.FindGameObjectsWithTag("PlayerTeam");
		GameObject[] theirs = GameObject.FindGameObjectsWithTag("OponentTeam");
		for (int i = 0; i < mine.Length && i < theirs.Length; i++)
		{
			Vector3 position = mine[i].transform.position;
			mine[i].transform.position = theirs[i].transform.position;
			theirs[i].transform.position = position;
		}
	}
}

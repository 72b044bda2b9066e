/*
 * Holds static team stat values for both sides and keeps the player's accuracy, quickness and
 * dunks in PlayerPrefs. Each getter reads the saved value, with defaults of 50, 5 and 3, and also
 * caches it in the matching PLAYER_ static. Setters write only to PlayerPrefs, so a static changes
 * only on the next get. TrainingModeValues sets the accuracy and quickness statics to 90 and 5
 * without saving them.
 */
using UnityEngine;

public class TeamManagementScript : MonoBehaviour
{
	public static float ENEMY_DEFENCE_VALUE;
	public static float ENEMY_ACCURACY_VALUE;
	public static float ENEMY_QUICKNESS_VALUE;
	public static int ENEMY_DUNKS;
	public static float enemySmallThrow;
	public static float enemyMediumThrow;
	public static float enemyLargeThrow;
	public static float enemyxLargeThrow;
	
	public static float PLAYER_DEFENCE_VALUE;
	public static float PLAYER_ACCURACY_VALUE;
	public static float PLAYER_QUICKNESS_VALUE;
	public static int PLAYER_DUNKS;


	void Start () 
	{
	}
	

	public static void TrainingModeValues()
	{
		PLAYER_ACCURACY_VALUE = 90f;
		PLAYER_QUICKNESS_VALUE = 5f;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public static void setMyTeamAccuracy (float value)
	{
		PlayerPrefs.SetFloat("Accuracy",value);
	}
	
	public static float getMyTeamAccuracy ()
	{
		PLAYER_ACCURACY_VALUE=PlayerPrefs.GetFloat("Accuracy",50);
		return PLAYER_ACCURACY_VALUE;
	}
	
	public static void setMyTeamQuickness (float value)
	{
		PlayerPrefs.SetFloat("Quickness",value);
	}
	
	public static float getMyTeamQuickness ()
	{
		PLAYER_QUICKNESS_VALUE=PlayerPrefs.GetFloat("Quickness",5);
		return PLAYER_QUICKNESS_VALUE;
	}

	public static void setMyTeamDunks (int value)
	{
		PlayerPrefs.SetInt("MyDunks",value);
	}
	
	public static int getMyTeamDunks ()
	{
		PLAYER_DUNKS=PlayerPrefs.GetInt("MyDunks",3);
		return PLAYER_DUNKS;
	}

}

/*
 * Holds story-mode state and per-region opponent lists, and persists which levels are unlocked in
 * PlayerPrefs, keyed per story.
 */
using UnityEngine;

public class StoryModeConstants : MonoBehaviour
{
	public static int storyNumber;
	public static int levelNumber;
	public static string[] region_0 = {"Angola","Ivory Coast","Senegal","Egypt","South Africa"};
	public static string[] region_1 = {"Turkey","Germany","France","Spain"};
	public static string[] region_2 = {"Fiji", "PNG","Newzealand", "Austrailia"};
	public static string[] region_3 = {"South Korea", "India", "Pakistan","Russia", "China"};
	public static string[] region_4 = {"Jamaica", "Canada","Argentina", "Mexico","USA"};
	
	/// <summary>
	/// Field initializers run in textual order, so the region arrays already exist here; the counts
	/// are fixed when the class loads.
	/// </summary>
	public static int[] region_teamCounts={region_0.Length,region_1.Length
						,region_2.Length, region_3.Length,region_4.Length};
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	public static void unlockLevel (int key) {		
		// Story 2 with key 3 stores "Story_2__Level_3" = 1, so unlocks depend on the storyNumber
		// current at call time.
		PlayerPrefs.SetInt("Story_"+StoryModeConstants.storyNumber+"__Level_"+key,1);
		PlayerPrefs.Save();
	}
	
	public static bool isLevelUnlocked (int key) {
		return	PlayerPrefs.GetInt("Story_"+StoryModeConstants.storyNumber+"__Level_"+key,0) == 1;
	}	
	
	
}

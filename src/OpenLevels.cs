/*
 * Level buttons, each named by its index, pick the opponent for story mode: hidden past the
 * current region's team count, and on click they set the level and opponent, then replace this
 * menu with the versus menu.
 */
using UnityEngine;

public class OpenLevels : MonoBehaviour {
	
	void Start()
	{
		// Region 1 has four teams, so buttons named 4 or higher are hidden.
		if(int.Parse(gameObject.name)>=StoryModeConstants.region_teamCounts[StoryModeConstants.storyNumber])
			gameObject.SetActive(false);
	}

	void OnClick()
	{
		StoryModeConstants.levelNumber = int.Parse(gameObject.name);
		if(StoryModeConstants.storyNumber==0)	{
			ControllerScript.team2=StoryModeConstants.region_0[StoryModeConstants.levelNumber];
			}
		else if(StoryModeConstants.storyNumber==1)	{
			ControllerScript.team2=StoryModeConstants.region_1[StoryModeConstants.levelNumber];}
		else if(StoryModeConstants.storyNumber==2)	{
			ControllerScript.team2=StoryModeConstants.region_2[StoryModeConstants.levelNumber];}
		else if(StoryModeConstants.storyNumber==3)	{
			ControllerScript.team2=StoryModeConstants.region_3[StoryModeConstants.levelNumber];}
		else if(StoryModeConstants.storyNumber==4)	{
			ControllerScript.team2=StoryModeConstants.region_4[StoryModeConstants.levelNumber];}
		Instantiate (Resources.Load("Menus/VersusMenu"));
    	Destroy (transform.root.gameObject);
	}
}

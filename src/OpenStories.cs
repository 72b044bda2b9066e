/*
 * Story buttons, named by index, set the story and open its submenu.
 */
using UnityEngine;

public class OpenStories : MonoBehaviour {

	void OnClick()
	{
		StoryModeConstants.storyNumber = int.Parse(gameObject.name);
		Instantiate (Resources.Load("Menus/SubStoryMenu"));
    	Destroy (transform.root.gameObject);
	}
}

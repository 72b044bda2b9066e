using UnityEngine;

public class ScoreHUD : MonoBehaviour 
{
	
	InGameState inGame;
	// Use this for initialization
	void Start () 
	{
		inGame  = FindObjectOfType(typeof(InGameState)) as InGameState;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// Rewritten every LateUpdate so the label follows score changes made in Update.
		gameObject.GetComponent<UILabel>().text = inGame.score_local + " - " + inGame.score_visiting;
	}
}

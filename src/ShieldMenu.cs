using UnityEngine;

/// <summary>
/// Holds only a team name set in the Inspector; no behaviour.
/// </summary>
public class ShieldMenu : MonoBehaviour 
{
	public string nameTeam;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

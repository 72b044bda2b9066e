using UnityEngine;

public class SetShield : MonoBehaviour 
{

	public string localOrVisiting;

	// Use this for initialization
	void Start () 
	{
		
		// The field names the PlayerPrefs key; its team name picks Textures/Shield_<team>.
		string team = PlayerPrefs.GetString (localOrVisiting);
		
		Sprite newShield = Resources.Load<Sprite>("Textures/Shield_"+team);
		// Needs a SpriteRenderer on this object.
		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		
		renderer.sprite = newShield;

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

using UnityEngine;

public class SkipMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Acts only on the object named btnSkip, which hides itself whether or not the half-time
	/// animation is running.
	/// </summary>
	private void OnClick(){
			if (name.Equals ("btnSkip")) {
				
					if (GameConstants.isHalfTimeAnimationRunning) {
				
							gameObject.SetActive (false);
							
					} else {
				
							gameObject.SetActive (false);
				
					}
			}
	}
}

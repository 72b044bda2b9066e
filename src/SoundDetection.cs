/*
 * Plays a hit sound when the ball strikes this collider. On every collision it also updates
 * accuracy flags on the player ring and the in-game state, both found by tag in Start.
 */
using UnityEngine;

public class SoundDetection : MonoBehaviour {

	public AudioClip hitSoundClip;

	private Ring ring;
	private InGameState ingame;

	// Use this for initialization
	void Start () {
		ring = GameObject.FindGameObjectWithTag("PlayerRing").GetComponent<Ring> ();
		ingame = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<InGameState> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playHitBGSound(){
		if (ControllerScript.isSoundOn ()) {
				GetComponent<AudioSource> ().PlayOneShot (hitSoundClip);
		}
	}
	
	void OnCollisionEnter (Collision col){
			if( col.gameObject.tag.Equals("Ball")){
				playHitBGSound();	
			}
		
			if(ring.isAccuracyFactorAdded && ingame.lastTouched.tag == "OponentTeam")
			{
				// Random.Range(1,10) returns 1 to 9, so 4 of 9 rolls clear the flag.
				if( Random.Range(1,10) % 2 == 0 ){
					ring.isAccuracyFactorAdded = false;
				}else{
					ring.isAccuracyFactorAdded = true;
				}
			}else{
				ingame.shouldPlayerAccuracyFactorAdded = false;
			}
	}
}

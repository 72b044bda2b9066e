using UnityEngine;

/// <summary>
/// The match scene's crowd loop, on this object's AudioSource. One instance; a second is
/// destroyed.
/// </summary>
public class SoundEffectManager : MonoBehaviour {

	static SoundEffectManager mInstance = null;

	public static SoundEffectManager instance
	{
		get { return mInstance; }
	}

	void Awake()
	{
		if (mInstance == null)
		{
			mInstance = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Plays the crowd loop only while sound is on.
	/// </summary>
	public void playCrowdSound(){
		AudioSource source = GetComponent<AudioSource>();
		if(ControllerScript.isSoundOn() && !source.isPlaying){
			source.loop = true;
			source.Play();
		}
	}

	public void stopCrowdSound(){
		GetComponent<AudioSource>().Stop();
	}
}

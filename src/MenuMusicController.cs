/*
 * Keeps one menu-music object alive across scene loads; later copies destroy themselves in Awake,
 * and play starts a random clip from menuMusicLoop on the attached AudioSource.
 */
using UnityEngine;

public class MenuMusicController : MonoBehaviour {

	public AudioClip[] menuMusicLoop;
	static MenuMusicController mInstance = null;
	
	public static MenuMusicController instance
	{
		get { return mInstance; }
	}
	
	public void Awake()
	{
				
		if (mInstance == null) 
		{
			mInstance = this;
			DontDestroyOnLoad(this.gameObject);
			Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		} 
		else {
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}

		
		
	}
	
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void play(){
		if(ControllerScript.isSoundOn()){
		int index = Random.Range(0, menuMusicLoop.Length);
		// The isPlaying check means a repeated play call leaves a running clip alone instead of
		// restarting it.
		if(!gameObject.GetComponent<AudioSource>().isPlaying){
		gameObject.GetComponent<AudioSource>().clip = menuMusicLoop[index];
		gameObject.GetComponent<AudioSource>().Play();
		}
		}
	}
	
	public void stop(){
		 this.gameObject.GetComponent<AudioSource>().Stop();
	}
    }

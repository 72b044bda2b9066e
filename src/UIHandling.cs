/*
 * Debug overlay that survives scene loads and, through OnGUI, draws one button per ad network.
 * Each press calls testAds with that network's name on the AdManager of the UI-tagged object.
 */
using UnityEngine;

	public class UIHandling : MonoBehaviour
	{
						
		void Awake(){
				DontDestroyOnLoad(this);
		}
		void Start ()
		{
		}
		
		void Update ()
		{			
		}

	
		void OnGUIs(){
			if (GUI.Button (new Rect (0, 0 , Screen.width, 70), "OnMainMenu")) {
					AdConstants.currentState = AdConstants.States.OnMainMenu;
					GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
					Debug.Log("onMainMenu");
			}


			if (GUI.Button (new Rect (0, 80 , Screen.width, 70), "OnPlaying")) {
					AdConstants.currentState = AdConstants.States.OnPlaying;
					GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
					Debug.Log("OnPlaying");
			}

			if (GUI.Button (new Rect (0, 160 , Screen.width, 70), "OnPause")) {
					AdConstants.currentState = AdConstants.States.OnPause;
					GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
				Debug.Log("OnPause");
			}

			if (GUI.Button (new Rect (0, 250 , Screen.width, 70), "OnGameOber")) {
					AdConstants.currentState = AdConstants.States.OnGameOver;
					GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
					Debug.Log("OnPause");
			}		
		}

	 	void OnGUI(){
			// Every GUILayout rectangle below is scaled by 4 on both axes from the top-left
			// corner, so a button laid out 100 pixels wide is drawn 400 pixels wide.
			GUI.matrix = Matrix4x4.Scale (new Vector3 (4, 4, 4));
		
			// GUILayout.Button returns true only in the frame the press completes, so each tap
			// triggers testAds once. The UI object is looked up by tag on every press, so it must
			// exist in the current scene or the GetComponent call throws.
			if( GUILayout.Button("Facebook") ){
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Facebook");
			}
			if( GUILayout.Button("Unity") ){
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Unity");
			}
			if( GUILayout.Button("Vungle") ){
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Vungle");
			}
			if( GUILayout.Button("ChartboostVideo") ){
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("ChartboostVideo");
			}
			if( GUILayout.Button("Admob") ){
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Admob");
			}
			if( GUILayout.Button("Chartboost") ){
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Chartboost");
			}
			if( GUILayout.Button("Playhaven") ){
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Playhaven");
			}
			if( GUILayout.Button("AdColony") ){
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("AdColony");
			}
		}


	}

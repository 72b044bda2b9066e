/*
 * Loads ad settings at startup from XML, either downloaded from androidLinkXML or read from the
 * bundled androidXmlDataFile. The bundled file is used when isLocalXML is set, when the download
 * fails or when it times out. WaitForRequest polls the request once per second and ends by calling
 * loadXML. loadXML parses the text and passes the AdsPriority dict through StoreSetupValues to
 * interstitialSetupValues, which copies per-screen banner, interstitial, video and count values
 * into AdConstants. It then spawns the mediation prefab and loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class LoadPlistData : MonoBehaviour {
	/// <summary>
	/// Set by WaitForRequest before loadXML runs, and it decides whether loadXML reads the
	/// downloaded text or the bundled file.
	/// </summary>
	private bool isServerFileAvailable = false;
	string url = string.Empty;
	public TextAsset androidXmlDataFile;
	public TextAsset iosXmlDataFile;
	public string iosLinkXML;
	public string androidLinkXML;
	public int timeToWieghtForLoading;
	public bool  isLocalXML;
	void Awake(){
		// Keeps this component alive through the scene load that loadXML triggers.
		DontDestroyOnLoad (this);
	}
	void Start(){
		if( !isLocalXML){
			GetLevel();
		}else{
			loadXML(string.Empty);
		}
	}
	
	public void GetLevel()
	{
		WWW www = new WWW(androidLinkXML);
		StartCoroutine(WaitForRequest(www));
	}
	/// <summary>
	/// Each pass waits one second, spends one tick of timeToWieghtForLoading, then loads, gives up
	/// or starts a fresh copy of itself. With 5 ticks and a request that never finishes, the fifth
	/// pass brings the counter to 0, disposes the request and uses the bundled file. Because isDone
	/// is tested first, a request that finishes on that last pass is still used.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		yield return  new WaitForSeconds(1);
		timeToWieghtForLoading--;
		if (www.isDone) {
			yield return www;
			// check for errors
			if (www.error == null)
			{
				isServerFileAvailable = true;
				loadXML(www.text);
			}
			else
			{
				isServerFileAvailable = false;
				loadXML(string.Empty);
			}    
		} else if (timeToWieghtForLoading <= 0){
			www.Dispose();
			isServerFileAvailable = false;
			loadXML(string.Empty);
		}else{
			StartCoroutine(WaitForRequest( www));
		}
	}
	
	/// <summary>
	/// The text argument is read only when isServerFileAvailable is true. Otherwise, or when that
	/// text is not well-formed XML, the bundled file is parsed.
	/// </summary>
	void loadXML(string text){
			XmlDocument doc = new XmlDocument();
			if (isServerFileAvailable) {
				try {
					doc.LoadXml (text);
				} catch (XmlException) {
					doc.LoadXml (androidXmlDataFile.text);
				}
			} else {
				doc.LoadXml (androidXmlDataFile.text);
			}
			// Each dict is classified by the text of its first child node.
			XmlNodeList dicts = doc.GetElementsByTagName ("dict");

			for (int i=0; i < dicts.Count; i++) {
					XmlNode tempNode = dicts[i];
					XmlNodeList entries = tempNode.ChildNodes;
					if (entries [0].InnerText == "LocalNotifications") {
						StoreAdConstantsValues (tempNode.ChildNodes);
					}else if(entries[0].InnerText == "AdsPriority"){
						StoreSetupValues(tempNode.ChildNodes);
				}
			}

			// Ad values are stored before the mediation controller is created and the next scene
			// in build order is loaded.
			Instantiate (Resources.Load ("Ads/MediationController"));
			Application.LoadLevel (Application.loadedLevel + 1);
	  }

		public void OpenTraningMatch(){
			GameModeManager.mode = GameModeManager.GameMode.TRAINING;
			ControllerScript.LoadGamePlayScene();
		}

		void StoreAdConstantsValues(XmlNodeList entries){
			for (int i=0; i < entries.Count; i++) {
				XmlNode tempNode = entries[i];
				if( tempNode.InnerText == "Extras"){
					i++;
					tempNode = entries[i];

				}else if(tempNode.InnerText == "storeAppID"){
				}
 			}
		}

		void StoreSetupValues(XmlNodeList entries){
			for (int i=0; i < entries.Count; i++) {
				XmlNode tempNode = entries[i];
				if( tempNode.InnerText == "AdsPriority"){
					i++;
					tempNode = entries[i];
					XmlNodeList values = tempNode.ChildNodes;
					interstitialSetupValues(i,values);
					
				}
			}
		}
	 /// <summary>
	 /// Expects values to alternate a key node at each even index with its dict at the following
	 /// odd index, in this fixed order. Each dict alternates key and value, so indices 1, 3, 5 and
	 /// 7 hold banner, interstitial, video and show-after count. A non-numeric count makes
	 /// float.Parse throw, which stops loadXML before the next scene loads.
	 /// </summary>
	 void interstitialSetupValues(int i , XmlNodeList values){
		if( values[0].InnerText == "OnBecomeActive"){
			 XmlNodeList status = values[1].ChildNodes;
			 AdConstants.fOnBecomeActiveBanner = status[1].InnerText;
			 AdConstants.fOnBecomeActiveInterstitial = status[3].InnerText;
			 AdConstants.fOnBecomeActiveVideo = status[5].InnerText;
			 AdConstants.fOnBecomeActiveShowAfterCount = float.Parse( status[7].InnerText);
			 
		}if( values[2].InnerText == "OnCharacterSelection"){
		}if( values[4].InnerText == "OnCoinShop"){
		}if( values[6].InnerText == "OnGameover"){
			 XmlNodeList status = values[7].ChildNodes;
			 AdConstants.fOnGameoverBanner = status[1].InnerText;
			 AdConstants.fOnGameoverInterstitial = status[3].InnerText;
			 AdConstants.fOnGameoverVideo = status[5].InnerText;
			 AdConstants.fOnGameoverShowAfterCount = float.Parse(status[7].InnerText);
		}if( values[8].InnerText == "OnHalfSummaryMenu"){
			XmlNodeList status = values[9].ChildNodes;
			AdConstants.fOnHalfSummaryMenuBanner = status[1].InnerText;
			AdConstants.fOnHalfSummaryMenuInterstitial = status[3].InnerText;
			AdConstants.fOnHalfSummaryMenuVideo = status[5].InnerText;
			AdConstants.fOnHalfSummaryMenuShowAfterCount = float.Parse(status[7].InnerText);
		}if( values[10].InnerText == "OnMainMenu"){
			XmlNodeList status = values[11].ChildNodes;
			AdConstants.fOnMainMenuBanner = status[1].InnerText;
			AdConstants.fOnMainMenuInterstitial = status[3].InnerText;
			AdConstants.fOnMainMenuVideo = status[5].InnerText;
			AdConstants.fOnMainMenuShowAfterCount = float.Parse(status[7].InnerText);
		}if( values[12].InnerText == "OnPauseMenu"){
			XmlNodeList status = values[13].ChildNodes;
			AdConstants.fOnPauseBanner = status[1].InnerText;
			AdConstants.fOnPauseInterstitial = status[3].InnerText;
			AdConstants.fOnPauseVideo = status[5].InnerText;
			AdConstants.fOnPauseShowAfterCount = float.Parse(status[7].InnerText);
		}if( values[14].InnerText == "OnPlaying"){
			XmlNodeList status = values[15].ChildNodes;
			AdConstants.fOnPlayingBanner = status[1].InnerText;
			AdConstants.fOnPlayingInterstitial = status[3].InnerText;
			AdConstants.fOnPlayingVideo = status[5].InnerText;
			AdConstants.fOnPlayingShowAfterCount = float.Parse(status[7].InnerText);
		}
	}
}

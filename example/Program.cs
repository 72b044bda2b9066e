// The start: does the engine host's part for the loader scene, as the device would, and no more.
using System;
using System.IO;
using UnityEngine;

Host.Scenes = new[] { "Loader", "MainMenuScene", "Basket_Match" };
Host.Reset(Path.Combine(Path.GetTempPath(), "basketball-example"));

// The loader scene's one object, its fields as the scene sets them.
GameObject loader = new GameObject("Loader");
loader.SetActive(false);
LoadPlistData plist = loader.AddComponent<LoadPlistData>();
plist.isLocalXML = true;
plist.androidXmlDataFile = Resources.Load<TextAsset>("AdSettings");
loader.SetActive(true);

for (int frame = 0; frame < 500 && Application.loadedLevel == 0; frame++) Host.Frame();
foreach (var field in typeof(AdConstants).GetFields())
	if (field.Name.StartsWith("f")) Console.WriteLine("ad setting " + field.Name + " = " + field.GetValue(null));
return Application.loadedLevelName == "MainMenuScene" ? 0 : 1;

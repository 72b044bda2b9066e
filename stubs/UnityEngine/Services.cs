// Stand-in of the Unity engine: saved preferences, application and level calls, the log and the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Preferences kept in memory; Save writes them to a file in the data folder, and so does the end of the process, as Unity does when the application quits; read back at the next start.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += delegate { Save(); }; }

		internal static void Load()
		{
			values = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, JsonElement>();
		}
		public static void Save() { System.IO.File.WriteAllText(File, JsonSerializer.Serialize(values)); }

		static void Set(string key, object value) { values[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}
	}

	public static class Debug
	{
		/// <summary>Everything logged since the process started, in order.</summary>
		public static readonly List<string> lines = new List<string>();
		public static void Log(object message) { Write(message + ""); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		static void Write(string line) { lines.Add(line); Console.WriteLine(line); }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate = -1;
		public static string persistentDataPath { get; internal set; } = Path.GetTempPath();
		/// <summary>The level is loaded at the end of the frame: every object not kept by DontDestroyOnLoad is destroyed.</summary>
		public static void LoadLevel(int index) { if (InList(index)) Loop.levelToLoad = index; }
		public static void LoadLevel(string name) { if (InList(Array.IndexOf(Host.Scenes, name))) Loop.levelToLoad = name; }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
		static bool InList(int index)
		{
			bool found = index >= 0 && index < Host.Scenes.Length;
			if (!found) Debug.LogWarning("Level couldn't be loaded because it is not in the scene list");
			return found;
		}
		/// <summary>No browser here: the address is written to the log.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}

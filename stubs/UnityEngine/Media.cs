// Stand-in of the Unity engine: cameras, renderers, animation, audio, GUI, web requests and the Android device, as plain state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;
		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>(), textureScales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) { textureOffsets[name] = offset; }
		public void SetTextureScale(string name, Vector2 scale) { textureScales[name] = scale; }
	}
	public class Renderer : Component
	{
		public Material material = new Material();
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
	public class GUIText : Behaviour
	{
		public string text = "";
	}

	/// <summary>A clip's time runs from 0 to 1 over its length while it plays.</summary>
	public class AnimationState
	{
		public float normalizedTime;
		public float length = 1f;
		public bool playing;
	}
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState(); return s; } }
		public bool IsPlaying(string name) { return this[name].playing; }
		public bool Play(string name)
		{
			foreach (AnimationState s in states.Values) s.playing = false;
			this[name].playing = true;
			this[name].normalizedTime = 0;
			return true;
		}
		public void CrossFade(string name) { if (!IsPlaying(name)) Play(name); }
		void Update()
		{
			foreach (AnimationState s in states.Values)
				if (s.playing)
				{
					s.normalizedTime += Time.deltaTime / s.length;
					if (s.normalizedTime >= 1) s.playing = false;
				}
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}
	/// <summary>No sound device: a source plays until stopped, or until its clip's length has passed when it does not loop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		float playedFor;
		public void Play() { isPlaying = true; playedFor = 0; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
		void Update()
		{
			playedFor += Time.deltaTime;
			if (isPlaying && !loop && clip != null && clip.length > 0 && playedFor >= clip.length) isPlaying = false;
		}
	}

	/// <summary>Immediate-mode buttons answer true for the text that the host presses in that frame.</summary>
	public static class GUI
	{
		internal static string pressed;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool Button(Rect position, string text) { return text == pressed; }
	}
	public static class GUILayout
	{
		public static bool Button(string text) { return text == pressed; }
		static string pressed { get { return GUI.pressed; } }
	}

	/// <summary>A web request: fetches http(s) and file addresses for real, in the background.</summary>
	public class WWW : YieldInstruction, IDisposable
	{
		public string url { get; private set; }
		public string error { get; private set; }
		public string text { get; private set; } = "";
		readonly Task fetch;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		static readonly HttpClient client = new HttpClient();

		public WWW(string url)
		{
			this.url = url;
			fetch = Task.Run(async () =>
			{
				try { text = url.StartsWith("file://") ? File.ReadAllText(new Uri(url).LocalPath) : await client.GetStringAsync(url, cancel.Token); }
				catch (Exception e) { error = e.Message; }
			});
		}
		public bool isDone { get { return fetch.IsCompleted; } }
		/// <summary>Drops a request that is still running.</summary>
		public void Dispose() { cancel.Cancel(); }
	}

	/// <summary>The Android device: the current activity's package manager lists the packages that the host names.</summary>
	public class AndroidJavaObject
	{
		readonly object value;
		internal AndroidJavaObject(object value) { this.value = value; }
		public T Call<T>(string methodName, params object[] args)
		{
			switch (methodName)
			{
				case "getPackageManager": return (T)(object)new AndroidJavaObject("packageManager");
				case "getInstalledPackages": return (T)(object)new AndroidJavaObject(new List<string>(Host.InstalledPackages));
				case "size": return (T)(object)((IList)value).Count;
				case "get": return (T)(object)new AndroidJavaObject(((IList)value)[(int)args[0]]);
				default: throw new NotSupportedException(methodName);
			}
		}
		public T Get<T>(string fieldName)
		{
			if (fieldName != "packageName") throw new NotSupportedException(fieldName);
			return (T)value;
		}
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(fieldName); }
	}
}

namespace UnityEngine.UI
{
	/// <summary>Unity's UI namespace; the scripts import it and use nothing from it.</summary>
	public class Text : UnityEngine.Behaviour { }
}

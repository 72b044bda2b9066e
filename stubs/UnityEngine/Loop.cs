// Stand-in of the Unity engine: the player loop, time, coroutines, native plug-in messages and the host calls that drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Func<bool> ready;
		internal bool done;
	}

	/// <summary>The scene's objects, as the loaded level holds them.</summary>
	static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
	}

	/// <summary>The player loop: Start before the first Update, then FixedUpdate, Update, invokes and coroutines, LateUpdate and OnGUI; destroys and level loads at the end of the frame.</summary>
	static class Loop
	{
		internal class Pending
		{
			internal MonoBehaviour owner; internal string method; internal float due;
			internal Pending(MonoBehaviour owner, string method, float due) { this.owner = owner; this.method = method; this.due = due; }
		}
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static object levelToLoad;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}
		/// <summary>Calls a method found by name, with the value when it takes one; false when there is none.</summary>
		internal static bool Call(object target, string name, object value = null)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine && target is MonoBehaviour mb) Start(mb, routine);
			}
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		static bool Live(Behaviour b) { return !b.destroyed && !b.gameObject.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy; }
		static bool Runs(Behaviour b) { return Live(b) && b.enabled; }

		internal static void Awaken(GameObject g)
		{
			foreach (Component c in g.GetComponentsInChildren<Component>()) Awaken(c);
		}
		internal static void Awaken(Component c)
		{
			if (c is Behaviour b && !b.awoken && Live(b)) { b.awoken = true; Call(b, "Awake"); }
		}

		static List<Behaviour> Behaviours()
		{
			return Scene.objects.ToList().SelectMany(g => g.components.OfType<Behaviour>()).ToList();
		}
		static void Each(List<Behaviour> all, string method)
		{
			foreach (Behaviour b in all) if (Runs(b)) { StartIfNeeded(b); if (Runs(b)) Call(b, method); }
		}
		static void StartIfNeeded(Behaviour b)
		{
			if (!b.awoken) Awaken(b);
			if (!b.started) { b.started = true; Call(b, "Start"); }
		}

		internal static void Frame()
		{
			Time.unscaledDeltaTime = Host.FrameTime;
			Time.deltaTime = Host.FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (Behaviour b in Behaviours()) if (Runs(b)) StartIfNeeded(b);
			NativeMessages.Deliver();
			if (Time.timeScale > 0) { Each(Behaviours(), "FixedUpdate"); Physics.Step(); }
			Each(Behaviours(), "Update");
			foreach (Pending p in invokes.ToList())
				if (p.due <= Time.time) { invokes.Remove(p); if (Live(p.owner)) Call(p.owner, p.method); }
			foreach (Coroutine c in routines.ToList())
				if (!Live(c.owner)) routines.Remove(c);
				else if (c.ready()) Step(c);
			Each(Behaviours(), "LateUpdate");
			Each(Behaviours(), "OnGUI");
			GUI.pressed = null;
			EndOfFrame();
		}

		internal static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o is GameObject g) DestroyObject(g);
				else if (o is Component c && !c.destroyed) DestroyComponent(c);
				else o.destroyed = true;
			}
			if (levelToLoad != null)
			{
				object level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject g in Scene.objects.Where(g => g.transform.parent == null && !g.transform.root.gameObject.keepOnLoad).ToList()) DestroyObject(g);
				Application.loadedLevel = level is int index ? index : Array.IndexOf(Host.Scenes, (string)level);
				Application.loadedLevelName = level is int i ? Host.Scenes[i] : (string)level;
				Time.timeSinceLevelLoad = 0;
				Debug.Log("Loaded level " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
			}
		}
		static void DestroyObject(GameObject g)
		{
			if (g.destroyed) return;
			foreach (Transform child in g.transform.children.ToList()) DestroyObject(child.gameObject);
			foreach (Component c in g.components.ToList()) DestroyComponent(c);
			g.destroyed = true;
			g.transform.SetParent(null, false);
			Scene.objects.Remove(g);
		}
		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			Step(c);
			if (!c.done) routines.Add(c);
			return c;
		}
		/// <summary>Runs the routine to its next yield and sets what it waits for.</summary>
		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				if (!top.MoveNext()) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) { float until = Time.time + w.seconds; c.ready = () => Time.time >= until; }
				else if (y is WWW www) c.ready = () => www.isDone;
				else if (y is Coroutine other) c.ready = () => other.done;
				else c.ready = () => true;
				return;
			}
			c.done = true;
			routines.Remove(c);
		}
	}

	/// <summary>UnitySendMessage, the engine's call for native plug-ins: handed to the plug-in "__Internal" (the iOS store bridge), it delivers each message to the object of that name on the next frame.</summary>
	static class NativeMessages
	{
		delegate void SendMessageCall(string objectName, string methodName, string message);
		static readonly SendMessageCall send = (objectName, methodName, message) => queue.Add((objectName, methodName, message));
		internal static readonly List<(string objectName, string methodName, string message)> queue = new List<(string, string, string)>();

		[DllImport("__Internal")] static extern void UnitySetSendMessage(SendMessageCall call);
		static NativeMessages() { UnitySetSendMessage(send); }

		internal static void Deliver()
		{
			var due = queue.ToList();
			queue.Clear();
			foreach (var m in due)
			{
				GameObject target = Scene.objects.FirstOrDefault(g => g.name == m.objectName && g.activeInHierarchy && !g.destroyed);
				if (target == null) Debug.LogWarning("SendMessage: no object named " + m.objectName);
				else target.SendMessage(m.methodName, m.message);
			}
		}
	}

	/// <summary>What the engine's host (the editor or the device) does: the scene list, the data folder, frames, clicks and presses.</summary>
	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static string[] Scenes = new string[0];
		/// <summary>Packages that the Android device reports as installed.</summary>
		public static List<string> InstalledPackages = new List<string>();
		internal static readonly string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>Empties the scene and the loop, and reads PlayerPrefs from the data folder (kept between resets with the same folder).</summary>
		public static void Reset(string dataFolder)
		{
			foreach (GameObject g in Scene.objects.ToList()) { g.destroyed = true; }
			Scene.objects.Clear();
			Loop.destroyQueue.Clear(); Loop.invokes.Clear(); Loop.routines.Clear(); Loop.levelToLoad = null; NativeMessages.queue.Clear();
			Time.timeScale = 1; Time.time = Time.timeSinceLevelLoad = 0;
			Random.InitState(0);
			Physics.touching.Clear();
			InstalledPackages.Clear();
			Application.loadedLevel = 0;
			Application.loadedLevelName = Scenes.Length > 0 ? Scenes[0] : "";
			Directory.CreateDirectory(dataFolder);
			Application.persistentDataPath = dataFolder;
			PlayerPrefs.Load();
		}
		public static void Frame() { Loop.Frame(); }
		public static void Run(int frames) { for (int i = 0; i < frames; i++) Loop.Frame(); }
		public static void RunSeconds(float seconds) { Run((int)Math.Ceiling(seconds / FrameTime)); }
		/// <summary>A tap on the object: sends it OnClick, as NGUI's camera does, and finishes the frame's destroys.</summary>
		public static void Click(GameObject target)
		{
			target.SendMessage("OnClick");
			Loop.EndOfFrame();
		}
		/// <summary>Presses the GUI button with this text in the next frame.</summary>
		public static void Press(string buttonText) { GUI.pressed = buttonText; Loop.Frame(); }
		public static IEnumerable<GameObject> Objects { get { return Scene.objects.Where(g => !g.destroyed); } }
	}
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh engine: an empty scene, fresh PlayerPrefs in a new data folder, and the game's static state as at start.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Scenes = new[] { "Loader", "MainMenuScene", "Basket_Match" };
		Host.Reset(Directory.CreateTempSubdirectory("game-test").FullName);
		foreach (Type t in typeof(GameConstants).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) Rerun(t.TypeInitializer);
		}
		Debug.lines.Clear();
	}

	/// <summary>Runs a type initializer again: ConstructorInfo.Invoke no longer does (.NET 10), a call from IL does.</summary>
	static void Rerun(ConstructorInfo init)
	{
		DynamicMethod m = new DynamicMethod("init", null, Type.EmptyTypes, init.Module, true);
		ILGenerator il = m.GetILGenerator();
		il.Emit(OpCodes.Call, init);
		il.Emit(OpCodes.Ret);
		m.Invoke(null, null);
	}

	/// <summary>Opens a screen as the game does, and runs a frame so that its Start has run.</summary>
	protected static GameObject Open(string path)
	{
		GameObject screen = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
		Host.Frame();
		return screen;
	}

	/// <summary>The object at a path of child names below the root.</summary>
	protected static GameObject Child(GameObject root, string path)
	{
		Transform t = root.transform;
		foreach (string name in path.Split('/'))
			t = t.Cast<Transform>().FirstOrDefault(c => c.name == name) ?? throw new ArgumentException(root.name + " has no " + path);
		return t.gameObject;
	}

	protected static string Text(GameObject root, string path) { return Child(root, path).GetComponent<UILabel>().text; }
	protected static string Sprite(GameObject root, string path) { return Child(root, path).GetComponent<UISprite>().spriteName; }

	/// <summary>Taps the button at that path, then runs a frame.</summary>
	protected static void Tap(GameObject root, string path)
	{
		Host.Click(Child(root, path));
		Host.Frame();
	}

	/// <summary>A scene object with one script, its fields set before it wakes, as a scene holds it.</summary>
	protected static T Make<T>(string name, Action<T> setup = null, string tag = null) where T : Component
	{
		GameObject g = new GameObject(name);
		if (tag != null) g.tag = tag;
		g.SetActive(false);
		T c = g.AddComponent<T>();
		setup?.Invoke(c);
		g.SetActive(true);
		return c;
	}

	protected static GameObject Part(Component owner, string name) { GameObject g = new GameObject(name); g.transform.SetParent(owner.transform); return g; }

	/// <summary>The header bar that the menus update, tagged as the menu scene holds it.</summary>
	protected static HeaderBarListener Header()
	{
		return Make<HeaderBarListener>("Header", h => { h.flag = Part(h, "Flag").AddComponent<UISprite>(); h.coins = Part(h, "Coins").AddComponent<UILabel>(); }, "HeaderMenu");
	}

	/// <summary>The live screen whose name starts with this (clones are named NAME(Clone)).</summary>
	protected static GameObject Screen(string name)
	{
		return Host.Objects.FirstOrDefault(g => g.transform.parent == null && g.name.StartsWith(name));
	}

	protected static bool Logged(string text) { return Debug.lines.Any(l => l.Contains(text)); }
}

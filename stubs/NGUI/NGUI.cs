// A plain stand-in of the NGUI kit's widgets, written from how the scripts call it; this is not
// the kit's own code. Only the members the game uses are here.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A text widget.
/// </summary>
public class UILabel : MonoBehaviour
{
	public string text = "";
}

/// <summary>
/// An image widget showing one sprite of an atlas by name.
/// </summary>
public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
}

/// <summary>
/// A bar whose fill is value, from 0 to 1.
/// </summary>
public class UISlider : MonoBehaviour
{
	public float value;
}

/// <summary>
/// A check box or option button.
/// </summary>
public class UIToggle : MonoBehaviour
{
	public bool value;
}

/// <summary>
/// A button: a click runs every delegate of onClick in order.
/// </summary>
public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick ()
	{
		EventDelegate.Execute(onClick);
	}
}

/// <summary>
/// A method to call, given as a behaviour and the name of one of its methods (private ones too,
/// declared on the behaviour's class or any base class). A method with one parameter gets
/// parameter, or the parameter type's default value when parameter does not fit it.
/// </summary>
[System.Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public Object parameter;

	/// <summary>
	/// Calls the method; false when there is no live target or no such method.
	/// </summary>
	public bool Execute ()
	{
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		for (System.Type t = target.GetType(); t != null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(flags))
			{
				ParameterInfo[] p = m.GetParameters();
				if (m.Name != methodName || p.Length > 1) continue;
				object[] args = null;
				if (p.Length == 1)
				{
					System.Type type = p[0].ParameterType;
					args = new[] { type.IsInstanceOfType(parameter) ? parameter : type.IsValueType ? System.Activator.CreateInstance(type) : null };
				}
				m.Invoke(target, args);
				return true;
			}
		}
		Debug.LogWarning("EventDelegate: no method " + methodName + " on " + target.GetType().Name);
		return false;
	}

	public static void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		// A copy, so a handler may change the list.
		foreach (EventDelegate d in list.ToArray()) if (d != null) d.Execute();
	}
}

public static class NGUITools
{
	/// <summary>
	/// A random integer from min to max, both included.
	/// </summary>
	public static int RandomRange (int min, int max)
	{
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}
}

/// <summary>
/// Types out its label's text: on its first frame it takes the label's text and empties the
/// label, then shows charsPerFrame more letters each frame, and removes itself once all is shown.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerFrame = 2;

	UILabel mLabel;
	string mText;
	int mOffset;

	void Update ()
	{
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
			if (mLabel == null) { Destroy(this); return; }
			mText = mLabel.text ?? "";
		}
		mOffset = System.Math.Min(mOffset + System.Math.Max(1, charsPerFrame), mText.Length);
		mLabel.text = mText.Substring(0, mOffset);
		if (mOffset >= mText.Length) Destroy(this);
	}
}

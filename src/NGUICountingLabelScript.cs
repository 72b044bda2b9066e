using UnityEngine;

/// <summary>
/// Counts the number on this object's label up from 0 to endingValue, one step a frame, so it
/// also runs while the game is paused.
/// </summary>
public class NGUICountingLabelScript : MonoBehaviour {

	public int endingValue;
	public int framesToCount = 30;

	UILabel label;
	int currentValue;

	void Start ()
	{
		label = GetComponent<UILabel>();
	}

	void Update ()
	{
		if (currentValue < endingValue)
		{
			currentValue = Mathf.Min(endingValue, currentValue + Mathf.Max(1, endingValue / framesToCount));
			label.text = currentValue.ToString();
		}
	}
}

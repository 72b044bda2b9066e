using UnityEngine;

/// <summary>
/// A goal ring. It holds the replay button, and the accuracy flag the ring sounds toggle.
/// </summary>
public class Ring : MonoBehaviour
{
	public GameObject replayButton;
	public bool isAccuracyFactorAdded;

	public void hideReplayButton()
	{
		if (replayButton != null)
		{
			replayButton.SetActive(false);
		}
	}
}

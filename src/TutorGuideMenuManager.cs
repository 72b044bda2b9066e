using UnityEngine;

/// <summary>
/// The first-run guide (object tagged "TutorGuide"): the step it points at, set by the menus.
/// </summary>
public class TutorGuideMenuManager : MonoBehaviour
{
	public enum TutorGuideState { SELECT_COUNTRY, QUICK_MATCH }

	public static TutorGuideMenuManager instance;
	public TutorGuideState state;
	public bool shouldCheckBoxCollider;

	void Awake()
	{
		instance = this;
	}
}

using UnityEngine;

/// <summary>
/// A short message (SubMenus/Toast) that closes itself. It counts unscaled time, since it is
/// shown over paused screens.
/// </summary>
public class ToastDialogManager : MonoBehaviour {

	public static string message;

	public UILabel messageLabel;
	public float closeAfterSeconds = 2f;

	void Start ()
	{
		messageLabel.text = message;
	}

	void Update ()
	{
		closeAfterSeconds -= Time.unscaledDeltaTime;
		if (closeAfterSeconds <= 0)
		{
			Destroy (transform.root.gameObject);
		}
	}
}

using UnityEngine;

/// <summary>
/// Script that binds attachment points. When something gets equipped to the inventory using this script, the
/// specified prefab will be attached as a child game object to the slot with which it was bound. Example use:
/// a shoulder armor will be bound to one point, while a weapon will be bound to a different one.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Equip the specified prefab under this game object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the current prefab again keeps the existing child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// The old child is removed first; a null prefab just clears the point.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform c = mChild.transform;
				// The local transform is reset after parenting, so the child sits exactly on the
				// point at unit scale.
				c.parent = t;
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		// Null when no prefab is attached.
		return mChild;
	}
}

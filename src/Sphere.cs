using UnityEngine;

/// <summary>
/// The ball. The HUD sets the button flags; each frame the owner's distance to the ring that the
/// owner attacks is kept in goalDistanceFromPlayer.
/// </summary>
public class Sphere : MonoBehaviour
{
	public GameObject owner;
	public bool isdunkShoot;
	public bool passButtonEnded;
	public bool blockButtonEnded;
	public bool shootButtonEnded;
	public bool dunkButtonEnded;
	public float goalDistanceFromPlayer = float.MaxValue;

	void Update()
	{
		if (owner != null)
		{
			GameObject ring = GameObject.FindGameObjectWithTag(owner.tag == "PlayerTeam" ? "OponentRing" : "PlayerRing");
			if (ring != null)
			{
				goalDistanceFromPlayer = Vector3.Distance(owner.transform.position, ring.transform.position);
			}
		}
	}
}

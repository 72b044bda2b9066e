using UnityEngine;

/// <summary>
/// Component with no per-frame behaviour; the static flag is shared.
/// </summary>
public class DebuggerScript : MonoBehaviour 
{
	static bool debuggable=true;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

/*
 * Holds one group or knockout round as a list of team entries taken from a larger list.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class wcTournament
{
	#region public properties and attirbutes
	
	public ArrayList wcTeams=new ArrayList();	
	
	#endregion
	
	#region private properties and attirbutes
	
	#endregion
	
	#region default unity methods(start and update);
	
	// Use this for initialization
	void Start ()
	{
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
	}
	#endregion
	#region Public functions
	/// <summary>
	/// Both bounds are inclusive: start 4 and end 7 add four entries; calling again appends without
	/// clearing.
	/// </summary>
	public void initialize(ArrayList arr , int start,int end)
	{
		for(int i=start;i<=end;i++)
		{
			wcTeams.Add(arr[i]);
		}
	}
	#endregion
	#region Private functions and co routines
	
	#endregion
	#region debug functions
	#endregion
}

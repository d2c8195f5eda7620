/*
 * Alternates two objects found by name as something passes through this trigger; side says which
 * object the next entry shows.
 */
using UnityEngine;
using System;

[Serializable]
public class park1_2 : MonoBehaviour
{
	public GameObject park2;
	public GameObject park1;
	
	public bool side;
	
	public void Start()
	{
		park2 = GameObject.Find("park2_boss");
		park2.SetActiveRecursively(false);
		park1 = GameObject.Find("park1_boss");
		side = true;
	}

	public void Update()
	{
	}

	public void OnTriggerEnter()
	{
		if (side)
			park2.SetActiveRecursively(true);
		if (!side)
			park1.SetActiveRecursively(true);
	}

	/// <summary>
	/// Exit hides the other object and flips side; since Start hides park2 and sets side true, the
	/// first pass shows park2.
	/// </summary>
	public void OnTriggerExit()
	{
		if(side)
		{
			park1.SetActiveRecursively(false);
			side = false;
		}
		else if (!side) 
		{
			park2.SetActiveRecursively(false);
			side = true;
		}
	}

}

/*
 * Toggles two scene objects found by name as something crosses this trigger, with side recording
 * which one the next crossing heads toward.
 */
using UnityEngine;
using System;

[Serializable]
public class VillageParkSwitch : MonoBehaviour
{
	public GameObject park2;
	public GameObject park1;
	
	public bool side;
	
	public void Start()
	{
		park2 = GameObject.Find("village_near_park");
		park2.SetActiveRecursively(false);
		park1 = GameObject.Find("park2_boss");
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

	public void OnTriggerExit()
	{
		// Leaving hides the object behind and flips side, so the next entry shows the other one.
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

/*
 * Scores the objects that this object's character controller runs into, and takes them out of the
 * scene for a while. Each hit starts a coroutine that adds points to point_flag and writes the
 * shared statics size_tornado.SIZE and GUI_draw.STAR_COUNT. The coroutine then hides the object
 * and shows it again after a fixed wait. On a later frame, Update moves point_flag into the static
 * POINT total. Objects tagged level1 to level4 score only when the static LEVEL is at least that
 * number, and the wrecking list stops two runs from handling one object at the same time.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class point_monitor : MonoBehaviour
{
	/// <summary>
	/// Running score total. Update adds point_flag into it, and sets it to 0 on a frame where the
	/// level time reads exactly 0.
	/// </summary>
	[NonSerialized]
	public static int POINT;

	/// <summary>
	/// Highest tag level that can be scored: a hit on a levelN object does nothing unless LEVEL is
	/// at least N. Starts at 1.
	/// </summary>
	[NonSerialized]
	public static int LEVEL = 1;

	/// <summary>
	/// Seconds since the level loaded. It is copied from Time.timeSinceLevelLoad only on unpaused
	/// frames with no points waiting.
	/// </summary>
	[NonSerialized]
	public static float TIME;

	[NonSerialized]
	public static int TimeToScore;

	public GameObject heart_prefab;

	public GameObject speedup_prefab;

	public GameObject levelup_prefab;

	public GameObject explo_dust;

	public GameObject plane_explotion;

	public GameObject one_wtc_destro;

	public GameObject star_prefab;

	/// <summary>
	/// Points earned by hits but not yet added to POINT. The coroutines add 10, 20, 30 or 40, and
	/// the next Update moves the sum into POINT.
	/// </summary>
	public int point_flag;

	public int rotationSpeed;

	/// <summary>
	/// counter1, counter2 and counter3 belong to the level2, level3 and level4 branches. Each is
	/// set to 1 the first time its branch raises the star tally from a bonus_building, so each
	/// branch adds at most one star per instance of this component.
	/// </summary>
	public int counter1;

	public int counter2;

	public int counter3;

	/// <summary>
	/// The objects that a run of OnControllerColliderHit is handling; a hit on one of them starts no
	/// second run.
	/// </summary>
	[NonSerialized]
	public List<GameObject> wrecking;

	public point_monitor()
	{
		rotationSpeed = 250;
		wrecking = new List<GameObject>();
	}

	public virtual void Start()
	{
		// Zeroes the static star tally that the bonus_building branches count up from.
		GUI_draw.STAR_COUNT = 0;
	}

	/// <summary>
	/// Unity runs this as a coroutine on every hit. A hit on an object that an earlier run is still
	/// handling is passed over, so the object scores once and respawns where it stood.
	/// </summary>
	public virtual IEnumerator OnControllerColliderHit(ControllerColliderHit hit)
	{
		float prePosition;
		Quaternion preRotation;
		// The check and the Add both run before the first yield, so two hits in the same frame
		// cannot both get past this point.
		if (wrecking.Contains(hit.collider.gameObject))
			yield break;
		wrecking.Add(hit.collider.gameObject);
		if (hit.collider.gameObject.tag == "level1" && point_monitor.LEVEL >= 1)
		{
			// The y and rotation are saved before any move, so the object can be put back where it
			// stood before it is shown again.
			prePosition = hit.collider.transform.position.y;
			preRotation = hit.collider.transform.rotation;
			// Each scoring branch writes its own level number to size_tornado.SIZE.
			size_tornado.SIZE = 1;
			point_flag += 10;
			hit.collider.gameObject.renderer.material.color = new Color(1, 0, 0);
			yield return new WaitForSeconds(1f);
			((rotateObject)hit.collider.GetComponent(typeof(rotateObject))).enabled = true;
			// Lifts the object 5 units every 0.3 s until y reaches 50. From y = 0 that takes 10
			// steps, about 3 seconds.
			while (true)
			{
				var liftPosition = hit.collider.gameObject.transform.position;
				liftPosition.y += 5;
				hit.collider.gameObject.transform.position = liftPosition;
				yield return new WaitForSeconds(0.3f);
				if (!(hit.collider.gameObject.transform.position.y < 50))
				{
					break;
				}
			}
			((rotateObject)hit.collider.gameObject.GetComponent(typeof(rotateObject))).enabled = false;
			// The object is hidden first, and its rotation and height are restored while it is
			// inactive, so it reappears in its starting pose.
			hit.collider.gameObject.SetActiveRecursively(false);
			hit.collider.gameObject.renderer.enabled = false;
			hit.collider.transform.rotation = preRotation;
			var restorePosition = hit.collider.transform.position;
			restorePosition.y = prePosition;
			hit.collider.transform.position = restorePosition;
			// These two pedestrian names get an identity rotation and a fixed y instead of the
			// saved values.
			if (hit.collider.name == "pede" || hit.collider.name == "Pedestrians female")
			{
				hit.collider.transform.rotation = Quaternion.identity;
				var groundPosition = hit.collider.transform.position;
				groundPosition.y = 0.01056767F;
				hit.collider.transform.position = groundPosition;
			}
			// The object comes back 120 s later, with its tint reset to white.
			yield return new WaitForSeconds(120);
			hit.collider.gameObject.SetActiveRecursively(true);
			hit.collider.gameObject.renderer.enabled = true;
			hit.collider.gameObject.renderer.material.color = new Color(1, 1, 1);
		}
		if (hit.collider.gameObject.tag == "level2" && point_monitor.LEVEL >= 2)
		{
			prePosition = hit.collider.transform.position.y;
			preRotation = hit.collider.transform.rotation;
			hit.collider.gameObject.renderer.material.color = new Color(1, 0.47F, 0);
			yield return new WaitForSeconds(0.5f);
			var sinkPosition = hit.collider.gameObject.transform.position;
			// Sinks the object 10 units before hiding it; the saved y is put back right after.
			sinkPosition.y -= 10;
			hit.collider.gameObject.transform.position = sinkPosition;
			hit.collider.gameObject.SetActiveRecursively(false);
			hit.collider.transform.rotation = preRotation;
			var restorePosition = hit.collider.transform.position;
			restorePosition.y = prePosition;
			hit.collider.transform.position = restorePosition;
			point_flag += 20;
			hit.collider.gameObject.renderer.enabled = false;
			size_tornado.SIZE = 2;
			// Dust effect at the restored position, removed after 0.5 s.
			GameObject explo_chain = (GameObject)Instantiate(explo_dust, hit.collider.gameObject.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.5f);
			Destroy(explo_chain);
			// A bonus_building also shows a star for 3 s.
			if (hit.collider.gameObject.name == "bonus_building")
			{
				GameObject star_bonus_obj2 = (GameObject)Instantiate(star_prefab, hit.collider.gameObject.transform.position, Quaternion.identity);
				yield return new WaitForSeconds(3);
				Destroy(star_bonus_obj2);
				// STAR_COUNT steps up by one, from 0 to 3, and stays at 3. Each raise ends the
				// coroutine at once with yield break, so the respawn wait below is skipped.
				if (counter1 == 0)
				{
					counter1 = 1;
					if (GUI_draw.STAR_COUNT == 0)
					{
						GUI_draw.STAR_COUNT = 1;
						yield break;
					}
					if (GUI_draw.STAR_COUNT == 1)
					{
						GUI_draw.STAR_COUNT = 2;
						yield break;
					}
					if (GUI_draw.STAR_COUNT == 2)
					{
						GUI_draw.STAR_COUNT = 3;
						yield break;
					}
				}
			}
			yield return new WaitForSeconds(240);
			// A level2 bonus_building is not brought back.
			if (hit.collider.gameObject.name != "bonus_building")
			{
				hit.collider.gameObject.SetActiveRecursively(true);
				hit.collider.gameObject.renderer.enabled = true;
				hit.collider.gameObject.renderer.material.color = new Color(1, 1, 1);
			}
		}
		if (hit.collider.gameObject.tag == "level3" && point_monitor.LEVEL >= 3)
		{
			prePosition = hit.collider.gameObject.transform.position.y;
			preRotation = hit.collider.gameObject.transform.rotation;
			hit.collider.gameObject.renderer.material.color = new Color(1, 0.92F, 0.016F);
			yield return new WaitForSeconds(0.5f);
			// Jumbojet 3 gets the plane explosion effect in place of the 5-unit sink.
			if (hit.collider.gameObject.name == "Jumbojet 3")
			{
				Instantiate(plane_explotion, hit.collider.gameObject.transform.position, Quaternion.identity);
			}
			else
			{
				var sinkPosition = hit.collider.gameObject.transform.position;
				sinkPosition.y -= 5;
				hit.collider.gameObject.transform.position = sinkPosition;
			}
			hit.collider.gameObject.SetActiveRecursively(false);
			hit.collider.gameObject.transform.rotation = preRotation;
			var restorePosition = hit.collider.gameObject.transform.position;
			restorePosition.y = prePosition;
			hit.collider.gameObject.transform.position = restorePosition;
			point_flag += 30;
			size_tornado.SIZE = 3;
			if (hit.collider.gameObject.name == "bonus_building")
			{
				GameObject star_bonus_obj3 = (GameObject)Instantiate(star_prefab, hit.collider.gameObject.transform.position, Quaternion.identity);
				yield return new WaitForSeconds(3);
				Destroy(star_bonus_obj3);
				if (counter2 == 0)
				{
					counter2 = 1;
					if (GUI_draw.STAR_COUNT == 0)
					{
						GUI_draw.STAR_COUNT = 1;
						yield break;
					}
					if (GUI_draw.STAR_COUNT == 1)
					{
						GUI_draw.STAR_COUNT = 2;
						yield break;
					}
					if (GUI_draw.STAR_COUNT == 2)
					{
						GUI_draw.STAR_COUNT = 3;
						yield break;
					}
				}
			}
			// The object is reactivated and tinted white again 300 s later.
			yield return new WaitForSeconds(300);
			hit.collider.gameObject.SetActiveRecursively(true);
			hit.collider.gameObject.renderer.material.color = new Color(1, 1, 1);
		}
		if (hit.collider.gameObject.tag == "level4" && point_monitor.LEVEL >= 4)
		{
			if (hit.collider.gameObject.name == "OIL TANKER")
				hit.collider.gameObject.animation.Play("ship_wreck");
			// The pose is saved only after this 2 s wait, so it is the pose at that moment.
			yield return new WaitForSeconds(2);
			prePosition = hit.collider.gameObject.transform.position.y;
			preRotation = hit.collider.gameObject.transform.rotation;
			hit.collider.gameObject.renderer.material.color = new Color(0, 1, 0);
			// wtc_new shows its destruction effect for 10 s before the branch goes on.
			if (hit.collider.gameObject.name == "wtc_new")
			{
				GameObject big_dust = (GameObject)Instantiate(one_wtc_destro, hit.collider.gameObject.transform.position, Quaternion.identity);
				yield return new WaitForSeconds(10);
				Destroy(big_dust);
			}
			// The object is hidden only when LEVEL is exactly 4; at a higher LEVEL it stays active
			// through the wait below.
			if (point_monitor.LEVEL == 4)
				hit.collider.gameObject.SetActiveRecursively(false);
			hit.collider.transform.rotation = preRotation;
			var restorePosition = hit.collider.transform.position;
			restorePosition.y = prePosition;
			hit.collider.transform.position = restorePosition;
			point_flag += 40;
			size_tornado.SIZE = 4;
			if (hit.collider.gameObject.name == "bonus_building")
			{
				GameObject star_bonus_obj4 = (GameObject)Instantiate(star_prefab, hit.collider.gameObject.transform.position, Quaternion.identity);
				yield return new WaitForSeconds(3);
				Destroy(star_bonus_obj4);
				if (counter3 == 0)
				{
					counter3 = 1;
					if (GUI_draw.STAR_COUNT == 0)
					{
						GUI_draw.STAR_COUNT = 1;
						yield break;
					}
					if (GUI_draw.STAR_COUNT == 1)
					{
						GUI_draw.STAR_COUNT = 2;
						yield break;
					}
					if (GUI_draw.STAR_COUNT == 2)
					{
						GUI_draw.STAR_COUNT = 3;
						yield break;
					}
				}
			}
			// The object is reactivated and tinted white again 600 s later.
			yield return new WaitForSeconds(600);
			hit.collider.gameObject.SetActiveRecursively(true);
			hit.collider.gameObject.renderer.material.color = new Color(1, 1, 1);
		}
		// Sea and land hits write 101 or 102 to size_tornado.SIZE and deactivate the object for 1
		// s.
		if (hit.collider.gameObject.tag == "sea")
		{
			size_tornado.SIZE = 101;
			hit.collider.gameObject.active = false;
			yield return new WaitForSeconds(1);
			hit.collider.gameObject.active = true;
		}
		if (hit.collider.gameObject.tag == "land")
		{
			size_tornado.SIZE = 102;
			hit.collider.gameObject.active = false;
			yield return new WaitForSeconds(1);
			hit.collider.gameObject.active = true;
		}
		// Power-up clones are destroyed on touch, and each writes its own value (103, 104 or 105)
		// to size_tornado.SIZE. The three building names instead spawn the matching power-up at y
		// = 6 above their own x and z, then stay hidden for 600 s.
		if (hit.collider.gameObject.tag == "bonus")
		{
			if (hit.collider.gameObject.name == "Heart_power(Clone)")
			{
				Destroy(hit.collider.gameObject);
				size_tornado.SIZE = 103;
			}
			if (hit.collider.gameObject.name == "level_power(Clone)")
			{
				size_tornado.SIZE = 104;
				Destroy(hit.collider.gameObject);
			}
			if (hit.collider.gameObject.name == "speed_power(Clone)")
			{
				size_tornado.SIZE = 105;
				Destroy(hit.collider.gameObject);
			}
			if (hit.collider.gameObject.name == "heart_building")
			{
				prePosition = hit.collider.transform.position.y;
				preRotation = hit.collider.transform.rotation;
				Instantiate(heart_prefab, new Vector3(hit.collider.gameObject.transform.position.x, 6, hit.collider.gameObject.transform.position.z), Quaternion.identity);
				hit.collider.gameObject.SetActiveRecursively(false);
				yield return new WaitForSeconds(600);
				hit.collider.transform.rotation = preRotation;
				var restorePosition = hit.collider.transform.position;
				restorePosition.y = prePosition;
				hit.collider.transform.position = restorePosition;
				hit.collider.gameObject.SetActiveRecursively(true);
			}
			if (hit.collider.gameObject.name == "level_up")
			{
				prePosition = hit.collider.transform.position.y;
				preRotation = hit.collider.transform.rotation;
				Instantiate(levelup_prefab, new Vector3(hit.collider.gameObject.transform.position.x, 6, hit.collider.gameObject.transform.position.z), Quaternion.identity);
				hit.collider.gameObject.SetActiveRecursively(false);
				yield return new WaitForSeconds(600);
				hit.collider.transform.rotation = preRotation;
				var restorePosition = hit.collider.transform.position;
				restorePosition.y = prePosition;
				hit.collider.transform.position = restorePosition;
				hit.collider.gameObject.SetActiveRecursively(true);
			}
			if (hit.collider.gameObject.name == "speed_up")
			{
				prePosition = hit.collider.transform.position.y;
				preRotation = hit.collider.transform.rotation;
				Instantiate(speedup_prefab, new Vector3(hit.collider.gameObject.transform.position.x, 6, hit.collider.gameObject.transform.position.z), Quaternion.identity);
				hit.collider.gameObject.SetActiveRecursively(false);
				yield return new WaitForSeconds(600);
				hit.collider.transform.rotation = preRotation;
				var restorePosition = hit.collider.transform.position;
				restorePosition.y = prePosition;
				hit.collider.transform.position = restorePosition;
				hit.collider.gameObject.SetActiveRecursively(true);
			}
		}
		// Lets a later hit on this object start a new run.
		wrecking.Remove(hit.collider.gameObject);
	}

	public virtual void Update()
	{
		// Points are banked in a frame of their own. A frame where point_flag is nonzero, or any
		// paused frame, adds point_flag to POINT and skips the time update. For example, a level2
		// hit sets point_flag to 20; the next Update makes POINT grow by 20 and point_flag 0, and
		// the frame after that resumes the timer.
		if (!GUI_draw.PAUSE && point_flag == 0)
		{
			point_monitor.TIME = Time.timeSinceLevelLoad;
			if (point_monitor.TIME == 0)
			{
				POINT = 0;
			}
			// The elapsed time, rounded to whole seconds.
			point_monitor.TimeToScore = Mathf.RoundToInt(point_monitor.TIME);
		}
		else
		{
			POINT += point_flag;
			point_flag = 0;
		}
	}

	public virtual void Main()
	{
	}
}

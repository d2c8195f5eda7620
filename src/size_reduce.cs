/*
 * Shrinks the character controller, its particle emitters and the movement speeds step by step,
 * and writes per-level values into GUI_draw and follow_it. Update starts a new reduce coroutine on
 * every unpaused frame. Each coroutine waits 20 s and then applies one step, so after the first 20
 * s steps land about once per frame. When the body emitter's maxSize falls to 0.93 or below, it
 * sets the static ZERO_SIZE flag.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class size_reduce : MonoBehaviour
{
	public CharacterController controller;

	public GameObject body;

	public GameObject @base;

	/// <summary>
	/// Set once the body emitter's maxSize is 0.93 or less; nothing in this class clears it.
	/// </summary>
	[NonSerialized]
	public static bool ZERO_SIZE;

	public int count;

	public size_reduce()
	{
	}

	static size_reduce()
	{
		ZERO_SIZE = false;
	}

	public virtual void Update()
	{
		// Looked up again each frame, before the coroutine that uses it is started.
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		// At 60 frames per second this starts 60 coroutines a second, each acting 20 s after it
		// starts.
		if (!GUI_draw.PAUSE)
			StartCoroutine(reduce());
	}

	public virtual IEnumerator reduce()
	{
		yield return new WaitForSeconds(20);
		if (point_monitor.LEVEL == 1)
		{
			GUI_draw.DOWN = true;
			GUI_draw.OFFSET = 0.1f;
		}
		if (point_monitor.LEVEL == 2)
		{
			GUI_draw.DOWN = true;
			GUI_draw.OFFSET = 0.2f;
		}
		if (point_monitor.LEVEL == 3)
		{
			GUI_draw.DOWN = true;
			GUI_draw.OFFSET = 0.3f;
		}
		if (point_monitor.LEVEL == 4)
		{
			GUI_draw.DOWN = true;
			GUI_draw.OFFSET = 0.8f;
		}
		// Radius and height shrink by 0.1 only while both are above 10, and the center moves back
		// 0.1 on z with them.
		if (controller.radius <= 10 || controller.height <= 10)
		{
		}
		else
		{
			controller.radius = controller.radius - 0.1f;
			controller.height = controller.height - 0.1f;
			var shiftedCenter = controller.center;
			shiftedCenter.z -= 0.1f;
			controller.center = shiftedCenter;
		}
		// The cast truncates, so a value of 60 becomes 59. For LEVEL 1 to 4 the level block at the
		// end overwrites both values anyway.
		if (follow_it.DISTANCE > 50 && follow_it.HEIGHT > 50)
		{
			follow_it.DISTANCE = (int)(follow_it.DISTANCE - 0.01f);
			follow_it.HEIGHT = (int)(follow_it.HEIGHT - 0.01f);
		}
		// Sizes shrink only while maxSize is at least 10 and minSize is at least 2.
		if (body.particleEmitter.maxSize < 10 || body.particleEmitter.minSize < 2)
		{
		}
		else
		{
			body.particleEmitter.minSize = body.particleEmitter.minSize - 0.1f;
			body.particleEmitter.maxSize = body.particleEmitter.maxSize - 0.1f;
			var slowedVelocity = body.particleEmitter.worldVelocity;
			slowedVelocity.y -= 0.1f;
			body.particleEmitter.worldVelocity = slowedVelocity;
			@base.particleEmitter.minSize = @base.particleEmitter.minSize - 0.05f;
			@base.particleEmitter.maxSize = @base.particleEmitter.maxSize - 0.1f;
		}
		// Each speed drops by 0.1 only while it is above its floor: 50 for SPEED and 3 for
		// ROTATE_SPEED.
		if (control_keyboard.SPEED > 50)
			control_keyboard.SPEED -= 0.1f;
		if (control_keyboard.ROTATE_SPEED > 3)
			control_keyboard.ROTATE_SPEED -= 0.1f;
		if (body.particleEmitter.maxSize <= 0.93f)
			size_reduce.ZERO_SIZE = true;
		// Sets the camera height and distance for the current level on every step, after the
		// decrement above.
		if (point_monitor.LEVEL == 1)
		{
			follow_it.HEIGHT = 120;
			follow_it.DISTANCE = 60;
		}
		if (point_monitor.LEVEL == 2)
		{
			follow_it.HEIGHT = 200;
			follow_it.DISTANCE = 140;
		}
		if (point_monitor.LEVEL == 3)
		{
			follow_it.HEIGHT = 250;
			follow_it.DISTANCE = 190;
		}
		if (point_monitor.LEVEL == 4)
		{
			follow_it.HEIGHT = 350;
			follow_it.DISTANCE = 290;
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Spins its object about the y axis at rotationSpeed degrees per second, 500 by default.
 */
using System;
using UnityEngine;

[Serializable]
public class rotateObject : MonoBehaviour
{
	public int rotationSpeed;

	public rotateObject()
	{
		rotationSpeed = 500;
	}

	public virtual void Update()
	{
		transform.Rotate(0, rotationSpeed * Time.deltaTime, 0);
	}

	public virtual void Main()
	{
	}
}

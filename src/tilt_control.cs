/*
 * Pushes this object's rigidbody each physics step according to device tilt.
 */
using System;
using UnityEngine;

[Serializable]
public class tilt_control : MonoBehaviour
{
    public float force;
    public Vector3 dir;

    public tilt_control()
    {
        this.force = 0.1F;

        return ;
    }

    public virtual void Start()
    {

        return ;
    }

    public virtual void Update()
    {

        return ;
    }

    public virtual void FixedUpdate()
    {
        // Accelerometer y, negated, drives x and accelerometer x drives z, scaled by force 0.1.
        dir = Vector3.zero;
        dir.x = -Input.acceleration.y;
        dir.z = Input.acceleration.x;
        this.rigidbody.AddForce (dir * force);

        return ;
    }

    public virtual void Main()
    {

        return ;
    }
}

using System;
using UnityEngine;

[Serializable]
public class follow_it : MonoBehaviour
{
    public Transform target;
    [NonSerialized]
    public static int DISTANCE = 60;
    [NonSerialized]
    public static int HEIGHT = 120;

    public virtual void LateUpdate()
    {
        // Keeps DISTANCE behind the target, as it faces, and HEIGHT above it, looking at it.
        Vector3 position = target.position - target.TransformDirection (Vector3.forward) * DISTANCE;
        position.y = target.position.y + HEIGHT;
        transform.position = position;
        transform.LookAt (target);

        return ;
    }

    public virtual void Main()
    {

        return ;
    }
}

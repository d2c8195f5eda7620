using System;
using UnityEngine;

[Serializable]
public class control_keyboard : MonoBehaviour
{
    [NonSerialized]
    public static float SPEED;
    [NonSerialized]
    public static float ROTATE_SPEED;

    public virtual void Update()
    {
        // Turns by ROTATE_SPEED degrees a frame and moves forward at SPEED units a second.
        CharacterController controller = (CharacterController)GetComponent (typeof (CharacterController));
        transform.Rotate (0, Input.GetAxis ("Horizontal") * ROTATE_SPEED, 0);
        Vector3 forward = transform.TransformDirection (Vector3.forward);
        controller.Move (forward * (Input.GetAxis ("Vertical") * SPEED * Time.deltaTime));

        return ;
    }

    public virtual void Main()
    {

        return ;
    }
}

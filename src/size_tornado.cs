/*
 * Runs a per-frame dispatcher driven by the static SIZE code. Codes 1 to 4 grow the particle
 * emitters and the CharacterController, and raise the shared speed, rotation and camera values in
 * control_keyboard and follow_it. Higher codes swap the base texture, set GUI_draw values or fix
 * the speed. Handled codes are reset to 0 so each acts once. The exceptions are 101 and 102, which
 * stay set and reapply their texture every frame. Awake restores the shared speeds before any
 * growth.
 */
using System;
using UnityEngine;

[Serializable]
public class size_tornado : MonoBehaviour
{
    /// <summary>
    /// Static command code shared by all instances; 0 matches no branch and so means nothing
    /// pending.
    /// </summary>
    [NonSerialized]
    public static int SIZE;
    public GameObject body;
    public GameObject @base;
    public CharacterController controller;
    [NonSerialized]
    public static int POWER_SIGNAL;
    /// <summary>
    /// Textures put on the base emitter's material by code 101 (sea) and code 102 (land).
    /// </summary>
    public Texture sea;
    public Texture land;

    /// <summary>
    /// Static values survive scene loads, so the speeds are reset here to 40 and 1.5, the values
    /// that growth later raises.
    /// </summary>
    public virtual void Awake()
    {
        control_keyboard.SPEED = 40;
        control_keyboard.ROTATE_SPEED = 1.5F;

        return ;
    }

    public virtual void Update()
    {
        // This is a global gate. While the body's minimum particle size is 180 or more, the camera
        // distance is 300 or more, or SPEED is 250 or more, no code is handled and SIZE stays
        // pending until the gate opens again.
        if (!(body.particleEmitter.minSize >= 180) && follow_it.DISTANCE < 300 && !(control_keyboard.SPEED >= 250))
        {
            if (SIZE == 1)
            {
                controller = (CharacterController)GetComponent (typeof (CharacterController));
                // Visual growth stops once the body's upward particle velocity reaches this code's
                // cap: 25 here, 35, 40 and 50 for codes 2 to 4. Each step adds 0.4, so from 0 it
                // takes 63 code-1 events to pass 25.
                if (!(body.particleEmitter.worldVelocity.y >= 25))
                {
                    body.particleEmitter.minSize += 0.1F;
                    body.particleEmitter.maxSize += 0.1F;
                    Vector3 velocity = body.particleEmitter.worldVelocity;
                    velocity.y += 0.4F;
                    body.particleEmitter.worldVelocity = velocity;
                    @base.particleEmitter.minSize += 0.1F;
                    @base.particleEmitter.maxSize += 0.1F;
                    // The collider always grows by 0.1 whatever the emitter step is, and its
                    // center moves forward along z by the same amount.
                    controller.radius += 0.1F;
                    controller.height += 0.1F;
                    Vector3 center = controller.center;
                    center.z += 0.1F;
                    controller.center = center;
                }
                if (!(control_keyboard.SPEED >= 250))
                {
                    control_keyboard.SPEED += 0.1F;
                    // The check still allows an increment at exactly 2, so ROTATE_SPEED can settle
                    // just above 2.
                    if (!(control_keyboard.ROTATE_SPEED > 2F))
                    {
                        control_keyboard.ROTATE_SPEED += 0.01F;
                    }
                    follow_it.DISTANCE = (int)(follow_it.DISTANCE + 0.25F);
                    follow_it.HEIGHT = (int)(follow_it.HEIGHT + 0.25F);
                }
                // Sets the GUI_draw flag with this code's offset: 1, 1, 2 and 4 for codes 1 to 4,
                // and 100 for code 103.
                GUI_draw.UP = true;
                GUI_draw.OFFSET = 1;
                // Clearing the code makes the step one-shot, so the next growth needs SIZE to be
                // set again.
                SIZE = 0;
            }
            if (SIZE == 2)
            {
                controller = (CharacterController)GetComponent (typeof (CharacterController));
                if (!(body.particleEmitter.worldVelocity.y >= 35))
                {
                    body.particleEmitter.minSize += 0.2F;
                    body.particleEmitter.maxSize += 0.2F;
                    Vector3 velocity = body.particleEmitter.worldVelocity;
                    velocity.y += 0.4F;
                    body.particleEmitter.worldVelocity = velocity;
                    @base.particleEmitter.minSize += 0.2F;
                    @base.particleEmitter.maxSize += 0.2F;
                    controller.radius += 0.1F;
                    controller.height += 0.1F;
                    Vector3 center = controller.center;
                    center.z += 0.1F;
                    controller.center = center;
                }
                if (!(control_keyboard.SPEED >= 250))
                {
                    control_keyboard.SPEED += 0.1F;
                    if (!(control_keyboard.ROTATE_SPEED > 2F))
                    {
                        control_keyboard.ROTATE_SPEED += 0.01F;
                    }
                    follow_it.DISTANCE = (int)(follow_it.DISTANCE + 0.5F);
                    follow_it.HEIGHT = (int)(follow_it.HEIGHT + 0.5F);
                }
                GUI_draw.UP = true;
                GUI_draw.OFFSET = 1;
                SIZE = 0;
            }
            if (SIZE == 3)
            {
                controller = (CharacterController)GetComponent (typeof (CharacterController));
                if (!(body.particleEmitter.worldVelocity.y >= 40))
                {
                    body.particleEmitter.minSize += 0.3F;
                    body.particleEmitter.maxSize += 0.3F;
                    Vector3 velocity = body.particleEmitter.worldVelocity;
                    velocity.y += 0.4F;
                    body.particleEmitter.worldVelocity = velocity;
                    @base.particleEmitter.minSize += 0.3F;
                    @base.particleEmitter.maxSize += 0.3F;
                    controller.radius += 0.1F;
                    controller.height += 0.1F;
                    Vector3 center = controller.center;
                    center.z += 0.1F;
                    controller.center = center;
                }
                if (!(control_keyboard.SPEED >= 250))
                {
                    control_keyboard.SPEED += 0.1F;
                    if (!(control_keyboard.ROTATE_SPEED > 2F))
                    {
                        control_keyboard.ROTATE_SPEED += 0.01F;
                    }
                    // Camera distance and height rise by whole units here, 3 per event, and by 4
                    // for code 4.
                    follow_it.DISTANCE += 3;
                    follow_it.HEIGHT += 3;
                }
                GUI_draw.UP = true;
                GUI_draw.OFFSET = 2;
                SIZE = 0;
            }
            if (SIZE == 4)
            {
                controller = (CharacterController)GetComponent (typeof (CharacterController));
                if (!(body.particleEmitter.worldVelocity.y >= 50))
                {
                    body.particleEmitter.minSize += 0.4F;
                    body.particleEmitter.maxSize += 0.4F;
                    Vector3 velocity = body.particleEmitter.worldVelocity;
                    velocity.y += 0.4F;
                    body.particleEmitter.worldVelocity = velocity;
                    @base.particleEmitter.minSize += 0.4F;
                    @base.particleEmitter.maxSize += 0.4F;
                    controller.radius += 0.1F;
                    controller.height += 0.1F;
                    Vector3 center = controller.center;
                    center.z += 0.1F;
                    controller.center = center;
                }
                if (!(control_keyboard.SPEED >= 250))
                {
                    control_keyboard.SPEED += 0.1F;
                    // Unlike codes 1 to 3, rotation speed rises here with no upper check.
                    control_keyboard.ROTATE_SPEED += 0.01F;
                    follow_it.DISTANCE += 4;
                    follow_it.HEIGHT += 4;
                }
                GUI_draw.UP = true;
                GUI_draw.OFFSET = 4;
                SIZE = 0;
            }
            if (SIZE == 101)
            {
                // Codes 101 and 102 are not cleared, so the texture is set again every frame while
                // the code stays.
                @base.renderer.material.SetTexture ("_MainTex", sea);
            }
            if (SIZE == 102)
            {
                @base.renderer.material.SetTexture ("_MainTex", land);
            }
            if (SIZE == 103)
            {
                GUI_draw.UP = true;
                GUI_draw.OFFSET = 100;
                SIZE = 0;
            }
            if (SIZE == 104)
            {
                // The scale follows the current level: 1, 2 and 3 give 168, 252 and 337. Any other
                // level keeps the old scale, but the code is still cleared.
                if (point_monitor.LEVEL == 1)
                {
                    GUI_draw.SCALE = 168;
                }
                if (point_monitor.LEVEL == 2)
                {
                    GUI_draw.SCALE = 252;
                }
                if (point_monitor.LEVEL == 3)
                {
                    GUI_draw.SCALE = 337;
                }
                SIZE = 0;
            }
            if (SIZE == 105)
            {
                // Sets the speed straight to 150, either dropping it from a higher value or
                // lifting it from a lower one. It is only reached while SPEED is under 250 because
                // of the gate.
                control_keyboard.SPEED = 150;
                SIZE = 0;
            }
        }

        return ;
    }

    public virtual void Main()
    {

        return ;
    }
}

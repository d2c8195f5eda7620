/*
 * Checks the tornado's play on level 7 through hit, frame, key, tilt and trigger commands. It
 * covers what wrecking does to points, meter, speed and the object, which objects pay at which
 * level, the power-ups, the sea and land ground textures, steering, tilt, the follow camera and
 * the park swaps. Objects are found by name, including spawned clones such as level_power(Clone),
 * and results are read from the scripts' statics and from transforms.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Wrecking, stars, power-ups, sea and land, steering, tilt, camera and parks.</summary>
public class TornadoTests : Play
{
    /// <summary>
    /// Looked up on each use, because every test loads the level anew.
    /// </summary>
    static Transform Tornado => GameObject.Find("tornado").transform;

    [Fact]
    public void WreckingScoresGrowsAndPutsTheObjectBackOnlyFromItsTier()
    {
        Start();
        GameObject pede = Find("pede");
        Vector3 stood = pede.transform.position;
        // The second hit adds nothing while the pede is wrecked. The totals are 10 points, a meter
        // of 1 and speed up from 40 to 40.1, and the pede turns red.
        Run("hit pede", "hit pede");
        Assert.Equal(10, point_monitor.POINT);
        Assert.Equal(1f, GUI_draw.SCALE);
        Assert.Equal(40.1f, control_keyboard.SPEED, 3);
        Assert.Equal(new Color(1, 0, 0), pede.renderer.material.color);
        // Mid-wreck the pede is lifted and tilted. By frame 90 it is hidden and back where it
        // stood, with no rotation.
        Run("frames 30");
        Assert.True(pede.transform.position.y > stood.y);
        Assert.NotEqual(Quaternion.identity, pede.transform.rotation);
        Run("frames 60");
        Assert.False(pede.active);
        Assert.Equal(stood, pede.transform.position);
        Assert.Equal(Quaternion.identity, pede.transform.rotation);

        // On level 1 the bonus building neither scores nor hides.
        Run("hit bonus_building", "frames 30");
        Assert.Equal(10, point_monitor.POINT);
        Assert.True(Find("bonus_building").active);
    }

    [Fact]
    public void BonusBuildingGivesAStarFromLevelTwo()
    {
        Start();
        // The level power-up sets the meter to 168 and the level to 2. At that level the bonus
        // building pays 10 points and a star.
        Run("hit level_up", "hit level_power(Clone)");
        Assert.Equal(168f, GUI_draw.SCALE);
        Assert.Equal(2, point_monitor.LEVEL);
        Run("hit bonus_building", "frames 90");
        Assert.Equal(20, point_monitor.POINT);
        Assert.Equal(1, GUI_draw.STAR_COUNT);
        Assert.Contains("icon_star1", GUI.drawn);
    }

    [Fact]
    public void PowerUpsFillTheMeterJumpALevelAndSetTheSpeed()
    {
        Start();
        Run("hit heart_building");
        // The heart building is replaced by a pickup at height 6. Collecting the pickup destroys
        // it and sets the meter to 100.
        Assert.Equal(6f, GameObject.Find("Heart_power(Clone)").transform.position.y);
        Assert.False(Find("heart_building").active);
        Run("hit Heart_power(Clone)");
        Assert.Null(GameObject.Find("Heart_power(Clone)"));
        Assert.Equal(100f, GUI_draw.SCALE);

        Run("hit level_up");
        // Setting the meter to 200 by hand is enough for the next frame to raise the level to 3.
        GUI_draw.SCALE = 200;
        Run("frames 1");
        Assert.Equal(3, point_monitor.LEVEL);
        // From level 3 the level power-up gives 337, level 4 and the fourth meter image.
        Run("hit level_power(Clone)");
        Assert.Equal(337f, GUI_draw.SCALE);
        Assert.Equal(4, point_monitor.LEVEL);
        Assert.Contains("meter_4", GUI.drawn);

        // The speed power-up sets the speed to 150.
        Run("hit speed_up", "hit speed_power(Clone)");
        Assert.Equal(150f, control_keyboard.SPEED);
    }

    [Fact]
    public void SeaAndLandSwapTheBaseTexture()
    {
        Start();
        Material ground = Find("base").renderer.material;
        // The ground's material is held across the swap, so the new texture shows on the same
        // object. The sea trigger hides itself for about 20 frames.
        Run("hit sea");
        Assert.Equal("sea", ground.GetTexture("_MainTex").name);
        Assert.False(Find("sea").active);
        Run("frames 21");
        Assert.True(Find("sea").active);
        Run("hit land");
        Assert.Equal("land", ground.GetTexture("_MainTex").name);
    }

    [Fact]
    public void KeysMoveForwardAtSpeedAndTurnAtRotateSpeed()
    {
        Start();
        // The key command plus 29 frames make 30 frames at speed 40, with 0.05 as each frame's
        // step: 40 × 0.05 × 30 = 60 along z.
        Run("key Vertical 1", "frames 29");
        Assert.Equal(40 * 0.05f * 30, Tornado.position.z, 3);
        Run("key Horizontal 1", "frames 29");
        Vector3 forward = Tornado.TransformDirection(Vector3.forward);
        // Turning 1.5 degrees a frame for 30 frames gives a 45 degree heading, measured from the
        // forward vector's x and z. Moving while turned carries the tornado into positive x.
        Assert.Equal(1.5 * 30, Math.Atan2(forward.x, forward.z) * 180 / Math.PI, 3);
        Assert.True(Tornado.position.x > 0);
    }

    [Fact]
    public void TiltPushesTheRigidbody()
    {
        Start();
        // A 0.5 tilt held over 10 frames gives a z velocity of 0.1 × 0.5 × 10 = 0.5, with no x
        // velocity.
        Run("tilt 0.5 0", "frames 9");
        Rigidbody body = (Rigidbody)Tornado.GetComponent(typeof(Rigidbody));
        Assert.Equal(0.1f * 0.5f * 10, body.velocity.z, 4);
        Assert.Equal(0f, body.velocity.x);
        Assert.True(Tornado.position.z > 0);
    }

    [Fact]
    public void CameraFollowsBehindAndAboveAtTheLevelsOffsets()
    {
        Start();
        // The offsets are set by hand so the expected position is known.
        follow_it.DISTANCE = 90;
        follow_it.HEIGHT = 30;
        Run("hit pede", "key Vertical 1", "key Horizontal 1", "frames 10");
        Transform camera = GameObject.Find("camera").transform;
        // The expected spot is 90 back along the tornado's facing and 30 above it. The camera's
        // forward must equal the unit vector pointing at the tornado.
        Vector3 behind = Tornado.position - Tornado.TransformDirection(Vector3.forward) * 90;
        Assert.Equal(behind.x, camera.position.x, 3);
        Assert.Equal(behind.z, camera.position.z, 3);
        Assert.Equal(Tornado.position.y + 30, camera.position.y, 3);
        Vector3 look = camera.TransformDirection(Vector3.forward);
        Vector3 toward = Tornado.position - camera.position;
        float length = (float)Math.Sqrt(toward.x * toward.x + toward.y * toward.y + toward.z * toward.z);
        Assert.Equal(toward.x / length, look.x, 3);
        Assert.Equal(toward.y / length, look.y, 3);
        Assert.Equal(toward.z / length, look.z, 3);

        // The unfed run ends at frame 401, but this run, fed by the pede, is still on level 7
        // after 405 frames. By then the offsets read 60 and 120.
        Run("frames 395");
        Assert.Equal(7, Engine.level);
        Assert.Equal(60, follow_it.DISTANCE);
        Assert.Equal(120, follow_it.HEIGHT);
        Assert.Equal(Tornado.position.y + 120, camera.position.y, 3);
    }

    [Fact]
    public void ParkTriggersShowTheParkAheadAndHideTheOneBehind()
    {
        Start();
        GameObject park1 = Find("park1_boss");
        GameObject park2 = Find("park2_boss");
        GameObject village = Find("village_near_park");
        Assert.False(park2.active);
        Assert.False(village.active);
        // Entering a trigger shows the park ahead, and leaving it hides the one behind. The second
        // half walks back and expects the reverse swaps.
        Run("enter park1_2");
        Assert.True(park2.active);
        Run("exit park1_2");
        Assert.False(park1.active);
        Run("enter VillageParkSwitch");
        Assert.True(village.active);
        Run("exit VillageParkSwitch");
        Assert.False(park2.active);

        Run("enter VillageParkSwitch");
        Assert.True(park2.active);
        Run("exit VillageParkSwitch");
        Assert.False(village.active);
        Run("enter park1_2");
        Assert.True(park1.active);
        Run("exit park1_2");
        Assert.False(park2.active);
    }
}

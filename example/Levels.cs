/*
 * Creates the game objects a level needs so the scripts and the example can find them by name and
 * tag. Build picks what to make from the level number, and Game assembles the playing level piece
 * by piece. Make registers what Prefab builds in Engine.objects, so frames, messages and
 * GameObject.Find reach it. Objects built by Prefab alone stay out of the level and are handed to
 * point_monitor to copy. Engine.Load clears the old objects before it calls Build, so each call
 * starts from an empty level.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the objects of each level the scripts load: 7 the game, 2 the score card, 6 submit score
/// and register user, 5 the top-ten list, 0 the menu (none of its scripts is here, so it is empty).
/// </summary>
public static class Levels
{
    public static void Build(int level)
    {
        // These are separate ifs, and any other number, such as 0, builds nothing.
        if (level == 7)
            Game();
        if (level == 2)
            Make("score card", "Untagged", typeof(GUI_Score_card));
        if (level == 6)
            Make("submit score", "Untagged", typeof(submit_score));
        if (level == 5)
            Make("high scores", "Untagged", typeof(GUI_highscores));
    }

    static void Game()
    {
        // The example's hit, enter and exit commands and its status line find this object by the
        // name tornado.
        GameObject tornado = Make("tornado", "Player", typeof(CharacterController), typeof(Rigidbody), typeof(point_monitor),
            typeof(size_tornado), typeof(size_reduce), typeof(control_keyboard), typeof(tilt_control));
        tornado.transform.position = new Vector3(0, 1, 0);
        // The stub's Move never reads radius or height, so these sizes change no movement here.
        CharacterController controller = (CharacterController)tornado.GetComponent(typeof(CharacterController));
        controller.radius = 12;
        controller.height = 24;
        GameObject body = Make("body", "Untagged", typeof(ParticleEmitter), typeof(Renderer));
        GameObject @base = Make("base", "Untagged", typeof(ParticleEmitter), typeof(Renderer));
        // Both particle objects get the same size range of 5 to 15.
        foreach (GameObject part in new[] { body, @base })
        {
            part.particleEmitter.minSize = 5;
            part.particleEmitter.maxSize = 15;
        }
        // size_tornado and size_reduce are given the same two objects, so both scripts work on one
        // body and one base.
        size_tornado size = (size_tornado)tornado.GetComponent(typeof(size_tornado));
        size.body = body;
        size.@base = @base;
        size_reduce reduce = (size_reduce)tornado.GetComponent(typeof(size_reduce));
        reduce.body = body;
        reduce.@base = @base;
        point_monitor monitor = (point_monitor)tornado.GetComponent(typeof(point_monitor));
        // These use Prefab, not Make, so they stay out of Engine.objects: Find and the frames
        // never see them, and they enter the level only as the "(Clone)" copies Instantiate adds.
        monitor.heart_prefab = Prefab("Heart_power", "bonus", typeof(Collider));
        monitor.levelup_prefab = Prefab("level_power", "bonus", typeof(Collider));
        monitor.speedup_prefab = Prefab("speed_power", "bonus", typeof(Collider));
        // These effect prefabs carry no component but their Transform.
        monitor.explo_dust = Prefab("explo_dust", "Untagged");
        monitor.plane_explotion = Prefab("plane_explotion", "Untagged");
        monitor.one_wtc_destro = Prefab("one_wtc_destro", "Untagged");
        monitor.star_prefab = Prefab("star_prefab", "Untagged");

        // follow_it.LateUpdate reads target every frame, so it must be set here, before the first
        // Engine.Frame.
        GameObject camera = Make("camera", "MainCamera", typeof(follow_it), typeof(winner));
        ((follow_it)camera.GetComponent(typeof(follow_it))).target = tornado.transform;
        Make("HUD", "Untagged", typeof(GUI_draw), typeof(GUI_OnPause));

        // kinds and tags are parallel arrays of ten entries each, so entry i of one goes with
        // entry i of the other, for example OIL TANKER with level4.
        string[] kinds = { "pede", "bonus_building", "Jumbojet 3", "wtc_new", "OIL TANKER", "sea", "land", "heart_building", "level_up", "speed_up" };
        string[] tags = { "level1", "level2", "level3", "level4", "level4", "sea", "land", "bonus", "bonus", "bonus" };
        for (int i = 0; i < kinds.Length; i++)
        {
            GameObject thing = Make(kinds[i], tags[i], typeof(Collider), typeof(Renderer));
            // The objects are spaced 40 apart along x at z = 80, so i = 0 gives x = 40 and i = 9
            // gives x = 400.
            thing.transform.position = new Vector3(40 * (i + 1), 0.01056767F, 80);
        }
        ((rotateObject)GameObject.Find("pede").AddComponent(typeof(rotateObject))).enabled = false;
        // Find only sees objects already in Engine.objects, so this works only after the loop
        // above has added the tanker and pede.
        GameObject.Find("OIL TANKER").AddComponent(typeof(Animation));
        // These three objects get only a Transform.
        foreach (string park in new[] { "park1_boss", "park2_boss", "village_near_park" })
            Make(park, "Untagged");
        Make("VillageParkSwitch", "Untagged", typeof(Collider), typeof(VillageParkSwitch));
        Make("park1_2", "Untagged", typeof(Collider), typeof(park1_2));
    }

    static GameObject Make(string name, string tag, params Type[] components)
    {
        // Make differs from Prefab only by adding the object to Engine.objects.
        GameObject made = Prefab(name, tag, components);
        Engine.objects.Add(made);
        return made;
    }

    /// <summary>
    /// An object outside the level, for Instantiate to copy. Missing art is a blank placeholder
    /// texture named after its field; skin fields get a default skin.
    /// </summary>
    static GameObject Prefab(string name, string tag, params Type[] components)
    {
        GameObject made = new GameObject(name) { tag = tag };
        foreach (Type type in components)
        {
            Component component = made.AddComponent(type);
            // GetFields with no flags scans only public fields. Each Texture field gets a new
            // texture named after the field, overwriting any initial value, and GUI.DrawTexture
            // later records that name.
            foreach (FieldInfo field in type.GetFields())
            {
                if (field.FieldType == typeof(Texture))
                    field.SetValue(component, new Texture(field.Name));
                // Each GUISkin field gets its own new skin.
                if (field.FieldType == typeof(GUISkin))
                    field.SetValue(component, new GUISkin());
            }
        }
        return made;
    }
}

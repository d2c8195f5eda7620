// Stand-in for the Unity engine (not here): objects, components and the behaviours the scripts
// derive from. Rendering, particles and animation only keep the values set on them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a game object and its components as `name(Clone)` into the level.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a game object can be copied here, and any other Object fails the cast, while
            // Unity's Instantiate also copies components and other objects.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (Component component in source.components)
            {
                // Field-by-field copies share reference fields such as a script's coroutine list.
                // They also keep its awoken and started flags, so a copy of a live script gets no
                // Awake or Start, unlike in Unity.
                if (!(component is Transform))
                    copy.Add(component.CopyFor(copy));
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.objects.Add(copy);
            return copy;
        }

        public static void Destroy(Object target)
        {
            // Only game objects are handled, and at once, while Unity destroys at the end of the
            // frame and also accepts components.
            if (target is GameObject gameObject)
                Engine.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag, while Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";

        public bool active = true;

        internal bool destroyed;

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
        }

        public Transform transform => (Transform)components[0];

        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public Animation animation => (Animation)GetComponent(typeof(Animation));

        public ParticleEmitter particleEmitter => (ParticleEmitter)GetComponent(typeof(ParticleEmitter));

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(g => g.active && g.name == name);
        }

        public Component AddComponent(Type type)
        {
            return Add((Component)Activator.CreateInstance(type));
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        internal Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;

        internal bool started;

        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine up to its first yield at once; the frames resume it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            if (coroutine.Step())
                coroutines.Add(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            return StartCoroutine(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    public class Collider : Component
    {
    }

    /// <summary>Moves its object by what it is given, with no collision.</summary>
    public class CharacterController : Collider
    {
        public float radius;

        public float height;

        public Vector3 center;

        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }
    }

    /// <summary>Adds each force to its velocity; the frame moves its object by it.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            // The force goes straight into velocity, with no mass or time step, unlike Unity's
            // default force mode.
            velocity = velocity + force;
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        public Material material = new Material();
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);

        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            return textures.GetValueOrDefault(propertyName);
        }
    }

    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class ParticleEmitter : Component
    {
        public float minSize;

        public float maxSize;

        public Vector3 worldVelocity;
    }

    public class Animation : Component
    {
        public string playing;

        public void Play(string animation)
        {
            playing = animation;
        }
    }
}

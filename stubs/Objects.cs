// Stand-in for the Unity 4 engine (UnityEngine): the object model - Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform - and the built-in components, with only the members that the
// scripts in src/ call, under their Unity 4 names. The frame loop, wiring and trace behind them are
// in Scene.cs. Every object has each built-in component, made when it is first asked for, since the
// scene that would say which it has is not here.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False for null and for an object that has been destroyed.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static void Destroy(Object obj) => Scene.Destroy(obj, 0f);

        public static void Destroy(Object obj, float t) => Scene.Destroy(obj, t);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Scene.Instantiate(original, position, rotation);

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;

        internal GameObject(string name)
        {
            this.name = name;
            Get(typeof(Transform));
        }

        public string tag { get; set; } = "Untagged";

        public bool active
        {
            get => activeSelf;
            set => SetActive(value);
        }

        public bool activeInHierarchy => activeSelf && !destroyed;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Scene.Log(name + (value ? " shown" : " hidden"));
            if (value) Scene.Activated(this);
            else Scene.StopCoroutines(this);
        }

        public Transform transform => (Transform)Get(typeof(Transform));
        public AudioSource audio => (AudioSource)Get(typeof(AudioSource));
        public Renderer renderer => (Renderer)Get(typeof(Renderer));
        public Collider collider => (Collider)Get(typeof(Collider));
        public Rigidbody rigidbody => (Rigidbody)Get(typeof(Rigidbody));
        public GUIText guiText => (GUIText)Get(typeof(GUIText));
        public GUITexture guiTexture => (GUITexture)Get(typeof(GUITexture));

        /// <summary>A script of that class name on this object, or a built-in component of that name.</summary>
        public Component GetComponent(string type)
        {
            foreach (var c in components)
                if (c.GetType().Name == type) return c;
            var builtin = typeof(GameObject).Assembly.GetType("UnityEngine." + type);
            return builtin != null && typeof(Component).IsAssignableFrom(builtin) ? Get(builtin) : null;
        }

        /// <summary>The component of that type; a built-in one is made when first asked for.</summary>
        internal Component Get(Type type)
        {
            var found = Existing(type);
            if (found != null || typeof(MonoBehaviour).IsAssignableFrom(type)) return found;
            var made = (Component)Activator.CreateInstance(type, true);
            made.owner = this;
            components.Add(made);
            return made;
        }

        internal Component Existing(Type type) => components.Find(type.IsInstanceOfType);

        public static GameObject Find(string name) =>
            Scene.objects.Find(o => o.activeSelf && o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Scene.objects.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public AudioSource audio => owner.audio;
        public Renderer renderer => owner.renderer;
        public Collider collider => owner.collider;
        public Rigidbody rigidbody => owner.rigidbody;
        public GUIText guiText => owner.guiText;
        public GUITexture guiTexture => owner.guiTexture;

        public override string name
        {
            get => owner.name;
            set => owner.name = value;
        }

        public Component GetComponent(string type) => owner.GetComponent(type);

        /// <summary>A copy of this component, fields and all, for a clone of its object.</summary>
        internal virtual Component CopyTo(GameObject clone)
        {
            var copy = (Component)MemberwiseClone();
            copy.owner = clone;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                Scene.Log(owner.name + " " + GetType().Name + (value ? " on" : " off"));
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Scene.StartCoroutine(this, routine);

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Scene.StartCoroutine(this, routine);

        public void StopAllCoroutines() => Scene.StopCoroutines(this);

        internal override Component CopyTo(GameObject clone)
        {
            var copy = (MonoBehaviour)base.CopyTo(clone);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : rotation * translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        /// <summary>Turns by Euler angles in degrees, about its own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class AudioClip : Object
    {
        internal AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null) return;
            isPlaying = true;
            Scene.Log(owner.name + " plays " + clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) Scene.Log(owner.name + " plays " + clip.name);
        }

        public void Stop() => isPlaying = false;
    }

    public class Collider : Behaviour
    {
    }

    public class Renderer : Behaviour
    {
        Material shared;

        public Material material
        {
            get => shared ??= new Material();
            set => shared = value;
        }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Rigidbody : Component
    {
        /// <summary>Moved by the frame loop, velocity times deltaTime each frame.</summary>
        public Vector3 velocity { get; set; }

        /// <summary>A force on a mass of 1 for one frame.</summary>
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    public class GUIText : Behaviour
    {
        string shown;
        Material own;

        public string text
        {
            get => shown;
            set
            {
                if (shown == value) return;
                shown = value;
                Scene.Log(owner.name + " text " + value);
            }
        }

        public Material material => own ??= new Material();
    }

    public class GUITexture : Behaviour
    {
        /// <summary>Opaque black: the faders' colour in their scenes.</summary>
        public Color color { get; set; } = Color.black;
        public Rect pixelInset { get; set; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Starts off, as the doors' animators are in their scenes until a script plays them.</summary>
        public Animator() => on = false;

        public float speed { get; set; } = 1f;
    }
}

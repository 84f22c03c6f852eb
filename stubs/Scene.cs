// Stand-in for the Unity 4 engine's host side: the scene's objects, the frame loop, coroutines,
// input, the trigger and mouse messages that physics and the mouse would send, the wiring of a
// script's inspector fields when it is added, and a trace of what changes. The example and the
// tests drive the scripts through these members, as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Scene
    {
        /// <summary>A frame's length: exact in double for the clock, Time.deltaTime's float for the scripts.</summary>
        const double FrameSeconds = 0.02;
        internal const float FrameLength = (float)FrameSeconds;
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public bool done;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();
        static readonly Dictionary<(Type, string), MethodInfo> handlers = new Dictionary<(Type, string), MethodInfo>();
        static bool unloading;
        static int frame;

        /// <summary>Where the trace goes, one line a change; none when null.</summary>
        public static TextWriter Trace { get; set; }

        internal static int FrameIndex => frame;

        /// <summary>The time of the frame that runs next (or is running).</summary>
        internal static double Now => Math.Round(frame * FrameSeconds, 6);

        /// <summary>Empties the scene and sets time, input, level and cursor back, for a new run.</summary>
        public static void Reset()
        {
            objects.Clear();
            scripts.Clear();
            routines.Clear();
            doomed.Clear();
            unloading = false;
            frame = 0;
            Input.held.Clear();
            Input.pressedIn.Clear();
            Input.releasedIn.Clear();
            Input.axes.Clear();
            Application.loadedLevelName = null;
            Screen.Reset();
            Trace = null;
        }

        internal static void Log(string change) =>
            Trace?.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.00}] {1}", Now, change));

        /// <summary>The object of that name, shown or hidden; null if there is none.</summary>
        public static GameObject Find(string name) => objects.Find(o => o.name == name);

        /// <summary>The object of that name, made (shown, untagged, at the origin) if there is none.</summary>
        public static GameObject Object(string name) => Find(name) ?? Make(name);

        static GameObject Make(string name)
        {
            var made = new GameObject(name);
            objects.Add(made);
            return made;
        }

        /// <summary>The scripts on an object, in the order they were added.</summary>
        public static MonoBehaviour[] ScriptsOn(GameObject target) => target.components.OfType<MonoBehaviour>().ToArray();

        /// <summary>A new object with that tag at that position.</summary>
        public static GameObject Spawn(string name, string tag, Vector3 position)
        {
            var made = Make(name);
            made.tag = tag;
            made.transform.position = position;
            return made;
        }

        /// <summary>
        /// Adds a script to the object of that name and wires it as the scene would: FIELD=VALUE
        /// pairs first, then every public field still null by its name; Awake runs if the object is shown.
        /// </summary>
        public static MonoBehaviour Add(string objectName, Type script, params string[] fields)
        {
            var target = Object(objectName);
            var added = (MonoBehaviour)Activator.CreateInstance(script);
            added.owner = target;
            target.components.Add(added);
            scripts.Add(added);
            foreach (var pair in fields)
            {
                int split = pair.IndexOf('=');
                var field = script.GetField(pair.Substring(0, split));
                var value = pair.Substring(split + 1);
                field.SetValue(added, field.FieldType.IsPrimitive
                    ? Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture)
                    : Resolve(field.FieldType, value, true));
            }
            foreach (var field in script.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.GetValue(added) is Array array)
                {
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) == null)
                            array.SetValue(Resolve(field.FieldType.GetElementType(), field.Name + i, false), i);
                }
                else if (field.GetValue(added) == null)
                    field.SetValue(added, Resolve(field.FieldType, field.Name, false));
            }
            if (target.activeSelf) Awake(added);
            return added;
        }

        /// <summary>What an inspector field of that type would hold, found or made by name.</summary>
        static object Resolve(Type type, string name, bool named)
        {
            if (type == typeof(GameObject)) return Object(name);
            if (type == typeof(Material)) return Object(name).renderer.material;
            if (type == typeof(AudioClip)) return new AudioClip(name);
            if (typeof(MonoBehaviour).IsAssignableFrom(type))
            {
                var found = named ? Object(name).Existing(type) : scripts.Find(type.IsInstanceOfType);
                return found ?? Add(name, type);
            }
            return typeof(Component).IsAssignableFrom(type) ? Object(name).Get(type) : null;
        }

        static void Awake(MonoBehaviour script)
        {
            script.awoken = true;
            Send(script, "Awake");
        }

        internal static void Activated(GameObject shown)
        {
            foreach (var script in shown.components.OfType<MonoBehaviour>().ToArray())
                if (!script.awoken) Awake(script);
        }

        /// <summary>Runs one frame of 0.02 s.</summary>
        public static void Frame()
        {
            Pass(null);
            Pass("FixedUpdate");
            foreach (var moving in objects.ToArray())
                if (moving.activeSelf && moving.Existing(typeof(Rigidbody)) is Rigidbody body)
                    moving.transform.position += body.velocity * FrameLength;
            Pass("Update");
            foreach (var routine in routines.ToArray())
                if (!routine.done && Now + 1e-6 >= routine.resumeAt) Step(routine);
            routines.RemoveAll(r => r.done);
            Pass("LateUpdate");
            foreach (var entry in doomed.ToArray())
                if (entry.Value <= Now + 1e-6)
                {
                    doomed.Remove(entry.Key);
                    Remove(entry.Key);
                    Log("destroy " + entry.Key.name);
                }
            if (unloading)
            {
                unloading = false;
                doomed.Clear();
                foreach (var gone in objects.ToArray()) Remove(gone);
            }
            frame++;
        }

        /// <summary>Runs frames for that many seconds, doing what is given (if anything) before each.</summary>
        public static void Wait(double seconds, Action beforeEachFrame = null)
        {
            for (long n = (long)Math.Round(seconds / FrameSeconds); n > 0; n--)
            {
                beforeEachFrame?.Invoke();
                Frame();
            }
        }

        /// <summary>Start for each live script that has not had it, then the message, in the order they were added.</summary>
        static void Pass(string message)
        {
            foreach (var script in scripts.ToArray())
            {
                if (!Runs(script)) continue;
                if (!script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
                if (message != null && Runs(script)) Send(script, message);
            }
        }

        static bool Runs(MonoBehaviour script) => script.enabled && script.owner.activeSelf && !script.owner.destroyed;

        /// <summary>Calls the script's method of that name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!handlers.TryGetValue(key, out var method))
                handlers[key] = method = script.GetType().GetMethod(message, AnyInstance);
            if (method == null) return;
            var result = method.Invoke(script, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : args, null);
            if (result is IEnumerator routine) StartCoroutine(script, routine);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        /// <summary>Runs a coroutine to its next yield: WaitForSeconds resumes it that much later, anything else next frame.</summary>
        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routine.done = true;
                return;
            }
            routine.resumeAt = Now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : FrameSeconds);
        }

        /// <summary>Stops the coroutines of that script, or of every script on that object.</summary>
        internal static void StopCoroutines(Object owner)
        {
            foreach (var routine in routines)
                if (routine.owner == owner || routine.owner.owner == owner) routine.done = true;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj is GameObject doomedObject && !doomedObject.destroyed)
                doomed[doomedObject] = Now + delay;
        }

        static void Remove(GameObject gone)
        {
            gone.destroyed = true;
            foreach (var component in gone.components) component.destroyed = true;
            objects.Remove(gone);
            scripts.RemoveAll(s => s.owner == gone);
            StopCoroutines(gone);
        }

        internal static void Unload() => unloading = true;

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).owner;
            var clone = Make(source.name + "(Clone)");
            clone.tag = source.tag;
            clone.activeSelf = source.activeSelf;
            clone.components.Clear();
            foreach (var component in source.components)
            {
                var copy = component.CopyTo(clone);
                clone.components.Add(copy);
                if (copy is MonoBehaviour script) scripts.Add(script);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Log("spawn " + clone.name);
            if (clone.activeSelf) Activated(clone);
            return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
        }

        /// <summary>Keeps a key or button down until released.</summary>
        public static void Hold(string name)
        {
            if (Input.held.Add(name)) Input.pressedIn[name] = frame;
        }

        public static void Release(string name)
        {
            if (Input.held.Remove(name)) Input.releasedIn[name] = frame;
        }

        /// <summary>Holds a key or button for one frame, then releases it.</summary>
        public static void Press(string name)
        {
            Hold(name);
            Frame();
            Release(name);
        }

        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        /// <summary>A collider of an object with that tag enters the named object's trigger; false if no such object.</summary>
        public static bool Enter(string objectName, string tag) => Touch(objectName, tag, "OnTriggerEnter");

        public static bool Exit(string objectName, string tag) => Touch(objectName, tag, "OnTriggerExit");

        static bool Touch(string objectName, string tag, string message)
        {
            var trigger = Find(objectName);
            if (trigger == null) return false;
            // A hidden object or a disabled collider gets no trigger messages.
            if (trigger.activeSelf && trigger.collider.enabled)
                Deliver(trigger, message, new GameObject(tag) { tag = tag }.collider);
            return true;
        }

        /// <summary>The mouse enters, leaves or is released over the named object: "enter", "exit" or "up".</summary>
        public static bool Mouse(string objectName, string what)
        {
            var target = Find(objectName);
            if (target == null) return false;
            if (target.activeSelf)
                Deliver(target, "OnMouse" + char.ToUpperInvariant(what[0]) + what.Substring(1), null);
            return true;
        }

        /// <summary>Messages reach disabled scripts too, as in Unity.</summary>
        static void Deliver(GameObject target, string message, object argument)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToArray())
                Send(script, message, argument);
        }
    }
}

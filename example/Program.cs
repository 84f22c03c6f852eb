// The start: does the host's part for the scripts. It reads commands from standard input, one a line
// (# starts a comment), puts scripts into the stand-in scene, runs frames and prints the trace and
// what is asked for. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;

static class Program
{
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    static void Main()
    {
        Scene.Trace = Console.Out;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            int hash = line.IndexOf('#');
            var words = (hash < 0 ? line : line.Substring(0, hash)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Run(words);
        }
    }

    static void Run(string[] words)
    {
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "add" when words.Length >= 3: Add(words[1], words[2], words.Skip(3).ToArray()); break;
            case "wait" when words.Length == 2 && Number(words[1], out var seconds): Scene.Wait(seconds); break;
            case "press": Scene.Press(rest); break;
            case "hold": Scene.Hold(rest); break;
            case "release": Scene.Release(rest); break;
            case "axis" when words.Length >= 3 && Number(words[^1], out var value):
                Scene.SetAxis(string.Join(" ", words.Skip(1).SkipLast(1)), (float)value);
                break;
            case "enter" when words.Length == 3: Known(words[1], Scene.Enter(words[1], words[2])); break;
            case "exit" when words.Length == 3: Known(words[1], Scene.Exit(words[1], words[2])); break;
            case "mouse" when words.Length == 3 && (words[2] == "enter" || words[2] == "exit" || words[2] == "up"):
                Known(words[1], Scene.Mouse(words[1], words[2]));
                break;
            case "show" when words.Length == 2: Existing(words[1])?.SetActive(true); break;
            case "hide" when words.Length == 2: Existing(words[1])?.SetActive(false); break;
            case "spawn" when words.Length == 6 && Position(words, 3, out var at): Scene.Spawn(words[1], words[2], at); break;
            case "move" when words.Length == 5 && Position(words, 2, out var to):
                var moved = Existing(words[1]);
                if (moved != null) moved.transform.position = to;
                break;
            case "on" when words.Length == 3: Enable(words[1], words[2], true); break;
            case "off" when words.Length == 3: Enable(words[1], words[2], false); break;
            case "call" when words.Length == 3: Call(words[1], words[2], null); break;
            case "call" when words.Length == 4 && Number(words[3], out var callSeconds): Call(words[1], words[2], callSeconds); break;
            case "print" when words.Length == 2 || words.Length == 3: Print(words[1], words.Length == 3 ? words[2] : null); break;
            default: Console.WriteLine("unknown command: " + string.Join(" ", words)); break;
        }
    }

    static void Add(string objectName, string scriptName, string[] fields)
    {
        var script = new[] { typeof(MoveAround).Assembly, typeof(MonoBehaviour).Assembly }
            .SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == scriptName && typeof(MonoBehaviour).IsAssignableFrom(t));
        if (script == null)
        {
            Console.WriteLine("unknown script: " + scriptName);
            return;
        }
        var wrong = fields.FirstOrDefault(f => !f.Contains('=')
            || !Fits(script.GetField(f.Substring(0, f.IndexOf('='))), f.Substring(f.IndexOf('=') + 1)));
        if (wrong != null)
        {
            Console.WriteLine("unknown field: " + wrong);
            return;
        }
        Scene.Add(objectName, script, fields);
    }

    static void Known(string objectName, bool found)
    {
        if (!found) Console.WriteLine("unknown object: " + objectName);
    }

    static GameObject Existing(string objectName)
    {
        var found = Scene.Find(objectName);
        Known(objectName, found != null);
        return found;
    }

    /// <summary>A field of the script that can hold the value: a number field needs a number, a bool field true or false.</summary>
    static bool Fits(FieldInfo field, string value)
    {
        if (field == null) return false;
        if (!field.FieldType.IsPrimitive) return true;
        try
        {
            Convert.ChangeType(value, field.FieldType, Invariant);
            return true;
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
            return false;
        }
    }

    static bool Number(string word, out double value) => double.TryParse(word, NumberStyles.Float, Invariant, out value);

    static bool Position(string[] words, int first, out Vector3 position)
    {
        bool numbers = Number(words[first], out var x) & Number(words[first + 1], out var y) & Number(words[first + 2], out var z);
        position = new Vector3((float)x, (float)y, (float)z);
        return numbers;
    }

    /// <summary>Sets the enabled flag of a script, or of a built-in component that has one, on the object.</summary>
    static void Enable(string objectName, string componentName, bool on)
    {
        var target = Existing(objectName);
        if (target == null) return;
        if (target.GetComponent(componentName) is Behaviour component) component.enabled = on;
        else Console.WriteLine($"unknown component: {objectName} {componentName}");
    }

    /// <summary>
    /// Calls a public method without parameters of the first script on the object that has one: once, or
    /// before every frame for that many seconds while the script is there, as a script calling it would.
    /// </summary>
    static void Call(string objectName, string methodName, double? seconds)
    {
        var target = Existing(objectName);
        if (target == null) return;
        var holder = Scene.ScriptsOn(target).Select(s => (script: s, method: s.GetType().GetMethod(methodName, Type.EmptyTypes)))
            .FirstOrDefault(h => h.method != null);
        if (holder.method == null)
        {
            Console.WriteLine($"unknown method: {objectName} {methodName}");
            return;
        }
        Action call = () =>
        {
            if (holder.script) holder.method.Invoke(holder.script, BindingFlags.DoNotWrapExceptions, null, null, null);
        };
        if (seconds == null) call();
        else Scene.Wait(seconds.Value, call);
    }

    /// <summary>
    /// Without a path: shown or hidden, position and forward. With one: the first name is a field of a
    /// script on the object (instance or static), else a property of the object; then properties or fields.
    /// </summary>
    static void Print(string objectName, string path)
    {
        var target = Existing(objectName);
        if (target == null) return;
        if (path == null)
        {
            Console.WriteLine($"{objectName} {(target.active ? "shown" : "hidden")} at {target.transform.position} facing {target.transform.forward}");
            return;
        }
        object value = null;
        var names = path.Split('.');
        const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        var holder = Scene.ScriptsOn(target).Select(s => (script: s, field: s.GetType().GetField(names[0], Members)))
            .FirstOrDefault(h => h.field != null);
        if (holder.field != null) value = holder.field.GetValue(holder.script);
        else if (typeof(GameObject).GetProperty(names[0]) is PropertyInfo property) value = property.GetValue(target);
        else
        {
            Console.WriteLine($"unknown value: {objectName} {path}");
            return;
        }
        foreach (var name in names.Skip(1))
        {
            var type = value?.GetType();
            var member = (MemberInfo)type?.GetProperty(name) ?? type?.GetField(name);
            if (member == null)
            {
                Console.WriteLine($"unknown value: {objectName} {path}");
                return;
            }
            value = member is PropertyInfo p ? p.GetValue(value) : ((FieldInfo)member).GetValue(value);
        }
        Console.WriteLine($"{objectName} {path} {Convert.ToString(value, Invariant)}");
    }
}

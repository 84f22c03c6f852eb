using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// The stand-in scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene with its trace kept, and adds scripts as the example does.</summary>
public abstract class SceneTest
{
    readonly StringWriter trace = new StringWriter();

    protected SceneTest()
    {
        Scene.Reset();
        Scene.Trace = trace;
    }

    protected string Log => trace.ToString();

    /// <summary>How many trace lines end with that change.</summary>
    protected int Count(string change) => Log.Split('\n').Count(l => l.EndsWith(change));

    /// <summary>Each line stands in the trace.</summary>
    protected void Logged(params string[] lines)
    {
        foreach (var line in lines) Assert.Contains(line + "\n", Log.Replace("\r", ""));
    }

    protected static T Add<T>(string objectName, params string[] fields) where T : MonoBehaviour =>
        (T)Scene.Add(objectName, typeof(T), fields);

    protected static GameObject Obj(string name) => Scene.Find(name);

    /// <summary>Runs frames up to and including the one at that time.</summary>
    protected static void RunTo(double seconds)
    {
        while (Time.time <= seconds + 1e-4) Scene.Frame();
    }

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.05f) =>
        Assert.True(Vector3.Distance(expected, actual) < within, $"expected {expected}, got {actual}");
}

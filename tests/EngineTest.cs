using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared engine and lays its scene out as Unity would load it.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Clear();
    }

    /// <summary>
    /// A new GameObject holding components of the given types, added in order.
    /// </summary>
    protected static GameObject Obj(string name, params Type[] components)
    {
        GameObject o = new GameObject(name);
        foreach (Type t in components)
        {
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(o, null);
        }
        return o;
    }

    /// <summary>
    /// A script on a new GameObject, after the components it needs.
    /// </summary>
    protected static T Make<T>(string name, params Type[] before) where T : Component, new() =>
        Obj(name, before).AddComponent<T>();

    /// <summary>
    /// A new GameObject put into a field of a script, as the scene's reference; active or not.
    /// </summary>
    protected static GameObject Put(object script, string field, bool active, params Type[] components)
    {
        GameObject o = Obj(field, components);
        o.SetActive(active);
        Engine.Set(script, field, o);
        return o;
    }

    /// <summary>
    /// What the action writes to the log.
    /// </summary>
    protected static string Log(Action action)
    {
        TextWriter was = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(was); }
        return log.ToString();
    }
}

// Test helpers: each test starts from a fresh engine and builds, in code, the objects that a scene
// or prefab would hold, the way the engine loads them (fields set before Awake).
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        Host.Reset();
        UnityEngine.Random.InitState(1);
    }

    /// <summary>An object as a scene holds it: its components' fields are set before it wakes.</summary>
    protected static GameObject Make(string name, string tag = "Untagged", Transform parent = null, Action<GameObject> setup = null, params Type[] components)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        foreach (var t in components) go.AddComponent(t);
        if (parent != null) go.transform.SetParent(parent, false);
        setup?.Invoke(go);
        go.SetActive(true);
        return go;
    }

    protected static T Make<T>(string name, Action<T> setup = null, string tag = "Untagged") where T : Component
    {
        T component = null;
        Make(name, tag, null, go => { component = go.AddComponent<T>(); setup?.Invoke(component); });
        return component;
    }
}

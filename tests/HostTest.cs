using UnityEngine;
using Xunit;

// The stand-in host's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the host before each test and builds scene objects the way a scene load would: fields
/// are wired while the object is inactive, and Awake and OnEnable run when it is switched on.
/// </summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Reset();
    }

    protected static GameObject Obj(string name = "go", string tag = "Untagged", Transform parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        return go;
    }

    protected static T Make<T>(System.Action<T> wire = null, GameObject go = null) where T : MonoBehaviour, new()
    {
        go = go ?? Obj(typeof(T).Name);
        bool active = go.activeSelf;
        go.SetActive(false);
        T script = go.AddComponent<T>();
        wire?.Invoke(script);
        go.SetActive(active);
        return script;
    }
}

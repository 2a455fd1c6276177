using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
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

    // An object the scene holds switched off, such as a panel not yet shown.
    protected static GameObject Hidden(string name)
    {
        var go = Obj(name);
        go.SetActive(false);
        return go;
    }

    // A collider tagged as a trigger or collision message would hand it over.
    protected static Collider Col(string tag) => Obj(tag, tag).AddComponent<Collider>();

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

    // A FreeRoam GameManager with every vehicle shown, a Player car, a Booster and a full slider.
    protected static GameManager MakeGameManager()
    {
        Obj("Car", "Player").AddComponent<Rigidbody>();
        Obj("Booster", "Booster").AddComponent<ParticleSystem>();
        var slider = Obj("NitroSlider").AddComponent<Slider>();
        slider.maxValue = 100;
        slider.value = 100;
        return Make<GameManager>(g =>
        {
            g.Jaguar = Obj("Jaguar");
            g.RedSpeed = Obj("RedSpeed");
            g.BlueSpeed = Obj("BlueSpeed");
            g.GreenSpeed = Obj("GreenSpeed");
            g.YellowSpeed = Obj("YellowSpeed");
            g.PurpleSpeed = Obj("PurpleSpeed");
            g.Nitroslider = slider;
            g.post = new PostProcessingProfile();
            g.Nitro = Obj("Nitro");
            g.text = Obj("CashText").AddComponent<Text>();
        });
    }
}

// Stand-in for the Unity engine's modules that src/ uses: scene loading, UI text and slider,
// event-system pointer data and the navigation agent. Not Unity's code.
using System;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeScene = "";

        // Where the host builds a scene's objects once it is loaded.
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        // Only one scene is ever loaded, so it is also the first.
        public static Scene GetSceneAt(int index) => GetActiveScene();

        // The named scene replaces the loaded one, whose objects are removed.
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in Host.objects.ToArray())
                if (go.transform.parent == null) UnityEngine.Object.Destroy(go);
            activeScene = sceneName;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        float m_Value;

        public float minValue;
        public float maxValue = 1f;

        public float value { get => m_Value; set => m_Value = Mathf.Clamp(value, minValue, maxValue); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
    }
}

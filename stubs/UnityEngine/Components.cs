// Stand-in for the Unity engine: the components that src/ drives (animation, particles, lights,
// renderers, materials, shaders, cameras, audio). Nothing is drawn or played: each keeps what it
// was told, so that it can be read back. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        // Every trigger set and every state played, in order.
        public readonly List<string> triggers = new List<string>();
        public readonly List<string> played = new List<string>();

        public void SetBool(string name, bool value) => m_Bools[name] = value;
        public bool GetBool(string name) => m_Bools.TryGetValue(name, out bool v) && v;
        public void SetTrigger(string name) => triggers.Add(name);
        public void Play(string stateName) => played.Add(stateName);
    }

    public struct AnimatorStateInfo
    {
    }

    // The host calls OnStateEnter when the animator enters the state this behaviour sits on.
    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
    }

    public class Renderer : Component
    {
        Material m_Material;

        public bool enabled = true;
        public Material sharedMaterial = new Material((Shader)null);

        // This renderer's own copy, made on first use, so a change leaves other renderers as they are.
        public Material material => m_Material ?? (m_Material = new Material(sharedMaterial));
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] m_Positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
        public Vector3 GetPosition(int index) => m_Positions[index];
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();

        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source) : this(source.shader)
        {
            color = source.color;
            name = source.name;
            foreach (var kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
        }

        public void SetFloat(int nameID, float value) => m_Floats[nameID] = value;
        public float GetFloat(int nameID) => m_Floats.TryGetValue(nameID, out float v) ? v : 0f;
    }

    public class Shader : Object
    {
        internal static readonly HashSet<string> declared = new HashSet<string>();
        static readonly List<string> s_Properties = new List<string>();

        // Null for a shader that the host has not declared.
        public static Shader Find(string name) => declared.Contains(name) ? new Shader { name = name } : null;

        public static int PropertyToID(string name)
        {
            if (!s_Properties.Contains(name)) s_Properties.Add(name);
            return s_Properties.IndexOf(name);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        // The enabled camera on the active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        // A ray from the camera through the screen point (pixels, origin bottom left).
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float half = System.MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2) / (pixelHeight / 2f);
            var local = new Vector3((pos.x - pixelWidth / 2f) * half, (pos.y - pixelHeight / 2f) * half, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}

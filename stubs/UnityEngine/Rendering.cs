// Stand-in for the Unity engine's rendering types (Renderer, MeshRenderer, SkinnedMeshRenderer, Material,
// Shader, Texture, Texture2D, Mesh, MeshFilter, RenderSettings): they keep their state and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];

        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        /// <summary>
        /// Always a zero-size box at the transform's position in this stub. Unity gives the
        /// world-space box that encloses the rendered mesh.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        // the renderer's own copy of its first material (made on first use, as the engine does)
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) return null;
                if (!m_Materials[0].m_Instance)
                {
                    m_Materials[0] = new Material(m_Materials[0]);
                    m_Materials[0].m_Instance = true;
                }
                return m_Materials[0];
            }
            set { sharedMaterial = value; }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                else m_Materials = (Material[])m_Materials.Clone();
                m_Materials[0] = value;
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++)
                {
                    if ((object)m_Materials[i] != null && !m_Materials[i].m_Instance)
                    {
                        m_Materials[i] = new Material(m_Materials[i]);
                        m_Materials[i].m_Instance = true;
                    }
                }
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public bool updateWhenOffscreen { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
    }

    public sealed class Shader : Object
    {
        // every shader is known here; none draws
        public static Shader Find(string name)
        {
            // Unity returns null for a shader name it cannot find. This stub never does, and each
            // call makes a new Shader, so two finds of the same name give different objects.
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
        internal bool m_Instance;
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
        public Color GetColor(string propertyName) { Color c; return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white; }
        public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }
        public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { Texture t; return m_Textures.TryGetValue(propertyName, out t) ? t : null; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_Offsets[propertyName] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return m_Offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_Scales[propertyName] = scale; }
        public Vector2 GetTextureScale(string propertyName) { Vector2 v; return m_Scales.TryGetValue(propertyName, out v) ? v : Vector2.one; }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (KeyValuePair<string, Color> kv in mat.m_Colors) m_Colors[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, float> kv in mat.m_Floats) m_Floats[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Texture> kv in mat.m_Textures) m_Textures[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Vector2> kv in mat.m_Offsets) m_Offsets[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Vector2> kv in mat.m_Scales) m_Scales[kv.Key] = kv.Value;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Mesh : Object
    {
    }

    public sealed class MeshFilter : Component
    {
        /// <summary>
        /// A plain stored reference in this stub. Unity's mesh getter hands back a per-filter copy
        /// of a shared mesh on first access, which this stub does not do.
        /// </summary>
        public Mesh mesh { get; set; }
    }

    public sealed class RenderSettings : Object
    {
        public static bool fog { get; set; }
    }

    public sealed class Screen
    {
        // the screen's size in pixels: UNITY_SCREEN_WIDTH / UNITY_SCREEN_HEIGHT, default 1280 x 720
        static readonly int s_Width = Read("UNITY_SCREEN_WIDTH", 1280);
        static readonly int s_Height = Read("UNITY_SCREEN_HEIGHT", 720);

        static int Read(string name, int fallback)
        {
            int v;
            return int.TryParse(System.Environment.GetEnvironmentVariable(name), out v) && v > 0 ? v : fallback;
        }

        /// <summary>
        /// Fixed for the life of the process, since the environment is read once when the class is
        /// first used. Unity reports the current window size, which can change at run time.
        /// </summary>
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
    }

    public sealed class SystemInfo
    {
        /// <summary>
        /// Always false here, whatever the machine. Unity reports whether the device actually has a
        /// gyroscope.
        /// </summary>
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
    }
}

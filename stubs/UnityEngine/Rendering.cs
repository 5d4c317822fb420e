// Stand-in for UnityEngine's rendering types: renderers, sprites, materials, shaders and render textures that store their settings and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material m_Material;
        private bool instanced_;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material sharedMaterial
        {
            get { return m_Material; }
            set { m_Material = value; instanced_ = false; }
        }

        /// <summary>This renderer's own copy of its material, made on first use, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (!instanced_)
                {
                    m_Material = m_Material != null ? new Material(m_Material) : new Material(Shader.Find("Standard"));
                    instanced_ = true;
                }
                return m_Material;
            }
            set { sharedMaterial = value; }
        }

        /// <summary>A unit box at the transform, scaled by it (there are no meshes).</summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
    }

    /// <summary>Geometry that nothing draws; the code only hands meshes around.</summary>
    public class Mesh : Object
    {
    }

    /// <summary>A picture of an atlas, found by its name.</summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] positions_ = new Vector3[0];

        public float startWidth { get; set; } = 1f;

        public float endWidth { get; set; } = 1f;

        public Color startColor { get; set; } = Color.white;

        public Color endColor { get; set; } = Color.white;

        public int positionCount
        {
            get { return positions_.Length; }
            set { Array.Resize(ref positions_, value); }
        }

        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, positions_, Math.Min(positions.Length, positions_.Length));
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders_ = new Dictionary<string, Shader>();

        /// <summary>Every name is known; the same name gives the same shader.</summary>
        public static Shader Find(string name)
        {
            lock (shaders_)
            {
                if (!shaders_.TryGetValue(name, out Shader shader))
                {
                    shader = new Shader { name = name };
                    shaders_[name] = shader;
                }
                return shader;
            }
        }
    }

    /// <summary>Keeps the properties set on it by name; _Color and _MainTex back color and mainTexture.</summary>
    public class Material : Object
    {
        private Dictionary<string, object> properties_ = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            properties_["_Color"] = Color.white;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            properties_ = new Dictionary<string, object>(source.properties_);
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public bool HasProperty(string name) => properties_.ContainsKey(name);

        public Color GetColor(string name) => properties_.TryGetValue(name, out object v) && v is Color c ? c : default;

        public void SetColor(string name, Color value) => properties_[name] = value;

        public float GetFloat(string name) => properties_.TryGetValue(name, out object v) && v is float f ? f : 0f;

        public void SetFloat(string name, float value) => properties_[name] = value;

        private Texture GetTexture(string name) => properties_.TryGetValue(name, out object v) ? v as Texture : null;

        public void SetTexture(string name, Texture value) => properties_[name] = value;

        internal override Object CloneShallow()
        {
            var copy = (Material)base.CloneShallow();
            copy.properties_ = new Dictionary<string, object>(properties_);
            return copy;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }

        public virtual int height { get; set; }

        /// <summary>A distinct non-zero handle per texture (there is no graphics device).</summary>
        public IntPtr GetNativeTexturePtr() => new IntPtr(GetInstanceID());
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        /// <summary>The texture that rendering and ReadPixels would use (null for the screen).</summary>
        public static RenderTexture active { get; set; }

        public int depth { get; set; }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public static class GL
    {
        /// <summary>Would hand an event to a native render plug-in; nothing renders here.</summary>
        public static void IssuePluginEvent(IntPtr callback, int eventID)
        {
        }
    }
}

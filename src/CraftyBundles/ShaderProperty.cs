/*
 * Serializable description of a render hierarchy: nodes linked by parent ids, and materials with
 * shader properties and per-texture scale and offset. Fields marked NonSerialized (textures,
 * material, transform, renderer) are runtime slots that are left out of serialization and filled
 * in separately. Shader property types are plain int codes, and ShaderPropertyType turns them into
 * names for ToString.
 */
using UnityEngine;

namespace CraftyBundles
{
    [System.Serializable]
    public class RenderHierarchy
    {
        public RenderHierarchyNode[] hierarchy;
        public RenderHierarchyMaterial[] materials;
        [System.NonSerialized] public Texture[] textures;
    }

    [System.Serializable]
    public class RenderHierarchyMaterial
    {
        public int id;
        public string name;
        public string shaderName;
        public ShaderProperty[] shaderProperties;
        public RenderHierarchyMaterialTextureSettings[] textureSettings;
        [System.NonSerialized] public Material material;
    }

    [System.Serializable]
    public class RenderHierarchyMaterialTextureSettings
    {
        public int id;
        public string name;
        public Vector2 scale;
        public Vector2 offset;
    }

    [System.Serializable]
    public class RenderHierarchyNode
    {
        public int id;
        public int childId;
        public string name;
        /// <summary>
        /// The parent is an int id, not a reference to another node.
        /// </summary>
        public int parent;
        public int[] materialId;
        [System.NonSerialized] public Transform transform;
        [System.NonSerialized] public Renderer renderer;
    }

    [System.Serializable]
    public class ShaderProperty
    {
        /// <summary>
        /// One of the ShaderPropertyType codes, 0 to 4.
        /// </summary>
        public int type;
        public string name;
        /// <summary>
        /// The value is kept as a string whatever the type.
        /// </summary>
        public string value;

        public override string ToString()
        {
            return string.Format("ShaderProperty {0}:{1} ({2})", name, value, ShaderPropertyType.ToString(type));
        }
    }

    public class ShaderPropertyType
    {
        public const int COLOR = 0;
        public const int FLOAT = 1;
        public const int RANGE = 2;
        public const int TEX_ENV = 3;
        public const int VECTOR = 4;

        public static string ToString(int id)
        {
            switch (id)
            {
                case COLOR:
                    return "color";

                case FLOAT:
                    return "float";

                case RANGE:
                    return "range";

                case TEX_ENV:
                    return "texture";

                case VECTOR:
                    return "vector";
            }

            // Codes outside 0 to 4 fall through to null, and string.Format prints a null argument
            // as empty. For example, type 7 prints as "ShaderProperty x:1 ()".
            return null;
        }
    }
}

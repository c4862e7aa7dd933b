// Stand-in for the Unity engine: textures, meshes, materials, renderers, lights, text meshes,
// animators, gizmos and the canvas, kept as plain state (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public enum RenderTextureFormat
    {
        ARGB32,
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
    }

    public class Mesh : Object
    {
    }

    /// <summary> Colours kept by property name; color is "_Color" (white until set). </summary>
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material()
        {
            colors["_Color"] = Color.white;
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        /// <summary> The colour set under name, or (0, 0, 0, 0) when none was. </summary>
        public Color GetColor(string name)
        {
            Color value;
            return colors.TryGetValue(name, out value) ? value : default(Color);
        }

        protected internal override Object CloneAsset()
        {
            Material copy = (Material)base.CloneAsset();
            copy.colors = new Dictionary<string, Color>(colors);
            return copy;
        }
    }

    public class Renderer : Component
    {
        Material shared;
        [NonSerialized]
        Material own;

        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; }
        }

        /// <summary>
        /// The first read gives this renderer its own copy of the shared material, which becomes the
        /// shared one; later reads return that copy. Setting it sets the shared material.
        /// </summary>
        public Material material
        {
            get
            {
                if (!shared)
                {
                    return null;
                }
                if (!own || own != shared)
                {
                    own = (Material)Instantiate((Object)shared);
                    shared = own;
                }
                return own;
            }
            set
            {
                shared = value;
                own = value;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        Mesh meshAsset;

        public Mesh sharedMesh
        {
            get { return meshAsset; }
            set { meshAsset = value; }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class Animator : Behaviour
    {
        public void Play(int stateNameHash)
        {
        }
    }

    /// <summary> Editor drawing: draws nothing. </summary>
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    public class Canvas : Behaviour
    {
    }
}

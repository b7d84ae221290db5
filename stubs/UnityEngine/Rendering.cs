// Engine stand-in (not Unity's code): rendering types as plain holders of the values the game sets and
// reads (renderers, materials, textures, sprites, meshes, fonts, gizmos). Nothing is drawn.
using System;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader here, unlike Unity's Shader.Find, which returns null when no
        /// shader of that name exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
        Material() { }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        /// <summary>
        /// Only "_MainTex" is stored here and any other name is ignored, unlike Unity, which sets
        /// the named texture property on the material.
        /// </summary>
        public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; }
        public void SetColor(string name, Color value) { if (name == "_Color") color = value; }
        /// <summary>
        /// The value is dropped in this stub, unlike Unity, which keeps the named float on the
        /// material.
        /// </summary>
        public void SetFloat(string name, float value) { }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    /// <summary>A texture that keeps its pixels, so that code reading back what it painted sees it.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            base.width = width;
            base.height = height;
            this.format = format;
            pixels = new Color[Math.Max(0, width * height)];
        }
        Texture2D() : this(2, 2) { }
        internal override void OnAssetCloned() { pixels = (Color[])pixels.Clone(); }
        public TextureFormat format { get; }
        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { base.width = width; base.height = height; this.depth = depth; }
        public int depth { get; set; }
    }

    public class Sprite : Object { }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
                var b = new Bounds(vertices[0], Vector3.zero);
                foreach (Vector3 v in vertices) b.Encapsulate(v);
                return b;
            }
        }
    }

    public class MeshFilter : Component
    {
        Mesh meshValue;
        public Mesh sharedMesh { get; set; }
        public Mesh mesh { get { return meshValue ?? (meshValue = sharedMesh ?? new Mesh()); } set { meshValue = value; } }
    }

    public class Renderer : Component
    {
        Material[] materialList = new Material[0];
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material sharedMaterial { get { return materialList.Length > 0 ? materialList[0] : null; } set { if (materialList.Length == 0) materialList = new Material[1]; materialList[0] = value; } }
        public Material[] sharedMaterials { get { return (Material[])materialList.Clone(); } set { materialList = (Material[])value.Clone(); } }

        /// <summary>As in the engine, reading material gives this renderer its own copy (a new one if there was none).</summary>
        public Material material
        {
            get
            {
                // When a material is already set, the getter returns that same object without
                // copying it, so changing it also changes what other renderers share; Unity
                // instantiates a copy for this renderer on first read.
                if (materialList.Length == 0) materialList = new[] { new Material(Shader.Find("Standard")) };
                return materialList[0];
            }
            set { sharedMaterial = value; }
        }

        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class Font : Object { }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class Graphics
    {
        /// <summary>
        /// Nothing is copied into dest in this stub, unlike Unity, which renders source into dest
        /// through the material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}

namespace UnityEngine.Rendering
{
    // Holds a type so that the namespace exists for ScrubCutleryTask's using.
    public enum ShadowCastingMode { }
}

// Stand-in for the Unity engine (UnityEngine): renderers, materials, shaders, textures and meshes as plain holders of
// the values set on them (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Components and assets that hold the values set on them. A Renderer keeps one material array;
    /// the first read of material or materials swaps it for copies named " (Instance)", so later
    /// edits no longer reach the shared materials, and setting sharedMaterials starts sharing
    /// again.
    /// </summary>
    public class Renderer : Component
    {
        private bool m_Enabled = true;
        private Material[] m_SharedMaterials = new Material[0];
        [NonSerialized]
        private bool m_MaterialsInstanced;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;

        /// <summary>
        /// Always a zero-size box at the transform's position, unlike Unity, which gives the
        /// world-space box around the rendered geometry.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public Material sharedMaterial
        {
            get { return m_SharedMaterials.Length > 0 ? m_SharedMaterials[0] : null; }
            set
            {
                if (m_SharedMaterials.Length == 0) m_SharedMaterials = new Material[1];
                else m_SharedMaterials = (Material[])m_SharedMaterials.Clone();
                m_SharedMaterials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_SharedMaterials.Clone(); }
            set { m_SharedMaterials = value == null ? new Material[0] : (Material[])value.Clone(); m_MaterialsInstanced = false; }
        }

        /// <summary>This renderer's own copies of its materials (made on first use, as Unity does); a renderer without a
        /// material gets, as in Unity, an instance of the default material in its first slot.</summary>
        public Material material
        {
            get
            {
                InstanceMaterials();
                if (m_SharedMaterials.Length == 0 || m_SharedMaterials[0] == null)
                    sharedMaterial = new Material(Shader.Find("Diffuse")) { name = "Default-Diffuse (Instance)" };
                return m_SharedMaterials[0];
            }
            set
            {
                sharedMaterial = value;
                m_MaterialsInstanced = true;
            }
        }

        public Material[] materials
        {
            get
            {
                InstanceMaterials();
                return (Material[])m_SharedMaterials.Clone();
            }
            set
            {
                sharedMaterials = value;
                m_MaterialsInstanced = true;
            }
        }

        private void InstanceMaterials()
        {
            if (m_MaterialsInstanced) return;
            m_MaterialsInstanced = true;
            Material[] copies = new Material[m_SharedMaterials.Length];
            for (int i = 0; i < copies.Length; i++)
            {
                Material src = m_SharedMaterials[i];
                if (src == null) continue;
                copies[i] = new Material(src);
                copies[i].name = src.name + " (Instance)";
            }
            m_SharedMaterials = copies;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
        public Mesh sharedMesh;
    }

    public sealed class MeshFilter : Component
    {
        private Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        public Mesh mesh
        {
            // Returns the shared mesh itself and creates one only when none is set, unlike Unity,
            // which hands back this filter's own copy of sharedMesh on first access.
            get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    public sealed class Mesh : Object
    {
        /// <summary>
        /// Public fields, so a read gives the stored array itself, unlike Unity, where each read of
        /// vertices returns a new copy.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Vector2[] uv2 = new Vector2[0];
        public Color[] colors = new Color[0];
        public int[] triangles = new int[0];
        private readonly List<int[]> m_SubMeshes = new List<int[]>();

        public Mesh() { name = ""; }

        public int subMeshCount
        {
            get { return Math.Max(1, m_SubMeshes.Count); }
            set { while (m_SubMeshes.Count < value) m_SubMeshes.Add(new int[0]); while (m_SubMeshes.Count > value) m_SubMeshes.RemoveAt(m_SubMeshes.Count - 1); }
        }

        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
                Vector3 min = vertices[0], max = vertices[0];
                foreach (Vector3 v in vertices) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
                Bounds b = new Bounds();
                b.SetMinMax(min, max);
                return b;
            }
        }

        public int[] GetIndices(int submesh) { return GetTriangles(submesh); }

        public int[] GetTriangles(int submesh) { return submesh < m_SubMeshes.Count ? m_SubMeshes[submesh] : triangles; }

        public void Clear()
        {
            vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; uv2 = new Vector2[0];
            colors = new Color[0]; triangles = new int[0]; m_SubMeshes.Clear();
        }

        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }

        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }

        /// <summary>Appends the vertices/uvs/triangles of each mesh (moved by its transform when useMatrices).</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            // mergeSubMeshes is ignored, and only vertices, uv and triangles are rebuilt; normals,
            // colors and uv2 keep their old arrays, whereas Unity combines those too.
            List<Vector3> verts = new List<Vector3>();
            List<Vector2> uvs = new List<Vector2>();
            List<int> tris = new List<int>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int baseIndex = verts.Count;
                foreach (Vector3 v in ci.mesh.vertices) verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
                uvs.AddRange(ci.mesh.uv);
                foreach (int t in ci.mesh.GetTriangles(ci.subMeshIndex)) tris.Add(baseIndex + t);
            }
            vertices = verts.ToArray();
            uv = uvs.ToArray();
            triangles = tris.ToArray();
            m_SubMeshes.Clear();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public struct BoneWeight
    {
    }

    /// <summary>A shader known only by its name; Find answers every name.</summary>
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        private Shader(string name) { this.name = name; }

        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            // Any non-null name gets a shader here, unlike Unity, which gives null for a name with
            // no shader.
            if (!s_Shaders.TryGetValue(name, out s))
            {
                s = new Shader(name);
                s_Shaders[name] = s;
            }
            return s;
        }

        /// <summary>
        /// Always 2000 for every shader here, unlike Unity, where each shader reports its own
        /// queue.
        /// </summary>
        public int renderQueue { get { return 2000; } }

    }

    /// <summary>A material: its shader and the property values set on it.</summary>
    public class Material : Object
    {
        private Shader m_Shader;
        private readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        private int m_RenderQueue = -1;

        public Material(Shader shader)
        {
            m_Shader = shader;
            name = "";
        }

        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            foreach (KeyValuePair<string, object> p in source.m_Props) m_Props[p.Key] = p.Value;
            m_RenderQueue = source.m_RenderQueue;
            name = source.name;
        }

        public Material(string contents)
        {
            m_Shader = Shader.Find(contents);
            name = "";
        }

        public Shader shader { get { return m_Shader; } set { m_Shader = value; } }

        public int renderQueue
        {
            get { return m_RenderQueue >= 0 ? m_RenderQueue : (m_Shader != null ? m_Shader.renderQueue : 2000); }
            set { m_RenderQueue = value; }
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        private T Get<T>(string key, T fallback)
        {
            object v;
            return m_Props.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        public void SetColor(string propertyName, Color color) { m_Props[propertyName] = color; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetVector(string propertyName, Vector4 vector) { m_Props[propertyName] = vector; }
        public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
        public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetInt(string propertyName, int value) { m_Props[propertyName] = (float)value; }
        public int GetInt(string propertyName) { return (int)Get(propertyName, 0f); }
        public void SetTexture(string propertyName, Texture texture) { m_Props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_Props[propertyName + "@offset"] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "@offset", Vector2.zero); }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_Props[propertyName + "@scale"] = scale; }
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public TextureWrapMode wrapMode { get; set; }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        RGB565 = 4,
        ARGB4444 = 5,
        Default = 7
    }

    public class RenderTexture : Texture
    {
        private static RenderTexture s_Active;

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
            name = "";
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public static RenderTexture active { get { return s_Active; } set { s_Active = value; } }

        /// <summary>
        /// Allocates nothing and always reports success; Release does nothing either, unlike Unity,
        /// which creates and frees the texture on the GPU.
        /// </summary>
        public bool Create() { return true; }
        public void Release() { }

    }
}

// Stand-in for the Unity engine (UnityEngine): Resources and TextAsset. Text and binary files come from the game's
// Resources folder (Resources.rootPath, by default <Application.dataPath>/Resources; the host points it at the game's
// folder). Art that is not there (prefabs, textures, sounds, animations) is a blank placeholder named after its path:
// of the type asked for, or, when Load is called without a type, by the path's words ("controller" ->
// RuntimeAnimatorController, "/animation/" -> AnimationClip, "texture"/"lightmap" -> Texture2D, other "Prefabs/..." ->
// an empty GameObject prefab, "music"/"sound"/"audio" -> AudioClip, anything else -> an empty GameObject prefab).
// A prefab that ships as a view (<path>.prefab, see PrefabView) is built from it. A screen under Prefabs/UI is no art:
// without its view it gives null, as Unity's Resources.Load does for a missing asset; the art kept there (the icon
// atlases under UI/Icon, the item rank glows UI/Pack/zhuangbeitishi_0n, the enhance animation UI/Enhaned) keeps its
// placeholder. A missing text file gives null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset() : this(new byte[0]) { }

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

        public string text
        {
            get
            {
                using (StreamReader r = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true))
                    return r.ReadToEnd();
            }
        }

        public override string ToString() { return text; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset { get { return m_Asset; } }
    }

    public sealed class Resources
    {
        private static string s_RootPath;
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        private static readonly string[] ViewExtension = { ".prefab" };
        private static readonly string[] UiArt = { "Prefabs/UI/Icon/", "Prefabs/UI/Pack/zhuangbeitishi_", "Prefabs/UI/Enhaned/" };
        private static readonly string[] TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt", ".lua" };

        /// <summary>The folder playing the part of Assets/Resources.</summary>
        public static string rootPath
        {
            get { return s_RootPath ?? Path.Combine(Application.dataPath, "Resources"); }
            set
            {
                s_RootPath = value;
                foreach (string k in new List<string>(s_Cache.Keys))
                    if (s_Cache[k] is TextAsset) s_Cache.Remove(k);
            }
        }

        public static Object Load(string path) { return Load(path, null); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type t = systemTypeInstance == typeof(Object) ? null : systemTypeInstance;
            string key = path + "|" + (t == null ? "" : t.FullName);
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached) return cached;

            Object result = null;
            if (t == null || t.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = FindFile(path, TextExtensions);
                if (file != null)
                {
                    result = new TextAsset(File.ReadAllBytes(file));
                    result.name = Path.GetFileNameWithoutExtension(file);
                }
            }
            string view = result == null && (t == null || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) ? ViewFile(path) : null;
            if (view != null)
            {
                GameObject go = PrefabView.Build(File.ReadAllText(view));
                go.name = Path.GetFileNameWithoutExtension(view);
                result = t == null || t == typeof(GameObject) ? go : (Object)go.GetComponent(t);
            }
            else if (result == null && IsScreen(path, t))
                result = null;   // a screen without its view: no art stands in for it
            else if (result == null && t == null && FindFile(path, TextExtensions) == null)
                result = Placeholder(GuessType(path), path);
            else if (result == null && t != null && t != typeof(TextAsset) && t != typeof(Object))
                result = Placeholder(t, path);
            if (result != null) s_Cache[key] = result;
            return result;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] all = LoadAll(path, typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }

        /// <summary>The text assets of a folder (and its sub-folders).</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> r = new List<Object>();
            if (systemTypeInstance != null && !systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return r.ToArray();
            string dir = Path.Combine(rootPath, path ?? "");
            if (!Directory.Exists(dir)) return r.ToArray();
            List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            foreach (string f in files)
            {
                if (Array.IndexOf(TextExtensions, Path.GetExtension(f).ToLowerInvariant()) < 0) continue;
                TextAsset ta = new TextAsset(File.ReadAllBytes(f));
                ta.name = Path.GetFileNameWithoutExtension(f);
                r.Add(ta);
            }
            return r.ToArray();
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, null); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest req = new ResourceRequest();
            req.m_Asset = Load(path, type);
            req.Complete();
            return req;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            if (ReferenceEquals(assetToUnload, null)) return;
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, Object> p in s_Cache) if (ReferenceEquals(p.Value, assetToUnload)) keys.Add(p.Key);
            foreach (string k in keys) s_Cache.Remove(k);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        /// <summary>The view file of the prefab at path; null where none ships.</summary>
        internal static string ViewFile(string path) { return FindFile(path, ViewExtension); }

        private static string FindFile(string path, string[] extensions)
        {
            string full = Path.Combine(rootPath, path);
            string dir = Path.GetDirectoryName(full);
            if (dir == null || !Directory.Exists(dir)) return null;
            string nameOnly = Path.GetFileName(full);
            foreach (string ext in extensions)
                if (File.Exists(full + ext)) return full + ext;
            foreach (string f in Directory.GetFiles(dir, nameOnly + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == nameOnly && Array.IndexOf(extensions, Path.GetExtension(f).ToLowerInvariant()) >= 0) return f;
            return null;
        }

        /// <summary>A screen's prefab (a GameObject or its component under Prefabs/UI, not art kept there): it ships as a
        /// view, no art stands in.</summary>
        private static bool IsScreen(string path, Type t)
        {
            string p = path.Replace('\\', '/');
            if (!p.StartsWith("Prefabs/UI/", StringComparison.OrdinalIgnoreCase)) return false;
            foreach (string art in UiArt)
                if (p.StartsWith(art, StringComparison.OrdinalIgnoreCase)) return false;
            Type asked = t ?? GuessType(path);
            return asked == typeof(GameObject) || typeof(Component).IsAssignableFrom(asked);
        }

        private static Type GuessType(string path)
        {
            string p = path.Replace('\\', '/').ToLowerInvariant();
            if (p.Contains("controller")) return typeof(RuntimeAnimatorController);
            if (p.Contains("/animation/")) return typeof(AnimationClip);
            if (p.Contains("texture") || p.Contains("lightmap")) return typeof(Texture2D);
            if (p.StartsWith("prefabs/")) return typeof(GameObject);
            if (p.Contains("music") || p.Contains("sound") || p.Contains("audio")) return typeof(AudioClip);
            return typeof(GameObject);
        }

        private static Object Placeholder(Type t, string path)
        {
            string name = Path.GetFileName(path.Replace('\\', '/'));
            Object o;
            if (t == typeof(GameObject))
            {
                o = GameObject.CreateAsset(name);
            }
            else if (typeof(Component).IsAssignableFrom(t))
            {
                GameObject go = GameObject.CreateAsset(name);
                o = go.GetComponent(t) ?? go.AddComponent(t);
            }
            else if (t == typeof(Texture2D) || t == typeof(Texture))
            {
                o = new Texture2D(2, 2);
            }
            else
            {
                try { o = (Object)Activator.CreateInstance(t, true); }
                catch (MissingMethodException) { return null; }
            }
            o.name = name;
            return o;
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): WWW, WWWForm and AssetBundle. file:// URLs (and plain local paths) are
// read from this machine's files, jar:file://...!/assets/x (an Android package's assets) from
// Application.streamingAssetsPath/x; an http:// URL on this machine (127.0.0.1, localhost) is fetched from there (a GET, or a
// POST of the given data; an address the host forwarded, as adb reverse does for a phone, is fetched where it points); nothing else is fetched from the network: other http(s) and other URLs finish at once with an error. An asset
// bundle file gives a bundle whose assets are blank placeholders named after their paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class WWW : IDisposable, IEngineWait
    {
        private byte[] m_Bytes = new byte[0];
        private string m_Error;
        private bool m_Done;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, null) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            string path = LocalPath(url);
            if (path == null && IsThisMachine(url))
            {
                string target = url;
                foreach (KeyValuePair<string, string> f in s_Forwards)
                    if (url.StartsWith(f.Key, StringComparison.Ordinal)) target = f.Value + url.Substring(f.Key.Length);
                try
                {
                    using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                        m_Bytes = postData == null ? http.GetByteArrayAsync(target).Result
                            : http.PostAsync(target, new System.Net.Http.ByteArrayContent(postData)).Result.Content.ReadAsByteArrayAsync().Result;
                }
                catch (Exception e)
                {
                    m_Error = (e.InnerException ?? e).Message;
                }
            }
            else if (path == null)
            {
                m_Error = "Could not resolve host: network access is not available";
            }
            else
            {
                try
                {
                    m_Bytes = File.ReadAllBytes(path);
                }
                catch (Exception e)
                {
                    m_Error = "Couldn't open file " + path + ": " + e.Message;
                }
            }
            m_Done = true;
        }

        private static readonly Dictionary<string, string> s_Forwards = new Dictionary<string, string>();

        /// <summary>Requests to the address (http://host:port/) go to the other address of this machine, as adb reverse
        /// forwards a phone's port; forwarding an address to itself ends it. For a host whose stand-in server could not
        /// listen where the game's settings point.</summary>
        public static void Forward(string address, string to)
        {
            if (address == to) s_Forwards.Remove(address);
            else s_Forwards[address] = to;
        }

        private static bool IsThisMachine(string url)
        {
            Uri u;
            return Uri.TryCreate(url, UriKind.Absolute, out u) && u.Scheme == "http" && (u.Host == "127.0.0.1" || u.Host == "localhost");
        }

        private static string LocalPath(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            if (url.StartsWith("jar:file:", StringComparison.OrdinalIgnoreCase))
            {
                // An Android package's assets folder: the StreamingAssets folder here.
                int bang = url.IndexOf("!/assets/", StringComparison.Ordinal);
                if (bang < 0) return null;
                return Path.Combine(Application.streamingAssetsPath, Uri.UnescapeDataString(url.Substring(bang + 9)));
            }
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string p = Uri.UnescapeDataString(url.Substring(7));
                if (p.Length > 2 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
                return p;
            }
            if (url.Contains("://")) return null;
            return url;
        }

        public string url { get; private set; }
        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Done ? 1f : 0f; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes; } }
        public int size { get { return m_Bytes.Length; } }

        public string text
        {
            get
            {
                using (StreamReader r = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true))
                    return r.ReadToEnd();
            }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(m_Bytes);
                return t;
            }
        }

        public AudioClip audioClip { get { return new AudioClip { name = Path.GetFileNameWithoutExtension(url ?? "") }; } }

        public AssetBundle assetBundle
        {
            get { return m_Error == null ? new AssetBundle(url) : null; }
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }

        public void Dispose() { }

        bool IEngineWait.IsDone { get { return m_Done; } }
    }

    public sealed class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddField(fieldName, Convert.ToBase64String(contents)); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { AddBinaryData(fieldName, contents); }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        public byte[] data
        {
            get
            {
                StringBuilder b = new StringBuilder();
                foreach (KeyValuePair<string, string> f in m_Fields)
                {
                    if (b.Length > 0) b.Append('&');
                    b.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
                }
                return Encoding.UTF8.GetBytes(b.ToString());
            }
        }
    }

    public sealed class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

        internal AssetBundle(string source)
        {
            name = Path.GetFileNameWithoutExtension(source ?? "");
        }

        /// <summary>A bundle from a file of this machine; null when there is no such file.</summary>
        public static AssetBundle CreateFromFile(string path)
        {
            if (path == null || !File.Exists(path)) return null;
            return new AssetBundle(path);
        }

        public Object mainAsset
        {
            get { return Load(name); }
        }

        public bool Contains(string name) { return true; }

        public Object Load(string name) { return Load(name, typeof(GameObject)); }

        public Object Load(string name, Type type)
        {
            string key = name + "|" + type.FullName;
            Object o;
            if (!m_Loaded.TryGetValue(key, out o))
            {
                o = Resources.Load(name, type);
                m_Loaded[key] = o;
            }
            return o;
        }

        public Object[] LoadAll() { return new List<Object>(m_Loaded.Values).ToArray(); }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in m_Loaded.Values) if (o != null && !(o is GameObject)) Destroy(o);
            m_Loaded.Clear();
        }
    }
}

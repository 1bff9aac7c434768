// Stand-in for the Unity engine (UnityEngine): Camera (settings holder with real view/projection math), LayerMask and
// Screen. Nothing is drawn: each frame EngineLoop calls Camera.RenderAll, which sets Camera.current for each enabled
// camera (by depth) and sends OnWillRenderObject to the scripts of renderers on layers the camera sees.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public sealed class Camera : Behaviour
    {
        private static Camera s_Current;

        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public float depth;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0.02f);
        public RenderTexture targetTexture;
        private float m_Aspect = -1f;

        public static Camera current { get { return s_Current; } }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras)
                    if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> r = new List<Camera>();
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled) r.Add(c);
                }
                return r.ToArray();
            }
        }

        public float fov { get { return fieldOfView; } set { fieldOfView = value; } }

        public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }

        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); }
            set { m_Aspect = value; }
        }

        public Rect pixelRect
        {
            get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
            set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }

        public float pixelWidth { get { return rect.width * Screen.width; } }
        public float pixelHeight { get { return rect.height * Screen.height; } }

        public void CopyFrom(Camera other)
        {
            clearFlags = other.clearFlags;
            cullingMask = other.cullingMask;
            depth = other.depth;
            orthographic = other.orthographic;
            orthographicSize = other.orthographicSize;
            fieldOfView = other.fieldOfView;
            nearClipPlane = other.nearClipPlane;
            farClipPlane = other.farClipPlane;
            rect = other.rect;
            backgroundColor = other.backgroundColor;
            targetTexture = other.targetTexture;
            m_Aspect = other.m_Aspect;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
            gameObject.layer = other.gameObject.layer;
        }

        /// <summary>World to camera space; camera space looks down -z, as in Unity.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; }
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (orthographic)
                {
                    float h = orthographicSize, w = h * aspect;
                    return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
                }
                return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
        }

        // ---- point conversions (viewport: 0..1 across the camera rect, z = distance in front) ------

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float d = local.z;
            if (orthographic)
            {
                float h = orthographicSize, w = h * aspect;
                return new Vector3((local.x / w + 1f) * 0.5f, (local.y / h + 1f) * 0.5f, d);
            }
            float th = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (d == 0f) d = 1e-6f;
            return new Vector3((local.x / (d * th * aspect) + 1f) * 0.5f, (local.y / (d * th) + 1f) * 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float d = position.z;
            Vector3 local;
            if (orthographic)
            {
                float h = orthographicSize, w = h * aspect;
                local = new Vector3((position.x * 2f - 1f) * w, (position.y * 2f - 1f) * h, d);
            }
            else
            {
                float th = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
                local = new Vector3((position.x * 2f - 1f) * d * th * aspect, (position.y * 2f - 1f) * d * th, d);
            }
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.width == 0f ? 0f : (position.x - r.x) / r.width, r.height == 0f ? 0f : (position.y - r.y) / r.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        public Ray ViewportPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(o, transform.forward);
            }
            Vector3 p = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
            // The perspective ray starts at the camera's own position, whereas Unity starts it on
            // the near clip plane. Both pass through the viewport point.
            return new Ray(transform.position, p - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }

        /// <summary>
        /// This does nothing here. In Unity, Render draws the camera's view immediately.
        /// </summary>
        public void Render() { }

        /// <summary>One "render" pass: OnWillRenderObject for the renderers each enabled camera sees.</summary>
        internal static void RenderAll()
        {
            Camera[] cams = allCameras;
            if (cams.Length == 0) return;
            Array.Sort(cams, (a, b) => a.depth.CompareTo(b.depth));
            Object[] renderers = FindObjectsOfType(typeof(Renderer));
            try
            {
                foreach (Camera cam in cams)
                {
                    if (cam.m_Destroyed || !cam.isActiveAndEnabled) continue;
                    s_Current = cam;
                    foreach (Object o in renderers)
                    {
                        Renderer r = (Renderer)o;
                        if (r.m_Destroyed || !r.enabled || !r.gameObject.activeInHierarchy) continue;
                        if ((cam.cullingMask & (1 << r.gameObject.layer)) == 0) continue;
                        EngineLoop.SendMessageTo(r.gameObject, "OnWillRenderObject", null);
                    }
                }
            }
            finally
            {
                s_Current = null;
            }
        }
    }

    /// <summary>
    /// Layers: the built-in ones, plus the project's own named layers. The project's layer table is not part of the
    /// sources, so a new layer name is given the next free user layer (8..31) the first time it is asked for.
    /// </summary>
    public struct LayerMask
    {
        private static readonly string[] s_Names = new string[32];
        private int m_Mask;

        static LayerMask()
        {
            s_Names[0] = "Default";
            s_Names[1] = "TransparentFX";
            s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water";
            s_Names[5] = "UI";
        }

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (s_Names)
            {
                for (int i = 0; i < 32; i++) if (s_Names[i] == layerName) return i;
                for (int i = 8; i < 32; i++)
                {
                    if (s_Names[i] == null)
                    {
                        s_Names[i] = layerName;
                        return i;
                    }
                }
            }
            return -1;
        }

    }

    /// <summary>
    /// Resolution is a class here, so assigning one copies a reference. In Unity, Resolution is a
    /// struct and is copied by value.
    /// </summary>
    public sealed class Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    /// <summary>The screen: its size is set by the host (defaults to 960 x 640).</summary>
    public sealed class Screen
    {
        private static int s_Width = 960;
        private static int s_Height = 640;

        public static int width { get { return s_Width; } set { s_Width = value; } }
        public static int height { get { return s_Height; } set { s_Height = value; } }
        public static bool fullScreen { get; set; }
        public static bool lockCursor { get; set; }
        public static bool showCursor { get; set; } = true;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        public static Resolution currentResolution
        {
            // The refresh rate is always 60 here, whereas Unity reports the display's actual rate.
            get { return new Resolution { width = s_Width, height = s_Height, refreshRate = 60 }; }
        }

        /// <summary>
        /// The new size takes effect at once here. In Unity the switch happens only when the
        /// current frame has finished.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }

        /// <summary>
        /// preferredRefreshRate is ignored and only the size and full-screen flag are applied.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
    }

    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        Landscape = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    /// <summary>
    /// This is empty here. Unity's SleepTimeout holds the NeverSleep and SystemSetting constants.
    /// </summary>
    public static class SleepTimeout
    {
    }
}

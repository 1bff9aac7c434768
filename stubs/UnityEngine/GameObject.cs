// Stand-in for the Unity engine (UnityEngine): GameObject with name, tag, layer, active state and its components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private static readonly List<GameObject> s_All = new List<GameObject>();

        internal readonly List<Component> ComponentList = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        private string m_Tag = "Untagged";
        private int m_Layer;
        private Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            ComponentList.Add(m_Transform);
            if (register) s_All.Add(this);
            else m_IsAsset = true;
        }

        /// <summary>True for a prefab asset (from Resources): not in the scene, never active, only copied.</summary>
        internal bool m_IsAsset;

        /// <summary>A prefab asset: an empty GameObject outside the scene, for Instantiate to copy.</summary>
        internal static GameObject CreateAsset(string name)
        {
            return new GameObject(name, false);
        }

        internal static List<GameObject> AllObjects() { return new List<GameObject>(s_All); }

        internal static void Unregister(GameObject go) { s_All.Remove(go); }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public int layer
        {
            get { return m_Layer; }
            // Any int is stored here, while Unity accepts only layers 0 to 31 and logs an error
            // for other values.
            set { m_Layer = value; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted here, and null or empty becomes "Untagged"; Unity throws when
            // the tag is not defined in its tag manager.
            set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        /// <summary>
        /// This is a plain string comparison, so an undefined tag simply gives false; Unity logs an
        /// error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string tag) { return m_Tag == tag; }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || m_IsAsset) return false;
                for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        /// <summary>Unity 3 name of activeSelf/activeInHierarchy; setting it sets the object and its children.</summary>
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool isActive = activeInHierarchy;
            if (wasActive != isActive) EngineLoop.OnHierarchyActiveChanged(this, isActive);
        }

        public bool isStatic { get; set; }

        // Shortcuts of the Unity 4 era.
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public Light light { get { return GetComponent<Light>(); } }

        // ---- components ---------------------------------------------------------------------------

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_Transform;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null && !req.IsAbstract) AddComponent(req);
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            ComponentList.Add(c);
            EngineLoop.OnComponentAdded(c);
            return c;
        }

        public Component AddComponent(string className)
        {
            Type t = FindType(className);
            if (t == null)
            {
                Debug.LogError("AddComponent asking for invalid type " + className);
                return null;
            }
            return AddComponent(t);
        }

        internal static Type FindType(string className)
        {
            return FindLoadedType(className) ?? (LoadReferencedAssemblies() ? FindLoadedType(className) : null);
        }

        /// <summary>Loads the assemblies that the loaded ones reference (as the engine has every script's assembly
        /// loaded); true if any was new.</summary>
        private static bool LoadReferencedAssemblies()
        {
            bool any = false;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (AssemblyName n in a.GetReferencedAssemblies())
                    if (Array.Find(AppDomain.CurrentDomain.GetAssemblies(), l => l.GetName().Name == n.Name) == null)
                    {
                        try { Assembly.Load(n); any = true; } catch (System.IO.IOException) { }
                    }
            return any;
        }

        private static Type FindLoadedType(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(className, false);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && t.Name == className && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        internal void RemoveComponent(Component c) { ComponentList.Remove(c); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in ComponentList)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            foreach (Component c in ComponentList)
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> r = new List<Component>();
            foreach (Component c in ComponentList)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) r.Add(c);
            return r.ToArray();
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> r = new List<T>();
            GetComponents<T>(r);
            return r.ToArray();
        }

        public void GetComponents<T>(List<T> results) where T : Component
        {
            results.Clear();
            foreach (Component c in ComponentList)
                if (c is T && !c.m_Destroyed) results.Add((T)c);
        }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }

        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) where T : Component { return (T)GetComponentInChildren(typeof(T), includeInactive); }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> r = new List<Component>();
            foreach (Transform t in m_Transform.SelfAndDescendants())
            {
                GameObject go = t.m_GameObject;
                if (!includeInactive && !go.activeInHierarchy) continue;
                foreach (Component c in go.ComponentList)
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed) r.Add(c);
            }
            return r.ToArray();
        }

        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            Component[] all = GetComponentsInChildren(typeof(T), includeInactive);
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }

        public Component GetComponentInParent(Type type)
        {
            Component[] all = GetComponentsInParent(type, false);
            return all.Length > 0 ? all[0] : null;
        }

        public T GetComponentInParent<T>() where T : Component { return (T)GetComponentInParent(typeof(T)); }

        public Component[] GetComponentsInParent(Type type) { return GetComponentsInParent(type, false); }

        public Component[] GetComponentsInParent(Type type, bool includeInactive)
        {
            List<Component> r = new List<Component>();
            for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
            {
                GameObject go = t.m_GameObject;
                if (!includeInactive && !go.activeInHierarchy) continue;
                foreach (Component c in go.ComponentList)
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed) r.Add(c);
            }
            return r.ToArray();
        }

        public T[] GetComponentsInParent<T>() where T : Component { return GetComponentsInParent<T>(false); }

        public T[] GetComponentsInParent<T>(bool includeInactive) where T : Component
        {
            Component[] all = GetComponentsInParent(typeof(T), includeInactive);
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }

        // ---- messages -----------------------------------------------------------------------------

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = EngineLoop.SendMessageTo(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
                received |= EngineLoop.SendMessageTo(t.m_GameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (Transform t in m_Transform.SelfAndDescendants())
                if (t.m_GameObject.activeInHierarchy)
                    received |= EngineLoop.SendMessageTo(t.m_GameObject, methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // ---- lookups ------------------------------------------------------------------------------

        /// <summary>An active GameObject by name, or by path from a root ("A/B/C").</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                string path = name.StartsWith("/") ? name.Substring(1) : name;
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in s_All)
                {
                    if (go.m_Destroyed || !ReferenceEquals(go.m_Transform.m_Parent, null) || go.name != rootName) continue;
                    Transform t = slash < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(slash + 1));
                    if (!ReferenceEquals(t, null) && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
                }
                if (!name.StartsWith("/"))
                {
                    // A relative path may start at any object.
                    foreach (GameObject go in s_All)
                    {
                        if (go.m_Destroyed || go.name != rootName) continue;
                        Transform t = slash < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(slash + 1));
                        if (!ReferenceEquals(t, null) && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
                    }
                }
                return null;
            }
            foreach (GameObject go in s_All)
                if (!go.m_Destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws a UnityException for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in s_All)
                if (!go.m_Destroyed && go.m_Tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        internal override void OnEngineDestroy()
        {
            base.OnEngineDestroy();
            s_All.Remove(this);
        }
    }

    public enum PrimitiveType
    {
        Sphere = 0,
        Capsule = 1,
        Cylinder = 2,
        Cube = 3,
        Plane = 4,
        Quad = 5
    }
}

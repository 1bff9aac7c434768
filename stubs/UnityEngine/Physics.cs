// Stand-in for the Unity engine (UnityEngine): colliders, Rigidbody and Physics. No simulation runs: a Rigidbody holds
// the values set on it; Physics.Raycast and the trigger messages answer from the world bounds of the enabled colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every collider is treated as an axis-aligned box in world space: box, sphere, capsule,
    /// character and mesh colliders each turn their local size into that box through the eight
    /// corners their transform places in the world, and both raycasts and trigger overlaps test
    /// only those boxes.
    /// </summary>
    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal float m_Distance;

        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
        public Rigidbody rigidbody { get { return m_Collider == null ? null : m_Collider.attachedRigidbody; } }
        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
    }

    public class PhysicMaterial : Object
    {
    }

    public class Collider : Component
    {
        private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        /// <summary>Axis-aligned bounds of the collider in world space.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float d;
            // The ray is tested against the world bounds box, so a sphere, a capsule or any
            // rotated shape is hit on its enclosing box, where Unity tests the real shape.
            if (!bounds.IntersectRay(ray, out d) || d > distance) return false;
            hitInfo.m_Collider = this;
            hitInfo.m_Distance = d;
            hitInfo.m_Point = ray.GetPoint(d);
            // The normal is always the reversed ray direction, not the surface normal that Unity
            // reports.
            hitInfo.m_Normal = -ray.direction;
            return true;
        }

        internal static Bounds LocalBoxToWorld(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 e = size * 0.5f;
            Bounds b = new Bounds(t.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                b.Encapsulate(t.TransformPoint(corner));
            }
            return b;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public override Bounds bounds { get { return LocalBoxToWorld(transform, center, size); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        public override Bounds bounds { get { return LocalBoxToWorld(transform, center, Vector3.one * radius * 2f); } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.one * radius * 2f;
                s[direction] = Math.Max(height, radius * 2f);
                return LocalBoxToWorld(transform, center, s);
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        public override Bounds bounds
        {
            get
            {
                if (sharedMesh == null) return base.bounds;
                Bounds mb = sharedMesh.bounds;
                return LocalBoxToWorld(transform, mb.center, mb.size);
            }
        }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center = Vector3.zero;
        public Vector3 velocity { get; internal set; }

        public CollisionFlags Move(Vector3 motion)
        {
            // The controller moves by the full motion straight through any collider, and Move
            // always returns CollisionFlags.None; Unity stops it at colliders and reports which
            // sides touched.
            transform.position += motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            return CollisionFlags.None;
        }

        public override Bounds bounds
        {
            get
            {
                Vector3 s = new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f);
                return LocalBoxToWorld(transform, center, s);
            }
        }
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public Vector3 velocity { get; set; }

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Only Impulse and VelocityChange change velocity here, and nothing ever moves the body by
        /// its velocity or by gravity; Force and Acceleration do nothing, unlike Unity, which
        /// applies them over the physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange) velocity += force / (mode == ForceMode.Impulse ? mass : 1f); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void Sleep() { }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
    }

    public static class Physics
    {
        private static HashSet<KeyValuePair<Collider, Collider>> s_Touching = new HashSet<KeyValuePair<Collider, Collider>>();

        /// <summary>
        /// Trigger messages from the colliders' bounds (called by EngineLoop after FixedUpdate): a pair where one
        /// collider is a trigger and one has a Rigidbody sends OnTriggerEnter when their bounds start to overlap,
        /// OnTriggerStay while they do and OnTriggerExit when they stop, to both objects.
        /// </summary>
        internal static void SimulateTriggers()
        {
            List<Collider> cols = new List<Collider>();
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
                if (((Collider)o).enabled) cols.Add((Collider)o);
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    if (a.GetInstanceID() > b.GetInstanceID()) { Collider t = a; a = b; b = t; }
                    now.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            }
            foreach (KeyValuePair<Collider, Collider> p in now)
            {
                string msg = s_Touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
                EngineLoop.SendMessageTo(p.Key.gameObject, msg, p.Value);
                if (p.Value.gameObject) EngineLoop.SendMessageTo(p.Value.gameObject, msg, p.Key);
            }
            foreach (KeyValuePair<Collider, Collider> p in s_Touching)
            {
                if (now.Contains(p) || !p.Key || !p.Value) continue;
                EngineLoop.SendMessageTo(p.Key.gameObject, "OnTriggerExit", p.Value);
                EngineLoop.SendMessageTo(p.Value.gameObject, "OnTriggerExit", p.Key);
            }
            s_Touching = now;
        }

        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                RaycastHit h;
                if (c.Raycast(ray, out h, distance)) hits.Add(h);
            }
            // Hits are sorted nearest first, which Unity does not promise for RaycastAll; Raycast
            // relies on this order to take the nearest hit.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask) { return RaycastAll(new Ray(origin, direction), distance, layerMask); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return RaycastAll(new Ray(origin, direction), distance, DefaultRaycastLayers); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit h; return Raycast(ray, out h, distance, layerMask); }
        public static bool Raycast(Ray ray, float distance) { RaycastHit h; return Raycast(ray, out h, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray, out h, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, Mathf.Infinity, DefaultRaycastLayers); }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> r = new List<Collider>();
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // The distance is measured from the centre to the collider's bounds box, so a
                // collider whose real shape lies outside the sphere can still be returned, where
                // Unity tests the real shape.
                if (c.bounds.SqrDistance(position) <= radius * radius) r.Add(c);
            }
            return r.ToArray();
        }

    }
}

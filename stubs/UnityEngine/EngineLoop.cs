// Stand-in for the Unity engine (UnityEngine): the frame loop that Unity's player runs. There is no player here, so a
// host or test drives it:
//   EngineLoop.Step(dt)          runs one frame of dt seconds (unscaled):
//                                time advances (Time.time += dt * timeScale, frameCount++), FixedUpdate and the
//                                trigger messages (OnTriggerEnter/Stay/Exit from collider bounds), Start for
//                                scripts not started yet, Update, Invoke/InvokeRepeating calls that are due, coroutines
//                                (yield null / WaitForSeconds / WWW / AsyncOperation / nested), the animators'
//                                animation events, LateUpdate,
//                                NavMeshAgents move after Update; OnWillRenderObject for renderers seen by an enabled
//                                camera, OnGUI, WaitForEndOfFrame coroutines, then the objects passed to Destroy are
//                                destroyed and Input's down/up states end; a level LoadLevel asked for loads last.
//   EngineLoop.RunFrames(n, dt)  runs n frames.
//   EngineLoop.Reset()           destroys every object and resets time (for tests and hosts starting over).
// Awake/OnEnable run when a component is added to an active object or its object becomes active; OnDisable/OnDestroy
// when it is disabled/destroyed. An exception thrown by a message or coroutine is logged (Debug.LogException) and
// the loop goes on with the others.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps static registries of live scripts, running coroutines, pending Invoke calls and queued
    /// destroys, and each Step walks them in a fixed order after advancing Time. Scripts are called
    /// by name through reflection (TryInvoke over a cached FindMethod lookup), so a message runs
    /// whether it is public or private, and a missing one is skipped. Per-script flags (awoken,
    /// started, OnEnable called) make Awake, Start and OnEnable/OnDisable fire once per state
    /// change, and s_SuspendLifecycle above zero defers them until AwakePending or ActivateBuilt.
    /// Every list is copied before iterating, so callbacks may add or remove entries mid-pass.
    /// </summary>
    public static class EngineLoop
    {
        internal enum Phase { Fixed, Update, EndOfFrame }

        public const float DefaultDeltaTime = 0.02f;

        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> s_MethodCache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool InEndOfFrame;
        internal static int s_SuspendLifecycle;

        private sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Repeat;
        }

        // ---- driving ------------------------------------------------------------------------------

        public static void RunFrames(int frames) { RunFrames(frames, DefaultDeltaTime); }

        public static void RunFrames(int frames, float deltaTime)
        {
            for (int i = 0; i < frames; i++) Step(deltaTime);
        }

        public static void Step() { Step(DefaultDeltaTime); }

        internal static bool InStep;

        public static void Step(float deltaTime)
        {
            InStep = true;
            try { RunFrame(deltaTime); }
            finally { InStep = false; }
            Application.RunPendingLoad();
        }

        private static void RunFrame(float deltaTime)
        {
            Time.s_FrameCount++;
            Time.s_UnscaledDeltaTime = deltaTime;
            Time.s_UnscaledTime += deltaTime;
            Time.s_DeltaTime = deltaTime * Time.s_TimeScale;
            Time.s_Time += Time.s_DeltaTime;
            Time.s_TimeSinceLevelLoad += Time.s_DeltaTime;

            Application.PollAsyncLoads();

            Time.s_InFixedUpdate = true;
            try
            {
                // FixedUpdate runs exactly once per Step while timeScale is positive, whatever
                // deltaTime is; Unity instead runs it as many times as fixedDeltaTime fits into
                // the elapsed time, which can be zero or several.
                if (Time.s_TimeScale > 0f)
                {
                    CallOnRunning("FixedUpdate");
                    Physics.SimulateTriggers();
                }
                ResumeCoroutines(Phase.Fixed);
            }
            finally { Time.s_InFixedUpdate = false; }

            RunStarts();
            CallOnRunning("Update");
            NavMeshAgent.TickAll(Time.s_DeltaTime);
            RunInvokes();
            ResumeCoroutines(Phase.Update);
            Animator.FireEvents();
            Animation.FireEvents();
            CallOnRunning("LateUpdate");
            Camera.RenderAll();
            // OnGUI gets one call per frame here, with Event.current always Repaint; Unity calls
            // it at least for layout and repaint and again for each input event.
            CallOnRunning("OnGUI");
            InEndOfFrame = true;
            try { ResumeCoroutines(Phase.EndOfFrame); }
            finally { InEndOfFrame = false; }
            ProcessDestroyQueue();
            Input.EndFrame();
        }

        /// <summary>Destroys every object (kept or not), clears timers and resets Time.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.AllObjects())
                if (!go.m_Destroyed && ReferenceEquals(go.transform.m_Parent, null)) DestroyNow(go);
            s_DestroyQueue.Clear();
            s_Invokes.Clear();
            s_Coroutines.Clear();
            s_Behaviours.Clear();
            Time.s_Time = 0f;
            Time.s_DeltaTime = 0f;
            Time.s_UnscaledTime = 0f;
            Time.s_UnscaledDeltaTime = 0f;
            Time.s_TimeSinceLevelLoad = 0f;
            Time.s_FrameCount = 0;
            Time.s_TimeScale = 1f;
        }

        private static void RunStarts()
        {
            for (int guard = 0; guard < 8; guard++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (mb.m_Started || !mb.m_Awoken || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
                    mb.m_Started = true;
                    any = true;
                    object r;
                    TryInvoke(mb, "Start", null, false, out r);
                    if (r is IEnumerator && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine((IEnumerator)r);
                }
                if (!any) break;
            }
        }

        private static void CallOnRunning(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
                object r;
                TryInvoke(mb, message, null, false, out r);
            }
        }

        // ---- lifecycle ----------------------------------------------------------------------------

        internal static void OnComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            s_Behaviours.Add(mb);
            if (s_SuspendLifecycle > 0) return;
            if (mb.gameObject.activeInHierarchy)
            {
                Awake(mb);
                if (mb.m_Enabled && !mb.m_Destroyed) Enable(mb);
            }
        }

        private static void Awake(MonoBehaviour mb)
        {
            if (mb.m_Awoken) return;
            mb.m_Awoken = true;
            object r;
            TryInvoke(mb, "Awake", null, false, out r);
        }

        private static void Enable(MonoBehaviour mb)
        {
            if (mb.m_OnEnableCalled) return;
            mb.m_OnEnableCalled = true;
            object r;
            TryInvoke(mb, "OnEnable", null, false, out r);
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableCalled) return;
            mb.m_OnEnableCalled = false;
            object r;
            TryInvoke(mb, "OnDisable", null, false, out r);
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || !mb.m_Awoken || s_SuspendLifecycle > 0) return;
            if (!mb.gameObject.activeInHierarchy) return;
            if (mb.m_Enabled) Enable(mb); else Disable(mb);
        }

        /// <summary>Runs Awake/OnEnable (or OnDisable) on the objects whose activeInHierarchy changed.</summary>
        internal static void OnHierarchyActiveChanged(GameObject go, bool active)
        {
            if (s_SuspendLifecycle > 0) return;
            List<GameObject> affected = new List<GameObject>();
            CollectActiveSubtree(go.transform, affected);
            foreach (GameObject g in affected)
            {
                foreach (Component c in g.ComponentList.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.m_Destroyed) continue;
                    if (active)
                    {
                        if (!g.activeInHierarchy) break;
                        Awake(mb);
                        if (mb.m_Enabled && !mb.m_Destroyed && g.activeInHierarchy) Enable(mb);
                    }
                    else
                    {
                        Disable(mb);
                        mb.StopAllCoroutines();
                    }
                }
            }
        }

        private static void CollectActiveSubtree(Transform t, List<GameObject> into)
        {
            into.Add(t.m_GameObject);
            foreach (Transform c in t.m_Children.ToArray())
                if (c.m_GameObject.m_ActiveSelf) CollectActiveSubtree(c, into);
        }

        /// <summary>Awake/OnEnable for the scripts on active objects that were added while the lifecycle waited.</summary>
        internal static void AwakePending()
        {
            if (s_SuspendLifecycle > 0) return;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Awoken || mb.m_Destroyed || !mb.gameObject.activeInHierarchy) continue;
                Awake(mb);
                if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
            }
        }

        /// <summary>Starts the lifecycle of objects built while it was suspended (Instantiate).</summary>
        internal static void ActivateBuilt(GameObject root)
        {
            if (!root.activeInHierarchy) return;
            OnHierarchyActiveChanged(root, true);
        }

        // ---- destroy ------------------------------------------------------------------------------

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj.m_DestroyPending && delay <= 0f) return;
            if (delay <= 0f) obj.m_DestroyPending = true;
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, delay <= 0f ? -1f : Time.time + delay));
        }

        private static void ProcessDestroyQueue()
        {
            if (s_DestroyQueue.Count == 0) return;
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = s_DestroyQueue.Count - 1; i >= 0; i--)
            {
                if (s_DestroyQueue[i].Value <= Time.time)
                {
                    due.Insert(0, s_DestroyQueue[i]);
                    s_DestroyQueue.RemoveAt(i);
                }
            }
            foreach (KeyValuePair<Object, float> p in due)
                if (!p.Key.m_Destroyed) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (!ReferenceEquals(go, null))
            {
                List<Transform> all = new List<Transform>(go.transform.SelfAndDescendants());
                bool active = go.activeInHierarchy;
                if (active)
                {
                    foreach (Transform t in all)
                        if (t.m_GameObject.activeInHierarchy)
                            foreach (Component c in t.m_GameObject.ComponentList.ToArray())
                                if (c is MonoBehaviour && !c.m_Destroyed) Disable((MonoBehaviour)c);
                }
                foreach (Transform t in all)
                    foreach (Component c in t.m_GameObject.ComponentList.ToArray())
                        DestroyComponentState(c);
                Transform tr = go.transform;
                if (!ReferenceEquals(tr.m_Parent, null)) tr.m_Parent.m_Children.Remove(tr);
                tr.m_Parent = null;
                foreach (Transform t in all)
                {
                    foreach (Component c in t.m_GameObject.ComponentList) c.m_Destroyed = true;
                    t.m_GameObject.OnEngineDestroy();
                }
                return;
            }
            Component comp = obj as Component;
            if (!ReferenceEquals(comp, null))
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.gameObject.activeInHierarchy) Disable(mb);
                DestroyComponentState(comp);
                comp.m_Destroyed = true;
                comp.gameObject.RemoveComponent(comp);
                return;
            }
            ScriptableObject so = obj as ScriptableObject;
            if (!ReferenceEquals(so, null))
            {
                object r;
                TryInvoke(so, "OnDisable", null, false, out r);
                TryInvoke(so, "OnDestroy", null, false, out r);
            }
            obj.OnEngineDestroy();
        }

        private static void DestroyComponentState(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.m_Destroyed) return;
            mb.StopAllCoroutines();
            CancelInvoke(mb, null);
            if (mb.m_Awoken)
            {
                object r;
                TryInvoke(mb, "OnDestroy", null, false, out r);
            }
            s_Behaviours.Remove(mb);
        }

        // ---- messages -----------------------------------------------------------------------------

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            (Type, string, int) key = (type, name, argCount);
            MethodInfo found;
            if (s_MethodCache.TryGetValue(key, out found)) return found;
            MethodInfo zeroArg = null, oneArg = null;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 && zeroArg == null) zeroArg = m;
                    if (n == 1 && oneArg == null) oneArg = m;
                }
                if (zeroArg != null || oneArg != null) break;
            }
            found = argCount == 1 ? (oneArg ?? zeroArg) : (zeroArg ?? oneArg);
            s_MethodCache[key] = found;
            return found;
        }

        /// <summary>Calls a method by name on a script; exceptions are logged. False when there is no such method.</summary>
        internal static bool TryInvoke(object target, string name, object arg, bool withArg, out object result)
        {
            result = null;
            MethodInfo m = FindMethod(target.GetType(), name, withArg || arg != null ? 1 : 0);
            if (m == null) return false;
            object[] args;
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0) args = null;
            else
            {
                object a = arg;
                if (a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
                args = new object[] { a };
            }
            try
            {
                result = m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return true;
        }

        /// <summary>SendMessage to every script on the object (disabled ones too, as Unity does).</summary>
        internal static bool SendMessageTo(GameObject go, string methodName, object value)
        {
            bool received = false;
            foreach (Component c in go.ComponentList.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                object r;
                if (TryInvoke(mb, methodName, value, value != null, out r)) received = true;
            }
            return received;
        }

        // ---- coroutines ---------------------------------------------------------------------------

        internal static void AddCoroutine(Coroutine c) { s_Coroutines.Add(c); }

        internal static void ResumeWaitersOf(Coroutine finished)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (!c.m_Done && ReferenceEquals(c.m_Wait, finished) && !c.m_Owner.m_Destroyed) c.Advance();
        }

        private static void ResumeCoroutines(Phase phase)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done || c.m_Owner.m_Destroyed) { s_Coroutines.Remove(c); continue; }
                if (c.IsReady(phase)) c.Advance();
                if (c.m_Done) s_Coroutines.Remove(c);
            }
        }

        // ---- Invoke -------------------------------------------------------------------------------

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + time, Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(e => ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Exists(e => ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method));
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(e)) continue;
                if (e.Owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (e.Time > Time.time || !e.Owner.gameObject.activeInHierarchy) continue;
                if (e.Repeat > 0f) e.Time += e.Repeat; else s_Invokes.Remove(e);
                object r;
                if (!TryInvoke(e.Owner, e.Method, null, false, out r))
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
            }
        }

        // ---- scenes -------------------------------------------------------------------------------

        /// <summary>Destroys every object not kept by DontDestroyOnLoad (used by Application.LoadLevel).</summary>
        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in GameObject.AllObjects())
                if (!go.m_Destroyed && ReferenceEquals(go.transform.m_Parent, null) && !go.m_DontDestroyOnLoad)
                    DestroyNow(go);
            s_DestroyQueue.RemoveAll(p => p.Key.m_Destroyed);
            Time.s_TimeSinceLevelLoad = 0f;
        }

        internal static void BroadcastToAll(string message, object arg)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
                object r;
                TryInvoke(mb, message, arg, arg != null, out r);
            }
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with coroutines and Invoke; the messages (Awake, Start,
// Update...) are called by EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_OnEnableCalled;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines ---------------------------------------------------------------------------

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // A null routine only logs an error and returns null in this stub, unlike Unity, which
            // throws a NullReferenceException.
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (ReferenceEquals(m_GameObject, null) || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, null);
            m_Coroutines.Add(c);
            EngineLoop.AddCoroutine(c);
            c.Advance();
            return c;
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r;
            if (!EngineLoop.TryInvoke(this, methodName, value, true, out r) || !(r is IEnumerator))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            Coroutine c = StartCoroutine((IEnumerator)r);
            if (c != null) c.m_MethodName = methodName;
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in m_Coroutines.ToArray())
                if (c.m_MethodName == methodName) c.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in m_Coroutines.ToArray())
                if (ReferenceEquals(c.m_Routine, routine)) c.Stop();
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in m_Coroutines.ToArray()) c.Stop();
        }

        // ---- Invoke -------------------------------------------------------------------------------

        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }

        public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }

        public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }

        public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }
    }

    public class YieldInstruction
    {
    }

    /// <summary>A running coroutine: a stack of nested IEnumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_ResumeAt;
        internal int m_YieldFrame;
        internal bool m_YieldedAtEndOfFrame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_MethodName = methodName;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }

        /// <summary>Runs the routine up to its next yield.</summary>
        internal void Advance()
        {
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0)
                    {
                        Stop();
                        // A coroutine waiting on this one (yield return StartCoroutine(...)) goes on at once.
                        EngineLoop.ResumeWaitersOf(this);
                        return;
                    }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator)
                {
                    m_Stack.Push((IEnumerator)cur);
                    continue;
                }
                m_Wait = cur;
                m_YieldFrame = Time.frameCount;
                m_YieldedAtEndOfFrame = EngineLoop.InEndOfFrame;
                WaitForSeconds ws = cur as WaitForSeconds;
                if (ws != null) m_ResumeAt = Time.time + ws.m_Seconds;
                return;
            }
        }

        internal bool IsReady(EngineLoop.Phase phase)
        {
            object w = m_Wait;
            if (w is WaitForEndOfFrame)
                return phase == EngineLoop.Phase.EndOfFrame && (m_YieldFrame < Time.frameCount || !m_YieldedAtEndOfFrame);
            if (w is WaitForFixedUpdate)
                return phase == EngineLoop.Phase.Fixed && m_YieldFrame < Time.frameCount;
            if (phase != EngineLoop.Phase.Update) return false;
            if (w is WaitForSeconds) return Time.time >= m_ResumeAt && m_YieldFrame < Time.frameCount;
            if (m_YieldFrame >= Time.frameCount) return false;
            Coroutine other = w as Coroutine;
            if (other != null) return other.m_Done;
            IEngineWait ew = w as IEngineWait;
            if (ew != null) return ew.IsDone;
            return true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>Something a coroutine can wait on until it is done (WWW, AsyncOperation).</summary>
    internal interface IEngineWait
    {
        bool IsDone { get; }
    }
}

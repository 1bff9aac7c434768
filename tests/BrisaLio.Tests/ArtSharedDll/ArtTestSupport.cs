using System;
using System.Collections.Generic;
using System.Reflection;
using ArtSharedDll;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.ArtSharedDll
{
    /// <summary>
    /// Tests that drive the engine stand-in share its static world, so they run one at a time.
    /// </summary>
    [CollectionDefinition("UnityEngine", DisableParallelization = true)]
    public class UnityEngineCollection { }

    /// <summary>
    /// Fresh engine world per test, with the log collected.
    /// </summary>
    public abstract class EngineTestBase : IDisposable
    {
        protected readonly List<string> Errors = new List<string>();
        protected readonly List<string> Warnings = new List<string>();

        protected EngineTestBase()
        {
            EngineLoop.Reset();
            Application.logMessageReceived += OnLog;
        }

        private void OnLog(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception) Errors.Add(condition);
            else if (type == LogType.Warning) Warnings.Add(condition);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            EngineLoop.Reset();
        }

        /// <summary>
        /// Sets a container's private [SerializeField] list as the engine's deserialization of an asset does.
        /// </summary>
        protected static T Serialized<T>(T container, string field, object list)
        {
            typeof(T).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(container, list);
            return container;
        }

        protected static TimeLineEffectContainer EntityFx(params EntityEffectInfo[] fx)
        {
            return Serialized(new TimeLineEffectContainer(), "entityFxList", new List<EntityEffectInfo>(fx));
        }

        protected static EntityEffectInfo Entity(float triggerTime, float maxDuration, string prefabPath)
        {
            return new EntityEffectInfo { triggerTime = triggerTime, maxDuration = maxDuration, prefabPath = prefabPath };
        }
    }
}

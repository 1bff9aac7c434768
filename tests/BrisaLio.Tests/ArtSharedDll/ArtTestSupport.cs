using System;
using System.Collections.Generic;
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
    /// The runtime event list is filled by the containers' owners; these subclasses fill it the same way (then sort
    /// it by trigger time, which TimeLine relies on).
    /// </summary>
    public class TestEffectContainer : TimeLineEffectContainer
    {
        public TestEffectContainer(params TimeLineEvent[] events)
        {
            mEventList.AddRange(events);
            SortByTriggerTime();
        }
    }

    public class TestSubObjectContainer : TimeLineSubObjectContainer
    {
        public TestSubObjectContainer(params TimeLineEvent[] events)
        {
            mEventList.AddRange(events);
            SortByTriggerTime();
        }
    }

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

        protected static EntityEffectInfo Entity(float triggerTime, float maxDuration, string prefabPath)
        {
            return new EntityEffectInfo { triggerTime = triggerTime, maxDuration = maxDuration, prefabPath = prefabPath };
        }
    }
}

/*
 * Merges the serialized arise and missile sub-object lists into the base class's runtime list,
 * sorted by trigger time, so they can be read by index in time order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace ArtSharedDll
{   
    /// <summary>
    /// Serialized sub-object lists, one list per type.
    /// </summary>
    [Serializable]
    public class TimeLineSubObjectContainer : TimeLineEventContainerBase
    {
        [SerializeField]
        List<AriseSubObjectInfo> ariseSOList = new List<AriseSubObjectInfo>();

        [SerializeField]
        List<MissileSubObjectInfo> missileSOList = new List<MissileSubObjectInfo>();

        public override void BuildRuntimeEventList()
        {
            // Clearing first means each rebuild replaces the runtime list instead of appending
            // duplicates.
            mEventList.Clear();
            mEventList.AddRange(ariseSOList);
            mEventList.AddRange(missileSOList);
            SortByTriggerTime();
        }
    }
}

using System;
using UnityEngine;

namespace UnityExtension
{
    /// <summary>
    /// Inspector range for a float field, with the label shown for it, e.g. [MinMaxRange(0f, 10f, "触发时间")].
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class MinMaxRangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;
        public readonly string label;

        public MinMaxRangeAttribute(float min, float max, string label)
        {
            this.min = min;
            this.max = max;
            this.label = label;
        }
    }
}

using System;
using UnityEngine;

namespace UnityExtension
{
    /// <summary>
    /// Label shown for a field in the inspector instead of its name, e.g. [LabelName("唯一触发")].
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class LabelNameAttribute : PropertyAttribute
    {
        public readonly string label;

        public LabelNameAttribute(string label)
        {
            this.label = label;
        }
    }
}

using UnityEngine;

namespace UnityExtension
{
    public static class UnityExtensionMethods
    {
        /// <summary>
        /// Puts t under parent and resets its local position, rotation and scale, so it sits exactly on the parent.
        /// When useParentLayer is set, t and its children also take the parent's layer.
        /// </summary>
        public static void SetParentAndClearLocal(this Transform t, Transform parent, bool useParentLayer)
        {
            t.parent = parent;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            if (useParentLayer && parent != null)
                t.gameObject.SetLayer(parent.gameObject.layer);
        }

        /// <summary>
        /// Sets the layer of go and of every object below it.
        /// </summary>
        public static void SetLayer(this GameObject go, int layer)
        {
            go.layer = layer;
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; ++i)
                t.GetChild(i).gameObject.SetLayer(layer);
        }
    }
}

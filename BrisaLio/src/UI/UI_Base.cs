/*
 * Base for UI panels that must implement Show and Hide. CreatePanel instantiates a prefab loaded
 * from Resources and returns its component of type T.
 */
using UnityEngine;

namespace UI
{
    public abstract class UI_Base : MonoBehaviour
    {
        public abstract void Show();

        public abstract void Hide();

        protected static T CreatePanel<T>(string path, Transform parent = null) where T : MonoBehaviour
        {
            GameObject go = Object.Instantiate(Resources.Load(path)) as GameObject;
            // With a parent, the panel is reset to sit at the parent's origin with no rotation and
            // unit scale; without one, the prefab's own transform is kept.
            if (parent != null)
            {
                go.transform.parent = parent;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
            T panel = go.GetComponent<T>();
            return panel;
        }
    }
}

/*
 * Spawns a copy of effectPrefab as a child at this object's origin when run from the context menu,
 * and destroys it after time seconds.
 */
using UnityEngine;

namespace BrisaLio
{
    public class Trailer_PS_Creater : MonoBehaviour
    {
        public GameObject effectPrefab;

        /// <summary>
        /// Lifetime in seconds passed to Destroy; the inspector limits it to 0 through 1800.
        /// </summary>
        [Range(0, 1800)]
        public float time = 10;
        /// <summary>
        /// 创建粒子特效
        /// </summary>
        [ContextMenu("创建特效")]
        public void Create_PS()
        {
            if (effectPrefab != null)
            {
                GameObject go = (GameObject)GameObject.Instantiate(effectPrefab);
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                GameObject.Destroy(go, time);
            }
        }
    }

}

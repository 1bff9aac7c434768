using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    /// <summary>
    /// Makes the running effect for an effect event.
    /// </summary>
    public static class EffectFactory
    {
        /// <summary>
        /// An EntityEffectInfo spawns its prefab (from Resources) under parent; other kinds only run for their
        /// duration. target is the avatar the effect acts on, if any. mirror flips the spawned object on x.
        /// A null info logs an error and gives null.
        /// </summary>
        public static EffectInstance CreateEffect(EffectInfoBase info, Transform parent, AvatarAppearance target, bool mirror)
        {
            if (info == null)
            {
                LogWrapper.LogError("create effect from null info");
                return null;
            }

            GameObject go = null;
            EntityEffectInfo entity = info as EntityEffectInfo;
            if (entity != null)
            {
                Object prefab = string.IsNullOrEmpty(entity.prefabPath) ? null : Resources.Load(entity.prefabPath);
                go = prefab != null ? Object.Instantiate(prefab) as GameObject : null;
                if (go == null)
                    go = new GameObject(entity.prefabPath ?? "effect");
                go.transform.SetParentAndClearLocal(parent, true);
                if (mirror)
                {
                    Vector3 s = go.transform.localScale;
                    s.x = -s.x;
                    go.transform.localScale = s;
                }
            }

            return new EffectInstance(info, go);
        }
    }
}

using UnityEngine;

namespace ArtSharedDll
{
    /// <summary>
    /// The look of one avatar: its hit parts, its mirroring and its combined animations.
    /// </summary>
    public class AvatarAppearance : MonoBehaviour
    {
        private static Transform sSkillSystemWorldRootNode;

        /// <summary>
        /// True when the avatar is drawn mirrored (facing the other way); effects spawned on it mirror too.
        /// </summary>
        public bool mirrorEnabled;

        /// <summary>
        /// Shared world node under which skill and buff effects are created. Made on first use (again after a scene
        /// change destroyed it).
        /// </summary>
        public static Transform SkillSystemWorldRootNode
        {
            get
            {
                if (sSkillSystemWorldRootNode == null)
                    sSkillSystemWorldRootNode = new GameObject("SkillSystemWorldRoot").transform;
                return sSkillSystemWorldRootNode;
            }
        }

        /// <summary>
        /// The node of a hit part: the child (at any depth) named after the part, or the avatar itself for Root or
        /// when the model has no such node.
        /// </summary>
        public Transform GetHitPartTransform(FxTarget target)
        {
            if (target == FxTarget.Root)
                return transform;
            Transform part = FindDeep(transform, target.ToString());
            return part != null ? part : transform;
        }

        private static Transform FindDeep(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; ++i)
            {
                Transform c = t.GetChild(i);
                if (c.name == name)
                    return c;
                Transform d = FindDeep(c, name);
                if (d != null)
                    return d;
            }
            return null;
        }

        /// <summary>
        /// Plays a combined (whole body) animation clip by name on the avatar's Animation.
        /// </summary>
        public void PlayConbinedAnimation(string clipName)
        {
            Animation anim = GetComponentInChildren<Animation>();
            if (anim == null)
            {
                LogWrapper.LogWarning(string.Format("avatar {0} has no animation to play {1}", name, clipName));
                return;
            }
            anim.CrossFade(clipName);
        }
    }
}

/*
 * Serializable visual data for a skill: a name, a sub-object timeline, and an animation clip name
 * that defaults to "Attack".
 */
using UnityEngine;
using UnityExtension;
using System;

namespace ArtSharedDll
{
    [Serializable]
    public class VisualSkillInfo
    {
        /// <summary>
        /// One shared placeholder instance with an empty sub-object container; a change to it is
        /// seen by every user.
        /// </summary>
        public static readonly VisualSkillInfo DUMMY = new VisualSkillInfo()
        {
            skillName = "_DUMMY_NONE_VSKL",
            subObjList = new TimeLineSubObjectContainer()
        };

        [HideInInspector]
        public string skillName;

        public TimeLineSubObjectContainer subObjList;

        [LabelName("角色动画名")]
        public string combinedAnimationClip = "Attack";//动画名字
    }
}

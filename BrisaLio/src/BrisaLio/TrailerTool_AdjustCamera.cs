/*
 * Keeps a head camera's local pose in line with the animation state an actor's Animator is
 * playing. Record is run from the context menu: it stores the current local position and rotation
 * in dataList, keyed by animation state, facing direction and use. RemoveUseless drops entries
 * flagged isRemove. On every other frame Update calls SetIT, which restores the pose captured in
 * Awake and then applies the first entry that matches the current state. When SetIT returns false,
 * SetFaceDir mirrors the camera if the actor or the collider manager reports a nonzero direction.
 * Both sources are injected through SetActor and SetColliderManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrisaLio
{
    /// <summary>
    /// 根据动画重新摆放摄像机坐标
    /// </summary>
    public class TrailerTool_AdjustCamera : MonoBehaviour
    {
        /// <summary>
        /// 所使用动画组件
        /// </summary>
        public Animator anim;
        /// <summary>
        /// 是动画编辑器编辑Camera，还是用于过场动画怪编辑Camera
        /// </summary>
        public Data_ForAdjustCameraOffset.Enum_UseFor useFor;
        /// <summary>
        /// 偏移量
        /// </summary>
        public List<Data_ForAdjustCameraOffset> dataList = new List<Data_ForAdjustCameraOffset>();

        /// <summary>
        /// 角色对象
        /// </summary>
        RENLETEC_ActorBasic actor;
        /// <summary>
        /// Collider manager injected by SetColliderManager; SetFaceDir reads its my_direction as a
        /// second source of facing besides the actor.
        /// </summary>
        Z_Collider_Manager _colMag;
        /// <summary>
        /// 正向的旋转坐标值
        /// </summary>
        Quaternion rightRot = Quaternion.identity;
        /// <summary>
        /// 本地坐标
        /// </summary>
        Vector3 originalPos = Vector3.zero;

        void Awake()
        {
            // Captured once as the unmirrored baseline. SetIT and the empty-list branch of Update
            // reset to these values before applying an entry or a mirror, so each frame's flip
            // starts from the same pose instead of flipping the previous frame's result.
            rightRot = transform.localRotation;
            originalPos = transform.localPosition;
        }

        /// <summary>
        /// 添加一个记录
        /// </summary>
        [ContextMenu("添加记录和删除记录")]
        public void Record()
        {
            // Snapshots the camera's current local pose. posType stays Default, isSpecial stays
            // false and dir keeps its Left default unless the animator is found in a named state
            // below.
            Data_ForAdjustCameraOffset data = new Data_ForAdjustCameraOffset();
            //设置数据属性
            data.localPos = transform.localPosition;
            data.localRot = transform.localRotation;

            data.posType = Data_ForAdjustCameraOffset.Enum_PosType.Default;
            if (anim == null)
            {
                // The first Animator under the parent, inactive ones included, whose GameObject is
                // named MainBone becomes anim. If there is none, anim stays null and the entry is
                // recorded as Default.
                Animator[] anims = transform.parent.GetComponentsInChildren<Animator>(true);
                for (int i = 0; i < anims.Length; i++)
                {
                    if (anims[i].gameObject.name.Equals("MainBone"))
                    {
                        anim = anims[i];
                        break;
                    }
                }
            }
            if (anim != null && actor != null)
            {
                // Each Enum_PosType name is tried as a state name on layer 0. The first match sets
                // posType, marks the entry special and stores the actor's direction cast to
                // Enum_Dir. Example: while attack02 plays with direction 0, the entry becomes
                // attack02 with dir Right.
                string[] array = Enum.GetNames(typeof(Data_ForAdjustCameraOffset.Enum_PosType));
                AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
                for (int i = 0; i < array.Length; i++)
                {
                    if (info.IsName(array[i]))
                    {
                        data.posType = (Data_ForAdjustCameraOffset.Enum_PosType)Enum.Parse(typeof(Data_ForAdjustCameraOffset.Enum_PosType), array[i]);
                        data.isSpecial = true;
                        data.dir = (Data_ForAdjustCameraOffset.Enum_Dir)actor.direction;
                        break;
                    }
                }
            }
            //然后看是用于哪个功能的。
            data.useFor = useFor;
            //删除记录中重复的数据
            for (int i = 0; i < dataList.Count; i++)
            {
                // The first entry with the same posType, dir and useFor is removed, and the new
                // one is appended at the end. Re-recording a state therefore moves it to the end
                // of the list.
                if (data.posType == dataList[i].posType && data.dir == dataList[i].dir && data.useFor == dataList[i].useFor)
                {
                    dataList.RemoveAt(i);
                    break;
                }
            }

            //最后加入记录表中
            dataList.Add(data);
        }

        /// <summary>
        /// 把不必要的数据移除
        /// </summary>
        [ContextMenu("把不需要的删掉")]
        void RemoveUseless()
        {
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet.
            int index = dataList.Count;
            while (index > 0)
            {
                index--;
                if (dataList[index].isRemove)
                {
                    dataList.RemoveAt(index);
                }
            }
        }

        void Update()
        {
            if (dataList.Count == 0)
            {   //如果不存在记录表中,则还原默认位置。
                // With no entries, only the Default use restores the Awake pose and reapplies
                // facing; other uses leave the transform as it is.
                if (useFor == Data_ForAdjustCameraOffset.Enum_UseFor.Default)
                {
                    transform.localRotation = rightRot;
                    transform.localPosition = originalPos;
                    SetFaceDir();
                }
                return;
            }
            //两帧运行一次
            if (Time.frameCount % 2 != 0)
            {
                return;
            }


            // A true result means an entry set the whole pose, so the mirror step is skipped.
            // Otherwise the pose already reset by SetIT is mirrored according to the facing
            // sources.
            if (SetIT()) return;
            //以角色初始面向左方向为准。
            SetFaceDir();
        }

        /// <summary>
        /// 设置摄像机
        /// </summary>
        [ContextMenu("设置它")]
        public bool SetIT()
        {
            // Returns false on an empty list without touching the transform.
            if (dataList.Count == 0)
                return false;
            //还原至原始状态
            transform.localRotation = rightRot;
            transform.localPosition = originalPos;
            // Same MainBone lookup as in Record; the state read below needs anim to be set.
            if (anim == null)
            {
                Animator[] anims = transform.parent.GetComponentsInChildren<Animator>(true);
                for (int i = 0; i < anims.Length; i++)
                {
                    if (anims[i].gameObject.name.Equals("MainBone"))
                    {
                        anim = anims[i];
                        break;
                    }
                }
            }

            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
            // With an actor, special entries are matched on state name and actor direction, and
            // useFor is not compared. Without an actor, the match uses useFor instead of
            // direction.
            if (actor != null)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    //判断是否存在已经定义的数据
                    if (dataList[i].isSpecial && info.IsName(dataList[i].posType.ToString()) && actor.direction == (int)dataList[i].dir)
                    {
                        transform.localPosition = dataList[i].localPos;
                        transform.localRotation = dataList[i].localRot;
                        //说明已经找到了对应的数据
                        return true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    //判断是否存在已经定义的数据
                    if (dataList[i].isSpecial && info.IsName(dataList[i].posType.ToString()) && useFor == dataList[i].useFor)
                    {
                        transform.localPosition = dataList[i].localPos;
                        transform.localRotation = dataList[i].localRot;
                        //说明已经找到了对应的数据
                        return true;
                    }
                }
            }


            //特殊动作处理
            if (info.IsName("Lying"))
            {   //如果是 Lying
                // No special entry matched. The Lying state takes the first BeDown entry and any
                // other state the first Default entry; if no entry of that type exists, the reset
                // pose stays. The method still returns false here.
                SetPos(Data_ForAdjustCameraOffset.Enum_PosType.BeDown);
            }
            else
            {   //所有的非特殊动作数据都会存储在Default中
                SetPos(Data_ForAdjustCameraOffset.Enum_PosType.Default);
            }
            // For WorldBossPreview, the first Default entry with this use overrides what SetPos
            // chose and returns true, so Update does not mirror it.
            if (useFor == Data_ForAdjustCameraOffset.Enum_UseFor.WorldBossPreview)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (dataList[i].useFor == useFor && dataList[i].posType == Data_ForAdjustCameraOffset.Enum_PosType.Default)
                    {
                        transform.localPosition = dataList[i].localPos;
                        transform.localRotation = dataList[i].localRot;

                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 根据动作去设置坐标,用于设置一些特殊的动作
        /// </summary>
        /// <param name="posType"></param>
        void SetPos(Data_ForAdjustCameraOffset.Enum_PosType posType)
        {
            // Takes the first entry of the given type regardless of direction, use or isSpecial.
            for (int i = 0; i < dataList.Count; i++)
            {
                //判断是否存在已经定义的数据
                if (dataList[i].posType == posType)
                {
                    transform.localPosition = dataList[i].localPos;
                    transform.localRotation = dataList[i].localRot;
                    //说明已经找到了对应的数据
                    break;
                }
            }
        }

        /// <summary>
        /// 设置它朝向
        /// </summary>
        void SetFaceDir()
        {
            // Each flip makes the camera look along its current forward reversed, with world up as
            // up. If both the actor and the collider manager report a nonzero direction, the
            // second flip turns it back.
            if (actor != null)
            {
                if (actor.direction != 0)
                {   //转向
                    transform.rotation = Quaternion.LookRotation(-transform.forward);
                }
            }
            if (_colMag != null)
            {
                if (_colMag.my_direction != 0)
                {
                    transform.rotation = Quaternion.LookRotation(-transform.forward);
                }
            }
        }

        /// <summary>
        /// Stores the control as its base type. TrailerTools calls this on the HeadCamera child
        /// after creating an actor.
        /// </summary>
        internal void SetActor(RENLETEC_ActorControl _actor)
        {
            actor = _actor;
        }

        internal void SetColliderManager(Z_Collider_Manager p)
        {
            this._colMag = p;
        }
    }

    /// <summary>
    /// 特殊动画所拥有的数据
    /// </summary>
    [Serializable]
    public class Data_ForAdjustCameraOffset
    {
        /// <summary>
        /// 动作方向
        /// </summary>
        public enum Enum_Dir
        {
            /// <summary>
            /// Values follow the actor's direction field: Record casts direction to this enum and
            /// SetIT compares it back as an int. None shares value 1 with Left, so it compares
            /// equal to Left everywhere.
            /// </summary>
            Left = 1,
            Right = 0,
            /// <summary>
            /// 左右相同数据
            /// </summary>
            None = Left,
        }

        /// <summary>
        /// 动作类型
        /// </summary>
        public enum Enum_PosType
        {
            /// <summary>
            /// 默认类型,会存储非特殊动画的视角
            /// </summary>
            Default,
            /// <summary>
            /// 倒地动作
            /// </summary>
            BeDown,
            /// <summary>
            /// From stand01 on, names are compared as text with Animator state names in Record and
            /// SetIT. A renamed member no longer matches its state.
            /// </summary>
            stand01,
            walk01,
            walk02,
            Lying,
            attack01,
            attack02,
            attack03,
            attack04,
            attack05,
            attack06,
            attack07,
            attack08,
            attack09,
            attack10,
            attack11,
            fanji,
            dead,

            stun,
            hit01,
            hit02,
            hit03,
            hit04,
            /// <summary>
            /// 未选择类型
            /// </summary>
            None,
        }

        /// <summary>
        /// 用在哪方面
        /// </summary>
        public enum Enum_UseFor
        {
            /// <summary>
            /// 编辑怪的动画位置
            /// </summary>
            Default,
            /// <summary>
            /// 下一关开启预览
            /// </summary>
            NextStagePreview,
            /// <summary>
            /// 工会世界bossPreview
            /// </summary>
            WorldBossPreview,
            /// <summary>
            /// 无选择
            /// </summary>
            None = 3,
        }

        /// <summary>
        /// A Record taken outside a named state keeps this Left default.
        /// </summary>
        public Data_ForAdjustCameraOffset.Enum_Dir dir = Data_ForAdjustCameraOffset.Enum_Dir.Left;
        public Vector3 localPos;
        public Quaternion localRot;

        public Data_ForAdjustCameraOffset.Enum_PosType posType;

        /// <summary>
        /// Only special entries take part in SetIT's state-name match; the Default and BeDown
        /// lookups in SetPos ignore this flag.
        /// </summary>
        public bool isSpecial;

        /// <summary>
        /// Record leaves this false; RemoveUseless deletes every entry that has it set.
        /// </summary>
        public bool isRemove;

        public Enum_UseFor useFor;
    }
}

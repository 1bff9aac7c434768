/*
 * Lets a marker object steer a trailer actor. Each frame the target transform takes the marker's
 * horizontal position, and the actor's facing is derived from which way the marker points. Init
 * must run first to supply the target and the actor; until then Update does nothing. Enabling or
 * disabling the marker shows or hides the target. The public toggles canBeHit, isCutHP and
 * isShowName are pushed to the actor or its name label only when they change.
 */
using UnityEngine;

namespace BrisaLio
{
    public class TrailerTools_AdjustMonsterPos : MonoBehaviour
    {

        /// <summary>
        /// World position at the last sync in skill mode; it starts at zero.
        /// </summary>
        private Vector3 lastLocPos;

        private Transform targetTr;

        private Transform myTr;

        private GameObject go_name;

        private RENLETEC_ActorBasic actor;
        /// <summary>
        /// When set, position syncs only after the marker has moved more than about 0.014 units
        /// (the square root of 0.0002) since the last sync. Rotation still updates every frame.
        /// </summary>
        public bool isMoveBySkill;

        public bool isShowName;

        bool lastIsShowName;

        Enum_Dir curDir = Enum_Dir.None;

        Enum_Dir lastDir = Enum_Dir.None;

        public bool canBeHit = true;

        public bool isCutHP = true;

        bool lastCanBeHit = true;

        bool lastIsCutHP = true;

        /// <summary>
        /// Pushes the current toggle values to the actor at once. The actor is cast to
        /// RENLETEC_ActorControl for this.
        /// </summary>
        public void Init(Transform _tTr, RENLETEC_ActorBasic _actor)
        {
            targetTr = _tTr;
            myTr = transform;
            actor = _actor;
            (actor as RENLETEC_ActorControl).canBeHit = canBeHit;
            (actor as RENLETEC_ActorControl).isCutHp = isCutHP;

            // When the marker starts inactive, the target is hidden and dropped to local height 0.
            if (!gameObject.activeSelf && targetTr != null)
            {
                targetTr.gameObject.SetActive(false);

                Vector3 _pos = targetTr.localPosition;
                _pos.y = 0;
                targetTr.localPosition = _pos;
                UpdateRot();
            }

            if (targetTr != null)

                if (targetTr.childCount > 0)
                {
                    // The label is the child named Name under the target's first child.
                    // UpdateNameActive(false) then forces it to match isShowName.
                    Transform t_name = targetTr.GetChild(0).Find("Name");

                    go_name = t_name.gameObject;
                }

            UpdateNameActive(false);
            UpdatePos();

            UpdateRot();
        }

        void UpdateNameActive(bool needCheckLast = true)
        {
            if (go_name != null)
            {
                // needCheckLast false forces the write even when isShowName has not changed.
                if (isShowName != lastIsShowName || !needCheckLast)
                {
                    lastIsShowName = isShowName;
                    go_name.SetActive(lastIsShowName);
                }
            }
        }

        void OnEnable()
        {
            if (targetTr != null)
            {
                // Before Init, targetTr is null and nothing happens. Afterwards, re-showing the
                // target also snaps it to the marker.
                if (!targetTr.gameObject.activeSelf)
                {
                    targetTr.gameObject.SetActive(true);
                    UpdatePos();
                    UpdateRot();
                }
            }
        }

        void OnDisable()
        {
            if (targetTr != null)
            {
                if (targetTr.gameObject.activeSelf)
                {
                    targetTr.gameObject.SetActive(false);
                }
            }
        }



        void Update()
        {
            if (myTr == null || targetTr == null)
            {
                return;
            }

            UpdateNameActive(true);
            if (canBeHit != lastCanBeHit)
            {
                lastCanBeHit = canBeHit;
                (actor as RENLETEC_ActorControl).canBeHit = canBeHit;
            }

            if (lastIsCutHP != isCutHP)
            {
                lastIsCutHP = isCutHP;
                (actor as RENLETEC_ActorControl).isCutHp = isCutHP;
            }

            if (!isMoveBySkill)
            {
                UpdatePos();
                UpdateRot();
            }
            else
            {
                if (Vector3.SqrMagnitude(myTr.position - lastLocPos) > 0.0002f)
                {
                    UpdatePos();
                    lastLocPos = myTr.position;
                }
                UpdateRot();
            }
        }

        void UpdatePos()
        {
            // When the marker is above the target and the target sits below its parent's origin,
            // the target's local y is raised to the marker's world y, clamped at zero. The final
            // write copies the marker's world x and z and keeps the target's world y. Example:
            // marker y 1.5 and target local y -0.3 give local y 1.5.
            if (myTr.position.y > targetTr.position.y)
            {
                if (targetTr.localPosition.y < 0)
                {
                    Vector3 _pos = targetTr.localPosition;
                    _pos.y = Mathf.Max(0, myTr.position.y);
                    targetTr.localPosition = _pos;
                }
            }
            Vector3 _Pos = myTr.position;
            _Pos.y = targetTr.position.y;
            targetTr.position = _Pos;


        }

        void UpdateRot()
        {
            if (actor != null)
            {

                // Marker forward within 90 degrees of world back (negative z) counts as Left,
                // direction 1. Anything else, including exactly 90 degrees, is Right, direction 0.
                // TrailerTool_AdjustCamera reads this direction to decide on mirroring.
                if (Vector3.Angle(myTr.forward, Vector3.back) < 90)
                {
                    actor.direction = 1;
                    curDir = Enum_Dir.Left;
                }
                else
                {
                    actor.direction = 0;
                    curDir = Enum_Dir.Right;
                }
            }

            lastDir = curDir;

        }

        void UpdateTargetRotation()
        {
            switch (curDir)
            {
                case Enum_Dir.Right:
                    targetTr.localRotation = Quaternion.Euler(Vector3.zero);
                    break;

                case Enum_Dir.Left:
                    targetTr.localRotation =
                        Quaternion.Euler(new Vector3(0, 180, 180));
                    break;

                case Enum_Dir.None:
                    break;

                default:
                    break;
            }
        }

        public void TweenToTargetPos()
        {

            // Starts an NGUI tween of the target to this marker's local position over 0.5 seconds.
            TweenPosition.Begin(targetTr.gameObject, .5f, transform.localPosition);
        }

        enum Enum_Dir
        {
            Left,
            Right,
            None
        }


    }
}

/*
 * Switches the trial and tutorial battle UI between stages. Any code can call the static
 * SetUIState to queue a stage. Each Update compares the queued stage with the applied one and, on
 * a change, SetUIByState sets actor control and three visibility flags. Every fifth frame, SetBtn
 * pushes those flags to the input buttons and fight UI and drives the pointer animation for the
 * move and attack lessons. Because nextUIState is static, a stage set before this object exists,
 * or left by an earlier one, applies on its first Update.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 试玩关UI
    /// </summary>
    public class UIFSM_TrailerLevel : MonoBehaviour
    {
        /// <summary>
        /// OnDestroy clears this only when it still points at this object, so a newer instance is
        /// not wiped.
        /// </summary>
        public static UIFSM_TrailerLevel Instance;
        public void Awake()
        {
            Instance = this;
        }
        public void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }
        /// <summary>
        /// Static so that SetUIState works without an instance. It starts as None, which changes
        /// nothing.
        /// </summary>
        private static Enum_State nextUIState = Enum_State.None;
        public enum Enum_State
        {
            /// <summary>
            /// 试玩关
            /// </summary>
            Trailer,
            /// <summary>
            /// 普攻教学：只有摇杆
            /// </summary>
            MoveTeach,
            /// <summary>
            /// 暴击教学：有摇杆，普攻
            /// </summary>
            AttackTeach,
            /// <summary>
            /// 技能教学：有摇杆，普攻，技能
            /// </summary>
            SkillTeach,
            /// <summary>
            ///  大招教学：有摇杆，普攻，技能，大招
            /// </summary>
            BigSkillTeach,
            /// <summary>
            /// 正常战斗中
            /// </summary>
            NormalBattle,
            None,
        }
        private Enum_State curUIState = Enum_State.None;
        public static void SetUIState(Enum_State _state) { nextUIState = _state; }
        public void Update()
        {
            // SetUIByState runs only on frames where the queued state differs from the applied
            // one.
            if (curUIState != nextUIState)
            {
                curUIState = nextUIState;
                SetUIByState();
            }
            // Runs every fifth frame, so flags changed by SetUIByState or in the Inspector reach
            // the input buttons within five frames.
            if (Time.frameCount % 5 == 0)
            {
                SetBtn();
            }
        }
        private void SetUIByState()
        {
            switch (curUIState)
            {
                // Trailer removes actor control and hides all three controls. Each later stage
                // adds a control, and BigSkillTeach and NormalBattle apply the same settings as
                // SkillTeach.
                case Enum_State.Trailer:
                    {
                        Const.GameActorControl = false;
                        isShowMoveJoystick = false;
                        isShowAttackButton = false;
                        isShowSkillButtons = false;
                    }
                    break;
                case Enum_State.MoveTeach:
                    {
                        Const.GameActorControl = true;
                        isShowMoveJoystick = true;
                        isShowAttackButton = false;
                        isShowSkillButtons = false;
                    }
                    break;
                case Enum_State.AttackTeach:
                    {
                        Const.GameActorControl = true;
                        isShowMoveJoystick = true;
                        isShowAttackButton = true;
                        isShowSkillButtons = false;
                    }
                    break;
                case Enum_State.SkillTeach:
                    {
                        Const.GameActorControl = true;
                        isShowMoveJoystick = true;
                        isShowAttackButton = true;
                        isShowSkillButtons = true;
                    }
                    break;
                case Enum_State.BigSkillTeach:
                    {
                        Const.GameActorControl = true;
                        isShowMoveJoystick = true;
                        isShowAttackButton = true;
                        isShowSkillButtons = true;
                    }
                    break;
                case Enum_State.NormalBattle:
                    {
                        Const.GameActorControl = true;
                        isShowMoveJoystick = true;
                        isShowAttackButton = true;
                        isShowSkillButtons = true;
                    }
                    break;
                case Enum_State.None:
                    break;
                default:
                    break;
            }
        }
        public bool isShowMoveJoystick = false;
        public bool isShowAttackButton = false;
        public bool isShowSkillButtons = false;
        /// <summary>
        /// Time.time of the last pointer check in MoveTeach, used to limit that check to once a
        /// second.
        /// </summary>
        float lastTime;
        private void SetBtn()
        {
            if (curUIState == Enum_State.MoveTeach)
            {
                // During MoveTeach, the pointer is re-enabled at most once a second if it was
                // turned off. AttackTeach hides it, and other states leave it as it is.
                if (Time.time - lastTime > 1)
                {
                    lastTime = Time.time;
                    if (!G_LevelManager.instance.fightGoAnimRight.activeSelf)
                    {
                        G_LevelManager.instance.fightGoAnimRight.SetActive(true);
                    }
                }

            }
            else if (curUIState == Enum_State.AttackTeach)
            {
                if (G_LevelManager.instance.fightGoAnimRight.activeSelf)
                {
                    G_LevelManager.instance.fightGoAnimRight.SetActive(false);
                }
            }
            // Skill buttons are hidden through the fight UI's flag, which is the inverse of
            // isShowSkillButtons.
            Z_FightUI_Manager.ishideAllDownBtns = !isShowSkillButtons;

            Const.InputBtns.IsShowMoveJoystick = isShowMoveJoystick;
            Const.InputBtns.IsShowAttackTouchPad = isShowAttackButton;
        }
    }
}

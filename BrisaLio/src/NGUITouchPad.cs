/*
 * Attack pad that slides only along its local y axis and turns touches into control keys. Press
 * and drag events set bits in keyPressState. Every CONTROL_TIME_DELAY seconds Update reads the
 * bits, sends an up skill, a down skill or a normal attack to RENLETEC_GameController, shows or
 * hides the skill arrows, then clears the bits. A finger held near the center keeps the press bit,
 * so the attack repeats each tick until release.
 */
using UnityEngine;

public class NGUITouchPad : MonoBehaviour
{
    /// <summary>
    /// Bit flags combined in keyPressState; the up and down skills are sent as 512 and 1024
    /// directly.
    /// </summary>
    public const int KEYPRESS_NORMAL_ATTACK_HOLD = 0x1;
    public const int KEYPRESS_UP_SKILL = 0x2;
    public const int KEYPRESS_DOWN_SKILL = 0x4;
    public const int KEYPRESS_NORMAL_ATTACK_PRESS = 0x8;
    public const int KEYPRESS_NORMAL_ATTACK_RELEASE = 0x10;

    public const float CONTROL_TIME_DELAY = 0.1f;
    public const float CONTROL_SKILL_ACTIVE_VALUE = 15.0f;

    private Plane mPlane;

    private Vector3 mLastPos;

    private Vector3 center;

	[HideInInspector]
    public Vector2 position;

    private int keyPressState = 0;

    private float updatetimePass = 0;

    public GameObject upArrow;

    public GameObject downArrow;

    public float radius = 60f;

    private Transform myTr;

    public Vector3 scale = Vector3.one;
    private GameObject go_pressed;

    private int skillIndex = 0;
    private UICamera.MouseOrTouch pressedTouch;

    private bool upDownSwitch = true;


    void Awake()
    {
        myTr = transform;
    }
    void Start()
    {
        center = myTr.localPosition;
        mLastPos = myTr.position;
        // The drag plane faces the camera through the pad's starting position and is not moved
        // afterwards.
        mPlane = new Plane(Vector3.back, mLastPos);
    }
    void OnPress(bool pressed)
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            if (pressed)
            {
                pressedTouch = UICamera.currentTouch;
                go_pressed = pressedTouch.current;

                // Only a press with the pad within 10 units of its rest height starts an attack.
                if (myTr.localPosition.y < 10.0f)
                {

                    if (myTr.localPosition.y > -10.0f)
                    {
                        keyPressState |= KEYPRESS_NORMAL_ATTACK_PRESS;
                        mLastPos = UICamera.lastHit.point;
                    }
                }

            }
            else
            {
                myTr.localPosition = center;
                position.x = 0;
                position.y = 0;
                myTr.localPosition = Vector3.zero;
                //经过攻击键被时释放的逻辑
                keyPressState = clearFlag(keyPressState, KEYPRESS_NORMAL_ATTACK_PRESS);
            }
        }
    }
    public int clearFlag(int flag, int clearFlag)
    {
        // Example: clearFlag(0x9, 0x8) returns 0x1, keeping hold while dropping press.
        return (flag & (~clearFlag));
    }

    private void Update()
    {
        if (pressedTouch != null)
        {
            // If the touch ends up dragging some other object, the pad is recentred and a release
            // is simulated.
            if (pressedTouch.dragged == null || pressedTouch.dragged != go_pressed)
            {
                if (myTr.localPosition != Vector3.zero)
                {
                    myTr.localPosition = Vector3.zero;

                    OnPress(false);
                }
            }
        }
        if (updatetimePass > CONTROL_TIME_DELAY)
        {
            skillIndex = 0;
            // Priority is up skill, then down skill, then attack; state 0xA (up + press) picks
            // skill 1 and sends no attack this tick.
            if (upDownSwitch && (keyPressState & KEYPRESS_UP_SKILL) != 0)
            {
                skillIndex = 1; //小技能上
            }
            else if (upDownSwitch && (keyPressState & KEYPRESS_DOWN_SKILL) != 0)
            {
                skillIndex = 2; //小技能下
            }
			else if ((keyPressState & (KEYPRESS_NORMAL_ATTACK_HOLD | KEYPRESS_NORMAL_ATTACK_PRESS)) != 0)
			{
				// The attack is sent as the release key code, together with a guide hook and the
				// optional onClickAttack callback.
				RENLETEC_GameController.getInstance().recivedControlkey(KEYPRESS_NORMAL_ATTACK_RELEASE);
                
                C_NewbieGuideManager.gongjijinxing();
                if(Const.InputBtns.onClickAttack != null)
                    Const.InputBtns.onClickAttack();
			}
            // With the finger still down, hold and press stay set (state 0x9), so the next tick
            // attacks again; skill bits are dropped either way.
            if ((keyPressState & KEYPRESS_NORMAL_ATTACK_PRESS) != 0)
            {
                keyPressState = 0;
                keyPressState |= (KEYPRESS_NORMAL_ATTACK_HOLD | KEYPRESS_NORMAL_ATTACK_PRESS);
            }
            else
            {
                keyPressState = 0;
            }
            // The up arrow shows while the actor can change to skill 1, and a chosen up skill then
            // sends key 512; otherwise it calls SkillCoolDown(0) on the actor's UI.
            if (Z_Player_Manager.getInstants().actor_control != null && upDownSwitch && Z_Player_Manager.getInstants().actor_control.canbeChangeSkill(1, false)) //显示小技能
            {
                if (!upArrow.activeSelf)
                {
                    upArrow.SetActive(true);
                }

                if (skillIndex == 1)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(512);
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jichu1click");
                    LogSender.getInstants().sendLog("shanghuajineng");
                }

            }
            else
            {
                if (upArrow.activeSelf)
                {
                    upArrow.SetActive(false);
                }

                if (skillIndex == 1 && Z_Player_Manager.getInstants().actor_control != null)
                {
                    Z_Player_Manager.getInstants().actor_control.actor_control_ui.SkillCoolDown(0);
                }
            }

            // Same as above for the down arrow, skill 2, key 1024 and SkillCoolDown(1).
            if (Z_Player_Manager.getInstants().actor_control != null && upDownSwitch && Z_Player_Manager.getInstants().actor_control.canbeChangeSkill(2, false))  //显示小技能
            {
                if (!downArrow.activeSelf)
                {
                    downArrow.SetActive(true);
                }

                if (skillIndex == 2)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(1024);
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jichu2click");
                    LogSender.getInstants().sendLog("xiahuajineng");
                }
            }
            else
            {
                if (downArrow.activeSelf)
                {
                    downArrow.SetActive(false);
                }

                if (skillIndex == 2 && Z_Player_Manager.getInstants().actor_control != null)
                {
                    Z_Player_Manager.getInstants().actor_control.actor_control_ui.SkillCoolDown(1);
                }
            }
            updatetimePass = 0;
        }

        // Added after the check, so a tick fires only once more than 0.1 s has built up.
        updatetimePass += Time.deltaTime;
    }

    /// <summary>
    /// Turning this off blocks both skill directions and hides their arrows on the next tick;
    /// attacks still work.
    /// </summary>
    public void setUpDownOnOff(bool on)
    {
        upDownSwitch = on;
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
            float dist = 0;

            if (mPlane.Raycast(ray, out dist))
            {
                Vector3 currentPos = ray.GetPoint(dist);
                // Offset is measured between successive hit points, so the skill test below
                // depends on how far one drag event moves, not on total travel.
                Vector3 offset = currentPos - mLastPos;
                mLastPos = currentPos;

                offset.z = 0;
              
                myTr.position = currentPos;
                // The pad is pinned to x 0 with its y clamped to ±radius, default 60.
                if (myTr.localPosition.y > radius)
                {

                    myTr.localPosition = new Vector3(0, radius, 0);
                }
                else if (myTr.localPosition.y < -radius)
                {
                    myTr.localPosition = new Vector3(0, -radius, 0);
                }
                else
                {
                    myTr.localPosition = new Vector3(0, myTr.localPosition.y, 0);
                }

                // Example: one drag event whose hit point rises by 20, leaving the pad at local y
                // 25, sets the up bit; steps of 5 per event never trigger a skill.
                if (Mathf.Abs(offset.y) > CONTROL_SKILL_ACTIVE_VALUE)
                {
                    if (myTr.localPosition.y > CONTROL_SKILL_ACTIVE_VALUE)
                    {
                        keyPressState |= KEYPRESS_UP_SKILL;
                    }
                    else if (myTr.localPosition.y < -CONTROL_SKILL_ACTIVE_VALUE)
                    {
                        keyPressState |= KEYPRESS_DOWN_SKILL;
                    }
                }
            }
        }
    }
    public void OnEnable()
    {
        // Enabling or disabling drops any pending press or skill bits.
        keyPressState = 0;
    }
    public void OnDisable()
    {
        keyPressState = 0;
    }
}

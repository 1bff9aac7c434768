/*
 * Turns an up or down touch button into a vertical axis value in Const. Pressing sets moveState to
 * the button's btnType and records the touch point. Dragging can flip the direction once the
 * finger leaves the collider on the opposite side, and releasing, enabling or disabling resets it
 * to None. After each change UpdateMove writes +1, -1 or 0 to TouchJoyStick_y when islevel is set,
 * otherwise to JoyStick_y. The static currentPressedBtn makes only the button that took the press
 * react to drags.
 */
using UnityEngine;
public class UI_Control_MoveBtn : MonoBehaviour
{
    public BoxCollider boxCollider;
    public bool islevel;
    //键盘方向键状态
    public MoveDir moveState = MoveDir.None;
    //摇杆类型
    public MoveDir btnType = MoveDir.None  ;
    //放大比例
    public Vector3 scale = Vector3.one;
    /// <summary>
    /// Shared by every instance; cleared on release or disable only if it still points at this
    /// object, so another button's press is not erased.
    /// </summary>
    public static GameObject currentPressedBtn;
    private Plane mPlane;
    private Vector3 mLastPos;
    public void Awake()
    {
        boxCollider = GetComponent<BoxCollider>();
    }
    public void OnEnable()
    {
        moveState = MoveDir.None;
        UpdateMove();
    }
    public void OnDisable()
    {
        moveState = MoveDir.None;
        UpdateMove();

        if (currentPressedBtn == gameObject)
        {
            currentPressedBtn = null;
        }
    }
    void OnPress(bool press)
    {
        if (press)
        {
            moveState = btnType;
            currentPressedBtn = gameObject;
            mLastPos = UICamera.lastHit.point;
            // A plane facing the camera through the hit point, later used to project drag
            // positions into world space at the same depth.
            mPlane = new Plane(Vector3.back, mLastPos);
        }
        else
        {
            moveState = MoveDir.None;

            if (currentPressedBtn != null && currentPressedBtn == gameObject)
            {
                currentPressedBtn = null;
            }
        }
        UpdateMove();
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            if (gameObject != currentPressedBtn)
            {
                return;
            }
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
            float dist = 0f;
            if (mPlane.Raycast(ray, out dist))
            {
                Vector3 currentPos = ray.GetPoint(dist);
                switch (btnType)
                {
                    case MoveDir.Up:
                        // Flips to Down only once the finger goes below the collider's bottom
                        // edge; e.g. with center y 0 and extent 0.1, a finger at -0.15 gives Down,
                        // while -0.05 keeps Up.
                        if (currentPos.y < boxCollider.bounds.center.y - boxCollider.bounds.extents.y)
                        {
                            moveState = MoveDir.Down;
                        }
                        else
                        {
                            moveState = MoveDir.Up;
                        }
                        break;
                    case MoveDir.Down:
                        if (currentPos.y > boxCollider.bounds.center.y +boxCollider.bounds.extents.y)
                        {
                            moveState = MoveDir.Up;
                        }
                        else
                        {
                            moveState = MoveDir.Down;
                        }
                        break;
                    case MoveDir.None:
                        break;
                }
                UpdateMove();
            }
        }
    }
    /// <summary>
    /// Only the Y axis is written; the X value of the chosen pair is left unchanged, and any state
    /// other than Up or Down yields 0.
    /// </summary>
    private void UpdateMove()
    {
        if (islevel)
        {
            switch (moveState)
            {
                case MoveDir.Up:
                    Const.TouchJoyStick_y = 1;
                    break;
                case MoveDir.Down:
                    Const.TouchJoyStick_y = -1;
                    break;
                case MoveDir.None:
                    Const.TouchJoyStick_y = 0;
                    break;
                default:
                    Const.TouchJoyStick_y = 0;
                    break;
            }
        }
        else
        {
            switch (moveState)
            {
                case MoveDir.Up:
                    Const.JoyStick_y = 1;
                    break;
                case MoveDir.Down:
                    Const.JoyStick_y = -1;
                    break;
                case MoveDir.None:
                    Const.JoyStick_y = 0;
                    break;
                default:
                    Const.JoyStick_y = 0;
                    break;
            }
        }
    }
    public enum MoveDir
    {
        Up,
        Down,
        None,
    }
}

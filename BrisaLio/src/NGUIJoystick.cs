/*
 * On-screen movement stick for NGUI. A press anchors a drag plane at the hit point and, with
 * isMoveCenter, moves the stick base there. Drags then move the knob along that plane within
 * radius, and position exposes the offset scaled to about -1..1 per axis. Press, release and drag
 * are announced through three Action callbacks, and Update forces a release when the touch stops
 * dragging this object.
 */
using UnityEngine;

public class NGUIJoystick : MonoBehaviour
{

    [SerializeField]
    private Transform tr_touchPoint;
    [SerializeField]
    private Transform tr_center;
    [SerializeField]
    private Transform tr_bg;

    private Plane mPlane;
    Vector3 mLastPos;
    UIPanel mPanel;
    private Vector3 center;
    [HideInInspector]
    public Vector2 position;
    public System.Action onPressTrue;
    public System.Action onPressFalse;
    public System.Action onDraging;
    UICamera.MouseOrTouch pressedTouch;
    public bool isMoveCenter = true;
    public float radius = 2;
    public Vector3 scale = Vector3.one;
    private GameObject go_pressed;
    /// <summary>
    /// The background uses the larger scale while pressed and the smaller one when idle, but only
    /// when isMoveCenter is set.
    /// </summary>
    Vector3 clickDownScale = new Vector3(146, 146, 1);
    Vector3 clickUpScale = new Vector3(76, 76, 1);


    public void OnEnable()
    {
        tr_touchPoint.localPosition = Vector3.zero;
        position = Vector2.zero;
        tr_center.localPosition = Vector3.zero;
        if (tr_bg != null && isMoveCenter)
        {
            tr_bg.localScale = clickUpScale;
        }
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null)
        {
            Vector3 ve3 = box.center;
            ve3.y = 75;
            box.center = ve3;
        }
    }
    public void OnDisable()
    {
        tr_touchPoint.localPosition = Vector3.zero;
        position = Vector2.zero;
        tr_center.localPosition = Vector3.zero;
        if (tr_bg != null && isMoveCenter)
        {
            tr_bg.localScale = clickUpScale;
        }
    }

    void Start()
    {
        // Start runs after the first OnEnable has zeroed the knob, so center is the origin unless
        // the knob is moved in between.
        center = tr_touchPoint.localPosition;
    }
    void OnPress(bool pressed)
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            if (pressed)
            {
                pressedTouch = UICamera.currentTouch;
                pressedTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
                go_pressed = pressedTouch.pressed;
                mLastPos = UICamera.lastHit.point;
                mPlane = new Plane(Vector3.back, mLastPos);
                if (isMoveCenter)
                {
                    ResetParentPos(mLastPos);
                }
                // A zero-delta drag puts the knob at the press point at once and fires onDraging
                // once.
                OnDrag(Vector2.zero);
                if (onPressTrue != null)
                {
                    onPressTrue();
                }
                if (tr_bg != null && isMoveCenter)
                {
                    tr_bg.localScale = clickDownScale;
                }
            }
            else
            {
                tr_touchPoint.localPosition = center;
                tr_center.localPosition = Vector3.zero;
                position = Vector2.zero;
                if (onPressFalse != null)
                {
                    onPressFalse();
                }
                if (tr_bg != null && isMoveCenter)
                {
                    tr_bg.localScale = clickUpScale;
                }
            }
        }
    }

    public void Update()
    {
        if (pressedTouch != null)
        {
            // The touch object is kept after release, so this check keeps running; the nonzero
            // position test stops it from releasing twice.
            if (pressedTouch.dragged == null || pressedTouch.dragged != go_pressed)
            {
                if (position != Vector2.zero)
                {
                    OnPress(false);
                }
            }
        }

    }

    void ResetParentPos(Vector3 hitPos)
    {
        Vector3 tr_center_pos = new Vector3(hitPos.x, hitPos.y, tr_center.parent.position.z);
        tr_center.position = tr_center_pos;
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

                // The hit point is taken into the knob's local axes, scaled per axis by scale, and
                // turned back to world before being applied.
                currentPos = tr_touchPoint.InverseTransformDirection(currentPos);

                currentPos.Scale(scale);
                currentPos = tr_touchPoint.TransformDirection(currentPos);
                tr_touchPoint.position = currentPos;
                float dis = tr_touchPoint.localPosition.magnitude;
                // Clamping keeps the knob inside a circle of radius around its parent origin, so
                // each scaled axis stays within -1..1 when center is the origin.
                if (dis > radius)
                {
                    tr_touchPoint.localPosition = Vector3.ClampMagnitude(tr_touchPoint.localPosition, radius);
                }
                position.x = (tr_touchPoint.localPosition.x - center.x) / radius;
                position.y = (tr_touchPoint.localPosition.y - center.y) / radius;
            }
            if (onDraging != null)
            {
                onDraging();
            }
        }
    }
}

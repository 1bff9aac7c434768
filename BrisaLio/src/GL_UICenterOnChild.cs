using UnityEngine;

/// <summary>
/// UICenterOnChild is meant to be used in conjunction with a UIDraggablePanel. Attaching this script to a panel will make
/// it so that the dragging stops with the panel's center being 'snapped' to the nearest object. If the panel can be dragged
/// both horizontally and vertically, then the new centered object is determined by the distance from the panel's center.
/// </summary>

public class GL_UICenterOnChild : MonoBehaviour
{
    public GL_BaoXiangManager baoxiangManager;

    public SpringPanel.OnFinished onFinished;

    private UIDraggablePanel mDrag;
    private GameObject mCenteredObject;

    /// <summary>
    /// Strength of the spring, by default it's the same strength the UIDraggablePanel uses for its movement.
    /// </summary>
    public float springStrength = 8f;

    /// <summary>
    /// Child object currently in the center of the panel.
    /// </summary>

    public GameObject centeredObject { get { return mCenteredObject; } }

    void OnEnable() { Recenter(); }
    /// <summary>
    /// Snaps after a drag only while this component is enabled.
    /// </summary>
    void OnDragFinished() { if (enabled) Recenter(); }

    /// <summary>
    /// Recenter the draggable list on the center-most child.
    /// </summary>
    public void Recenter()
    {
        if (mDrag == null)
        {
            mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

            if (mDrag == null)
            {
                // Without a parent UIDraggablePanel the component turns itself off.
                Debug.LogWarning(GetType() + " requires " + typeof(UIDraggablePanel) + " on a parent object in order to work", this);
                enabled = false;
                return;
            }
            else
            {
                mDrag.onDragFinished = OnDragFinished;

                if (mDrag.horizontalScrollBar != null) mDrag.horizontalScrollBar.onDragFinished = OnDragFinished;
                if (mDrag.verticalScrollBar != null) mDrag.verticalScrollBar.onDragFinished = OnDragFinished;
            }
        }

        if (mDrag.panel == null) return;

        // Calculate the panel's center in world coordinates
        Vector4 clip = mDrag.panel.clipRange;
        Transform dt = mDrag.panel.cachedTransform;
        Vector3 center = dt.localPosition;
        center.x += clip.x;
        center.y += clip.y;
        center = dt.parent.TransformPoint(center);

        // Offset this value by the momentum
        Vector3 offset = center - mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
        mDrag.currentMomentum = Vector3.zero;

        // Determine the closest child to the center of the panel
        float min = float.MaxValue;
        Transform closest = null;
        Transform myTrans = transform;

        for (int i = 0, imax = myTrans.childCount; i < imax; ++i)
        {
            Transform t = myTrans.GetChild(i);
            float sqrDist = Vector3.SqrMagnitude(t.position - offset);

            if (sqrDist < min)
            {
                min = sqrDist;
                closest = t; 
                // Child names must end in a digit from 1 to 4; SetValue gets that digit minus one.
                // It runs for each nearer child found, so the closest child is applied last.
                baoxiangManager.SetValue(int.Parse(closest.name.Substring(closest.name.Length-1, 1)) - 1);
            }
        }
        if (closest != null)
        {
            mCenteredObject = closest.gameObject;

            // Calculate the necessary offset
            Vector3 localOffset = dt.InverseTransformPoint(closest.position);
            Vector3 worldCenter = dt.InverseTransformPoint(center);
            Vector3 moveBy = localOffset - worldCenter;

            // Remove all offsets that don't occur on the draggable axes
            if (mDrag.scale.x == 0f) moveBy.x = 0f;
            if (mDrag.scale.y == 0f) moveBy.y = 0f;
            if (mDrag.scale.z == 0f) moveBy.z = 0f;

            // Spring the panel to this calculated position
            SpringPanel.Begin(mDrag.gameObject, dt.localPosition - moveBy, springStrength).onFinished = onFinished;
        }
        else
        {
            mCenteredObject = null;
        }
    }
}

/*
 * Fits a camera's viewport and orthographic size to a region given by a Transform, whose position
 * is a pivot and whose lossyScale is taken as the region's size. Adjust works out the region's
 * world corners and projects them through MainCam into viewport coordinates. It then applies the
 * rect and the half-height through the base class helpers, each behind its own flag. Adjust reruns
 * every frame when isAlwaysAdjust is set, and the last corners are kept in fields so that the
 * gizmos can draw them.
 */
using UnityEngine;

public class Camera_Adjuster_AccordingTransform : Camera_Adjuster_Base
{

    /// <summary>
    /// Chooses whether targetTr.position marks the region's lower-left corner or its center.
    /// </summary>
    public enum TransformPivot
    {
        leftBottom,
        center
    }

    public Transform targetTr;
    public Camera mainCam;
    public bool isAlwaysAdjust = false;
    public bool isSetRect = true;
    public bool isSetSize = true;

    public Camera_Adjuster_AccordingTransform.TransformPivot trPivot = Camera_Adjuster_AccordingTransform.TransformPivot.center;

    /// <summary>
    /// Falls back to a fixed scene path when no camera is assigned, and logs an error if it still
    /// has none.
    /// </summary>
    public Camera MainCam
    {
        get
        {
            if (mainCam == null)
                mainCam = GameObject.Find("/MainUI/Camera").GetComponent<Camera>();

            if (mainCam == null)
            {
                Debug.LogError(gameObject.name + " 没找到相应的主相机");
            }

            return mainCam;

        }
    }

    Vector3 leftbuttomPoint;
    Vector3 righttopPoint;
    Vector2 leftbuttonPortPoint;
    Vector2 righttopPortPoint;
    float halfHeight;



    public void Update()
    {
        if (isAlwaysAdjust)
        {
            Adjust();
        }
    }    
    [ContextMenu("调整")]
    public override void Adjust()
    {

        Rect r = new Rect();

        // Example: position (0,0,0) and lossyScale (4,2,1) give the corners (-2,-1,-0.5) and
        // (2,1,0.5) with a center pivot, or (0,0,0) and (4,2,1) with a leftBottom pivot.
        switch (trPivot)
        {
            case TransformPivot.leftBottom:
                leftbuttomPoint = targetTr.position;
                righttopPoint = targetTr.position + targetTr.lossyScale;
                break;

            case TransformPivot.center:
                leftbuttomPoint = targetTr.position - targetTr.lossyScale * 0.5f;
                righttopPoint = targetTr.position + targetTr.lossyScale * 0.5f;
                break;
            default:
                leftbuttomPoint = targetTr.position;
                righttopPoint = targetTr.position + targetTr.lossyScale;
                break;
        }

        // Assigning to Vector2 drops the depth component, which the rect does not need.
        leftbuttonPortPoint = MainCam.WorldToViewportPoint(leftbuttomPoint);
        righttopPortPoint = MainCam.WorldToViewportPoint(righttopPoint);

        r.x = leftbuttonPortPoint.x;
        r.y = leftbuttonPortPoint.y;
        r.width = righttopPortPoint.x - leftbuttonPortPoint.x;
        r.height = righttopPortPoint.y - leftbuttonPortPoint.y;

        if (isSetRect)
        {
            AdjustRect(r);
        }

        if (isSetSize)
        {
            // Half of the region's world height becomes the orthographic size, so with a scale y
            // of 2 the size is 1.
            halfHeight = (righttopPoint.y - leftbuttomPoint.y) * 0.5f;
            AdjustSize(halfHeight);
        }

    }



    /// <summary>
    /// Red marks the last lower-left corner and blue the upper-right one; both stay at the origin
    /// until Adjust has run.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawCube(leftbuttomPoint, Vector3.one);
        Gizmos.color = Color.blue;
        Gizmos.DrawCube(righttopPoint, Vector3.one);
    }

    /// <summary>
    /// In the editor, fills the adjusted camera from this object when none is set.
    /// </summary>
    void Reset()
    {
        if (adjCam == null)
        {
            adjCam = GetComponent<Camera>();
        }
    }

}

using UnityEngine;

/// <summary>
/// By default Unity keeps the affected object at the same screen position, regardless of resolution.
/// Usually this behaviour makes sense, but it causes problems when the UI is anchored to the edges.
/// For example, your title and buttons will not always align with the edges of the screen.This script
/// fixes this problem by anchoring the object to the edge, even if the resolution changes.
/// </summary>

public class G_Anchor : MonoBehaviour
{
    public enum Side { left, up, right, down };

    public Camera useCamera;
    public Side side;

    //记录锚点后的对象坐标
    private Vector3 anchorPos = Vector3.zero;

    void Start()
    {
        if ( null == useCamera && null != G_PanelRoot.instance && null != G_PanelRoot.instance.uiCamera )
        {
            useCamera = G_PanelRoot.instance.uiCamera;
        }

        if (useCamera)
        {
            float width = Screen.width;
            float height = Screen.height;
            float viewBoardDistance = useCamera.orthographicSize;
            Vector3 anchorObjPos = gameObject.transform.position;
            Vector3 useCameraPos = useCamera.transform.position;
            //根据相机的参数计算出左，上，右，下的坐标位置
            if (side == Side.left)
            {
                // Half width is orthographicSize times aspect, e.g. size 5 at 1920x1080 gives an
                // offset of about 8.89.
                anchorPos = new Vector3(useCameraPos.x - width * viewBoardDistance / height, useCameraPos.y, anchorObjPos.z);
            }
            else if (side == Side.up)
            {
                anchorPos = new Vector3(useCameraPos.x, useCameraPos.y + viewBoardDistance, anchorObjPos.z);
            }
            else if (side == Side.right)
            {
                anchorPos = new Vector3(useCameraPos.x + width * viewBoardDistance / height, useCameraPos.y, anchorObjPos.z);
            }
            else if (side == Side.down)
            {
                anchorPos = new Vector3(useCameraPos.x, useCameraPos.y + -viewBoardDistance, anchorObjPos.z);
            }

            gameObject.transform.position = anchorPos;
        }
    }

    void Update()
    {
        /// 当锚点位置与对象位置不一样时，重新更换位置
        if (useCamera && gameObject.transform.position != anchorPos)
        {
            Vector3 objectPos = gameObject.transform.position;
            anchorPos = new Vector3(anchorPos.x, anchorPos.y, objectPos.z);
            gameObject.transform.position = anchorPos;
        }
    }
}

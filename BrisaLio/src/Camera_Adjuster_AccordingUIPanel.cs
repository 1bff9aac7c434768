/*
 * Fits a camera to the clip area of a UI panel. The panel's clip rectangle becomes world corners,
 * and these are projected through a reference camera into a viewport rect. The adjusted camera is
 * then centered on the clip area, with an orthographic size of half its world height. camType
 * chooses the reference camera between two that are found by scene path, and the rect and size
 * steps are each gated by their own flag.
 */
using UnityEngine;

public class Camera_Adjuster_AccordingUIPanel : Camera_Adjuster_Base
{
    /// <summary>
    /// Selects which scene path MainCam uses when no camera is assigned.
    /// </summary>
    public enum MainCameraType
    {
        mainCam,
        tipCam
    }

    public bool isSetRect = true;
    public bool isSetSize = true;

    public UIPanel panel;
    public MainCameraType camType;
    public Camera mainCam;
    public Camera tipCamera;

    Vector3 leftbuttomPoint;
    Vector3 righttopPoint;
    Vector2 leftbuttonPortPoint;
    Vector2 righttopPortPoint;
    float halfHeight;


    /// <summary>
    /// An object whose name starts with "ps", in any letter case, deactivates itself here, so the
    /// base OnEnable does not run and no delayed Adjust is scheduled for it.
    /// </summary>
    void Awake()
    {
        if (name.ToLower().StartsWith("ps"))
        {
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 主相机；
    /// </summary>
    public Camera MainCam
    {
        // Resolves the reference camera once, by camType. If it is still missing afterwards, the
        // getter only logs an error.
        get
        {
            if (mainCam == null)
                switch (camType)
                {
                    case MainCameraType.mainCam:
                        mainCam = GameObject.Find("/MainUI/Camera").GetComponent<Camera>();
                        break;
                    case MainCameraType.tipCam:
                        mainCam = GameObject.Find("/MainUI/Camera/Anchor/PanelRoot/tipCamera").GetComponent<Camera>();
                        break;
                    default:
                        break;
                }
            if (mainCam == null)
            {
                Debug.LogError(gameObject.name + " 没找到相应的主相机");
            }
            return mainCam;

        }
    }
    [ContextMenu("调整")]
    public override void Adjust()
    {
        // clipRange is read as a center (x,y) and a size (z,w), scaled per axis by lossyScale but
        // not rotated. Example: panel at the origin, clipRange (0,0,400,300) and scale 0.0025 give
        // the corners (-0.5,-0.375) and (0.5,0.375), and halfHeight 0.375.
        Rect r = new Rect();

        //中心坐标：
        leftbuttomPoint = panel.transform.position + new Vector3((panel.clipRange.x - panel.clipRange.z / 2) * panel.transform.lossyScale.x, (panel.clipRange.y - panel.clipRange.w / 2) * panel.transform.lossyScale.y, 0);
        righttopPoint = panel.transform.position + new Vector3((panel.clipRange.x + panel.clipRange.z / 2) * panel.transform.lossyScale.x, (panel.clipRange.y + panel.clipRange.w / 2) * panel.transform.lossyScale.y, 0);

        leftbuttonPortPoint = MainCam.WorldToViewportPoint(leftbuttomPoint);
        righttopPortPoint = MainCam.WorldToViewportPoint(righttopPoint);

        r.x = leftbuttonPortPoint.x;
        r.y = leftbuttonPortPoint.y;
        r.width = righttopPortPoint.x - leftbuttonPortPoint.x;
        r.height = righttopPortPoint.y - leftbuttonPortPoint.y;

        // The camera moves to the world center of the clip area, 200 units toward negative z from
        // the panel.
        this.adjCam.transform.position = panel.transform.position + new Vector3(panel.clipRange.x * panel.transform.lossyScale.x, panel.clipRange.y * panel.transform.lossyScale.y, -200);
        halfHeight = (righttopPoint.y - leftbuttomPoint.y) * 0.5f;

        if (isSetRect)
        {
            AdjustRect(r);            
        }

        if (isSetSize)
        {
            AdjustSize(halfHeight);            
        }
    }

}

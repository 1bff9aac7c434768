/*
 * Saves a camera's position and viewport rect and applies them again, widening or narrowing the
 * rect so the layout keeps the defaultWidth to defaultHeight aspect, centered, on screens of other
 * shapes. Record fills recordedCameraInfo from the camera. Adjust moves the camera back and
 * rebuilds its rect; it runs from the context menu, or from Start when isSetOnStart is on.
 */
using UnityEngine;

public class Camera_Adjuster : MonoBehaviour
{
    public CameraInfo recordedCameraInfo;

    public Camera cam;
    public bool isSetOnStart = false;

    public Camera Cam
    {
        get
        {
            if (cam == null)
            {
                cam = GetComponent<Camera>();
            }
            return cam;
        }
    }

    public bool isDebug
    {
        get { return Const.isDebug; }
    }

    private void Start()
    {
        if (!isSetOnStart)
        {
            return;
        }
        Adjust();
    }

    protected virtual void OnEnable()
    {

    }

    protected virtual void OnDisable()
    {

    }

    protected virtual void Awake()
    {
       
    }
    [ContextMenu("调整相机")]
    public void Adjust()
    {
        AdjustCameraPos(recordedCameraInfo.cameraPos);
        AdjustViewportAccordingCameraInfo(recordedCameraInfo);
    }

    public void AdjustCameraPos(Vector3 pos)
    {
        Cam.transform.position = pos;
    }
    /// <summary>
    /// wid and height recover the full screen size from the pixel size and the current rect
    /// fraction, and w is the width of the design aspect at that height. The recorded x and width
    /// are read as fractions of w and turned into fractions of wid, while y and height are kept as
    /// they are. Example: 2000x800 pixels with a full rect, a recorded x of 0 and a width of 1 give
    /// w 1280, width 0.64 and x 360/2000 = 0.18.
    /// </summary>
    public void AdjustViewportAccordingCameraInfo(CameraInfo camInfo)
    {
        int wid = (int)(Cam.pixelWidth / Cam.rect.width);
        int height = (int)(Cam.pixelHeight / Cam.rect.height);
        if (isDebug)
        {
            Debug.Log("当前屏幕的宽:" + wid + "和当前屏幕的高：" + Screen.height);
        }
        int h = height;
        int w = (int)((defaultWidth * 1.0f / defaultHeight) * h);

        if (isDebug)
        {
            Debug.Log("应有的屏幕的宽：" + w + "应有屏幕的高：" + h);
        }
        float width = camInfo.width * w / wid;

        float x = ((wid - w) * 1.0f / 2.0f + camInfo.x * w) / wid;

        Rect rect = Cam.rect;
        rect.width = width;
        rect.x = x;
        rect.y = camInfo.y;
        rect.height = camInfo.height;

        Cam.rect = rect;
    }


    public int defaultHeight = 800;
    public int defaultWidth = 1280;


    [ContextMenu("记录相机数据")]
    public void Record()
    {
        recordedCameraInfo = new CameraInfo();
        recordedCameraInfo.cameraPos = Cam.transform.position;
        recordedCameraInfo.x = Cam.rect.x;
        recordedCameraInfo.y = Cam.rect.y;
        recordedCameraInfo.width = Cam.rect.width;
        recordedCameraInfo.height = Cam.rect.height;
    }


    /// <summary>
    /// The value is assigned directly as the culling bitmask. The Cam check also fills cam through
    /// the lazy lookup before it is used.
    /// </summary>
    public void SetCamLayerMask(int layer)
    {
        if (Cam != null)
        {
            this.cam.cullingMask = layer;
        }
    }
}

/*
 * Editor helper that fits adjustCam to a BoxCollider. It centers the camera on the box, sets the
 * orthographic size to half the box's height, and sets the viewport to the area where the box's
 * bounds project in mainCam.
 */
using UnityEngine;

public class Camera_SetHelper : MonoBehaviour
{
    public Camera mainCam;
    public Camera adjustCam;
    public BoxCollider box;

    



    [ContextMenu("根据参照设置相机")]
    void Adjust()
    {
        // All three references must be assigned in the inspector, because none of them is looked
        // up.
        Vector3 pos = box.transform.position;
        pos.z = adjustCam.transform.position.z;
        adjustCam.transform.position = pos;


        adjustCam.orthographicSize = box.bounds.size.y / 2.0f;

        Vector3 min = box.bounds.min;
        Vector3 max = box.bounds.max;

        Rect r = new Rect();
        r.x = mainCam.WorldToViewportPoint(min).x;
        r.y = mainCam.WorldToViewportPoint(min).y;
        r.width = mainCam.WorldToViewportPoint(max).x - mainCam.WorldToViewportPoint(min).x;
        r.height = mainCam.WorldToViewportPoint(max).y - mainCam.WorldToViewportPoint(min).y;

        adjustCam.rect = r;

        Debug.Log("设置完成");
    }

}

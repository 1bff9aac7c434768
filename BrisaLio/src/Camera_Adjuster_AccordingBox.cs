/*
 * Fits the adjusted orthographic camera to a BoxCollider. The camera is centered on the box, shows
 * the box's full height, and takes as its viewport the area where the box appears in a main
 * camera, which is found by a fixed scene path when none is assigned.
 */
using UnityEngine;

public class Camera_Adjuster_AccordingBox : Camera_Adjuster_Base {
    public Camera mainCam;
    public BoxCollider box;
    public Camera MainCam
    {
        get
        { 
            if(mainCam==null)
                mainCam = GameObject.Find("/MainMenu/Camera").GetComponent<Camera>();

            return mainCam; 
        }
    }
    [ContextMenu("根据参照设置相机")]
    public override void Adjust()
    {
        Vector3 pos = box.transform.position;
        pos.z = adjCam.transform.position.z;
        adjCam.transform.position = pos;


        // Orthographic size is half of the visible height, so the box's height fills the view
        // exactly.
        adjCam.orthographicSize = box.bounds.size.y / 2.0f;

        Vector3 min = box.bounds.min;
        Vector3 max = box.bounds.max;

        // The rect spans the MainCam viewport projections of the min and max corners of the
        // bounds.
        Rect r = new Rect();
        r.x = MainCam.WorldToViewportPoint(min).x;
        r.y = MainCam.WorldToViewportPoint(min).y;
        r.width = MainCam.WorldToViewportPoint(max).x - MainCam.WorldToViewportPoint(min).x;
        r.height = MainCam.WorldToViewportPoint(max).y - MainCam.WorldToViewportPoint(min).y;

        adjCam.rect = r;

        Debug.Log("设置完成");
        
    }

}

/*
 * Serializable snapshot of a camera's world position and its viewport rectangle, so that a camera
 * layout can be stored and applied again later.
 */
using UnityEngine;
using System;

[Serializable]
public class CameraInfo
{
    public Vector3 cameraPos;
    public float height;            //相机的视图高；
    public float width;             //相机的视图宽；
    public float x;                 //相机的视图的左下角的点的x坐标；
    public float y;                 //相机的视图的左下角的点的y坐标；

    /// <summary>
    /// Copies each of the five fields by value from camInfo.
    /// </summary>
    public void CopyFrom(CameraInfo camInfo)
    {
        cameraPos = camInfo.cameraPos;
        height = camInfo.height;
        width = camInfo.width;
        x = camInfo.x;
        y = camInfo.y;
    }
}

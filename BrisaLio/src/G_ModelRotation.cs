/*
 * Turns this object a few degrees about y depending on where its starting x lies relative to the
 * camera controller's current x. Start records that x, the original local rotation and a window
 * width; each Update rebuilds the window around the camera and maps the offset linearly to an
 * angle. Left of the window the angle is held at maxRotation, right of it at minRotation.
 */
using UnityEngine;

public class G_ModelRotation : MonoBehaviour
{
    private float positionX;
    private Quaternion defaultAngle;

    public float minRotation = -5f;
    public float maxRotation = 5f;

    public float minBounds = 50f;
    public float maxBounds = 50f;

    private float width;
    private float cameraMinX;
    private float cameraCenterX;
    private float cameraMaxX;

    void Start()
    {
        positionX = transform.position.x;

        defaultAngle = transform.localRotation;

        if (null != G_CameraController.instance)
        {
            // The width is fixed once here and stays 0 if no camera controller exists yet.
            width = G_CameraController.instance.cameraCentre.x + minBounds + maxBounds;
        } 
    }

    void Update()
    {
        if(null != G_CameraController.instance)
        {
            cameraCenterX = G_CameraController.instance.transform.position.x;

            cameraMinX = cameraCenterX - width - minBounds;
            cameraMaxX = cameraCenterX + width - maxBounds;

            float angle = 0;

            if(positionX >= cameraMinX && positionX <= cameraMaxX)
            {
                if (positionX <= cameraCenterX)
                {
                    // Example: with cameraMinX -250 and width 200, x -250 gives maxRotation,
                    // falling linearly to 0 at x -50.
                    angle = (maxRotation - ((positionX - cameraMinX) / width) * maxRotation) / 180 * Mathf.PI;

                }else
                {
                    angle = (minRotation - ((cameraMaxX - positionX) / width) * minRotation) / 180 * Mathf.PI;

                }

            }else if(positionX < cameraMinX)
            {
                angle = maxRotation / 180 * Mathf.PI;

            }else if (positionX > cameraMaxX)
            {
                angle = minRotation / 180 * Mathf.PI;

            }

            // Half the radian angle is added straight to the saved rotation's y component.
            transform.localRotation = new Quaternion(defaultAngle.x, defaultAngle.y + angle / 2, defaultAngle.z, defaultAngle.w);
        }  
    }
}

/*
 * Sets the camera's local z once at start from the screen's height-to-width ratio, multiplied by
 * 100 and truncated; x and y are kept.
 */
using UnityEngine;

public class Z_MyRole_playerCamera : MonoBehaviour {
    public Transform camera_tran;
    void Start () {
     // For example, 1080x1920 gives 56, so z is -1143, and 768x1024 gives 75, so z is -1411.
     int random = (int)(((float)Screen.height/(float)Screen.width) * 100);

        if (random > 70 && random <= 75) {
            camera_tran.localPosition = new Vector3(camera_tran.localPosition.x,camera_tran.localPosition.y,-1411);
        }else if (random > 58 && random <= 70) {
            camera_tran.localPosition = new Vector3(camera_tran.localPosition.x,camera_tran.localPosition.y,-1251);
        }else{
            camera_tran.localPosition = new Vector3(camera_tran.localPosition.x,camera_tran.localPosition.y,-1143);
        }
    }
}

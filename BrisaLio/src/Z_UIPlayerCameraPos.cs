/*
 * Picks the camera's local position once at start from the screen's height-to-width ratio, sorted
 * into three bands.
 */
using UnityEngine;

public class Z_UIPlayerCameraPos : MonoBehaviour
{
    public Transform camera_tran;
    public Vector3[] pos;
    void Start ()
    {
	    // Ratio times 100, truncated. A 2048x1536 screen gives 75 and the first band, 1920x1200
	    // gives 62 and the second, and 1920x1080 gives 56 and the last.
	    int BILI = (int) (((float)UnityEngine.Screen.height / (float)UnityEngine.Screen.width)*100);
        // With no inspector-set array only z changes. With one, pos needs at least three entries,
        // one per band, in the same order.
        if (pos == null || pos.Length == 0)
        {
            if (BILI > 70 && BILI <= 75)
            {
                camera_tran.localPosition = new Vector3(camera_tran.localPosition.x, camera_tran.localPosition.y, -1280f);
            }
            else if (BILI > 58 && BILI <= 70)
            {
                camera_tran.localPosition = new Vector3(camera_tran.localPosition.x, camera_tran.localPosition.y, -1140f);
            }
            else
            {
                // Covers ratios of 58 or less and those above 75, so screens taller than they are
                // wide also land here.
                camera_tran.localPosition = new Vector3(camera_tran.localPosition.x, camera_tran.localPosition.y, -1021f);
            }
        }
        else
        {
            if (BILI > 70 && BILI <= 75)
            {
                camera_tran.localPosition = pos[0];
            }
            else if (BILI > 58 && BILI <= 70)
            {
                camera_tran.localPosition = pos[1];
            }
            else
            {
                camera_tran.localPosition = pos[2];
            }
        }
    }
}

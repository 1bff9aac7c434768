/*
 * On start, finds the children named "1", "2" and so on in order, and logs their local positions
 * as x;y;z lines, one per child, through Z_Tools.DebugLogError.
 */
using UnityEngine;

public class Z_Level_ShouQiangTui : MonoBehaviour {

    void Start()
    {
        string positions = string.Empty;
        for (int i = 0; i < transform.childCount; i++)
        {
            int childNumber = i + 1;
            Transform tr = transform.FindChild(childNumber.ToString());

            positions += tr.localPosition.x + ";" + tr.localPosition.y + ";" + tr.localPosition.z + "\n";

        }

        Z_Tools.DebugLogError(positions);
    }
}

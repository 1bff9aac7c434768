/*
 * Lays out the top hall buttons on demand. While the static isUpdateUpBtnspos is set, Update
 * places the active buttons in up to two rows and then clears the flag. Setting the flag again
 * triggers a new layout.
 */
using UnityEngine;
using System.Collections;

public class Z_Hall_UpBtns : MonoBehaviour {

    public GameObject[] btn_gos;

    public static bool isUpdateUpBtnspos = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (isUpdateUpBtnspos)
        {
            ArrayList trans_list = new ArrayList();
            for (int i = 0; i < btn_gos.Length; i++)
            {
                if (btn_gos[i].activeSelf)
                {
                    trans_list.Add(btn_gos[i].transform);
                }
            }
            for (int i = 0; i < trans_list.Count; i++)
            {
                Transform t_trans = trans_list[i] as Transform;
                // The first six active buttons sit in the row at y = -25, at x = -183, -253 and so
                // on, 70 apart. From the seventh on, x restarts at -183 in the row at y = -95, so
                // the eighth (i = 7) lands at -253.
                if (i >= 6)
                {
                    t_trans.localPosition = new Vector3(-183 - 70 * (i - 6), -95, t_trans.localPosition.z);
                }
                else 
                {
                    t_trans.localPosition = new Vector3(-183 - 70 * i, -25, t_trans.localPosition.z);
                }
            }

            isUpdateUpBtnspos = false;
        }
	}
}

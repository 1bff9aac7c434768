/*
 * Switches between an mm:ss countdown and the libao_wz_sp sprite, based on the remaining seconds
 * and a gift count.
 */
using UnityEngine;

public class Z_Hall_LiBaoTime : MonoBehaviour
{

    public UILabel time_label;
    public GameObject go;

    public UISprite libao_wz_sp;

    // Use this for initialization
    void Start()
    {

    }

    public void InitLabel(float time,int count_libao)
    {
        // Any positive count_libao hides the countdown regardless of time, the same as time
        // reaching zero.
        if (count_libao > 0)
        {
            go.SetActive(false);

            libao_wz_sp.enabled = true;
        }
        else if (time<=0)
        {
            go.SetActive(false);

            libao_wz_sp.enabled = true;
        }
        else
        {
            // Example: 125.7 seconds gives minute 2 and second 5, shown as "02:05".
            int minute = (int)(time / 60);
            int second = (int)(time % 60);
            time_label.text = minute.ToString("d2") + ":" + second.ToString("d2");

            go.SetActive(true);

            libao_wz_sp.enabled = false;
        }
    }

}

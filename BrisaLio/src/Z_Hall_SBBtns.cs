/*
 * Keeps two side buttons in step with player state. Slot 0 depends on package unlocking; slot 1
 * depends on a function-open flag and the static isShowHeiShiBtn. UpdateBtns throttles refreshes
 * to once per second and then packs the visible buttons into a row.
 */
using UnityEngine;

public class Z_Hall_SBBtns : MonoBehaviour {

    public Transform[] sb_btns;

    public static bool isShowHeiShiBtn = false;

    private float wait_update_time;

    private float package_unlock_time;

	// Use this for initialization
	void Start () {
	
	}

    public void UpdateBtns()
    {
        // The timer starts at 0, so the first call refreshes at once.
        wait_update_time -= Time.deltaTime;

        if (wait_update_time <= 0)
        {
            UpdateBeiBaoBtn();
            UpdateHeiShiBtn();
            UpdateBtnsPos();
            wait_update_time = 1;
        }
    }

    public void UpdateBeiBaoBtn()
    {
        package_unlock_time = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getPackageUnLockedTimeLeft(Z_Player_Manager.getInstants());
        int locked_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getlockedPackageCount();
        // Slot 0 shows only when the unlock timer has run out and at least one locked package slot
        // remains.
        if (package_unlock_time <= 0 && locked_num > 0)
        {
            // SetActive is called only when the state actually changes.
            if (!sb_btns[0].gameObject.activeSelf)
            {
                sb_btns[0].gameObject.SetActive(true);
            }
        }
        else
        {
            if (sb_btns[0].gameObject.activeSelf)
            {
                sb_btns[0].gameObject.SetActive(false);
            }
        }
    }

    public void UpdateHeiShiBtn()
    {
        // A zero in function_open[0] hides slot 1 whatever isShowHeiShiBtn says.
        if (Z_Player_Function.getInstants().function_open[0] == 0)
        {
            if (sb_btns[1].gameObject.activeSelf)
            {
                sb_btns[1].gameObject.SetActive(false);
            }
        }
        else
        {
            if (isShowHeiShiBtn)
            {
                if (!sb_btns[1].gameObject.activeSelf)
                {
                    sb_btns[1].gameObject.SetActive(true);
                }
            }
            else
            {
                if (sb_btns[1].gameObject.activeSelf)
                {
                    sb_btns[1].gameObject.SetActive(false);
                }
            }
        }
    }

    public void UpdateBtnsPos()
    {
        int t_index = 0;
        for (int i = 0; i < sb_btns.Length; i++)
        {
            Transform t_trans = sb_btns[i];
            if (t_trans.gameObject.activeSelf)
            {
                // Visible buttons are spaced 65 units leftward in array order; if slot 0 is
                // hidden, slot 1 moves to x = 0. Hidden buttons keep their position.
                t_trans.localPosition = new Vector3( t_index * -65 , t_trans.localPosition.y , t_trans.localPosition.z );
                t_index++;
            }
        }
    }
}

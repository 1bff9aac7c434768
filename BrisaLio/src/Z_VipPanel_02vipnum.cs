/*
 * Shows a VIP level as one or two digit sprites named vip_new_wz_ plus the digit, redrawing only
 * when the number differs from the last one drawn.
 */
using UnityEngine;

public class Z_VipPanel_02vipnum : MonoBehaviour
{
    public GameObject vip_num_go;
    public GameObject no_vip_go;
    public UISprite   vip_sp_01;
    public UISprite   vip_sp_02;

    private int vip_nn = -1;

    void Start()
    {
    
    }

    /// <summary>
    /// vip_nn starts at -1, so the first call always draws; no_vip_go may be left unassigned.
    /// Levels of 10 or more are split into tens and units and placed at x 0, while single digits
    /// hide the second sprite and sit at one_x; for example, 12 gives vip_new_wz_1 and
    /// vip_new_wz_2.
    /// </summary>
    public void UpdateVipNum( int num ,int one_x = 8 )
    {
        if( vip_nn != num )
        {
            vip_nn = num;
            vip_num_go.SetActive(true);
            if (no_vip_go != null)
            {
                no_vip_go.SetActive(false);
            }
            if (num >= 10)
            {
                int gewei = num % 10;
                int shiwei = num / 10;
                vip_sp_01.spriteName = "vip_new_wz_" + shiwei;
                vip_sp_02.enabled = true;
                vip_sp_02.spriteName = "vip_new_wz_" + gewei;
                vip_num_go.transform.localPosition = new Vector3(0, vip_num_go.transform.localPosition.y, vip_num_go.transform.localPosition.z);
            }
            else
            {
                vip_sp_02.enabled = false;
                vip_sp_01.spriteName = "vip_new_wz_" + num;
                vip_num_go.transform.localPosition = new Vector3(one_x, vip_num_go.transform.localPosition.y, vip_num_go.transform.localPosition.z);
            }
        }
        
    }
}

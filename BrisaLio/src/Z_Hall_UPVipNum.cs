/*
 * Shows the VIP level with one or two digit sprites, redrawing only when the level changes; a
 * click opens the VIP screen through Z_Hall_MonoManager.
 */
using UnityEngine;

public class Z_Hall_UPVipNum : MonoBehaviour {

    public GameObject vip_num_go;

    public GameObject no_vip_go;

    public UISprite vip_sp_01;

    public UISprite vip_sp_02;

    /// <summary>
    /// Starts at -1 so that the first call always redraws, even for level 0.
    /// </summary>
    private int vip_nn = -1;

	// Use this for initialization
	void Start () {
	
	}

    public void UpdateVipNum(int num)
    {
        if (vip_nn != num)
        {
            vip_nn = num;
            vip_num_go.SetActive(true);
            if (no_vip_go != null)
                no_vip_go.SetActive(false);
            // 12 splits into tens 1 and ones 2 and shifts the group to x = -10. A single digit
            // such as 7 hides the second sprite and sits at x = 0.
            if (num >= 10)
            {
                int ones = num % 10;
                int tens = num / 10;
                vip_sp_01.spriteName = "zhandouli_" + tens;
                vip_sp_02.enabled = true;
                vip_sp_02.spriteName = "zhandouli_" + ones;
                vip_num_go.transform.localPosition = new Vector3(-10, vip_num_go.transform.localPosition.y, vip_num_go.transform.localPosition.z);
            }
            else
            {
                
                vip_sp_02.enabled = false;
                vip_sp_01.spriteName = "zhandouli_" + num;
                vip_num_go.transform.localPosition = new Vector3(0, vip_num_go.transform.localPosition.y, vip_num_go.transform.localPosition.z);
            }
        }
    }

    void OnClick() 
    {
        Z_Hall_MonoManager.Instance.ShowVip(0);
    }
}

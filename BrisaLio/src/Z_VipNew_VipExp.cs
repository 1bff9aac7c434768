//VIP等级
using UnityEngine;

public class Z_VipNew_VipExp : MonoBehaviour
{
    public UISprite label_sp_01;
    public UISprite label_sp_02;

    public Transform num_tran;
    public UISprite[] num_sps;
    public UISprite exp_sp;

    public Z_VipPanel_02vipnum vip_num;

	void Start ()
	{
	
	}

    /// <summary>
    /// The remaining amount is the next level's requirement minus getRealTotalRMB, and the bar fill
    /// is their ratio; 300 paid against 1000 needed shows 700 with a fill of 0.3. The next level is
    /// passed to vip_num with one_x 0.
    /// </summary>
    public void UpdateVipExp( int current_vip , int next_vip )
    {
        int player_rmb = Z_Player_Manager.getInstants().getPlayeInfo().getRealTotalRMB();
        int next_vip_need_num = VipControl.getInstance().getVIPNeedRMBNum(next_vip);
        int need_num = next_vip_need_num - player_rmb;
        SetNeedRMBNum( need_num );
        float exp_scale = (float)player_rmb / (float)next_vip_need_num;
        exp_sp.fillAmount = exp_scale;

        vip_num.UpdateVipNum(next_vip,0);
       
    }

    /// <summary>
    /// Hides every digit sprite, then shows one zhandouli_ sprite per character of the number, so
    /// the number must not have more characters than num_sps has sprites.
    /// </summary>
    public void SetNeedRMBNum( int num )
    {
        string num_str = num.ToString();
        for( int i = 0; i < num_sps.Length; i ++ )
        {
            num_sps[i].enabled = false;
        }
        for( int i = 0; i < num_str.Length; i ++ )
        {
            string num_one = num_str.Substring(i,1);
            num_sps[i].enabled = true;
            num_sps[i].spriteName = "zhandouli_" + num_one;
        }
        SetLabelPos( num_str.Length );
    }

    /// <summary>
    /// Moves the two labels 10 units per digit out to either side, shifts the digit row left by 10
    /// per extra digit, and moves the VIP number right from 101. With 3 digits, the labels sit at
    /// -30 and 30, the digits at -20 and the VIP number at 121.
    /// </summary>
    public void SetLabelPos( int num_length )
    {
        label_sp_01.transform.localPosition = new Vector3( -10 * num_length, label_sp_01.transform.localPosition.y, label_sp_01.transform.localPosition.z );
        label_sp_02.transform.localPosition = new Vector3( 10 * num_length, label_sp_02.transform.localPosition.y, label_sp_02.transform.localPosition.z );
        num_tran.localPosition = new Vector3( -10*(num_length-1), num_tran.localPosition.y, num_tran.localPosition.z );

        vip_num.transform.localPosition = new Vector3( 101 + 10*(num_length - 1), vip_num.transform.localPosition.y, vip_num.transform.localPosition.z );
    }
}

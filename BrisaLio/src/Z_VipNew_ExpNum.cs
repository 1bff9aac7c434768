//VIP经验 VIP升级
using UnityEngine;

public class Z_VipNew_ExpNum : MonoBehaviour
{
	public GameObject InVip_go;
    public Z_Store_VipNum current_vip_num_l;
    public Z_Store_VipNum pass_vip_num_l;

    public Z_VipNew_VipExp vip_exp;

	void Start ()
	{
		
	}

    /// <summary>
    /// Compares the viewed level with the player's. Lower levels, and the player's own level when
    /// it is the maximum, show the passed view. The player's own level below the maximum shows
    /// progress to the next level, and higher levels show progress toward that level itself.
    /// Example: for a player at 3, viewing 3 shows progress to 4, and viewing 5 shows progress to
    /// 5.
    /// </summary>
    public void UpdateNum( int current_vip_num )
    {
        int player_vip_num = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
        int maxVipLv = VipControl.getInstance().getMaxVipLv();
        if ( current_vip_num < player_vip_num )
        {
            pass_vip_num_l.Init( current_vip_num );
            pass_vip_num_l.gameObject.SetActive(true);
            InVip_go.SetActive(false);
        }
        else if ( current_vip_num == player_vip_num )
        {
            if (player_vip_num == maxVipLv)
            {
                pass_vip_num_l.Init(current_vip_num); //满级 没得下一级
                pass_vip_num_l.gameObject.SetActive(true);
                InVip_go.SetActive(false);
            }
            else { 
                current_vip_num_l.Init( current_vip_num );
                pass_vip_num_l.gameObject.SetActive(false);
                InVip_go.SetActive(true);
            
                vip_exp.UpdateVipExp( player_vip_num, current_vip_num + 1 );
            }
        }
        else
        {
            
            current_vip_num_l.Init( current_vip_num );
            pass_vip_num_l.gameObject.SetActive(false);
            InVip_go.SetActive(true);
            vip_exp.UpdateVipExp( player_vip_num, current_vip_num );

        }
    }

}

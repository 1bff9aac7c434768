/*
 * Shows how many uses of one activity type the player has left out of a total. Below the top VIP
 * level it also shows the next VIP level that would raise that activity's count, and by how much.
 * Show stores m_type and the VIP level first, and GetVipCishu and JiexiVipCishu both rely on them.
 * The m_bChongzhi flag set in Show decides what ChongZhi opens.
 */
using UnityEngine;
/// <summary>
/// 活动次数界面
/// </summary>
public class GL_HuodongCishuUI: MonoBehaviour
{
	//当前剩余
	public UILabel dangqianCishu;
	//总次数
	public UILabel zongCishu;
	//当前VIP
	public UILabel dangqianVIP;
	//下一级VIP
	public UILabel xiayijiVIP;
	//玩家剩余次数
	public UILabel shengyuCishu;
	//能够增加的次数
	public UILabel zengjiaCishu;
	//按钮
	public GameObject[] chongzhiBtn;
	public GameObject[] maxVip; 

	//VIP等级
	private int m_iVip;
	//类型0、打小偷　１、打贴　　２、王上打灯笼　３、乱豆
	private int m_type;
	private int m_iVipCishu;

	private bool m_bChongzhi;

	/// <summary>
	/// The count text is built as current/total. The current part uses Const.Color_Ren when it is
	/// zero and white otherwise. The total is white at VIP 0 and green at any higher level, so 0
	/// uses at VIP 2 gives a Color_Ren "0" followed by a green "/5".
	/// </summary>
	public void Show(int current,int total,int type)
	{
		gameObject.SetActive(true);

		m_type = type;
		string str = string.Empty;
		if(current == 0)
		{
			str = Z_Tools.SetStringColor(Const.Color_Ren,current.ToString(),null);
		}
		else
		{
			str = Z_Tools.SetStringColor(Const.Color_White,current.ToString(),null);
		}
		m_iVip = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
		if(m_iVip == 0)
		{
			str += "/" + Z_Tools.SetStringColor(Const.Color_White,total.ToString(),null);
		}
		else
		{
			str += "/" + Z_Tools.SetStringColor(Const.Color_Green,total.ToString(),null);
		}
		dangqianCishu.text = str;
		// At the top VIP level only maxVip[1] is shown, and the VIP labels, remaining count and
		// button states are left as they were.
		if(VipControl.getInstance().getMaxVipLv() == m_iVip)
		{
			maxVip[0].SetActive(false);
			maxVip[1].SetActive(true);
		}else
		{
			maxVip[0].SetActive(true);
			maxVip[1].SetActive(false);
			dangqianVIP.text = "VIP " + m_iVip.ToString();
			shengyuCishu.text = current.ToString();
			//得到当前VIP可以进行的次数
			m_iVipCishu = GetVipCishu();
			JiexiVipCishu(m_iVip);
			// With no uses left, chongzhiBtn[0] is shown and ChongZhi opens the diamond purchase;
			// otherwise chongzhiBtn[1] is shown and ChongZhi opens the VIP panel.
			m_bChongzhi = (current==0?true:false);
			chongzhiBtn[0].gameObject.SetActive(m_bChongzhi);
			chongzhiBtn[1].gameObject.SetActive(!m_bChongzhi);
		}
	}


	/// <summary>
	/// Climbs VIP levels from the given one until a level's count for m_type exceeds m_iVipCishu,
	/// then shows that level and the difference. For example, with m_iVipCishu 3, level 2 giving 3
	/// and level 3 giving 5, the labels read VIP 3 and 2. Level 0 yields 0, so unless m_iVipCishu
	/// is negative it moves on to level 1. Past the top level it returns without touching the
	/// labels.
	/// </summary>
	private void JiexiVipCishu(int vip)
	{
		int maxVip = VipControl.getInstance().getMaxVipLv();
		if(maxVip < vip)
		{
			return;
		}
		int cishu=0;
		if(vip != 0)
		{
			Vip vip_data  = VipControl.getInstance().getVipByVipNum(vip);
			switch(m_type)
			{
			case 0:
				cishu = vip_data.getFunction8();
				break;
			case 1:	
				cishu = vip_data.getFunction10();
				break;
			case 2:	

				cishu = vip_data.getFunction9();
				break;
			case 3:	

				cishu =vip_data.getFunction7();
				break;
			}
		}
		///得到能够增加的次数
		if(m_iVipCishu <cishu)
		{
			xiayijiVIP.text = "VIP " + vip.ToString();
			zengjiaCishu.text = (cishu - m_iVipCishu).ToString();
		}else
		{
			JiexiVipCishu(vip+1);
		}

	}


	//获取VIP次数
	private int GetVipCishu()
	{
		// Only types 0, 1 and 3 read a count from the VIP manager; type 2 and any other value
		// return 0.
		switch(m_type)
		{
		case 0:
			return Z_Player_Manager.getInstants().GetVIPManager().Getdaxiaotou_da_num();
		case 1:	
			return Z_Player_Manager.getInstants().GetVIPManager().Getdatie_da_num();
		case 2:	
			
			break;
		case 3:	
			
			return Z_Player_Manager.getInstants().GetVIPManager().Getluandou_dou_num()  ;
		}
		return 0;
	}
	public void TuiChu()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the panel first, then opens either the diamond purchase or, when both G_CityManager
	/// and the hall manager exist, ShowVip(0).
	/// </summary>
	public void ChongZhi()
	{
		gameObject.SetActive(false);
		if(m_bChongzhi)
		{
			G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);

		}else
		{
			//是否有充值资格
			if(G_CityManager.getInstance() != null && Z_Hall_MonoManager.Instance != null)
			{
				Z_Hall_MonoManager.Instance.ShowVip(0);
			}
		}
	}
}

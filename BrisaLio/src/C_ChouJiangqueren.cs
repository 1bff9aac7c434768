/*
 * Drives a draw confirmation panel in two modes chosen by show: mode 0 pays with jiyuan or gold,
 * mode 1 with diamonds. show picks the preview items and visible list for the mode; refreshshow
 * then reads balances and remaining counts, writes the price labels and sets m_canone and
 * m_canten. onebtn and tenbtn check those flags and the remaining count, send
 * NetworkManager.tianjiReward with a kind and a draw count, and open the wait dialog. m_select
 * records the last button so nexttime can repeat it. Update reruns refreshshow in mode 1 when
 * C_RebornQueRen raises its static flag.
 */
using UnityEngine;

public class C_ChouJiangqueren : MonoBehaviour
{
	public C_ChouJiangJiLuManager m_choujiangjilumanager;
	public C_ItemIco[] m_tongqianitems;
	public C_ItemIco[] m_xuanshiitems;
	public C_ItemIco m_oneitem;
	public C_ItemIco m_twoitem;

	public UnityEngine.GameObject m_shouciobj;

	public UISprite m_typeico;

	public UISprite m_icon1;
	public UISprite m_icon2;
	public UILabel m_money1;
	public UILabel m_money2;

	public UISprite m_jiyuan1;
	public UISprite m_jiyuan2;

	public UnityEngine.GameObject m_jiyuanobj;
	public UnityEngine.GameObject m_cishuobj;
	
	public UILabel m_current_jiyuan;
	public UILabel m_current_qian;
	public UISprite m_current_qian_ico;
	public UILabel m_cishu;

	public UnityEngine.GameObject m_jiyuantipobj;

	private int m_type;
	/// <summary>
	/// m_canone and m_canten are written only by refreshshow and gate onebtn and tenbtn, so they
	/// reflect balances as of the last refreshshow.
	/// </summary>
	private bool m_canone = false;
	private bool m_canten = false;

	/// <summary>
	/// Becomes 0 as soon as onebtn is pressed and 1 only once tenbtn passes every check. nexttime
	/// treats any other value, including the initial -1, as a ten draw.
	/// </summary>
	public int m_select = -1;
	
	/// <summary>
	/// Item ids are fed by index to m_tongqianitems and m_xuanshiitems. Each UI array must be no
	/// longer than its list, or the fill loops index past the end.
	/// </summary>
	private int[] tongqianlist = new int[6]{420022,910001,299101,610001,299105,250023};
	private int[] xuanshilist = new int[10]{910004,420011,910002,299102,410004,220028,510201,210028,299103,610002};

	/// <summary>
	/// Both lists are filled once here; show only toggles which one is visible.
	/// </summary>
	void Start()
	{
		showtongqian();
		showxuanshi();
	}

	public void show(int type)
	{
		m_type = type;

		if(m_type == 0)
		{
			m_typeico.spriteName = "choujiang_btn_1";
			m_oneitem.setitem (510202);
			m_twoitem.setitem (610001);

			m_tongqianitems[0].transform.parent.gameObject.SetActive(true);
			m_xuanshiitems[0].transform.parent.gameObject.SetActive(false);

		}else
		{
			m_typeico.spriteName = "choujiang_btn_2";
			m_oneitem.setitem (420014);
			m_twoitem.setitem (610002);

			m_tongqianitems[0].transform.parent.gameObject.SetActive(false);
			m_xuanshiitems[0].transform.parent.gameObject.SetActive(true);
		}

		refreshshow();

		m_choujiangjilumanager.show (m_type);
		this.gameObject.SetActive(true);
		
		// Runs after the panel is activated and tells the player's guide info that this panel was
		// shown.
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "querenshow");
	}

	public void showtongqian()
	{
		for(int i=0;i<m_tongqianitems.Length;i++)
		{
			m_tongqianitems[i].setitem(tongqianlist[i]);
		}
	}

	public void showxuanshi()
	{
		for(int i=0;i<m_xuanshiitems.Length;i++)
		{
			m_xuanshiitems[i].setitem(xuanshilist[i]);
		}
	}

	void Update()
	{
		// The flag is static and shared, so it is cleared here after use; in mode 0 it is left set
		// and ignored.
		if(C_RebornQueRen.isUpdateRebornDiamondNum && m_type == 1)
		{
			C_RebornQueRen.isUpdateRebornDiamondNum = false;
			refreshshow();
		}
	}
	
	public void refreshshow()
	{
		// Every pass starts from a default state: nothing affordable, currency icons on, jiyuan
		// icons off and the first-draw marker hidden. The branches below turn on only what
		// applies.
		m_canone = false;
		m_canten = false;
		m_icon1.enabled = true;
		m_icon2.enabled = true;
		m_jiyuan1.enabled = false;
		m_jiyuan2.enabled = false;
		
		m_shouciobj.SetActive(false);

		if(m_type == 0)
		{
			int jiyuan = C_ChouJiangManager.getInstance().m_jiyuan;
			int 	qian 	= Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();

			if(!m_jiyuanobj.activeSelf)
			{
				m_jiyuanobj.SetActive(true);
			}
			m_current_jiyuan.text = "" + jiyuan;
			int current_qian = qian;
			string qianstr = current_qian.ToString();
			// Large balances are shortened. For example, 2,345,678 becomes 2345678 / 10000 = 234
			// by integer division, followed by the localized "wan" text.
			if(current_qian >= 1000000)
			{
				current_qian/=10000;
				qianstr = current_qian + Z_Tools.ui_chars_get("wan");
			}
			m_current_qian.text = qianstr;
			
			m_current_qian_ico.spriteName = "icon_gold";
			
			
			int tianjiRewardGoldLimitNum = ClientConst.getInstants().getTianjiRewardGoldLimitNum();
			// Remaining draws are the gold limit minus getBigStone. At 0 or below, the label shows
			// a red 0 over the limit.
			int cishu = tianjiRewardGoldLimitNum - Z_Player_Manager.getInstants().getPlayeInfo().getBigStone();
			
			if(cishu <= 0)
			{
				cishu = 0;
				m_cishu.text = "[ff0000]0/" + tianjiRewardGoldLimitNum;
			}else
			{
				m_cishu.text = cishu + "/" + tianjiRewardGoldLimitNum;
			}
			
			
			
			// With any jiyuan, one draw costs 1 jiyuan. Ten draws cost 10 jiyuan when at least 10
			// are held; otherwise ten draws are priced in gold.
			if(jiyuan > 0)
			{
				m_canone = true;
				
				m_icon1.enabled = false;
				m_icon2.enabled = false;
				m_jiyuan1.enabled = true;
				m_jiyuan2.enabled = true;
				m_money1.text = "1";
				m_money2.text = "10";
				
				if(jiyuan < 10)
				{
					// Example: with 3 jiyuan and GetNeedfuxinum() of 200, shifu is 2000. With 1500
					// gold, the slot stays on jiyuan as a red 10 and ten draws stay unavailable.
					// With 5000 gold, the second slot switches to a gold icon showing 2000 and ten
					// draws become available.
					int shifu = C_ChouJiangManager.GetNeedfuxinum() * 10;
					if(qian < shifu)
					{
						m_money2.text = "[ff0000]10";
					}else
					{
						m_jiyuan2.enabled = false;
						m_icon2.enabled = true;
						m_icon2.spriteName = "icon_gold";
						m_money2.text = "" + shifu;
						m_canten = true;
					}
				}else
				{
					m_canten = true;
				}
			}else
			{
				// Without jiyuan, both prices are in gold: one draw at GetNeedfuxinum() and ten at
				// ten times that. Each price is marked red when gold falls short.
				m_icon1.spriteName = "icon_gold";
				m_money1.text = "" + C_ChouJiangManager.GetNeedfuxinum();
				
				m_icon2.spriteName = "icon_gold";
				int shifu = C_ChouJiangManager.GetNeedfuxinum() * 10;
				m_money2.text = "" + shifu;
				
				if(Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < 
				   C_ChouJiangManager.GetNeedfuxinum())
				{
					m_canone = false;
					m_money1.text = "[ff0000]" + m_money1.text;
				}else
				{
					m_canone = true;
				}
				
				if(Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < shifu){
					m_money2.text = "[ff0000]" + m_money2.text;
				}else
				{
					m_canten = true;
				}
			}
			
			// The first-draw string is split into ints. Index 2 here, and index 3 in mode 1, hold
			// 0 while that mode's first draw is unused, so the string needs at least three values
			// here and four in mode 1.
			string getFirstTianjichoujiang = Z_Player_Manager.getInstants().getPlayeInfo().getFirstTianjichoujiang();
			int[] getFirstTianjichoujiangList = Z_Tools.SplitStringToIntArray(getFirstTianjichoujiang);
			
			if(getFirstTianjichoujiangList[2] == 0)
			{
				// An unused first draw makes one draw available whatever the balance, and hides
				// its price in favour of m_shouciobj.
				m_canone = true;
				
				m_icon1.enabled = false;
				m_icon2.enabled = false;
				m_jiyuan1.enabled = false;
				m_money1.text= "";
				m_shouciobj.SetActive(true);
			}
		}else
		{
			int diamond = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();

			if(m_jiyuanobj.activeSelf)
			{
				m_jiyuanobj.SetActive(false);
			}
			
			int current_qian = diamond;
			string qianstr = current_qian.ToString();
			if(current_qian >= 1000000)
			{
				current_qian/=10000;
				qianstr = current_qian + Z_Tools.ui_chars_get("wan");
			}
			m_current_qian.text = qianstr;
			
			
			m_current_qian_ico.spriteName = "icon_diamond";
			
			// Mode 1's limit adds the VIP extra draws to the base limit before subtracting the
			// draws already made.
			int tianjiRewardLimitNum = ClientConst.getInstants().getTianjiRewardLimitNum() + Z_Player_Manager.getInstants().GetVIPManager().Getchoujiang_chou_num();
			int cishu = tianjiRewardLimitNum - Z_Player_Manager.getInstants().getPlayeInfo().getTianjiChoujiangNum();
			if(cishu <= 0)
			{
				cishu = 0;
				m_cishu.text = "[ff0000]0/" + tianjiRewardLimitNum;
			}else
			{
				m_cishu.text = cishu + "/" + tianjiRewardLimitNum;
			}
			
			m_icon1.spriteName = "icon_diamond";
			m_money1.text = "" + ClientConst.getInstants().getTianjiCosumeDiamond() + "";
			m_icon2.spriteName = "icon_diamond";
			// In this mode the ten-draw price is this fixed value, not a ClientConst setting.
			int shifu = 88880;
			m_money2.text = "" + shifu;
			
			
			if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < 
			   ClientConst.getInstants().getTianjiCosumeDiamond())
			{
				m_canone = false;
				m_money1.text = "[ff0000]" + m_money1.text;
			}else
			{
				m_canone = true;
			}
			
			if(diamond < shifu){
				m_money2.text = "[ff0000]" + m_money2.text;
			}else
			{
				m_canten = true;
			}
			
			string getFirstTianjichoujiang = Z_Player_Manager.getInstants().getPlayeInfo().getFirstTianjichoujiang();
			int[] getFirstTianjichoujiangList = Z_Tools.SplitStringToIntArray(getFirstTianjichoujiang);
			
			if(getFirstTianjichoujiangList[3] == 0)
			{
				m_canone = true;
				
				m_icon1.enabled = false;
				m_icon2.enabled = false;
				m_money1.text= "";
				m_shouciobj.SetActive(true);
			}
		}
	}
	
	public void hide()
	{
		C_ChouJiangManager.getInstance().settexiao(true);
		this.gameObject.SetActive(false);
	}
	
	public void onebtn()
	{
		// m_select is set before any check, so even a refused one-draw makes nexttime repeat a
		// one-draw.
		m_select = 0;

		if(!m_canone)
		{
			// In mode 1, the diamond purchase panel also opens after the tip.
			if(m_type == 0)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get ("notenoughgold"),0.0f,false);
			}else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"),0.0f,false);
				G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,null,false);
			}
			return;
		}
		
		if(m_type == 0)
		{
			int tianjiRewardGoldLimitNum = ClientConst.getInstants().getTianjiRewardGoldLimitNum();
			int cishu = tianjiRewardGoldLimitNum - Z_Player_Manager.getInstants().getPlayeInfo().getBigStone();
			// The remaining count is recomputed here rather than taken from refreshshow; one draw
			// needs at least 1 left.
			if(cishu < 1)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("choujiangcishubuzu"),0.0f, false);
				return;
			}
			
			// tianjiReward's first argument picks the payment: 0 spends jiyuan, 1 spends gold and
			// 2 (mode 1) spends diamonds. The second argument is the draw count. An unused first
			// draw still sends 0 or 1, chosen by the jiyuan count.
			if(C_ChouJiangManager.getInstance().m_jiyuan > 0)
			{
				NetworkManager.getInstants().tianjiReward(0,1);
			}else
			{
				NetworkManager.getInstants().tianjiReward(1,1);
			}
		}else
		{
			int tianjiRewardLimitNum = ClientConst.getInstants().getTianjiRewardLimitNum() + 
				Z_Player_Manager.getInstants().GetVIPManager().Getchoujiang_chou_num();
			int cishu = tianjiRewardLimitNum - Z_Player_Manager.getInstants().getPlayeInfo().getTianjiChoujiangNum();
			if(cishu < 1)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("choujiangcishubuzu"),0.0f, false);
				return;
			}
			
			NetworkManager.getInstants().tianjiReward(2,1);
		}
		
		// The wait dialog opens only after a request is sent; every refusal above returns before
		// reaching it.
		C_WaiteControl.ShowDialog();
	}
	
	public void tenbtn()
	{
		if(!m_canten)
		{
			if(m_type == 0)
			{
				// In mode 0 the tip depends on whether jiyuan is held: with some jiyuan, the
				// shortfall is for the ten-draw.
				if(C_ChouJiangManager.getInstance().m_jiyuan > 0)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("meiyouzugoudejiyuanshi"),0.0f,false);
				}else
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"),0.0f,false);
				}
			}else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"),0.0f,false);
				G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,null,false);
			}
			return;
		}
		
		if(m_type == 0)
		{
			int tianjiRewardGoldLimitNum = ClientConst.getInstants().getTianjiRewardGoldLimitNum();
			int cishu = tianjiRewardGoldLimitNum - Z_Player_Manager.getInstants().getPlayeInfo().getBigStone();
			// Ten draws need at least 10 remaining in the mode's count.
			if(cishu < 10)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("choujiangcishubuzu"),0.0f, false);
				return;
			}
		}else
		{
			int tianjiRewardLimitNum = ClientConst.getInstants().getTianjiRewardLimitNum() + 
				Z_Player_Manager.getInstants().GetVIPManager().Getchoujiang_chou_num();
			int cishu = tianjiRewardLimitNum - Z_Player_Manager.getInstants().getPlayeInfo().getTianjiChoujiangNum();
			if(cishu < 10)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("choujiangcishubuzu"),0.0f, false);
				return;
			}
		}
		
		// m_select is set only once every check passes, so a refused ten-draw keeps the previous
		// selection.
		m_select = 1;
		
		if(m_type == 0)
		{
			// Kind 0 is sent only with 10 or more jiyuan. With 1 to 9 jiyuan the request falls to
			// kind 1, matching the gold price refreshshow showed.
			if(C_ChouJiangManager.getInstance().m_jiyuan >= 10)
			{
				NetworkManager.getInstants().tianjiReward(0,10);
			}else
			{
				NetworkManager.getInstants().tianjiReward(1,10);
			}
		}else
		{
			NetworkManager.getInstants().tianjiReward(2,10);
		}
		
		C_WaiteControl.ShowDialog();
	}

	public void nexttime()
	{
		// Repeats the last selection; m_select only changes inside onebtn and tenbtn.
		if(m_select == 0)
		{
			onebtn();
		}else
		{
			tenbtn();
		}
	}

	public void buyqian()
	{
		if(m_type == 0)
		{
			C_ChouJiangManager.getInstance().buygold();
		}else
		{
			C_ChouJiangManager.getInstance().buydiamond();
		}
	}

	public void jiyuanbtn()
	{
		m_jiyuantipobj.SetActive(true);
	}

	public void jiyuanhide()
	{
		m_jiyuantipobj.SetActive(false);
	}
}

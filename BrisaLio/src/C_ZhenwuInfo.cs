/*
 * Drives the arena info panel. show sends requests for gift, arena and task data, then renders the
 * player's current arena data at once through refreshinfo. Other code raises static flags, and
 * Update checks each one per frame, clears it, and answers with a full or partial refresh, a view
 * swap or an effect toggle. Button handlers send requests and open the wait dialog, and the
 * matching flag block closes it.
 */
using UnityEngine;

public class C_ZhenwuInfo : MonoBehaviour {

	public static bool g_recivexun=false;
	/// <summary>
	/// Not the same flag as g_refreshinfo: this one reruns only Refreshrichang, while g_refreshinfo
	/// reruns all of refreshinfo.
	/// </summary>
	public static bool g_refresinfo = false;

	public static bool g_recive=false;
	public static bool g_reciveling=false;
	public static bool g_result=false;

	public static bool g_refreshinfo = false;

	public G_Number m_paiming;
	public GameObject m_paimingjia;
	public UISprite m_expslider;
	public UILabel m_jifen;
	public UILabel m_shengchang;
	public UILabel m_fuchang;
	public UISprite m_selfpklv;
	public UISprite m_zanwu;
	public UISprite m_meiriico;
	public UISprite m_lingbg;
	public UISprite m_linglabel;
	public UILabel m_meirinumber;
	public GameObject m_meiri_texiao;

	public UISprite m_richang_title;
	public UISprite m_richangico;
	public UISprite m_richang_fenzi;
	public UISprite m_richang_fenmu;
	public UISprite m_richanglingbg;
	public UISprite m_richanglinglabel;
	public UILabel m_richangdetail;
	public UILabel m_richangnum;
	public GameObject m_richang_texiao;
	
	public GameObject m_baseobj;
	public GameObject m_xunzhaoing;
	public C_Strengthing m_strengthing;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
 		if(g_refreshinfo)
		{
			g_refreshinfo = false ;
			refreshinfo();
		}
		if(g_recivexun)
		{
			g_recivexun=false;
			C_WaiteControl.HideDialog();
			refreshxunzhao();
		}
		if(g_refresinfo)
		{
			g_refresinfo=false;
			Refreshrichang();
		}
		if(g_recive)
		{
			g_recive=false;
			// Clears the same-named flag on C_LiBaomonomanager as well, then shows the effect only
			// while m_canling[2] is true.
			C_LiBaomonomanager.g_recive=false;
			if(C_LiBaoDataManager.getInstants().m_canling[2])
			{
				m_meiri_texiao.SetActive(true);
			}
			else
			{
				m_meiri_texiao.SetActive(false);
			}
		}
		if(g_reciveling)
		{
			C_LiBaomonomanager.g_result=false;
			C_LiBaomonomanager.g_reciveling=false;
			C_WaiteControl.HideDialog();
			g_reciveling=false;
			// g_result is read but not reset here, so it keeps its last value for the next time
			// this block runs.
			if(g_result)
			{
				m_meiri_texiao.SetActive(false);
			}
		}
	}
	public void show()
	{
		NetworkManager.getInstants().getlibao();
		ChatManager.getInstance().playerAreanSystem("joinArenaSystem");
		NetworkManager.getInstants().initArenaTaskInfo();
		// Renders at once from the data already held, without waiting for the three requests
		// above.
		refreshinfo();

	}
	public void refreshinfo()
	{
		m_jifen.text=Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint().ToString();
		// A rank of -1, 0 or anything above 1000 displays as 1000 with the m_paimingjia marker,
		// e.g. rank 1500 shows 1000.
		if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetRankIng()==-1 || Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetRankIng()==0 || Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetRankIng()>1000)
		{
			m_paiming.refreshShow(1000);
			m_paimingjia.SetActive(true);
		}else
		{
			m_paiming.refreshShow(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetRankIng());
			m_paimingjia.SetActive(false);
		}
		int jifen=Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint();
		Arena_Data data=Arena_Data_Control.getInstance().getArenadataByPoint(jifen);
		if(data!=null)
		{
			int nextpoint=Arena_Data_Control.getInstance().GetNextPoint(jifen);

			// The fill is progress within the current tier. With a condition of 1000, a next point
			// of 1500 and 1250 points, 250/500 gives 0.5. With no tier data the bar is full.
			int isnow=jifen-data.getCondition();
			int juli=nextpoint-data.getCondition();
			
			m_expslider.fillAmount=isnow*1.0f/(juli*1.0f);
		}
		else
		{
			m_expslider.fillAmount=1.0f;
		}


		m_shengchang.text=Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetWinCount().ToString();
		m_fuchang.text=Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetLoseCount().ToString();

		int jilv=Arena_Data_Control.getInstance().getLv(jifen);
		// Tier 1 or lower shows m_zanwu instead of the sprite. Tier 3 picks sprite pk_ch_02,
		// numbered one below the tier and padded to two digits.
		if(jilv<=1)
		{
			m_selfpklv.enabled=false;	
			m_zanwu.enabled=true;
		}
		else
		{
			m_selfpklv.enabled=true;	
			m_zanwu.enabled=false;
			string pklv="pk_ch_"+(jilv-1).ToString("d2");
			m_selfpklv.spriteName=pklv;
		}
		Refreshrichang();
		refreshxunzhao();

		// Uses index 2 of the gift data, the same entry lingjiang checks before calling
		// linglibao(3).
		m_meirinumber.text = C_LiBaoDataManager.getInstants().m_itemnums[2][0].ToString();
		
		if (C_LiBaoDataManager.getInstants().m_canling[2] == true) 
		{
			m_meiri_texiao.SetActive (true);
		} 
		else 
		{
			m_meiri_texiao.SetActive (false);
		}

	}
	public void Refreshrichang()
	{
		// Goods ids 1, 2 and 3 share the diamond icon and a 40-wide title. Any other id looks up
		// its resource string, splits it into atlas name then sprite name, and gets a 60-wide
		// title.
		if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_goodsid==1)
		{
			m_richangico.spriteName="icon_diamond";
			m_richang_title.spriteName="wz_xuanshi";
			m_richang_title.transform.localScale=new Vector3(40,20,1);
		}
		else if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_goodsid==2)
		{
			m_richangico.spriteName="icon_diamond";
			m_richang_title.spriteName="wz_xuanshi";
			m_richang_title.transform.localScale=new Vector3(40,20,1);
		}
		else if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_goodsid==3)
		{
			m_richangico.spriteName="icon_diamond";
			m_richang_title.spriteName="wz_xuanshi";
			m_richang_title.transform.localScale=new Vector3(40,20,1);
		}
		else
		{
			string[] resources=Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_goodsid));
			m_richangico.atlas=Z_Tools.GetUIAtlasByName(resources[0]);
			m_richangico.spriteName=resources[1];
			m_richang_title.spriteName="wz_xingdonglijuan";
			m_richang_title.transform.localScale=new Vector3(60,20,1);
		}
		int jianglinum=3;

		Z_Actorlv_data leveldata=Z_Actorlv_data_Control.getInstants().getActorlvDataByLv(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());

		// The starting 3 is replaced by the count of colon-separated entries, e.g. "a:b:c:d" gives
		// 4. This count becomes the denominator sprite.
		string[] itemlist=leveldata.getJjcrenwujiangli().Split(':');
		jianglinum=itemlist.Length;



		m_richangnum.text=Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_jianglinum.ToString();
		int nowjindu=Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_dialyfinishtime+1;
		// The numerator is finishes plus one, capped at 9 so the sprite name stays one digit. With
		// 10 finishes it still shows 9.
		if(nowjindu>9)
		{
			nowjindu=9;
		}
		m_richang_fenzi.spriteName=nowjindu.ToString();
		m_richang_fenmu.spriteName=jianglinum.ToString();
		// Type -1 skips the text template entirely.
		if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_type==-1)
		{
			m_richangdetail.text="----------";
			m_richangdetail.color=Color.white;
			m_richang_texiao.SetActive(false);
		}
		else
		{
			string desc = Z_Tools.ui_chars_get ("zhansheng_" + Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_type);
			// Only type 1 fills [XXX], with one of four names chosen by m_meiri_zhiye (1, 2, 3 or
			// any other value). Types 2 and 3 keep the template as it is.
			switch(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_type)
			{
			case 1:
				if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_zhiye == 1)
				{
					desc = desc.Replace("[XXX]", Z_Tools.ui_chars_get ("chikuang"));
				}else if (Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_zhiye == 2) 
				{
					desc = desc.Replace("[XXX]", Z_Tools.ui_chars_get ("xingshushi"));
				}else if (Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_zhiye == 3)
				{
					desc = desc.Replace("[XXX]", Z_Tools.ui_chars_get ("wudao"));
				}else {
					desc = desc.Replace("[XXX]", Z_Tools.ui_chars_get ("moxia"));
				}
				break;
			case 2 : break ;
			case 3 : break ;
			}
			// Every type then fills [XX] with current/required, e.g. "2/5".
			desc = desc.Replace ("[XX]", 	 Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_nownum+ "/"+ Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_allnum);

			m_richangdetail.text = desc;

			// The text turns green once current reaches required, including when it goes past it.
			if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_nownum>= Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_allnum )
			{
				m_richangdetail.color=Color.green;
			}
			else
			{
				m_richangdetail.color=Color.white;
			}
			if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_canling==true)
			{
				m_richang_texiao.SetActive(true);
			}
			else
			{
				m_richang_texiao.SetActive(false);
			}

		}



	}


	public void hide()
	{

	}
	public void xunzhaobtn()
	{

		// The same button toggles. When not searching, it sends findOpponent and logs it. When
		// searching, it sends playerCancelBaoMing. The wait dialog closes when g_recivexun is
		// handled, and refreshxunzhao then swaps the view.
		if(!C_Player_ArenaInfo.GetXuning())
		{
			ChatManager.getInstance().playerAreanSystem("findOpponent", string.Empty);
			LogSender.getInstants().sendLog("zhenwu;xunzhao");
		}
		else
		{
			ChatManager.getInstance().playerAreanSystem("playerCancelBaoMing", string.Empty);
		}
		C_WaiteControl.ShowDialog();
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","jingjibaoming");

	}
	public void refreshxunzhao()
	{
		// Only one of the base view and the searching view is shown at a time, and m_strengthing
		// follows the searching view.
		if(C_Player_ArenaInfo.GetXuning())
		{
			m_baseobj.SetActive(false);
			m_xunzhaoing.SetActive(true);
			m_strengthing.show();
		}
		else
		{
			m_baseobj.SetActive(true);
			m_xunzhaoing.SetActive(false);
			m_strengthing.hide();
		}
	}
	public void lingjiang()
	{
		// With m_canling[2] true, the request goes out and the g_reciveling block later closes the
		// dialog. Otherwise the tip text depends on whether the tier is 1 or lower.
		if(C_LiBaoDataManager.getInstants().m_canling[2])
		{
			NetworkManager.getInstants().linglibao(3);
			C_WaiteControl.ShowDialog();
		}
		else
		{
			int jifen=Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint();
			int jilv=Arena_Data_Control.getInstance().getLv(jifen);
			if(jilv<=1)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("huodewumingxiaozuhoukelingqumeirijiangli"),0,false);
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jinripaiweijiangliyilingqu"),0,false);
			}
		}
	}
	public void rcjiangli()
	{
		// Without m_meiri_canling, the tip depends on whether the current count has reached the
		// required count.
		if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_canling)
		{
			NetworkManager.getInstants().getArenaTaskAward();
			C_WaiteControl.ShowDialog();
		}
		else
		{
			if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_nownum>=Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_allnum)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jinrijiangliyiquanbulingwan"),0,false);
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wanchengrichangzenwurenwukelingqujiangli"),0,false);
			}
		}
	}
}

/*
 * Backpack grid shared by the chat and mail panels. The category buttons set g_typeone and raise
 * both refresh flags; the next Update rebuilds m_alldata from the player's package for that
 * category and then redraws according to m_showprefab. Redrawing turns each box into a C_PackData,
 * lets C_Packs create slot objects, and attaches a chat or mail click component per slot with the
 * callbacks stored by show or showmail. For the mail grid, yichu, yihui and yichuyou adjust the
 * counts of items dragged in or out, indexing m_mailpackobjlist in step with m_showlist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_ChatPacks : MonoBehaviour {
	
	//是否需要刷新数据;
	private bool g_isRefreshData = false;
	//是否需要刷新界面;
	private bool g_isRefreshForm = false;
	/// <summary>
	/// Selected category 0 to 4; it also indexes m_menubg in SetBg. Update maps it to the first
	/// GetPartOfGoodsList argument: 0 to -1, 1 to 1, 2 to 2, 3 to 5, 4 to 3.
	/// </summary>
	private int g_typeone;
	/// <summary>
	/// Every assignment in this class sets it to -1, and it is passed as the first element of the
	/// filter array.
	/// </summary>
	private int g_typetwo;
	//背包底板;
	public GameObject m_bg;
	/// <summary>
	/// Chooses which redraw Update runs; any value other than "ChatPackPanel" or "MailPackPanel"
	/// rebuilds the data but leaves the grid as it was.
	/// </summary>
	public string m_showprefab = string.Empty;
	//标签的Bg
	public UISprite[] m_menubg;
	//背包脚本;
	public C_Packs m_paks;
	/// <summary>
	/// Entry i corresponds to slot object i returned by m_paks.show, which yichu, yihui and
	/// yichuyou rely on.
	/// </summary>
	private List<C_PackData> m_showlist = new List<C_PackData>();
	//当前显示背包;
	private ArrayList m_alldata;
	public UILabel[] m_menulabel;
	/// <summary>
	/// Callback handed to every chat slot on the next redraw.
	/// </summary>
	private System.Action m_mouseaction;
	
	private List<GameObject> m_chatpackobjlist = new List<GameObject>();
	//邮件;
	private List<GameObject> m_mailpackobjlist = new List<GameObject>();
	private System.Action m_mousedown;
	private System.Action m_mouseup;
	private System.Action m_mouseclick;
	private System.Action m_dropremove;
	
	void Awake()
    {
        g_typeone = 0;
        g_typetwo=-1;
        m_alldata = new ArrayList();
    }
	
	/// <summary>
	/// Toggles the panel; the callback is stored even when the call hides it. Opening resets to
	/// category 0 through AllBtn, and the grid is filled on the next Update.
	/// </summary>
	public void show(System.Action mouseaction)
	{
		m_mouseaction = mouseaction;
		
		if(gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
			AllBtn();
		}
	}
	
	/// <summary>
	/// Always opens, with no toggle, and keeps the four callbacks for the mail slots created on the
	/// next redraw.
	/// </summary>
	public void showmail(System.Action mousedown, System.Action mouseup, System.Action mouseclick, System.Action dropremove)
	{
		gameObject.SetActive(true);
		m_mousedown = mousedown;
		m_mouseup = mouseup;
		m_mouseclick = mouseclick;
		m_dropremove = dropremove;
		AllBtn();
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		// The form flag gates all work; without the data flag the redraw reuses the existing
		// m_alldata. Every button in this class raises both.
		if (g_isRefreshForm == true)
        {
            g_isRefreshForm = false;
            if (g_isRefreshData)
            {
                g_isRefreshData = false;
                m_alldata.Clear();
                // Only category 0 is padded: 7 items give 7 filled boxes plus 13 empty ones for a
                // total of 20, while 25 items get no padding. The other categories show just what
                // the package returns.
                if (g_typeone == 0)
                {
                    ArrayList items = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(-1, Z_Player_Manager.getInstants(), new int[] { -1, -1});
                    
                    for (int i = 0; i < items.Count; i++)
                    {
                        itemObject io = items[i] as itemObject;
                        // Entries that are not itemObject become empty boxes with propID "-1" and
                        // boxState 0.
                        if (io != null)
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = io.propID;
                            pb.boxState = 1;
                            m_alldata.Add(pb);
                        }
                        else
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = "-1";
                            pb.boxState = 0;
                            m_alldata.Add(pb);
                        }
                    }
                    for (int i = items.Count; i < 20; i++)
                    {
                        PackageBox pb = new PackageBox();
                        pb.propID = "-1";
                        pb.boxState = 0;
                        m_alldata.Add(pb);
                    }
                }
                else if(g_typeone == 1)
                {
                    ArrayList items = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });
                    
                    for (int i = 0; i < items.Count; i++)
                    {
                        itemObject io = items[i] as itemObject;
                        if (io != null)
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = io.propID;
                            pb.boxState = 1;
                            m_alldata.Add(pb);
                        }
                        else
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = "-1";
                            pb.boxState = 0;
                            m_alldata.Add(pb);
                        }
                    }
                }
                else if(g_typeone == 2)
                {
                    ArrayList items = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(2, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });
                    
                    for (int i = 0; i < items.Count; i++)
                    {
                        itemObject io = items[i] as itemObject;
                        if (io != null)
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = io.propID;
                            pb.boxState = 1;
                            m_alldata.Add(pb);
                        }
                        else
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = "-1";
                            pb.boxState = 0;
                            m_alldata.Add(pb);
                        }
                    }
                }
                else if(g_typeone == 3)
                {
                    ArrayList items = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(5, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });
                    
                    for (int i = 0; i < items.Count; i++)
                    {
                        itemObject io = items[i] as itemObject;
                        if (io != null)
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = io.propID;
                            pb.boxState = 1;
                            m_alldata.Add(pb);
                        }
                        else
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = "-1";
                            pb.boxState = 0;
                            m_alldata.Add(pb);
                        }
                    }
                }
                else if(g_typeone == 4)
                {
                    ArrayList items = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(3, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });
                    
                    for (int i = 0; i < items.Count; i++)
                    {
                        itemObject io = items[i] as itemObject;
                        if (io != null)
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = io.propID;
                            pb.boxState = 1;
                            m_alldata.Add(pb);
                        }
                        else
                        {
                            PackageBox pb = new PackageBox();
                            pb.propID = "-1";
                            pb.boxState = 0;
                            m_alldata.Add(pb);
                        }
                    }
                }
            }
            if (m_showprefab.Equals("ChatPackPanel"))
            {
                RefreshChatPack();
            	
            }
            else if (m_showprefab.Equals("MailPackPanel"))
            {
                RefreshMailPack();
            }
            
        }
	}
	
	/*
     * 刷新聊天背包;
     * */
    public void RefreshChatPack()
    {
        m_chatpackobjlist.Clear();
        m_showlist.Clear();
        
        for (int i = 0; i < m_alldata.Count; i++)
        {
            PackageBox pb = m_alldata[i] as PackageBox;
            // Empty boxes are kept, so the chat grid shows every box including the padding.
            C_PackData data = C_PacksManager.GetPackData(pb, Z_Player_Manager.getInstants());
            
            m_showlist.Add(data);
        }
        
        Vector3 left = new Vector3(70,100,-1);
        Vector4 right = new Vector4(149,-129,300,250);
        
        // Slot i is paired with m_showlist[i], so the pairing follows the order m_paks.show
        // returns.
        List<GameObject> getlist = m_paks.show(m_showlist,left,right);
        for(int i=0;i<getlist.Count;i++)
        {
            m_chatpackobjlist.Add(getlist[i]);
            
            C_ChatPackMouse chatmouse = getlist[i].AddComponent("C_ChatPackMouse") as C_ChatPackMouse;
            chatmouse.init(m_showlist[i],m_mouseaction);
        }
    }
    
    /*
     * 刷新邮件背包;
     * */
    public void RefreshMailPack()
    {
        m_mailpackobjlist.Clear();
        m_showlist.Clear();
        
        for (int i = 0; i < m_alldata.Count; i++)
        {
            PackageBox pb = m_alldata[i] as PackageBox;
            C_PackData data = C_PacksManager.GetPackData(pb, Z_Player_Manager.getInstants());
            
            // Only boxes with an item whose binding is not 1 reach the mail grid; empty boxes are
            // dropped.
            if (null != data.m_itemobj)
            {
            	if(data.m_itemobj.binding != 1)
				{
                	m_showlist.Add(data);
				}
            }
            
        }
        
        Vector3 left = new Vector3(70,100,-1);
        Vector4 right = new Vector4(149,-129,300,250);
        
        List<GameObject> getlist = m_paks.show(m_showlist,left,right);
        for(int i=0;i<getlist.Count;i++)
        {
            m_mailpackobjlist.Add(getlist[i]);
            
            C_MailItemPackMouse mailmouse = getlist[i].AddComponent("C_MailItemPackMouse") as C_MailItemPackMouse;
            mailmouse.init(m_showlist[i], m_mousedown, m_mouseup, m_mouseclick, m_dropremove);
        }
        
        // Reapplies the dragged counts after a redraw so items already placed in the mail keep
        // their reduced numbers.
        yichuyou();
    }
    
    /*刷新被拖出道具的背包;
     * */
     public void yichuyou()
     {
     	// For each shown item and each dragged entry (g_dropdatas and g_dropdatanumber are read in
     	// parallel) the count is the stack minus the dragged amount: stack 10 with 4 dragged shows
     	// 6, and 10 dragged shows an empty, disabled slot. There is no break, so a later matching
     	// entry overwrites an earlier one.
     	for(int i = 0; i < m_showlist.Count; i++)
     	{
     		C_PackData pd = m_showlist[i];
			for(int j = 0; j < C_SendMailManager.g_dropdatas.Count; j++)
			{
				string pid = C_SendMailManager.g_dropdatas[j].m_PID;
				int draggedNum = C_SendMailManager.g_dropdatanumber[j];
				if (pd.m_PID.Equals(pid))
				{
					pd.m_Number = pd.m_itemobj.num - draggedNum;
					if(pd.m_Number == 0)
					{
						C_ShowPack showpack = m_mailpackobjlist[i].GetComponent("C_ShowPack") as C_ShowPack;
						showpack.showkong();
						
						C_MailItemPackMouse mailpack = m_mailpackobjlist[i].GetComponent("C_MailItemPackMouse") as C_MailItemPackMouse;
						mailpack.SetEnable(false);
					}
					else
					{
						C_ShowPack showpack = m_mailpackobjlist[i].GetComponent("C_ShowPack") as C_ShowPack;
						showpack.show(pd);
					}
				}
			}
     	}
     }
     
     /*<函数说明> 从背包拖动到邮件中的格子
      * 	<param name="yichupid">道具ID</param>
      *  <returns>无</returns>
      * ************/
     public void yichu(string yichupid, int number)
     {
     	// number is the total dragged, not an increment: the count is always recomputed from the
     	// full stack, so passing 3 twice still shows num minus 3. Only the first matching slot is
     	// changed.
     	for(int i = 0; i < m_showlist.Count; i++)
     	{
     		C_PackData pd = m_showlist[i];
     		if (pd.m_PID.Equals(yichupid))
			{
				pd.m_Number = pd.m_itemobj.num - number;

				if(pd.m_Number == 0)
				{
					C_ShowPack showpack = m_mailpackobjlist[i].GetComponent("C_ShowPack") as C_ShowPack;
					showpack.showkong();
					
					C_MailItemPackMouse mailpack = m_mailpackobjlist[i].GetComponent("C_MailItemPackMouse") as C_MailItemPackMouse;
					mailpack.SetEnable(false);
				}
				else
				{
					C_ShowPack showpack = m_mailpackobjlist[i].GetComponent("C_ShowPack") as C_ShowPack;
					showpack.show(pd);
				}
				break;
			}
     	}
     }
     /*<函数说明> 从邮件中拖动道具到背包中
      * 	<param name="yihuipid">道具ID</param>
      *  <returns>无</returns>
      * */
     public void yihui(string yihuipid)
     {
     	// Restores the full stack count and re-enables dragging on every slot with that PID.
     	for(int i = 0; i < m_showlist.Count; i++)
     	{
     		C_PackData pd = m_showlist[i];
     		if (pd.m_PID.Equals(yihuipid))
			{
				pd.m_Number = pd.m_itemobj.num;
				
				C_ShowPack showpack = m_mailpackobjlist[i].GetComponent("C_ShowPack") as C_ShowPack;
				showpack.show(pd);
				
				C_MailItemPackMouse mailpack = m_mailpackobjlist[i].GetComponent("C_MailItemPackMouse") as C_MailItemPackMouse;
				mailpack.SetEnable(true);
			}
     	}
     }
     
     public void movefinish()
     {
     	m_paks.EnableSpringPanel();
     }
	
	public void AllBtn()
	{
	    g_typeone = 0;
	    g_typetwo = -1;
		g_isRefreshData = true;
		g_isRefreshForm = true;
		
		SetBg();
	}
	
	public void EquipBtn()
	{
	    g_typeone = 1;
		SetBg();
		g_typetwo = -1;
		refreshtypetwo();
		g_isRefreshData = true;
		g_isRefreshForm = true;
	}
	
	public void MaterialBtn()
	{
	    g_typeone = 2;
		SetBg();
		g_typetwo = -1;
		refreshtypetwo();
		g_isRefreshData = true;
		g_isRefreshForm = true;
	}
	
	public void PropBtn()
	{
	    g_typeone = 3;
		SetBg();
		g_typetwo = -1;
		refreshtypetwo();
		g_isRefreshData = true;
		g_isRefreshForm = true;
	}
	
	public void SoulBtn()
	{
	    g_typeone = 4;
		SetBg();
		g_typetwo = -1;
		refreshtypetwo();
		g_isRefreshData = true;
		g_isRefreshForm = true;
	}
	
	
	
	private void SetBg()
	{
		for (int i = 0; i < m_menubg.Length; i++)
		{
			// Every tab sprite has each "2" in its name turned into "1", then the selected tab has
			// each "1" turned into "2"; a name like "tab_1" on the selected tab becomes "tab_2".
			// m_menubg needs at least five entries for SoulBtn.
			m_menubg[i].spriteName = m_menubg[i].spriteName.Replace("2", "1");
		}
		m_menubg[g_typeone].spriteName = m_menubg[g_typeone].spriteName.Replace("1", "2");
	}

	
	private void refreshtypetwo()
	{
		
	}
}

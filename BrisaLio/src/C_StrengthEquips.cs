using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Lists the player's weapons, worn and carried, for strengthening, reusing pooled row objects
/// between openings.
/// </summary>
public class C_StrengthEquips : MonoBehaviour
{
	public UIDraggablePanel m_dragpanel;
	public UIGrid m_table;
	
	private GameObject m_packprefab;
	private Vector3 m_localposition;
	private List<C_Forge_Pack> m_showpacklist = new List<C_Forge_Pack>();
	private List<C_Forge_Pack_MouseDown> m_mouselist = new List<C_Forge_Pack_MouseDown>();

	private void Awake()
	{
		m_localposition = transform.localPosition;
    }
	
	// Use this for initialization
	private void Start() 
	{

	}


	public void show()
	{
		gameObject.SetActive(true);
		
		// Clears the previous selection so a click handler never acts on a stale item.
		C_ForgeMonoManager.g_clickdata = null;
		
		ArrayList mTmpList;
		
		mTmpList = mTmpList = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[]{-1,-1});//获取所有物品

		ArrayList tmplist = new ArrayList();
		
		//拼装穿在身上的装备
		string[] tmps = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
		// Worn slots hold item ids as strings; empty and "0" mark unused slots.
		for (int i = 0; i < tmps.Length; i++)
		{
			if (!tmps[i].Equals(string.Empty) && !tmps[i].Equals("0"))
			{
				PackageBox tmpbox = new PackageBox();
				tmpbox.propID = tmps[i];
				
				tmpbox.boxState = 1;
				tmplist.Add(tmpbox);
			}
		}
		
		int firstweaponbasicid = 0;
		//如果没有引导
		if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(156))
		{
			itemObject weaponitemobj = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetBestWeapon();
			if (weaponitemobj != null)
			{
				firstweaponbasicid = weaponitemobj.basicID;
			}
		}
		
		//加入背包上的装备
		for (int i =0; i < mTmpList.Count; i++)
		{
			itemObject item = mTmpList[i] as itemObject;
			if (item != null && item.basicID != 0)
			{
				PackageBox tmp = new PackageBox();
				tmp.propID = item.propID;
				
				tmp.boxState = 1;
				if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(156))
				{
					//推荐加入位置更换
					if (firstweaponbasicid == item.basicID)
					{
						tmplist.Insert(0, tmp);
					}
					else
					{
						tmplist.Add(tmp);
					}
				}
				else
				{
					tmplist.Add(tmp);
				}
				
				
				
			}
		}
		
		//显示装备
		List<C_PackData> showdatalist = new List<C_PackData>();
		for (int i = 0; i < tmplist.Count; i++)
		{
			PackageBox thisday = tmplist[i] as PackageBox;
			// Only boxes with boxState 1 are shown; every box built above sets 1.
			if (thisday.boxState == 0)
			{
				continue;
			}
			
			C_PackData tmpmsg = C_PacksManager.GetPackData(thisday, Z_Player_Manager.getInstants());
			
			if (tmpmsg.m_Type == 1)
			{
				Z_Equip_data tmpde = tmpmsg.m_itemobj.Data as Z_Equip_data;
				// Only equipment of type 1 is listed, which is what this screen treats as weapons.
				if (tmpde.getType() == 1)
				{
					showdatalist.Add(tmpmsg);	
				}
			}
		}
		
		//显示提升数组里面的内容
		for (int i = 0; i < showdatalist.Count; i++)
		{
			// Rows are created only when the pool is too small; the pool never shrinks, and extra
			// rows are hidden below.
			if (i >= m_showpacklist.Count)
			{	
				if (null == m_packprefab)
				{
					m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/forgepack");
				}
				 
				GameObject forgepack = UnityEngine.Object.Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
				forgepack.transform.name = "forgepack" + i;
				forgepack.transform.parent = m_table.transform;
				// The row is placed far off-screen until the grid repositions it.
				forgepack.transform.localPosition = new Vector3(269, -10000, 0);
				forgepack.transform.localScale = Vector3.one;
				
		
				C_Forge_Pack mypack = forgepack.GetComponent<C_Forge_Pack>();
				m_showpacklist.Add(mypack);
				
				C_Forge_Pack_MouseDown mouse = forgepack.AddComponent<C_Forge_Pack_MouseDown>();
				m_mouselist.Add(mouse);
			}
			
			m_showpacklist[i].gameObject.SetActive(true);
			m_showpacklist[i].show(showdatalist[i], 0);
			m_mouselist[i].Init(showdatalist[i], null, null, mouseclick);
		}
		
		//隐藏多余物体
		for (int i = showdatalist.Count ; i < m_showpacklist.Count; i++)
		{
			m_showpacklist[i].gameObject.SetActive(false);
		}
		
		m_table.repositionNow = true;
        // Springs the panel back to the position saved in Awake after the grid has had time to lay
        // out.
        Invoke("shuaxin", 0.2f);
	}
	
	public void mouseclick()
	{
		if (null != C_ForgeMonoManager.g_clickdata)
		{
			C_StrengthenPanlManager.getInstance().m_strengthenmanager.showitem(C_ForgeMonoManager.g_clickdata.m_itemobj);
		}

		hide();
	}
	
	public void shuaxin()
	{
		float power = 13f;
		SpringPanel.Begin(gameObject, m_localposition, power);
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
	
	public void okselect()
	{
		if (null != C_ForgeMonoManager.g_clickdata)
		{
			C_StrengthenPanlManager.getInstance().m_strengthenmanager.showitem(C_ForgeMonoManager.g_clickdata.m_itemobj);
		}
		
		hide();
	}
	
}

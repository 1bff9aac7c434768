/*
 * Keeps a growing list of prize records and shows them in turn on a pool of eight reusable
 * scrolling rows. show fills the list with fifteen generated records and builds the rows once,
 * then starts the chain. nexshow hands the next record (wrapping to the start) to the first idle
 * row and moves that row into the showing list. Each row calls nexshow when it reaches its handoff
 * point and endshow when it leaves, which returns it to the idle pool. CheckAdd appends a record
 * for the local player, keeping only item ids found in the whitelist chosen by m_type.
 */
using UnityEngine;
using System.Collections.Generic;
//中心记录数据
public class C_ChouJiangJiLuData
{
	public int m_id;//唯一id
	public string m_uid;//抽奖人id
	public string m_username;//抽奖人名称
	/// <summary>
	/// m_basids and m_nums are parallel lists: entry i of one pairs with entry i of the other.
	/// </summary>
	public List<int> m_basids=new List<int>();//奖品的id
	public List<int> m_nums=new List<int>();//奖品的数量
}
public class C_ChouJiangJiLuManager : MonoBehaviour 
{
	public Transform m_parent;
	private List<C_ChouJiangJiLuData> m_showdatas=new List<C_ChouJiangJiLuData>();
	/// <summary>
	/// A row moves from the idle list to this one in nexshow, and back in endshow.
	/// </summary>
	private List<C_ChouJiangJiLupack> m_showpacks=new List<C_ChouJiangJiLupack>();
	private List<C_ChouJiangJiLupack> m_canshowpacks=new List<C_ChouJiangJiLupack>();
	/// <summary>
	/// Index into m_showdatas of the next record to display. nexshow wraps it to 0 once it passes
	/// the end.
	/// </summary>
	private int m_showindex;
	/// <summary>
	/// Chooses the whitelist in CheckAdd: 0 uses tongqianwupin, any other value uses xuanshiwupin.
	/// </summary>
	private int m_type;
	public static int[] tongqianwupin = { 299102,//iphone
		910001,
		610001};//msyd
	public static int[] xuanshiwupin= {299102,	//iphone
		299103,
		910002,
		910004,
		510201,
		610002,//msyd
		410004};//神光
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void show(int type)
	{
		m_type=type;
		// Seeding runs only while no row is idle. On the first call that builds the records and
		// rows; otherwise only m_type changes.
		if(m_canshowpacks.Count==0)
		{
			for(int i=0;i<15;i++)
			{
				C_ChouJiangJiLuData jilutemp=new C_ChouJiangJiLuData();
				jilutemp.m_id=i+1;
				jilutemp.m_uid="uidtemp"+i;
				jilutemp.m_username="ceshim"+i;
				for(int j=0;j<2;j++)
				{
					jilutemp.m_basids.Add(910002);
					jilutemp.m_nums.Add(1);
				}
				m_showdatas.Add(jilutemp);
			}
			for(int i=0;i<8;i++)
			{
				GameObject instobj=Z_Tools.LoadResourcesPrefab("UI/Pack/jilupack");
				GameObject temp=Instantiate(instobj,Vector3.zero,Quaternion.identity) as GameObject;
				temp.transform.name="jilupack"+i;
				temp.transform.parent=m_parent;
				temp.transform.localPosition=new Vector3(0,-100f,0);
				temp.transform.localScale=Vector3.one;
				C_ChouJiangJiLupack pack=temp.GetComponent<C_ChouJiangJiLupack>();
				m_canshowpacks.Add(pack);
			}
			// Starts the chain. Every later nexshow call comes from a row that has reached its
			// handoff position.
			nexshow(null);
		}
	}
	public void CheckAdd(List<int> basids,List<int> nums)
	{
		C_ChouJiangJiLuData jilutemp=new C_ChouJiangJiLuData();
		// The id is the list length before the add, e.g. 15 when fifteen records exist. endshow
		// matches rows by this id.
		jilutemp.m_id=m_showdatas.Count;
		jilutemp.m_uid=Z_Player_Manager.getInstants().getU_id();
		jilutemp.m_username=Z_Player_Manager.getInstants().getPlayeInfo().getName(true);
		// Items outside the active whitelist are dropped, so a record can end up with no items.
		for(int i=0;i<basids.Count;i++)
		{
			if(m_type==0)
			{
				if(checktongqian(basids[i]))
				{
					jilutemp.m_basids.Add(basids[i]);
					jilutemp.m_nums.Add(nums[i]);
				}
			}
			else
			{
				if(checkxuanshi(basids[i]))
				{
					jilutemp.m_basids.Add(basids[i]);
					jilutemp.m_nums.Add(nums[i]);
				}
			}
		}
		m_showdatas.Add(jilutemp);
	}
	public void nexshow(C_ChouJiangJiLupack showpack)
	{
		// With 15 records, index 15 wraps to 0. Records added by CheckAdd join the cycle after the
		// existing ones.
		if(m_showindex>=m_showdatas.Count)
			m_showindex=0;
		if(m_showdatas.Count==0)
		{
			return;
		}
		C_ChouJiangJiLuData temp=m_showdatas[m_showindex];
		// Always takes the first idle row. At least one row must be idle here.
		C_ChouJiangJiLupack showpacktemp=m_canshowpacks[0];
		showpacktemp.show(temp);
		m_showpacks.Add(m_canshowpacks[0]);
		m_canshowpacks.RemoveAt(0);
		showpacktemp.setshow();
		m_showindex++;
	}
	public void endshow(C_ChouJiangJiLupack hidepack)
	{
		for(int i=0;i<m_showpacks.Count;i++)
		{
			// Rows are matched by record id, not by reference. Only the first match is returned to
			// the idle pool.
			if(m_showpacks[i].m_data.m_id==hidepack.m_data.m_id)
			{
				m_canshowpacks.Add(hidepack);
				m_showpacks.RemoveAt(i);
				break;
			}
		}
	}
	public static bool checktongqian(int basid)
	{
		for(int i=0;i<tongqianwupin.Length;i++)
		{
			if(basid==tongqianwupin[i])
			{
				return true;
			}
		}
		return false;
	}
	public static bool checkxuanshi(int basid)
	{
		for(int i=0;i<xuanshiwupin.Length;i++)
		{
			if(basid==xuanshiwupin[i])
			{
				return true;
			}
		}
		return false;
	}
}

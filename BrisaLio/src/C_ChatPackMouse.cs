/*
 * Click handler added to each slot of the chat backpack grid. init stores the slot's C_PackData
 * and a callback and must run before any click. On click, a slot holding an item looks it up by
 * PID, writes its rank colour, bracketed name and id into C_SendMessageManager's statics, then
 * runs the callback.
 */
using System;
using UnityEngine;

/*
 * function: 聊天界面pack的按钮事件;
 * */
public class C_ChatPackMouse : MonoBehaviour {
	
	private C_PackData m_packdata;
	private System.Action m_mousedown;
	
	public void init(C_PackData packdata,System.Action mousedown)
	{
		m_mousedown = mousedown;
		m_packdata = packdata;
	}
    /*
     * function: 按钮点击事件;
     * */	
	void OnClick()
	{

		// "-1" is the propID C_ChatPacks gives empty boxes; those slots and "0" ignore clicks.
		if (!m_packdata.m_PID.Equals("0") && !m_packdata.m_PID.Equals("-1"))
		{
			// Without a callback nothing is looked up and the statics stay untouched.
			if(m_mousedown != null)
			{
				string name = string.Empty;
				int color = -1;
				itemObject item_temp = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(m_packdata.m_PID);
				// Type 2 and unmatched types link by the slot item's basicID, types 1 and 3 by the
				// PID; enhanced equipment gets "+" and its level appended.
				if(item_temp.type == 2)
				{
					Z_Item_data data_item = (Z_Item_data)item_temp.Data;
					color = data_item.getRank();
					name = data_item.getName(false);
					C_SendMessageManager.g_pid = m_packdata.m_itemobj.basicID.ToString();
				}
				else if(item_temp.type == 1)
				{
					Z_Equip_data data_item = (Z_Equip_data)item_temp.Data;
					color = data_item.getRank();
					name = data_item.getName(false);
					Z_Equip e_item = item_temp.Item as Z_Equip;
					if (e_item.EnhancedLevel > 0) 
					{
						name = name + "+" + e_item.EnhancedLevel;
					}
					C_SendMessageManager.g_pid = m_packdata.m_PID;
				}
				else if(item_temp.type == 3)
				{
					hunshuxing_Data data_item = (hunshuxing_Data)item_temp.Data;
					color = data_item.getRank();
					name = data_item.getName(false);
					C_SendMessageManager.g_pid = m_packdata.m_PID;
				}
				else
				{
					Z_Item_data data_item = (Z_Item_data)item_temp.Data;
					color = data_item.getRank();
					name = data_item.getName(false);
					C_SendMessageManager.g_pid = m_packdata.m_itemobj.basicID.ToString();
				}
			
				C_SendMessageManager.g_color = color;
				C_SendMessageManager.g_name = "[" + name + "]";
			
				m_mousedown();
			}
		}

	}
	
}

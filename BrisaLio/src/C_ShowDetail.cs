/*
 * Shows one mail's sender, title, content, gold and up to five attachments, and claims them. Start
 * builds two rows of five slots: clickable display slots with C_RecivePackMouse, and collider-less
 * copies with C_MoveToPosition that FinishRecive starts moving. show fills both rows through
 * GetPackData, and ReciveButton sends a "recieveItem" request. Update polls the static g_recive
 * and g_result flags and either finishes the claim or asks the mail list to refresh.
 */
using UnityEngine;
using System;
using System.Collections;
/// <summary>
/// 邮件详细信息界面
/// </summary>
public class C_ShowDetail : MonoBehaviour
{
    public static Boolean g_result;
    public static Boolean g_recive = false;
    public UILabel m_senduser;
    public UILabel m_title;
    public UILabel m_content;
    public UILabel m_gold;
    public UITable m_showparent;
    public UITable m_yidongparent;
    private C_ShowPack[] m_showdrops;
    private C_RecivePackMouse[] m_showpackmouses;
    private C_ShowPack[] m_yidongshowdrops;
    private C_MoveToPosition[] m_yidongs;
    public GameObject m_deletebtn;
    public GameObject m_recivebtn;
    public GameObject m_replybtn;
    public C_MailListManager mailList;
    private void Start()
    {
        GameObject itemobj = Z_Tools.LoadResourcesPrefab("UI/Pack/chatpack_prefab");
        m_showdrops = new C_ShowPack[5];
        m_showpackmouses = new C_RecivePackMouse[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject obj = GameObject.Instantiate(itemobj, Vector3.zero, Quaternion.identity) as GameObject;
            obj.name = "showpack" + i;
            obj.transform.parent = m_showparent.transform;
            // Parked off-screen until the table lays the slots out.
            obj.transform.localPosition = new Vector3(-10000, -10000, -5);
            obj.transform.localScale = Vector3.one;
            //显示附件的格子
            C_ShowPack showpack = obj.GetComponent("C_ShowPack") as C_ShowPack;
            showpack.showkong();
            BoxCollider bc = obj.GetComponent("BoxCollider") as BoxCollider;
            bc.center = new Vector3(0, 0, -10);
            m_showpackmouses[i] = obj.AddComponent("C_RecivePackMouse") as C_RecivePackMouse; 
           
            m_showdrops[i] = showpack;
        }

        m_yidongshowdrops = new C_ShowPack[5];
        m_yidongs = new C_MoveToPosition[5];
        for (int i = 0; i < 5; i++)
        {

            GameObject obj = GameObject.Instantiate(itemobj, Vector3.zero, Quaternion.identity) as GameObject;
            obj.name = "yidongpack" + i;
            obj.transform.parent = m_yidongparent.transform;
            obj.transform.localPosition = new Vector3(-10000, -10000, 0);
            obj.transform.localScale = Vector3.one;
            //显示附件的格子
            C_ShowPack showpack = obj.GetComponent("C_ShowPack") as C_ShowPack;
            showpack.showkong();
            BoxCollider bc = obj.GetComponent("BoxCollider") as BoxCollider;
            // A disabled collider takes no clicks, so only the display row reacts to the mouse.
            bc.enabled = false;
            m_yidongs[i] = obj.AddComponent("C_MoveToPosition") as C_MoveToPosition;

            m_yidongshowdrops[i] = showpack;
        }
        m_showparent.repositionNow = true;
        m_yidongparent.repositionNow = true;
    }
    PlayerMail m_showdata;
    bool m_iswaite;
    float m_waitetime;
    void Update()
    {

        if (g_recive)
        {
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0;
            g_recive = false;
            // On failure the list is asked to refresh instead of clearing the local attachments.
            if (g_result)
            {
                FinishRecive();
            }
            else
            {
                C_MailListManager.g_refresh = true;
            }
        }
    }
    /// <summary>
    /// 显示详细信息
    /// </summary>
    /// <param name="showdata"></param>
    public void show(PlayerMail showdata)
    {
        // show can run before Start has built the slots, because Start waits for the object's
        // first frame after activation, so the slot arrays are checked for null.
        gameObject.SetActive(true);
        m_showdata = showdata;
        // Marked read only when it is unread and was opened by a click (g_isclick). The server is
        // told, the local copy is updated, and the click flag is reset so later calls do not mark
        // again.
        if (showdata.getReadFlag() == 0&&C_ShowMailManager.g_isclick)
        {
            NetworkManager.getInstants().PlayerMail("HasRead", String.Empty, String.Empty, m_showdata.getMailID(), null, null, true);
            m_showdata.setReadFlag(1);
            C_SocialMonoManager.g_refreshnum = true;
        }
        C_ShowMailManager.g_isclick = false;
        //邮件状态改变，邮箱按钮闪烁
        Const.g_refresh_mailBtn = true;

        m_senduser.text = m_showdata.getFromName();
        m_title.text = m_showdata.getTitle();
        m_content.text = m_showdata.getContent();
        m_gold.text = m_showdata.getMoney().ToString();
        //设置附件
        if(m_showdrops!=null)
        {
            for(int i=0;i<m_showdrops.Length;i++){
                m_showdrops[i].showkong();
                m_showdrops[i].gameObject.SetActive(false);
                m_yidongshowdrops[i].gameObject.SetActive(false);
                m_yidongshowdrops[i].showkong();
                m_showpackmouses[i].show(null);
            }
        }

		//设置所有的按钮
		int btnnumber = 0;
		// Only type 1 mails, the kind SendMail creates, can be replied to.
		if (m_showdata.getType() == 1)
		{
			m_replybtn.SetActive(true);
			btnnumber++;
		}
		else
		{
			m_replybtn.SetActive(false);
		}

		m_deletebtn.SetActive(true);
		


        ArrayList arr = m_showdata.getItemList();
        // With no items and no gold there is nothing to claim. In multi-delete mode the claim
        // button is also hidden.
        if (arr.Count == 0 && m_showdata.getMoney() == 0)
        {
            m_recivebtn.SetActive(false);
        }
        else
        {

            if (mailList != null)
            {
                if(mailList.IsMutliDelete)
                {
                    m_recivebtn.SetActive(false); 
                }
                else
                {
                    m_recivebtn.SetActive(true); 
                }
            }
            else { 
                m_recivebtn.SetActive(true);
            }
            // At most the first five list entries are shown, matching the five slots in each row.
            for (int i = 0; i < arr.Count && i < 5; i++)
            {
                itemObject temp = arr[i] as itemObject;
                C_PackData cpd = GetPackData(temp);
                
                if (m_showdrops!=null&&m_showdrops[i] != null)
                {
                    m_showdrops[i].show(cpd);
                }
                if (m_yidongshowdrops != null) {
                    m_yidongshowdrops[i].gameObject.SetActive(true);
                    m_yidongshowdrops[i].show(cpd);
                }
                if (m_showpackmouses != null)
                { 
                    m_showpackmouses[i].show(cpd);
                }
            }
        }
    }
    public void shownull()
    {

        m_showdata = null;
        m_senduser.text = " ";
        m_title.text = " ";
        m_content.text = " ";
        m_gold.text = "0";
        if (m_showdrops != null)
        {
            for (int i = 0; i < m_showdrops.Length; i++)
            {
                m_showdrops[i].showkong();
                m_showdrops[i].gameObject.SetActive(false);
                m_yidongshowdrops[i].gameObject.SetActive(false);
                m_yidongshowdrops[i].showkong();
                m_showpackmouses[i].show(null);
            }
        }
        m_replybtn.SetActive(false);
        m_deletebtn.SetActive(false);
        m_recivebtn.SetActive(false);
    }
    public void hide() { 
        
        gameObject.SetActive(false);
    }
    public void ReciveButton() {
        // Blocks repeat requests until Update sees the reply and clears m_iswaite.
        if (m_iswaite) {
            return;
        }
        NetworkManager.getInstants().PlayerMail("recieveItem", String.Empty, String.Empty, m_showdata.getMailID(), null, null, true);
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_iswaite = true;
    }
    /// <summary>
    /// Clears the local attachment list and the display row, starts each moving copy, and sets gold
    /// to 0, then flags the mail list and unread count for refresh.
    /// </summary>
    public void FinishRecive()
    {
        m_recivebtn.SetActive(false);
        m_showdata.getItemList().Clear();
        for (int i = 0; i < m_showdrops.Length; i++)
        {
            m_showdrops[i].showkong();
            m_showdrops[i].gameObject.SetActive(false);
            m_showpackmouses[i].show(null);
        }
        for (int i = 0; i < m_showdrops.Length; i++)
        {
            m_yidongs[i].SetStart();

        }






        m_gold.text = "0";
        C_MailListManager.g_refresh = true;
        C_SocialMonoManager.g_refreshnum = true;
    }
    /// <summary>
    /// 根据数据生成包裹内容
    /// </summary>
    /// <param name="temp_item"></param>
    /// <returns></returns>
    public C_PackData GetPackData(itemObject temp_item)
    {
        C_PackData packdata = new C_PackData();
        if (temp_item.num > 0)
        {
            packdata.m_PID = temp_item.propID;
            packdata.m_Type = temp_item.type;
            packdata.m_Number = temp_item.num;

            ArrayList arr = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(temp_item.basicID));
            if (packdata.m_Type != 10 && packdata.m_Type != 8 && packdata.m_Type != 7)
            {
                packdata.m_atlasname = arr[0].ToString();
                packdata.m_IcoName = arr[1].ToString();
            }
            packdata.m_StatusName = "Transparent";
            packdata.m_itemlv = 1;
            switch (packdata.m_Type)
            { 
                //装备
                case 1:
                    Z_Equip zb_temp = (Z_Equip)temp_item.Item;
                    Z_Equip_data zb_temp_data = (Z_Equip_data)temp_item.Data;
                    packdata.m_itemlv = Convert.ToInt32(zb_temp_data.getRank());              
                    packdata.m_EnhancedLevel = zb_temp.EnhancedLevel;
                    break;
                //道具
                case 2:
                    Z_Item_data item_temp_data = (Z_Item_data)temp_item.Data;
                    packdata.m_itemlv = Convert.ToInt32(item_temp_data.getRank());
                    break;
                //杂物
                case 5:
                    break;
                //魂兽
                case 3:
                    hunshuxing_Data shou_temp_data = (hunshuxing_Data)temp_item.Data;

                    packdata.m_itemlv = shou_temp_data.getRank();	
	                packdata.m_IcoName=shou_temp_data.getKind().ToString();
                    packdata.m_atlasname = "Atlas_soul_1";
                    break;
                //技能
                case 4:
                    Z_Item_data item_temp_data_4 = (Z_Item_data)temp_item.Data;
                    packdata.m_itemlv = Convert.ToInt32(item_temp_data_4.getRank());
                    break;
                case 8:
                    packdata.m_atlasname = "Atlas_items_1";
                    packdata.m_IcoName = "icon_gold";
                    break;
                case 10:
                    packdata.m_atlasname = "Atlas_items_1";
                    packdata.m_IcoName = "icon_diamond";
                    break;
                case 7:
                    packdata.m_atlasname = "Atlas_items_1";
                    packdata.m_IcoName = "ico_jingyan";
                    break;
                //其他
                default:
                    Z_Item_data item_temp_data_o = (Z_Item_data)temp_item.Data;
                    packdata.m_itemlv = Convert.ToInt32(item_temp_data_o.getRank());
                    break;
            }
          
            //背包格子状态
            PackageBox pb = new PackageBox();
            pb.propID = temp_item.propID;
            pb.boxState = 1;

            packdata.m_packbox = pb;

            packdata.m_itemobj = temp_item;
        }
        else
        {
             packdata.m_PID = "-1";
             packdata.m_Type = -1;
             packdata.m_Number = 0;
             packdata.m_StatusName = "Transparent";
             packdata.m_IcoName = "Transparent";
             packdata.m_atlasname = "Atlas_soul_1";
             packdata.m_itemlv = -1;
        }
        return packdata;

    }
}

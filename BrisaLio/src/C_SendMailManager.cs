/*
 * Runs the compose-mail panel, where the player sends up to five bag items plus gold to another
 * player. show or showreply clears the static attachment lists and hooks the bag bubble panel's
 * callbacks. A click or drag on a bag item goes through packdown, packup, packclick and dropother
 * (or chuli for stacks) into a slot. SendButton checks the inputs and the recipient, then SendMail
 * builds a PlayerMail and sends it through NetworkManager. Update polls static flags that this
 * class reads and clears but never sets true, and on success FinishSend takes the items and gold
 * out of the local player data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X.Entities.Data;
/// <summary>
///!---------发送邮件的管理类 --------- 
/// </summary>
public class C_SendMailManager : MonoBehaviour {

    public C_ChatPacks m_chatpaks;//邮件泡泡控件
    public UIInput m_reciveinput;//接收人的输入
    public UIInput m_titleinput;  //主题的输入
    public UIInput m_textinput;//内容的输入
    public UIInput m_goldinput;//金币的输入
    public UILabel m_constlabel;//所花费的总金额
    public UITable m_showparent;//显示邮件附件

    /// <summary>
    /// Click state shared between this panel, the bag bubbles and the five drop slots; each
    /// finished or cancelled action sets the pack and data back to null.
    /// </summary>
    public static String g_dropname;        //所点到的邮件附件的名字
    public static GameObject g_clickpack;  //点到的邮件附件的背包格子object
    public static C_PackData g_clickdata;   //点到的背包附件的格子的数据
    /// <summary>
    /// Slot position that dropother and chuli fill: an existing index is replaced, an index equal
    /// to the list count appends.
    /// </summary>
    public static int g_index;              //点到放下的地方序号

    /// <summary>
    /// Index i of this array and of m_drops belongs to the same slot object built in Awake.
    /// </summary>
    private C_ShowPack[] m_showdrops;//装载附件的modle格子
    private C_MailPackDrop[] m_drops;//添加上拽上，拖走附件的格子
    private int m_cost = 100;
    public C_MailUserPanelManager m_mailuserpanelmanager;
    private bool m_iswaite;
    private float m_waitetime;

    public static bool g_recivesend = false;
    public static bool g_result = false;
    public static int g_sendgold = 0;
    /// <summary>
    /// Parallel lists: entry i of both describes slot i, and every add, replace and remove below
    /// touches both together, so they keep the same length of at most five.
    /// </summary>
    public static List<C_PackData> g_dropdatas = new List<C_PackData>();//邮件附件的数据
    public static List<int> g_dropdatanumber = new List<int>();        //每个格子中物品的个数
    public static int g_selectnumber = 0;                   //选择的个数

    /*********************** 邮件界面 **********************/
    private void Awake()
    {       
        // Loaded once and cloned for each of the five attachment slots below.
        GameObject itemobj = Z_Tools.LoadResourcesPrefab("UI/Pack/chatpack_prefab");//泡泡预设
        //实例了一个泡泡ui
        GameObject chatpack_ui_object = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Chat/ChatPackPanel")) as GameObject;
        chatpack_ui_object.transform.parent = transform;
        chatpack_ui_object.name = "MailPackPanel";
        chatpack_ui_object.transform.localPosition = new Vector3(-410, -10, -2);
        chatpack_ui_object.transform.localScale = Vector3.one;

        BoxCollider mb=chatpack_ui_object.GetComponent<BoxCollider>();
        mb.enabled=false;


        m_chatpaks = chatpack_ui_object.GetComponent<C_ChatPacks>();

        m_chatpaks.m_showprefab = "MailPackPanel";
        m_chatpaks.m_bg.SetActive(false);
        m_showdrops = new C_ShowPack[5];
        m_drops = new C_MailPackDrop[5];
        // Five slots, matching the five-entry cap enforced in dropother and chuli.
        for (int i = 0; i < 5; i++)
        {
         
            GameObject obj = GameObject.Instantiate(itemobj, Vector3.zero, Quaternion.identity) as GameObject;
            obj.name = "showpack" + i;
            obj.transform.parent = m_showparent.transform;
            // Parked off-screen until the table lays its children out when repositionNow is set
            // after the loop.
            obj.transform.localPosition = new Vector3(-10000, -10000, 0);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            //显示附件的格子
            C_ShowPack showpack = obj.GetComponent("C_ShowPack") as C_ShowPack;
            showpack.showkong();
            //添加上拽，下拉
            m_drops[i] = obj.AddComponent("C_MailPackDrop") as C_MailPackDrop;
            m_showdrops[i] = showpack;
        }
        m_showparent.repositionNow = true;
    }
    void Update() { 
        //U_ID的查询结果
        if(C_AddFriendMonoManager.g_checkstatus==2&&C_AddFriendMonoManager.g_recivecheckuser){
            m_iswaite = false;
            m_waitetime = 0;
            C_AddFriendMonoManager.g_recivecheckuser = false;
            if (C_AddFriendMonoManager.g_userexited)
            {
                C_AddFriendMonoManager.g_userexited = false;
                SendMail();
            }
            else
            {
                C_WaiteControl.HideDialog();
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninsuoyaofasongyoujiandewanjiamingchengyouwuqingquerenhouzaicifasong"), 0, false); 
            } 
        }
        //发送邮件成功了
        if(g_recivesend){
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0;
            g_recivesend = false;
            if (g_result)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("youjianfasongchenggong"), 0, false); 
                FinishSend();
            }
            else { }
        }
    }
    /// <summary>
    /// Called by FinishSend after a successful send; set by show and showreply.
    /// </summary>
    System.Action m_finishsend;

    /// <summary>
    /// 显示空界面
    /// </summary>
    public void show(Action finishsend) {
        m_finishsend = finishsend;
        gameObject.SetActive(true);
        m_chatpaks.showmail(packdown, packup, packclick, dropremove);
        m_mailuserpanelmanager.hide();
        g_dropdatas.Clear();
        g_dropdatanumber.Clear();
        g_clickpack = null;
        g_clickdata = null;
        for(int i=0;i<m_drops.Length;i++){
            m_drops[i].Init(i,packdown,packup,dropother);
            m_showdrops[i].showkong();
        }
        m_reciveinput.text=String.Empty;
        m_titleinput.text=String.Empty;
        m_textinput.text = String.Empty;
        m_goldinput.text=String.Empty;
        m_constlabel.text = m_cost.ToString();
    }
    /// <summary>
    /// 显示回复邮件界面
    /// </summary>
    public void showreply(Action finishsend, string uid, string title)
    {
        m_finishsend = finishsend;
        gameObject.SetActive(true);
        m_chatpaks.showmail(packdown, packup, packclick, dropremove);
        m_mailuserpanelmanager.hide();
        g_dropdatas.Clear();
        g_dropdatanumber.Clear();
        g_clickpack = null;
        g_clickdata = null;
        for (int i = 0; i < m_drops.Length; i++)
        {
            m_drops[i].Init(i, packdown, packup, dropother);
            m_showdrops[i].showkong();
        }
        m_reciveinput.text = String.Empty;
        m_titleinput.text = String.Empty;
        m_textinput.text = String.Empty;
        m_goldinput.text = String.Empty;
        m_constlabel.text = m_cost.ToString();
        m_reciveinput.text = uid;
        m_titleinput.text = title;
    }
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void hide() {     
        
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击了附件
    /// </summary>
    public void packdown() {

        UIAtlas tlas = Z_Tools.GetUIAtlasByName(g_clickdata.m_atlasname);
        if (g_clickdata.m_Type == 3)//魂兽
        {
            Z_Soul g_shou = (Z_Soul)g_clickdata.m_itemobj.Item;
            hunshuxing_Data g_shou_date = (hunshuxing_Data)g_clickdata.m_itemobj.Data;
            C_ItemCursor.Set(tlas, g_shou_date.getKind(), g_shou_date.getKind1());
        }
        else
        {
            C_ItemCursor.Set(tlas, g_clickdata.m_IcoName, "itemstate_" + g_clickdata.m_itemlv.ToString());
        }
        m_chatpaks.movefinish();
    }
    /// <summary>
    /// 松开了点击物品的回调
    /// </summary>
    public void packup() {
        C_ItemCursor.Clear();
        //发送事件，等待是否点击了显示的格子。
        StartCoroutine("waitsecond");
    }
    /// <summary>
    /// 点击了附件,选择增加选择的个数
    /// </summary>
    public void packclick() {
        g_index = g_dropdatas.Count;
        if (g_index > 4) {
            g_index = 4;
        }
        if (g_clickdata.m_Type == 1)
        {
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo_Qianghua(4, g_clickdata.m_PID, dropother);           
        }
        else if (g_clickdata.m_Type == 3)//魂兽
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(4, g_clickdata.m_itemobj.basicID.ToString(), dropother, g_clickdata.m_itemobj);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(4, g_clickdata.m_itemobj.basicID.ToString(), dropother, null);
        }
        // Keeps the pending waitsecond from dropping g_clickdata while the popup is open.
        m_dropother = true;
    }
    private bool m_dropother = false;//判断是否点击了拽格子
    /// <summary>
    /// Started by packup.
    /// </summary>
    private IEnumerator waitsecond()
    {
        yield return new WaitForSeconds(0.2f);
        if (m_dropother)
        {
            m_dropother = false;
        }
        else {
              
            g_clickpack = null;
            g_clickdata = null;
        }
    }
    /// <summary>
    /// 点击了拽放下的格子
    /// </summary>
    public void dropother() {
        if (g_clickpack != null && g_clickpack.name.Contains("showpack")) {
            g_clickdata = null;
            g_clickpack = null;
            return;
        }
        m_dropother = true;
        if (g_clickdata.m_itemobj.num == 1)
        {
            //如果为装备的话，如果镶嵌有魂珠，则不能转移
            if (g_clickdata.m_Type == 1)
            {
                Z_Equip zbtemp = g_clickdata.m_itemobj.Item as Z_Equip;
                // Equipment with souls in its sockets cannot be attached; the tip is shown and the
                // click state is cleared.
                if (zbtemp.Groove_Soul_Array.Count > 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("buzhichihunyoujiqingjianghunyichuzaiyouji"), 0, false);
                    weichuli();
                    return;
                }
            }



            //看看界面中是否有物品的格子，如果有的话替换，如果没有，则直接放在后面
            if (g_index + 1 <= g_dropdatas.Count)
            {
                m_chatpaks.yihui(g_dropdatas[g_index].m_PID);
                g_dropdatanumber[g_index] = 1;
                g_dropdatas[g_index] = g_clickdata;
            }
            else {

                g_dropdatanumber.Add(1);
                g_dropdatas.Add(g_clickdata);
            }
            // Only reached after an append to a full list. With six entries the one at index 4 is
            // returned and removed, and the new item moves down from 5 to 4, so it takes the last
            // slot.
            if (g_dropdatas.Count > 5) {
                m_chatpaks.yihui(g_dropdatas[4].m_PID);
                g_dropdatanumber.RemoveAt(4);
                g_dropdatas.RemoveAt(4);
            }
            showdrop();
            //更新背包中的
            m_chatpaks.yichu(g_clickdata.m_PID, 1);

            g_clickdata = null;
            g_clickpack = null;
        }
        else
        {
            C_SelectNumberMonoManager.show(1, g_clickdata.m_itemobj.num, chuli, weichuli, Z_Tools.ui_chars_get("qingxuanzeshuliang"), 0);
        }
    }
    /// <summary>
    /// Callback of the quantity selector. If this PID is already attached, only its count is
    /// changed to the chosen amount and no second slot is used; otherwise it is placed like a
    /// single item in dropother.
    /// </summary>
    public void chuli()
    {
        int shuliang = C_SelectNumberMonoManager.g_selectnumber;

        bool zhaodao = false;
        for (int i = 0; i < g_dropdatas.Count; i++)
        {
            if (g_dropdatas[i].m_PID.Equals(g_clickdata.m_PID))
            {
                g_dropdatanumber[i] = shuliang;
                zhaodao=true;
                break;
            }
        }
        if (zhaodao)
        {
        }
        else
        {
            if (g_index + 1 <= g_dropdatas.Count)
            {
                m_chatpaks.yihui(g_dropdatas[g_index].m_PID);
                g_dropdatanumber[g_index] = shuliang;
                g_dropdatas[g_index] = g_clickdata;
            }
            else
            {

                g_dropdatanumber.Add(shuliang);
                g_dropdatas.Add(g_clickdata);
            }
        }
        // Same cap as in dropother: a sixth entry pushes out the previous occupant of index 4.
        if (g_dropdatas.Count > 5)
        {
            m_chatpaks.yihui(g_dropdatas[4].m_PID);
            g_dropdatanumber.RemoveAt(4);
            g_dropdatas.RemoveAt(4);
        }
        showdrop();
        //更新背包中的
        m_chatpaks.yichu(g_clickdata.m_PID, shuliang);

        g_clickdata = null;
        g_clickpack = null;

      
    }
    /// <summary>
    /// Cancel path for the quantity selector and the socketed-equipment check.
    /// </summary>
    public void weichuli() {
        g_clickdata = null;
        g_clickpack = null;
    }
    /// <summary>
    /// 拽格子拖走
    /// </summary>
    public void dropremove() {
        for (int i = 0; i < g_dropdatas.Count; i++)
        {
            if (g_dropdatas[i].m_PID.Equals(g_clickdata.m_PID))
            {
                g_dropdatanumber.RemoveAt(i);
                g_dropdatas.RemoveAt(i);
                break;
            }
        }
        showdrop();
        //更新背包的格子
        m_chatpaks.yihui(g_clickdata.m_PID);
        g_clickdata = null;
    }
    //刚刚逃跑回来显示泡泡，会刚把拖跑的数据还原
    public void PaksShow()
    {
        m_chatpaks.showmail(packdown, packup, packclick, dropremove);
    }
    /// <summary>
    /// Slot i shows entry i with its chosen count and gives the entry to its drop component; slots
    /// past the list's end are shown empty.
    /// </summary>
    public void showdrop() {
        //显示格子
        for (int i = 0; i < 5; i++)
        {
            if (i < g_dropdatas.Count)
            {
                m_showdrops[i].shownumber(g_dropdatas[i], g_dropdatanumber[i]);
                m_drops[i].setpackdata(g_dropdatas[i]);
            }
            else {
                m_showdrops[i].showkong();
            }
        }
    }
    /// <summary>
    /// The user list calls mouseclick with the picked user, whose name is copied into the recipient
    /// input.
    /// </summary>
    public void userselect() {
        m_mailuserpanelmanager.showuser(mouseclick);
    }
    public void mouseclick() {
        m_reciveinput.text = C_ShowSimpUserPaks.g_clickdata.getName();
        m_mailuserpanelmanager.hide();
    }
        
    /*
    逻辑：首先看选择的收件人是否有选择
    逻辑2：看选择的收件人是否存在
    逻辑3：看有没有标题
     */

    /// <summary>
    /// 点击发送
    /// </summary>
    public void SendButton() {
        string send = m_reciveinput.text;
        if (send.Equals(String.Empty))
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninsuoyaofasongyoujiandewanjiamingchengyouwuqingquerenhouzaicifasong"), 0, false);
            return;
        }
        string title = m_titleinput.text;
        if (title.Equals(String.Empty))
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("youjianbiaotiweikongqingshuruzhengquedeyoujianbiaoti"), 0, false);
            return;
        }
        if (Z_Tools.checkHasSensitiveWord(title))
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("youjianmingchengbaohanfeifazifu"), 0, false);
            m_titleinput.text=String.Empty;
            return;
        }
        string text = m_textinput.text;
        if (Z_Tools.checkHasSensitiveWord(text))
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("youjianneirongbaohanfeifazifu"), 0, false);
            m_textinput.text=String.Empty;
            return;
        }
        string gold = m_goldinput.text;
        if (gold.Equals(String.Empty))
        {
            // A blank gold field is treated as 0 and written back so the player sees it.
            m_goldinput.text = "0";
            gold = "0";
        }
        int g = 0;
        // Text that does not parse leaves g at 0, so "abc" sends no gold and passes the balance
        // check.
        if (Int32.TryParse(gold, out g))
        {
        }
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()<g) {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"), 0, false);
            return;
        }
        //进行逻辑处理
        C_AddFriendMonoManager.g_checkstatus = 2;
        int checkresult = Z_Player_Manager.getInstants().getFriendManager().verifyUID(send);
        if(checkresult==1){
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shoujianrenbunengweiziji"), 0, false); 
        }
        else if (checkresult == 2)
        {
            List<Friend> friends = Z_Player_Manager.getInstants().getFriendManager().friends;
            for (int i = 0; i < friends.Count;i++ )
            {
                Friend temp = friends[i];
                if (temp.getName().Equals(send))
                {
                    C_AddFriendMonoManager.g_exiteuserid = temp.getU_id();
                    break;
                }
            }
            SendMail();
        }
        else {
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            m_iswaite = true;
        }   
    }
    /// <summary>
    /// Inputs are read again here because Update can call this after SendButton has returned. The
    /// recipient U_id comes from C_AddFriendMonoManager.g_exiteuserid. The type is 1, which
    /// C_ShowDetail shows with a reply button.
    /// </summary>
    public void SendMail() { 
        string send = m_reciveinput.text;
        string title = m_titleinput.text;
        C_SendMailManager.g_sendgold = 0;
        int g = 0;
        if (Int32.TryParse(m_goldinput.text, out g))
        {
        }
        // Kept so FinishSend knows how much gold to take off after the server confirms.
        C_SendMailManager.g_sendgold = g;
        PlayerMail playermail = new PlayerMail();
        ISFSArray items = new SFSArray();
        DateTime time = DateTime.Now;
        int createtime = (int)Z_Tools.GetLocalTS();// creation time: seconds since 1970-01-01
        // The mail id is the sender's U_id with the current time in ticks appended.
        string mailid=Z_Player_Manager.getInstants().getU_id()+time.Ticks;

        playermail.setMailID(mailid);
        playermail.setFromUID(Z_Player_Manager.getInstants().getU_id());
        playermail.setFromName(Z_Player_Manager.getInstants().getPlayeInfo().getName(true));

        playermail.setToUID(C_AddFriendMonoManager.g_exiteuserid);
        playermail.setToName(m_reciveinput.text);
        playermail.setType(1);
        playermail.setTitle(m_titleinput.text);
        playermail.setContent(m_textinput.text);
        playermail.setReadFlag(0);
        playermail.setCreateTime(createtime);
        playermail.setCost(m_cost);
        playermail.setMoney(g);

        //将附件加上
        int index = 0;
        for(int i=0;i<g_dropdatas.Count;i++)
        {
            C_PackData temp = g_dropdatas[i];
            itemObject item_temp=new itemObject();
            item_temp.propID=temp.m_itemobj.propID;
            item_temp.basicID=temp.m_itemobj.basicID;
            item_temp.Item=temp.m_itemobj.Item;
            item_temp.Data=temp.m_itemobj.Data;
            item_temp.maxNum=temp.m_itemobj.maxNum;
            item_temp.Rank=temp.m_itemobj.Rank;
            item_temp.type=temp.m_itemobj.type;
            // The mail carries the chosen count, not the stack size, for example 3 out of a stack
            // of 10.
            item_temp.num=g_dropdatanumber[i];
            playermail.getItemList().Add(item_temp);
        }
        
       
        // The mail is written into items, and that array is what goes over the network.
        playermail.saveData(items);
        NetworkManager.getInstants().PlayerMail("SendMail", playermail.getFromUID(), playermail.getToUID(), playermail.getMailID(), items, null, false);
        // Hidden again by Update when g_recivesend arrives.
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_iswaite = true;
    }
    /// <summary>
    /// 发送成功了
    /// </summary>
    public void FinishSend() {
        //去掉物品
        for (int i = 0; i < g_dropdatas.Count; i++)
        {
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(g_dropdatas[i].m_PID, g_dropdatanumber[i], Z_Player_Manager.getInstants());
        }
        //减少金币数
        Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-g_sendgold);
        g_sendgold = 0;
        //返回邮件界面
        if (m_finishsend == null)
        {
            show(m_finishsend);
        }
        else
        {
            m_finishsend();
        }
       
    }
}

/*
 * Lays out one chat message as a single row of child UI objects under this transform, reading a
 * flat string list. Element 0 is the channel type, 1 a profession index, 2 a VIP string holding
 * level and GM flag, 3 to 6 the sender and target names and ids, and element 7 onward typed
 * content items. Show and Onlyshow walk that list while AddLabel, AddExpress, AddVip and AddYuYin
 * share an x cursor that runs from -300 toward m_maxsize. When text would pass the right edge,
 * AddLabel splits it and the walk stops, returning the element index, split index and leftover
 * text through out values.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class C_OneChatshow : MonoBehaviour
{
    private List<string> m_onechatlist;
    /// <summary>
    /// Row index; the code here only ever sets it to 0, so every element's y from m_currentline *
    /// -40 is 0.
    /// </summary>
    private int m_currentline;
    /// <summary>
    /// Right edge for the x cursor; with the -300 start this gives a 600-unit row.
    /// </summary>
    private float m_maxsize = 300.0f;
    /// <summary>
    /// Shared x cursor: each Add method places its object here and then moves it right, so elements
    /// must be added in left-to-right order.
    /// </summary>
    private float m_currentposition = -300.0f;
    /// <summary>
    /// The prefabs below are loaded from Resources on first use and reused afterwards.
    /// </summary>
    private GameObject m_messcellprefab;
    private GameObject m_voiceprefab;
    private GameObject m_vipprefab;
    private GameObject m_packprefab;
    /// <summary>
    /// Color tag put in front of label text when AddLabel gets step -1. It is switched between
    /// channel color, GM color and profession color while the header is built.
    /// </summary>
    private string m_labelcolor;
    /// <summary>
    /// Color tags indexed by the profession value (element 1 of a message, and userprofession in
    /// C_SelectChatUserManager); an index outside 0 to 4 throws.
    /// </summary>
    public static string[] m_professions = new string[] { "[ffffff]", "[FF0000]", "[00ABFF]", "[000000]", "[FF00FF]" };

    /// <summary>
    /// Click callback passed on to every hyperlink Show creates.
    /// </summary>
    private System.Action m_mousedown;

    /// <summary>
    /// Must be called before a voice item is shown, or AddYuYin gives C_VoiceOne a null manager.
    /// </summary>
    public void SetVoiceManager(C_VoiceManager voicemanager)
    {
        m_voicemanager = voicemanager;
    }


    /// <summary>
    /// 显示一条聊天信息
    /// </summary>
    public void Show(List<string> onechatlist, bool isnext, System.Action mousedown, out int cuindex, out int fenindex, out string twovalue)
    {
        // Resets the layout state but leaves existing children in place; Onlyshow is the variant
        // that destroys them first.
        m_mousedown = mousedown;
        m_currentposition = -300.0f;
        m_maxsize = 300.0f;
        m_currentline = 0;
        m_onechatlist = onechatlist;
        // Defaults mean the whole message fit: both indexes -1 and no leftover text.
        cuindex = -1;
        fenindex = -1;
        twovalue = string.Empty;
        // A null or empty list creates nothing and returns these defaults.
        if (null == m_onechatlist || m_onechatlist.Count == 0)
        {
            return;
        }
        string chat_type = m_onechatlist[0];
        int work_start = int.Parse(m_onechatlist[1]);
        string vip = m_onechatlist[2];
        // The VIP string must yield at least two ints: the level first, then a GM flag where 1
        // marks a GM message.
        int[] vipArr = Z_Tools.SplitStringToIntArray(vip);
        int vip_value = vipArr[0];
        int gm = vipArr[1];
        string user_name = m_onechatlist[3];
        string user_id = m_onechatlist[4];
        string target_name = m_onechatlist[5];
        string target_id = m_onechatlist[6];
        m_labelcolor = C_ChatCommFunction.GetColor(chat_type);

        int fen = -1;
        // isnext skips the header (channel label, VIP badge and name); content from element 7 is
        // still drawn.
        if (isnext)
        {

        }
        else
        {
            // Header text is the localized channel name; GM messages swap in the GM title and the
            // color for key "1".
            string topString = Z_Tools.ui_chars_get("chat_type_" + chat_type);
            if (gm == 1)
            {
                m_labelcolor = C_ChatCommFunction.GetColor("1");
                topString = Z_Tools.ui_chars_get("chat_type_gm");
            }
            // count_index limits AddLabel's split recursion and is reset before each call, so
            // every label gets its own 10 tries.
            count_index = 0;
            GameObject label = AddLabel(topString, 1, -1, out fen, out twovalue);
            m_childobj.Add(label);

            if (gm == 1)
            {
                // Extra 10-unit gap after the GM title.
                m_currentposition = m_currentposition + 10;
            }
            // No VIP badge on the region GM, police and world GM channels, even with a non-zero
            // level.
            if (vip_value != 0 && Convert.ToInt32(chat_type) != (int)CHATTYPE.CHATTYPE_Region_GM
                && Convert.ToInt32(chat_type) != (int)CHATTYPE.CHATTYPE_Region_Police && Convert.ToInt32(chat_type) != (int)CHATTYPE.CHATTYPE_World_GM)
            {
                GameObject vipLabel = AddVip(vip_value);
                m_childobj.Add(vipLabel);
            }
            topString = string.Empty;
            bool isShowName = true;
            // GM senders keep the channel or GM color for their name instead of a profession
            // color.
            if (gm == 1)
            {
                isShowName = false;
            }
            // Builds the sender prefix. GM and police channels get only a colon. Private and
            // combined chat get the localized self word when the local player sent the message,
            // otherwise the sender name. XiaoLaba uses a localized template whose XXX becomes the
            // target (sent by the local player) or the sender. Any other channel leaves the prefix
            // empty.
            switch (Convert.ToInt32(chat_type))
            {
                case (int)CHATTYPE.CHATTYPE_World_GM:
                case (int)CHATTYPE.CHATTYPE_Region_Police:
                case (int)CHATTYPE.CHATTYPE_Region_GM:
                    topString += ":";
                    isShowName = false;
                    break;
                case (int)CHATTYPE.CHATTYPE_Private:
                case (int)CHATTYPE.CHATTYPE_Send_Private:
                case (int)CHATTYPE.CHATTYPE_BroadCastPrivate:
                    // Compares the local player's id with the sender id from element 4.
                    if (Z_Player_Manager.getInstants().getU_id().Equals(user_id))
                    {
                        topString += Z_Tools.ui_chars_get("wo") + ":";
                    }
                    else
                    {
                        topString += user_name + ":";
                    }
                    break;
                case (int)CHATTYPE.CHATTYPE_XiaoLaba:
                    if (Z_Player_Manager.getInstants().getU_id().Equals(user_id))
                    {
                        topString += Z_Tools.ui_chars_get("fasonggeixxx").Replace("XXX", target_name) + ":";
                    }
                    else
                    {
                        topString += Z_Tools.ui_chars_get("xxxqiaoqiaodeduinishuo").Replace("XXX", user_name) + ":";
                    }

                    break;
                case (int)CHATTYPE.CHATTYPE_Combine_Chat:
                    if (Z_Player_Manager.getInstants().getU_id().Equals(user_id))
                    {
                        topString += Z_Tools.ui_chars_get("wo") + ":";
                    }
                    else
                    {
                        topString += user_name + ":";
                    }
                    break;
                default:
                    break;
            }
            if (isShowName)
            {
                // work_start picks the name color, so it must index m_professions.
                m_labelcolor = m_professions[work_start];
            }

            count_index = 0;
			// The split result of this name label overwrites the one from the channel label, so
			// only a split of the name is reported.
			GameObject nameLabel = AddLabel(topString, 1, -1, out fen, out twovalue);
            //添加点击事件
            BoxCollider bc = nameLabel.GetComponent("BoxCollider") as BoxCollider;
            // Makes the name clickable: a type-1 hyperlink carrying the sender id, name,
            // profession and GM flag, plus the m_mousedown callback.
            bc.enabled = true;
            C_Hyperlink hyperLink = nameLabel.AddComponent("C_Hyperlink") as C_Hyperlink;
            hyperLink.show(m_onechatlist, user_id, user_name, 1, m_mousedown, work_start, gm);
            // 6-unit gap between the name and the body.
            m_currentposition = m_currentposition + 6;
        }
        // Body text goes back to the channel color, or the GM color.
        m_labelcolor = C_ChatCommFunction.GetColor(chat_type);
        if (gm == 1)
        {
            m_labelcolor = C_ChatCommFunction.GetColor("1");
        }
        // The header overflowed: report element 1 as the stop point with its split index and
        // leftover text, and draw no body.
        if (fen != -1)
        {
            cuindex = 1;
            fenindex = fen;
            return;
        }
        // Each content item begins with a type digit and the rest is its payload. Every element
        // from 7 on must be non-empty, since its first character is read without a check.
        for (int i = 7; i < m_onechatlist.Count; i++)
        {
            char first = m_onechatlist[i][0];
            string contentstr = m_onechatlist[i].Substring(1, m_onechatlist[i].Length - 1);
            switch (first)
            {
                case '1':
                    count_index = 0;
                    // Plain text; its collider is switched off so it takes no clicks.
                    GameObject messLabel = AddLabel(contentstr, i, -1, out fen, out twovalue);
                    if (null != messLabel)
                    {
                        BoxCollider bc = messLabel.GetComponent("BoxCollider") as BoxCollider;
                        bc.enabled = false;
                    }
                    // Text was split at the row edge: stop and return this element index, the
                    // split position and the leftover text to the caller.
                    if (fen != -1)
                    {
                        cuindex = i;
                        fenindex = fen;
                        return;
                    }
                    break;
                case '2':
                    // Emoticon; AddExpress returns true when the picture does not fit, but that
                    // result is ignored, so the picture is left out and the walk goes on.
                    AddExpress(contentstr, i);
                    break;
                case '3':
                    // Payload is "id,color,text". When a first comma is present, a second one is
                    // required. For example "501,3,Sword" gives link id "501", color index 3 into
                    // Const.item_rank_colors and the label "Sword". With no comma at all, the item
                    // is skipped.
                    int ctbIndex = contentstr.IndexOf(",");
                    if (ctbIndex != -1)
                    {
                        int ctlIndex = contentstr.IndexOf(",", ctbIndex + 1, contentstr.Length - ctbIndex - 1);
                        string colorchatid = contentstr.Substring(0, ctbIndex);
                        int colorvalue = Convert.ToInt32(contentstr.Substring(ctbIndex + 1, ctlIndex - ctbIndex - 1));
                        string valuevalue = contentstr.Substring(ctlIndex + 1, contentstr.Length - ctlIndex - 1);
                        count_index = 0;
                        GameObject valueLabel = AddLabel(valuevalue, i, colorvalue, out fen, out twovalue);
                        if (null != valueLabel)
                        {
                            //添加点击事件
                            BoxCollider bc = valueLabel.GetComponent("BoxCollider") as BoxCollider;
                            // Item text is clickable: the hyperlink gets the link id, the sender
                            // id and the goods link type.
                            bc.enabled = true;
                            C_Hyperlink hyperLink = valueLabel.AddComponent("C_Hyperlink") as C_Hyperlink;
                            hyperLink.show(m_onechatlist, colorchatid, user_id, (int)CHATTING_HYPERLINK.HYPERLINK_Goods, m_mousedown, 0, 0);
                        }
                        if (fen != -1)
                        {
                            cuindex = i;
                            fenindex = fen;
                            return;
                        }
                    }
                    break;
                case '4':
                    // A voice item takes the next element as its shown time, so i steps past it; a
                    // voice item therefore must not be the last element.
                    i++;
                    string showtime = m_onechatlist[i];
                    // The voice object sits at the cursor but does not move it.
                    GameObject yuyinLabel = AddYuYin(contentstr, showtime, 0);
                    m_childobj.Add(yuyinLabel);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Same parsing and layout as Show, with three differences. It first destroys the objects from
    /// the previous call. It records every new object in m_childobj. It creates no hyperlinks, so
    /// the name, text and item labels stay non-clickable.
    /// </summary>
    public void Onlyshow(List<string> onechatlist, bool isnext, out int cuindex, out int fenindex, out string twovalue)
    {
        // Destroying before reuse keeps repeated calls from stacking rows on the same transform.
        for (int i = 0; i < m_childobj.Count; i++)
        {
            Destroy(m_childobj[i]);
        }
        m_childobj.Clear();
        m_currentposition = -300.0f;
        m_currentline = 0;
        m_onechatlist = onechatlist;
        cuindex = -1;
        fenindex = -1;
        twovalue = string.Empty;
        if (null == m_onechatlist || m_onechatlist.Count == 0)
        {
            return;
        }
        string chat_type = m_onechatlist[0];
        int work_start = int.Parse(m_onechatlist[1]);
        string vip = m_onechatlist[2];
        int[] vipArr = Z_Tools.SplitStringToIntArray(vip);
        int vip_value = vipArr[0];
        int gm = vipArr[1];
        string user_name = m_onechatlist[3];
        string user_id = m_onechatlist[4];
        string target_name = m_onechatlist[5];
        string target_id = m_onechatlist[6];
        m_labelcolor = C_ChatCommFunction.GetColor(chat_type);

        int fen = -1;
        if (isnext)
        {

        }
        else
        {
            string topString = Z_Tools.ui_chars_get("chat_type_" + chat_type);
            if (gm == 1)
            {
                m_labelcolor = C_ChatCommFunction.GetColor("1");
                topString = Z_Tools.ui_chars_get("chat_type_gm");
            }
            count_index = 0;
            GameObject label = AddLabel(topString, 1, -1, out fen, out twovalue);
            m_childobj.Add(label);

            if (gm == 1)
            {
                m_currentposition = m_currentposition + 10;
            }
            if (vip_value != 0 && Convert.ToInt32(chat_type) != (int)CHATTYPE.CHATTYPE_Region_GM
                && Convert.ToInt32(chat_type) != (int)CHATTYPE.CHATTYPE_Region_Police && Convert.ToInt32(chat_type) != (int)CHATTYPE.CHATTYPE_World_GM)
            {
                GameObject vipLabel = AddVip(vip_value);
                m_childobj.Add(vipLabel);
            }
            topString = string.Empty;
            bool isShowName = true;
            if (gm == 1)
            {
                isShowName = false;
            }
            switch (Convert.ToInt32(chat_type))
            {
                case (int)CHATTYPE.CHATTYPE_World_GM:
                case (int)CHATTYPE.CHATTYPE_Region_Police:
                case (int)CHATTYPE.CHATTYPE_Region_GM:
                    topString += ":";
                    isShowName = false;
                    break;
                case (int)CHATTYPE.CHATTYPE_Private:
                case (int)CHATTYPE.CHATTYPE_Send_Private:
                case (int)CHATTYPE.CHATTYPE_BroadCastPrivate:
                    if (Z_Player_Manager.getInstants().getU_id().Equals(user_id))
                    {
                        topString += Z_Tools.ui_chars_get("wo") + ":";
                    }
                    else
                    {
                        topString += user_name + ":";
                    }
                    break;
                case (int)CHATTYPE.CHATTYPE_XiaoLaba:
                    if (Z_Player_Manager.getInstants().getU_id().Equals(user_id))
                    {
                        topString += Z_Tools.ui_chars_get("fasonggeixxx").Replace("XXX", target_name) + ":";
                    }
                    else
                    {
                        topString += Z_Tools.ui_chars_get("xxxqiaoqiaodeduinishuo").Replace("XXX", user_name) + ":";
                    }

                    break;
                case (int)CHATTYPE.CHATTYPE_Combine_Chat:
                    if (Z_Player_Manager.getInstants().getU_id().Equals(user_id))
                    {
                        topString += Z_Tools.ui_chars_get("wo") + ":";
                    }
                    else
                    {
                        topString += user_name + ":";
                    }
                    break;
                default:
                    break;
            }
            if (isShowName)
            {
                m_labelcolor = m_professions[work_start];
            }

            count_index = 0;
			GameObject nameLabel = AddLabel(topString, 1, -1, out fen, out twovalue);
            m_childobj.Add(nameLabel);
            BoxCollider bc = nameLabel.GetComponent("BoxCollider") as BoxCollider;
            // No hyperlink here, and the name's collider is off.
            bc.enabled = false;
            m_currentposition = m_currentposition + 6;
        }
        m_labelcolor = C_ChatCommFunction.GetColor(chat_type);
        if (gm == 1)
        {
            m_labelcolor = C_ChatCommFunction.GetColor("1");
        }

        if (fen != -1)
        {
            // Same stop rule as Show: a split in the header reports element 1.
            cuindex = 1;
            fenindex = fen;
            return;
        }
        for (int i = 7; i < m_onechatlist.Count; i++)
        {
            char first = m_onechatlist[i][0];
            string contentstr = m_onechatlist[i].Substring(1, m_onechatlist[i].Length - 1);
            switch (first)
            {
                case '1':
                    count_index = 0;
                    GameObject messLabel = AddLabel(contentstr, i, -1, out fen, out twovalue);
                    if (null != messLabel)
                    {
                        m_childobj.Add(messLabel);
                        BoxCollider bc = messLabel.GetComponent("BoxCollider") as BoxCollider;
                        bc.enabled = false;
                    }
                    if (fen != -1)
                    {
                        cuindex = i;
                        fenindex = fen;
                        return;
                    }
                    break;
                case '2':
                    AddExpress(contentstr, i);
                    break;
                case '3':
                    int ctbIndex = contentstr.IndexOf(",");
                    if (ctbIndex != -1)
                    {
                        int ctlIndex = contentstr.IndexOf(",", ctbIndex + 1, contentstr.Length - ctbIndex - 1);
                        string colorchatid = contentstr.Substring(0, ctbIndex);
                        int colorvalue = Convert.ToInt32(contentstr.Substring(ctbIndex + 1, ctlIndex - ctbIndex - 1));
                        string valuevalue = contentstr.Substring(ctlIndex + 1, contentstr.Length - ctlIndex - 1);
                        count_index = 0;
                        GameObject valueLabel = AddLabel(valuevalue, i, colorvalue, out fen, out twovalue);
                        if (null != valueLabel)
                        {
                            m_childobj.Add(valueLabel);
                            BoxCollider bc = valueLabel.GetComponent("BoxCollider") as BoxCollider;
                            bc.enabled = false;
                        }
                        if (fen != -1)
                        {
                            cuindex = i;
                            fenindex = fen;
                            return;
                        }
                    }
                    break;
                case '4':
                    i++;
                    string showtime = m_onechatlist[i];
                    GameObject yuyinLabel = AddYuYin(contentstr, showtime, 0);
                    m_childobj.Add(yuyinLabel);

					// Voice stays clickable only in the downtown level type; in any other level
					// its collider is disabled.
					if(G_GameDataCentre.currentLevelType!=(int)LevelType.LEVELTYPE_DOWNTOWN)
					{
						BoxCollider bc = yuyinLabel.GetComponent("BoxCollider") as BoxCollider;
						bc.enabled = false;
					}             
                    break;
                default:
                    break;
            }
        }
    }

    //增加文字
    public GameObject AddLabel(string messvalue, int index, int step, out int fenindex, out string twovalue)
    {
		// Both escaped and real newlines are removed so the text stays on one line.
		messvalue = messvalue.Replace("\\n",string.Empty);
		messvalue = messvalue.Replace("\n",string.Empty);
        //计算第二行的数据
        float w, h, width, height;
        twovalue = string.Empty;
        // GetSize's fourth output is the horizontal extent, used both for the edge check and to
        // advance the cursor; the second output becomes the collider's x center.
        C_ChatCommFunction.GetSize(messvalue, out w, out h, out width, out height);
        // Example: cursor 250 with extent 80 gives 330 > 300, so the text is split. With cursor
        // -300 and extent 120 it fits, and the cursor ends at -180.
        if (m_currentposition + height > m_maxsize)
        {
            string two;
            //分离，求出两边的值
            fenindex = C_ChatCommFunction.Chaifen(messvalue, m_maxsize, m_currentposition, out two, out twovalue);
            // Split index 0 means nothing fits, so no label is made and the caller gets null with
            // fenindex 0.
            if (fenindex == 0)
            {
                return null;
            }
            count_index++;
            // Gives up after 10 nested splits when a piece still does not fit.
            if (count_index == 10)
            {
                return null;
            }
            int bu;
            string noo;
            // The recursive call's own split result is dropped, so the caller sees the first split
            // index; the returned label holds the fitting piece.
            return AddLabel(two, index, step, out bu, out noo);
        }
        // -1 tells the caller the text fit whole.
        fenindex = -1;
        if (null == m_messcellprefab)
        {
            m_messcellprefab = Z_Tools.LoadResourcesPrefab("UI/Chat/MessCellLabel_prefab");
        }
        GameObject mess = Instantiate(m_messcellprefab, Vector3.zero, Quaternion.identity) as GameObject;
        mess.transform.name = "label_" + index;
        mess.transform.parent = transform;
        mess.transform.localPosition = new Vector3(m_currentposition, m_currentline * -40, -1);
        mess.transform.localScale = new Vector3(14f, 14f, 14f);
        UILabel label = mess.GetComponent("UILabel") as UILabel;
        // step -1 uses m_labelcolor; any other value indexes Const.item_rank_colors. "[-]" closes
        // the color tag.
        if (step == -1)
        {
            label.text = m_labelcolor + messvalue + "[-]";
        }
        else
        {
            string stepcolor = "[ffff00]";
            stepcolor = Const.item_rank_colors[step];
            label.text = stepcolor + messvalue + "[-]";
        }

        //获取当前text的大小，重置碰撞器
        BoxCollider boxCollider = mess.GetComponent("BoxCollider") as BoxCollider;
        // Only the collider's x center and width follow the text; its height and depth stay 1.
        boxCollider.center = new Vector3(h, 0, boxCollider.center.z);
        boxCollider.size = new Vector3(width, 1, 1);


        //计算下次开始的位置
		m_currentposition = m_currentposition + height;
        return mess;
    }

    /// <summary>
    /// Places an emoticon at the cursor, shifted by GetPicture's first output, then advances the
    /// cursor by its width. Returns true and places nothing when it would pass m_maxsize, false
    /// once placed. Unlike the other Add methods, it records its object in m_childobj itself.
    /// </summary>
    public bool AddExpress(string messvalue, int index)
    {
        float w, h, width;
        string one, two;
        C_ChatCommFunction.GetPicture(messvalue, out w, out one, out two, out width);
        if (m_currentposition + width > m_maxsize)
        {
            return true;
        }
        if (null == m_packprefab)
        {
            m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Express/expresspack_prefab");
        }
        GameObject vipo = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
        vipo.transform.name = "expression_" + index;
        vipo.transform.parent = transform;
        vipo.transform.localPosition = new Vector3(m_currentposition + w, 00, -3);
        vipo.transform.localScale = new Vector3(25f, 25f, 1f);
		m_childobj.Add(vipo.gameObject);
        C_ExpressPack expresspack = vipo.GetComponent("C_ExpressPack") as C_ExpressPack;
        // The first name from GetPicture is passed for both show arguments; the second name is not
        // used.
        expresspack.show(one, one,null);
        //计算下次开始的位置
        m_currentposition = m_currentposition + width;
        return false;
    }

    /// <summary>
    /// Set through SetVoiceManager and handed to each voice element.
    /// </summary>
    private C_VoiceManager m_voicemanager;
    /// <summary>
    /// Places a voice element at the cursor without advancing it. Every caller here passes index 0,
    /// so each object is named "yuyin_0". Callers, not this method, add it to m_childobj.
    /// </summary>
    public GameObject AddYuYin(string voice, string showtime, int index)
    {
        if (null == m_voiceprefab)
        {
            m_voiceprefab = Z_Tools.LoadResourcesPrefab("UI/Chat/voice_prefab");
        }
        GameObject vipo = Instantiate(m_voiceprefab, Vector3.zero, Quaternion.identity) as GameObject;
        vipo.transform.name = "yuyin_" + index;
        vipo.transform.parent = transform;
        vipo.transform.localPosition = new Vector3(m_currentposition, m_currentline * -40, -1);
        vipo.transform.localScale = Vector3.one;
        C_VoiceOne c_voiceone = vipo.GetComponent<C_VoiceOne>();
        c_voiceone.show(voice, showtime, m_voicemanager);
        return vipo;
    }

    /// <summary>
    /// Draws the VIP badge 5 units left of the cursor and slightly above the row. It then moves the
    /// cursor 35 units right, 7 more for levels above 9. Example: cursor -240 puts the badge at
    /// -245 and leaves the cursor at -210, or -203 for level 12.
    /// </summary>
    public GameObject AddVip(int vipnum)
    {
        if (null == m_vipprefab)
        {
            m_vipprefab = Z_Tools.LoadResourcesPrefab("UI/Chat/vip_prefab");
        }
        m_currentposition = m_currentposition - 5;
        GameObject vipo = Instantiate(m_vipprefab, Vector3.zero, Quaternion.identity) as GameObject;
        vipo.transform.name = "vipnum_" + vipnum;
        vipo.transform.parent = transform;
        vipo.transform.localPosition = new Vector3(m_currentposition, m_currentline * -40 + 1.4f, -1);
        vipo.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        C_VipOne c_vipone = vipo.GetComponent<C_VipOne>();
        c_vipone.show(vipnum);
        m_currentposition = m_currentposition + 35;
        if (vipnum > 9)
        {
            m_currentposition+=7;
        }
        return vipo;
    }

    /// <summary>
    /// Depth counter for AddLabel's split recursion; callers set it to 0 before each call.
    /// </summary>
    public int count_index = 0;
    /// <summary>
    /// Objects destroyed at the start of the next Onlyshow call.
    /// </summary>
    private List<GameObject> m_childobj = new List<GameObject>();
}

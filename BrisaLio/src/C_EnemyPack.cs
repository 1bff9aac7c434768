/*
 * Fills one player entry from a Friend record and forwards its click and add-friend buttons to
 * callbacks supplied by the owning list. Before either callback runs, the entry's friend is stored
 * in C_FindFriendMonoManager.g_clickfriend, which is how the callback learns which entry was
 * pressed.
 */
using UnityEngine;
using System;
//增加玩家实体功能类
public class C_EnemyPack : MonoBehaviour {

    //名字 
    public UILabel m_usernamelabel;
    //职业Ico
    public UISprite m_ico;
    //状态
    public UILabel m_statuslabel;
    //时间
    public UILabel m_timelabel;
    //理由
    public UILabel m_reasonlabel;
    //头像
    public C_UserTouXiang m_touxiang;
    //朋友
    public Friend m_friend;
    //，点击按扭触发函数
    private Action m_mousedown;
    private Action m_addfriend;
    
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="showfriend">赋值好友</param>
    /// <param name="mousedown">点击函数</param>
    public void show(Friend showfriend, Action mousedown, Action addfriend)
    {
        //赋值
        m_friend = showfriend;
        //函数赋值
        m_mousedown = mousedown;
        // With a null friend only these fields change, and every label keeps whatever text it
        // showed before.
        m_addfriend = addfriend;
        // The icon name is built by appending the profession number; for example, profession 3
        // gives com_profession_ico_03.
        if (m_friend != null)//如果好友不为空
        {
            //名字
            m_usernamelabel.text = m_friend.getName();
            //职业ico
            m_ico.spriteName = "com_profession_ico_0" + m_friend.getProfession();
            //人物头像显示
            m_touxiang.show(m_friend.getProfession(),m_friend.getLevel());
            
            //是否在线
            if (m_friend.getStatus() == 1)
            {
                // Only status 1 counts as online. Any other value shows the offline text in gray.
                // Both texts come from the localized string table by key.
                m_statuslabel.text = Z_Tools.ui_chars_get("zaixian");
                m_statuslabel.color = Color.green;
            }
            else
            {
                m_statuslabel.text = Z_Tools.ui_chars_get("lixian");
                m_statuslabel.color = Color.gray;
            }
            //判断人是否加好友
            if (m_friend.getType() == 1)
            {
                // Types 1, 2 and 3 each pick a reason text. Any other type leaves the label's
                // existing text in place.
                m_reasonlabel.text = Z_Tools.ui_chars_get("zuduixiangshi");
            }
            else if (m_friend.getType() == 2)
            {
                m_reasonlabel.text = Z_Tools.ui_chars_get("liaotianxiangshi");
            }
            else if (m_friend.getType() == 3)
            {
                m_reasonlabel.text = Z_Tools.ui_chars_get("dengjixiangjin");
            }
            else
            {

            }            
        }
    }
    public void SetBg(int type)
    {

    }
    /// <summary>
    /// 添加好友
    /// </summary>
    public void AddFriend()
    {
        // Does nothing unless show supplied both a callback and a friend.
        if (m_addfriend != null && m_friend != null)
        {
            C_FindFriendMonoManager.g_clickfriend = m_friend;
            m_addfriend();
        }
    }
    /// <summary>
    /// 点击按扭触发函数
    /// </summary>
    public void OnClick()
    {
        if (m_mousedown!=null && m_friend!=null)
        {
            // Written before the callback runs, so the callback reads this entry's friend.
            C_FindFriendMonoManager.g_clickfriend = m_friend;
            m_mousedown();
        }
    }
    
}

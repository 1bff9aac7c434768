/*
 * Shows one friend's info and mood replies, with a box for adding a comment. show stores the
 * friend, fills the C_FriendInfoShow panel and clears old replies through showreplay. CommentBtn
 * opens the wait dialog. The reply comes back through the static g_reciveaddreply and g_result
 * flags, which Update checks every frame: on success it closes the comment box and rebuilds the
 * replies, and on failure it shows a network tip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 朋友动态
/// </summary>
public class C_FriendMoodMonoManager : MonoBehaviour {

    public static bool g_result;                        //添加的评论成功
    /// <summary>
    /// Set true elsewhere. Update clears it so each reply is handled once.
    /// </summary>
    public static bool g_reciveaddreply = false;        //是否接受到添加回复消息
    public C_FriendInfoShow m_friendinfo;               //朋友信息
    public GameObject m_AddComment;                     //添加评论界面的父类
    public UIInput m_input;                             //输入框
    public GameObject m_parent;                         //父类
    public UIDraggablePanel m_dragpanel;                //可拖动界面
    public UITable m_table;                             //格子

    /// <summary>
    /// showreplay dereferences this, so show must run before showreplay is used.
    /// </summary>
    private Friend m_friend;                            //朋友

    private bool m_iswaite;                             //是否是我发送
    private float m_waitetime;                          //我的发送时间
    private Vector3 m_oldposition;                      //位置偏移值
    private Vector4 m_oldcliprange;                     //切割范围

    List<GameObject> m_comments = new List<GameObject>();//实例化的评论
        
    void Awake()
    {
        m_oldposition = m_parent.transform.localPosition;//记录下天邪的初始位置
        UIPanel tempui = m_parent.GetComponent("UIPanel") as UIPanel;//记录下切割范围
        m_oldcliprange = tempui.clipRange;
    }
    void Update()
    {
        //接收到添加回复,隐藏等待
        if (g_reciveaddreply)
        {
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0f;
            g_reciveaddreply = false;
            //如果发送成功，隐藏评论，刷新回复
            if (g_result)
            {
                m_AddComment.SetActive(false);
                // Rebuilds the replies for the same friend after the comment box closes.
                showreplay();
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0f, false);
            }
        }
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void show(Friend showfriend)
    {
        m_friend = showfriend;
        gameObject.SetActive(true);
        //隐藏评论
        m_AddComment.SetActive(false);
        //设置朋友信息
        m_friendinfo.show(m_friend);
        //显示回复
        showreplay();
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示评论
    /// </summary>
    public void showreplay()
    {
        //删掉之前实例化的所有评论
        for (int i = 0; i < m_comments.Count; i++)
        {
            // Previous reply objects are destroyed and the list cleared on every call, so replies
            // never stack up across calls.
            Destroy(m_comments[i]);
        }
        // m_friend must already be set by show, because the check below calls a method on it.
        m_comments.Clear();
        //有心情动态
        if (m_friend.ifHaveMood())
        {
        }
    }
    /// <summary>
    /// 刷新格子
    /// </summary>
    /// <returns></returns>
    public IEnumerator shuaxin()
    {
        // Waits 0.1 s before the table repositions, then 0.2 s more before restoring the scroll
        // offset and clip range captured in Awake.
        yield return new WaitForSeconds(0.1f);
        m_table.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;
        m_parent.transform.localPosition = m_oldposition;
        UIPanel paneltemp = m_parent.GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_oldcliprange;
    }
    /// <summary>
    /// 显示添加评论
    /// </summary>
    public void ShowAddComment()
    {
        // Opening the box also clears any text left from before.
        m_AddComment.SetActive(true);
        //清空评论内容
        m_input.text = "";
    }
    /// <summary>
    /// 评论按扭
    /// </summary>
    public void CommentBtn()
    {
        string replystr = m_input.text;
        //等待添加回复
        C_WaiteControl.ShowDialog();
        // The wait dialog stays open until Update sees g_reciveaddreply.
        m_waitetime = 0f;
        m_iswaite = true;
    }
    public void commentHideBtn()
    {
        // Closing the box discards the typed text.
        m_AddComment.SetActive(false);
        m_input.text = "";
    }
}

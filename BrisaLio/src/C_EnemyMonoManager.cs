/*
 * Rebuilds a scrollable list of recently viewed players from scratch on every refresh. show()
 * activates the panel, asks the friend manager for the list and opens the wait dialog. Something
 * else later sets the static g_refresh, and Update picks it up on the next frame, closes the
 * dialog and calls RefreshPack. RefreshPack destroys every old entry, instantiates one prefab per
 * record and starts gridrefresh. gridrefresh lets the UITable lay the entries out and then puts
 * the scroll panel back to the position and clip range captured in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//类描述：最近查看玩家
public class C_EnemyMonoManager : MonoBehaviour {

    public GameObject m_packparent;                                 //玩家背包实体的父类
    public UIDraggablePanel m_dragpanel;                                //可拖动界面
    public UITable   m_table;                               //格子
    public GameObject m_nofriend;                               //没有最近玩家状态

    private Vector3 m_oldposition;                          //位置偏移值
    private Vector4 m_oldcliprange;                         //切割范围
    private GameObject m_enemypackprefab;                   //临时玩家实体

    private bool m_iswaite;                             //是否是我发送
    private float m_waitetime;                          //我的发送时间

    List<GameObject> m_enemypacklist = new List<GameObject>();      //玩家背包实体实体列表
    List<C_EnemyPack> m_enemypacks = new List<C_EnemyPack>();       //玩家背包实体组件列表

    public static bool g_refresh = false;                           //是否刷新列表

    void Awake()
    {
        // Captured once so that every rebuild can scroll the list back to where it started, not to
        // wherever the user had dragged it.
        m_oldposition = m_packparent.transform.localPosition;//记录下天邪的初始位置
        UIPanel tempui = m_packparent.GetComponent("UIPanel") as UIPanel;//记录下切割范围
        m_oldcliprange = tempui.clipRange;
    }

    void Update()
    {
        //重新状态朋友列表
        if (g_refresh)
        {
            // Cleared before the rebuild, so each request triggers exactly one rebuild instead of
            // one per frame.
            g_refresh = false;
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0f;
            RefreshPack();
        }
    }

    /// <summary>
    /// 刷新邮件背包
    /// </summary>
    public void RefreshPack()
    {
        //销毁所有的玩家记录
        for (int i = 0; i < m_enemypacklist.Count; i++)
        {
            // Unity removes destroyed objects only at the end of the frame, which is one reason
            // gridrefresh waits before asking the table to reposition.
            Destroy(m_enemypacklist[i]);
        }
        m_enemypacklist.Clear();
        m_enemypacks.Clear();

        List<Friend> setchores = new List<Friend>();//获得玩家记录
        //检查是否有天邪记录，显示没有最近查看玩家的提示信息
        if (setchores.Count > 0)
        {
            m_nofriend.SetActive(false);
        }
        else
        {
            m_nofriend.SetActive(true);
        }
        //天邪玩家背包实体没有实例化的话进行实例化
        if (setchores.Count > 0 && null == m_enemypackprefab)
        {
            // Loaded lazily, only once at least one record exists, and then cached for later
            // rebuilds.
            m_enemypackprefab = Z_Tools.LoadResourcesPrefab("UI/Social/EnemyFriend");
        }
        //进行玩家背包实体的赋值
        for (int i = 0; i < setchores.Count; i++)
        {
            Friend table = setchores[i];
            //实例化背包实体
            GameObject enemypack = Instantiate(m_enemypackprefab, Vector3.zero, Quaternion.identity) as GameObject;
            enemypack.transform.name = "friend" + i;
            enemypack.transform.parent = m_packparent.transform;
            // Parked far off-screen until the table positions it, so it never shows briefly at the
            // parent's origin.
            enemypack.transform.localPosition = new Vector3(-10000f, -10000f, 0);
            enemypack.transform.localScale = Vector3.one;
            m_enemypacklist.Add(enemypack);
            //获得背包实体组件
            C_EnemyPack tempuserpack = enemypack.GetComponent<C_EnemyPack>();
            //背包实体赋值
            tempuserpack.show(table, null
                , null);
            // The entry was filled with null callbacks above, so its OnClick and AddFriend do
            // nothing in this list.
            m_enemypacks.Add(tempuserpack);
        }
        // Started by name, so the string must match the coroutine's method name. Each refresh
        // starts another run.
        StartCoroutine("gridrefresh");
    }
    //调整其位置
    public IEnumerator gridrefresh()
    {
        // The first wait lets the new and destroyed children settle before the table repositions.
        // The second wait lets that finish before the clip range and offset are reset.
        yield return new WaitForSeconds(0.1f);
        m_table.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;
        m_packparent.transform.localPosition = m_oldposition;
        UIPanel paneltemp = m_packparent.GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_oldcliprange;
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void show()
    {
        gameObject.SetActive(true);
        // Only sends the request. The list appears when g_refresh is set and Update rebuilds.
        Z_Player_Manager.getInstants().getFriendManager().clickEnemyList();
        C_WaiteControl.ShowDialog();
        m_waitetime = 0f;
        m_iswaite = true;
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        gameObject.SetActive(false);
    }
}

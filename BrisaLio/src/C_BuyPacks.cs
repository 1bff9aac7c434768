/*
 * Builds the shop's list of purchase rows from item ids and keeps them laid out in a grid inside a
 * draggable, clipped panel. show destroys the previous rows, sends one server request for the
 * purchase counts of ids whose store limit needs it, and creates one C_BuyItemPack per id. A
 * coroutine then repositions the grid, fixes the panel clipping and restores the position and clip
 * range captured in Awake. RefreshXianGou and Refresh pass later updates to every row built by the
 * last show call.
 */
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

// 商城购买界面的子界面， 一系列packitembuy挂在这个东东上.只管理显示和定位,请外部建议数据,我自己要求Instantiate出来
public class C_BuyPacks : MonoBehaviour {

    public GameObject m_parent;             // 它要放到谁的下面去
    public UIDraggablePanel m_dragpanel;        // 拖动面板控件
    public UIGrid m_grid;                   // uigrid控件
    

	private GameObject m_packprefab;			// 我要实例化的东西

    private List<GameObject> m_childs = new List<GameObject>();			// 我所有实例化的儿子们
    
    private Vector3 m_localposition;            // 原始的位置，它最开始的时候会设到里面去。再调回来
    private Vector4 m_cliprange;				// 和它上面那些东西

    private List<int> m_showlist = new List<int>();		// 当前显示的东东，刷新的时候检查服务器数据依据这个。

    private List<C_BuyItemPack> m_buyitems = new List<C_BuyItemPack>();     // 管理列表


    private void Awake()
    {
        // This is read from this object's own transform and written back onto it in shuaxin.
        m_localposition = this.transform.localPosition;

        UIPanel pp = this.GetComponent("UIPanel") as UIPanel;
        // Captured once, so every later show ends with the panel clipped to this starting range
        // again.
        m_cliprange = pp.clipRange;
    } 

	// 实例化出来。
    public List<GameObject> show( List<int> showlist )
    {
        // 把自己已有的东东先清掉。
        for (int i = 0; i < m_childs.Count; i++ )
        {
            // Destroy is deferred to the end of the frame, so the old rows still exist briefly;
            // the grid is only repositioned later, in shuaxin.
            Destroy(m_childs[i]);
        }
        m_childs.Clear();
        m_showlist.Clear();
        m_buyitems.Clear();

        List<int> needgetinfos = new List<int>() ;		// 为了实现双服务器通讯，采取服务端先发消息给客户端来保存有购买限制的id，再全部请求一次更新的方式
        for (int i= 0; i < showlist.Count; i++)
        {
            m_showlist.Add(showlist[i]);    // 储存显示的东。
            Store_Data gg = Store_Data_Control.getInstance().GetDataByItemID(showlist[i]);
            string limitstr = gg.getLimit();
            // The first number of the parsed limit decides the case: a value of 5 puts the id in
            // the request, while 0 or 9999 does not.
            int[] limitnum = Z_Tools.SplitStringToIntArray(limitstr);
            if (limitnum[0] > 0 && limitnum[0] != 9999)     // 有限购的才需要发起请求，9999代表无限数量购买
            {
                needgetinfos.Add(showlist[i]);          
            }
        }
        // 为了实现双服务器通讯，采取服务端先发消息给客户端来保存有购买限制的id，再全部请求一次更新的方式
        if (needgetinfos.Count > 0)     // 有需要请求限购数量的，过去
        {
            // All limited ids go into one array, so a single request covers the whole list however
            // many rows have limits.
            ISFSArray sfArray = new SFSArray();
            for (int i = 0; i < needgetinfos.Count;i++)
            {
                sfArray.AddInt(needgetinfos[i]);
            }


            NetworkManager.getInstants().getBuyLimitRecordNum(sfArray);
        }

        if (showlist.Count > 0 && null == m_packprefab)     // 有东西可展示，实例化物件
        {
            // Loaded only on the first non-empty show and reused after that; an empty list leaves
            // it unloaded.
            m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/buyitempack");
        }

        for (int i = 0; i < showlist.Count; i++)
        {
            GameObject pp = Instantiate(m_packprefab,Vector3.zero,Quaternion.identity) as GameObject;       // 实例化出来。
            pp.name = "pack" + i;
            pp.transform.parent = this.transform;                   // 顺便把它设下家长
            // Parked far outside the view until shuaxin has the grid place it.
            pp.transform.localPosition = new Vector3(-10000,-10000,0);          // 先给它放屏幕外的一个地方去，
            pp.transform.localScale = Vector3.one;                  // 设下大小
            C_BuyItemPack cop = pp.GetComponent("C_BuyItemPack") as C_BuyItemPack;
            cop.show(showlist[i]);              // 再设下要显示的东
            m_buyitems.Add(cop);
            m_childs.Add(pp);
        }
       // 启动修正协程，它有点耗时。等完了 再拿回来。
        StartCoroutine("shuaxin");
 
        return m_childs;
    }
	//=============================
    /// <summary>
    /// 刷新一下显示	  // 为了实现双服务器通讯，采取服务端先发消息给客户端来保存有购买限制的id，再全部请求一次更新的方式
    /// </summary>
    public void RefreshXianGou(List<int> m_basids, List<int> m_nowcounts)
    {
        for (int i = 0; i < m_buyitems.Count; i++)
        {
            // Every row built by the last show gets the same two lists; if no rows have been built
            // yet, nothing happens.
            m_buyitems[i].RefreshXianGou(m_basids, m_nowcounts);
        }
    }
	//=============================
    public void Refresh()
    {
        for (int i = 0; i < m_buyitems.Count; i++)
        {
            m_buyitems[i].Refresh();
        }
    }
    // 重新排序面板
    public IEnumerator shuaxin()
    {
        // Two staged waits: the grid is told to reposition after 0.1 seconds, then the panel's
        // clipping is recalculated 0.2 seconds later, so the clipping follows the new layout
        // before position and clip range are restored.
        yield return new WaitForSeconds(0.1f);
       // 重新排队
        m_grid.repositionNow = true;                // 让它直接刷新排列
        // 稍等再把留缝隙的去了
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;          // 再次修正结尾

        // 修正原始位置和大小
        this.transform.localPosition = m_localposition;
        UIPanel pp = this.GetComponent("UIPanel") as UIPanel;
        pp.clipRange = m_cliprange; 

    }
}

/*
 * Builds a list of C_ShowPack slots from C_PackData entries inside a draggable, clipped panel laid
 * out by a UITable. show destroys the old slots, creates one slot per entry outside the view, and
 * starts shuaxin. shuaxin repositions the table after 0.1 seconds, recalculates the clipping 0.2
 * seconds later, and then applies the position and clip range passed to show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 这个显示多个物料数据管理，由检查都是界面来限制。只管理显示和定位。 请外部检查，我自己要求Instantiate出来
public class C_Packs : MonoBehaviour
{
    //--包属性

    public UIDraggablePanel m_dragpanel;    // 拖动面板控件
    public UITable m_table;                 // uitable控件

    private GameObject m_packprefab;        // 我要实例化的东西

    private List<GameObject> m_childs = new List<GameObject>();			// 我所有实例化的儿子们

    //------------
    private Vector3 m_localposition;			// 原始的位置，它最开始的时候会设到里面去。再调回来
    private Vector4 m_cliprange;				// 和它上面那些东西

    private List<C_PackData> m_showlist = new List<C_PackData>();		// 当前显示的东东，刷新的时候检查服务器数据依据这个。
    List<C_ShowPack> m_showpacklist = new List<C_ShowPack>();			// 我自己管理的中转表
    public C_Packs()
    {

    }

    // 实例化出来。
    /// <summary>
    /// showlist 显示的物料数据列表
    /// localposition 放背包的面板的定位
    /// cliprange 事先要的面板的cliprange值
    /// </summary>
    public List<GameObject> show(List<C_PackData> showlist, Vector3 localposition,Vector4 cliprange)
    {
        // 把自己已有的东东先清掉。
        for (int i = 0; i < m_childs.Count; i++)
        {
            Destroy(m_childs[i]);
        }
        m_childs.Clear();
        m_showpacklist.Clear();
        m_showlist.Clear();


        for (int i = 0; i < showlist.Count; i++)
        {
            m_showlist.Add(showlist[i]);    // 储存显示的东。
        }
        // ===========
        m_localposition = localposition;
        // These are not read in Awake; the caller supplies them on every show, so each call can
        // give the panel a different placement.
        m_cliprange = cliprange;


        if (showlist.Count > 0 && null == m_packprefab)     // 有东西可展示，实例化物件
        {
            // Loaded on the first non-empty list and reused after that.
            m_packprefab = Z_Tools.LoadResourcesPrefab( "UI/Pack/chatpack_prefab");

           
        }

        for (int i = 0; i < showlist.Count; i++)
        {
            C_PackData packdata = showlist[i];

            GameObject pp = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;       // 实例化出来。
            pp.name = "pack" + i;
            pp.transform.parent = this.transform;                   // 顺便把它设下家长
            // Kept outside the view until the table places it in shuaxin.
            pp.transform.localPosition = new Vector3(-10000, -10000, 0);          // 先给它放屏幕外的一个地方去，
            pp.transform.localScale = Vector3.one;                  // 设下大小
            C_ShowPack cop = pp.GetComponent("C_ShowPack") as C_ShowPack;
            
            cop.show(packdata);              // 显示它
            m_childs.Add(pp);

            m_showpacklist.Add(cop);                // 储存它
        }
		        
        // 启动修正协程，它有点耗时。等完了 再拿回来。
        StartCoroutine("shuaxin");

        return m_childs;
    }

    // 重新排序面板
    public IEnumerator shuaxin()
    {
        // By this time the deferred Destroy of the old slots has finished, so the table arranges
        // only the new ones.
        yield return new WaitForSeconds(0.1f);
        // 重新排队
        m_table.repositionNow = true;               // 让它直接刷新排列
        // 稍等再把留缝隙的去了
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;          // 再次修正结尾

        // 修正原始位置和大小
        this.transform.localPosition = m_localposition;
        UIPanel pp = this.GetComponent("UIPanel") as UIPanel;
        pp.clipRange = m_cliprange;
    }

    public void EnableSpringPanel()
    {
        // Asks the draggable panel to bring its content back within the panel bounds.
        m_dragpanel.RestrictWithinBounds(true);
    }
}

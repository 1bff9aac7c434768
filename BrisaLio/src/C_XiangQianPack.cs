/*
 * Builds and refreshes two scrollable slot grids. C_XiangQian_HunPacks places C_XiangQian_HunPack
 * slots by hand, while C_XiangQian_ZhuangBeiPacks fills C_XiangQian_ZhuangBeiPack slots that its
 * UIGrid arranges. Each container keeps a pool of slot components that only grows: when the pool
 * is too short it instantiates a prefab, loaded once through Z_Tools.LoadResourcesPrefab. It then
 * fills one slot per item, pads with empty slots up to a minimum count, and hides any surplus.
 * After a refresh it springs the panel back to the position recorded in Awake. Selection and
 * greying pass from the container to every slot, and a click on a filled equipment slot reports
 * its item to C_ShiHunPanelManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays out the soul slots in pages of two rows by six columns, 82 units apart, with pages placed
/// side by side along x.
/// </summary>
public class C_XiangQian_HunPacks : MonoBehaviour
{
    public UIDraggablePanel m_dragpanel;        //创建的拖拽
    public UIGrid m_table;                      //创建的表格
    /// <summary>
    /// Loaded on the first call that needs a new slot and reused for every later one.
    /// </summary>
    private GameObject m_packprefab;            //背包格子的实例
    /// <summary>
    /// Captured in Awake, before any scrolling, so that shuaxin can return the panel to this
    /// starting point.
    /// </summary>
    private Vector3 m_localposition;
    /// <summary>
    /// Slot i always shows item i. Slots are never removed; ones that are not needed are hidden, so
    /// the list length is the largest count ever shown (at least 12 after the first call).
    /// </summary>
    private List<C_XiangQian_HunPack> m_showpacklist = new List<C_XiangQian_HunPack>();        //初始化容器
    void Awake()
    {
        this.m_localposition = base.transform.localPosition;
    }
    /// <summary>
    /// Expects a non-null list; an empty list still produces 12 empty slots.
    /// </summary>
    public void show(List<itemObject> showlist)
    {
        // line is the column from 0 to 5. paixu counts rows across all pages: even values are the
        // top row of a page and odd values the bottom row.
        int line = 0;
        int paixu = 0;

        //循环是为了更新一下背包里面的物品
        for (int i = 0; i < showlist.Count; i++)
        {
            if (i >= (this.m_showpacklist.Count))           //超过了容器的范围就要创新
            {
                if (null == this.m_packprefab)
                {
                    this.m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/xiangqianhunpack");        //设置格子的物体
                }
                GameObject obj_2 = UnityEngine.Object.Instantiate(this.m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                obj_2.transform.name = "xiangqianhunpack" + i;
                obj_2.transform.parent = m_table.transform;                                            //创建格子
                obj_2.transform.localScale = Vector3.one;
                C_XiangQian_HunPack itempack = obj_2.GetComponent<C_XiangQian_HunPack>();           //创建一个背包的数据
                this.m_showpacklist.Add(itempack);
            }

            this.m_showpacklist[i].transform.localPosition = new Vector3(line * 82 + (paixu / 2) * 6 * 82, (paixu % 2) * -82, -2);

            line++;
            if (line > 5)
            {
                line = 0;
                paixu++;
            }

            this.m_showpacklist[i].show(showlist[i]);
        }

        // Keeps line and paixu from the first loop, so the empty slots follow the items. Padding
        // to 12 always fills at least one complete 2 × 6 page.
        for (int i = showlist.Count; i < 12; i++)
        {
            if (i >= (this.m_showpacklist.Count))           //超过了容器的范围就要创新
            {
                if (null == this.m_packprefab)
                {
                    this.m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/xiangqianhunpack");
                }
                GameObject obj_2 = UnityEngine.Object.Instantiate(this.m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                obj_2.transform.name = "xiangqianhunpack" + i;
                obj_2.transform.parent = m_table.transform;                                            //创建格子
                obj_2.transform.localScale = Vector3.one;
                C_XiangQian_HunPack itempack = obj_2.GetComponent<C_XiangQian_HunPack>();           //创建一个背包的数据
                this.m_showpacklist.Add(itempack);
            }

            this.m_showpacklist[i].transform.localPosition = new Vector3(line * 82 + (paixu / 2) * 6 * 82, (paixu % 2) * -82, -2);

            line++;
            if (line > 5)
            {
                line = 0;
                paixu++;
            }

            // Passing null asks the slot to show itself as empty.
            this.m_showpacklist[i].show(null);
        }


        // The first slot to hide is max(count, 12). For example, 5 items show 5 filled and 7 empty
        // slots, then hide slots 12 and above; 20 items hide slots 20 and above.
        int index = showlist.Count;
        if (showlist.Count < 12)
        {
            index = 12;
        }
        for (int j = index; j < this.m_showpacklist.Count; j++)
        {
            this.m_showpacklist[j].hide();
        }
        // Delayed by 0.2 s so that the slots are positioned before the panel is pulled back.
        base.Invoke("shuaxin", 0.2f);

    }

    public void shuaxin()
    {
        // Uses NGUI's SpringPanel to animate this panel back to the stored local position with
        // strength 13.
        SpringPanel.Begin(base.gameObject, this.m_localposition, 13f);
    }

    /// <summary>
    /// Every pooled slot is updated, including hidden ones, so each one can drop a previous
    /// highlight.
    /// </summary>
    public void setselect(itemObject selectitem)
    {
        for (int i = 0; i < this.m_showpacklist.Count; i++)
        {
            this.m_showpacklist[i].setselect(selectitem);
        }
    }
}

/// <summary>
/// One equipment cell. It shows the icon, the rank marker, the equipped flag, the required
/// character level and the enhance level drawn as digit sprites.
/// </summary>
public class C_XiangQian_ZhuangBeiPack : MonoBehaviour
{
    public UISprite m_bg;   //背景图
    public UISprite m_ico;  //图片
    public UISprite m_icolv;//等级
    public UISprite m_equip;//已装备
    public GameObject m_select; //已选中

    public GameObject m_addlvobj;// 显示增幅等级
    public UISprite m_jia;      //加号

    /// <summary>
    /// Holds the first digit of the enhance level; the second sprite is used only from 10 upward.
    /// </summary>
    public UISprite m_currentlv_01;     //等级十位数
    public UISprite m_currentlv_02;     //等级个位数

    public Z_ItemRankEff m_rankeff;     //品阶
    public UILabel m_equiplv;           //人物等级
    /// <summary>
    /// Null means the cell is empty. setselect, sethui and OnClick all treat it that way.
    /// </summary>
    private itemObject m_showitemobj;


    //显示美化后的背包
    public void show(itemObject showitemobj)
    {
        this.m_showitemobj = showitemobj;   //设置这个就是放装备的！
        // Reactivating here lets a cell hidden by hide() come back on a later refresh.
        base.gameObject.SetActive(true);
        //判断这个上面有没有物品，如果有就更新数据
        if (this.m_showitemobj == null)
        {
            // An empty cell hides the icon, rank, enhance digits, equipped mark and level label,
            // but stays active.
            this.m_rankeff.Init(0, 0);

            m_ico.enabled = false;        //关闭代表这个图片
            this.m_icolv.enabled = false; //关闭上面的等级
            this.m_addlvobj.SetActive(false); //隐藏装备上面的加等级！

            m_equip.enabled = false;
            this.m_equiplv.enabled = false;
        }
        else //如果有物品就按照格子中的数据设置
        {
            m_ico.enabled = true;           //显示代表这个图片
            this.m_icolv.enabled = true;    //显示上面的等级
            this.m_addlvobj.SetActive(true);   //显示装备上面的加等级！
            this.m_equiplv.enabled = true;
            //判断是否已装备
            if (C_PacksManager.IsEquiped(m_showitemobj.propID))
            {
                m_equip.enabled = true;//设置已装备
            }
            else
            {
                m_equip.enabled = false;//设置没有装备
            }
            //设置装备的品阶
            this.m_icolv.spriteName = "itemstate_" + Z_Tools.GetGoodsRankByID(m_showitemobj.basicID);
            //设置格子图片
            string[] NAMES = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(m_showitemobj.basicID));
            UIAtlas a1 = Z_Tools.GetUIAtlasByName(NAMES[0]);
            this.m_ico.atlas = a1;
            this.m_ico.spriteName = NAMES[1];

            //设置一下特殊的品阶标签和装备的人物等级
            this.m_rankeff.Init(0, 0);
            // Expects Data to be a Z_Equip_data and Item to be a Z_Equip for every item shown
            // here.
            Z_Equip_data equipdata = m_showitemobj.Data as Z_Equip_data;        //取出装备的所需等级信息
            this.m_equiplv.text = "Lv." + equipdata.getLevel();            //这个装备的人物等级

            Z_Equip equip = (Z_Equip)m_showitemobj.Item;
            // One digit is shifted right to (17,17); two digits start at (10,17) to make room for
            // the second sprite.
            if (equip.EnhancedLevel < 10)
            {
                this.m_addlvobj.transform.localPosition = new Vector3(17, 17, -8);
                this.m_currentlv_01.spriteName = "Enhanced_" + equip.EnhancedLevel;
                this.m_currentlv_02.enabled = false;
            }
            else
            {
                //设置增幅等级，小于10只显示一个数字 ，大于10显示两个数字
                this.m_addlvobj.transform.localPosition = new Vector3(10, 17, -8);
                this.m_currentlv_02.enabled = true;
                string currentlv = equip.EnhancedLevel.ToString();
                // The first and second characters of the level text pick the two sprites. For
                // example, level 12 gives "Enhanced_1" and "Enhanced_2".
                this.m_currentlv_01.spriteName = "Enhanced_" + currentlv.Substring(0, 1);
                this.m_currentlv_02.spriteName = "Enhanced_" + currentlv.Substring(1, 1);
            }

        }
    }
    //隐藏格子接口
    public void hide()
    {
        // Clears the item first so that later selection or clicks treat the hidden cell as empty.
        this.m_showitemobj = null;
        this.m_rankeff.Init(0, 0);
        base.gameObject.SetActive(false);
    }

    public void setselect(itemObject selectitem)
    {
        // Matches by propID, so a different itemObject instance for the same item still
        // highlights. A null on either side clears the highlight.
        if ((selectitem != null) && (m_showitemobj != null) && (m_showitemobj.propID.Equals(selectitem.propID)))
        {
            m_select.SetActive(true);
        }
        else
        {
            m_select.SetActive(false);
        }
    }

    /// <summary>
    /// The matching item always stays white. Every other cell turns gray when ishui is true and
    /// white when it is false.
    /// </summary>
    public void sethui(itemObject selectitem, bool ishui)
    {
        if ((selectitem != null) && (m_showitemobj != null) && (m_showitemobj.propID.Equals(selectitem.propID)))
        {
            m_bg.color = Color.white;
            m_ico.color = Color.white;
            m_icolv.color = Color.white;
            m_equip.color = Color.white;
            m_jia.color = Color.white;
            m_currentlv_01.color = Color.white;
            m_currentlv_02.color = Color.white;
            this.m_rankeff.Init(0, 0);
        }
        else
        {
            if (ishui)
            {
                m_bg.color = Color.gray;
                m_ico.color = Color.gray;
                m_icolv.color = Color.gray;
                m_equip.color = Color.gray;
                m_jia.color = Color.gray;
                m_currentlv_01.color = Color.gray;
                m_currentlv_02.color = Color.gray;
                this.m_rankeff.Init(0, 0);
            }
            else
            {
                m_bg.color = Color.white;
                m_ico.color = Color.white;
                m_icolv.color = Color.white;
                m_equip.color = Color.white;
                m_jia.color = Color.white;
                m_currentlv_01.color = Color.white;
                m_currentlv_02.color = Color.white;
                if (m_showitemobj != null)
                {
                    this.m_rankeff.Init(0, 0);
                }
                else
                {
                    this.m_rankeff.Init(0, 0);
                }
            }
        }
    }

    /// <summary>
    /// NGUI's click message. Empty cells ignore it, and filled ones pass their item to the inlay
    /// manager's setselect.
    /// </summary>
    private void OnClick()
    {
        if (m_showitemobj == null)
        {
            return;
        }
        C_ShiHunPanelManager.getInstance().m_xiangqianmanager.setselect(m_showitemobj);
    }

}

/// <summary>
/// Manages equipment cells in a pool that only grows, with a minimum of 8 cells. Positions come
/// from the UIGrid rather than from manual maths.
/// </summary>
public class C_XiangQian_ZhuangBeiPacks : MonoBehaviour
{
    public UIDraggablePanel m_dragpanel;        //创建的拖拽
    public UIGrid m_table;                      //创建的表格
    private GameObject m_packprefab;            //背包格子的实例
    private Vector3 m_localposition;
    private List<C_XiangQian_ZhuangBeiPack> m_showpacklist = new List<C_XiangQian_ZhuangBeiPack>();        //初始化容器
    void Awake()
    {
        this.m_localposition = base.transform.localPosition;
    }
    public void show(List<itemObject> showlist)
    {
        //循环是为了更新一下背包里面的物品
        for (int i = 0; i < showlist.Count; i++)
        {
            if (i >= (this.m_showpacklist.Count))           //超过了容器的范围就要创新
            {
                if (null == this.m_packprefab)
                {
                    this.m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/xiangqianzhuangbeipack");        //设置格子的物体
                }
                GameObject obj_2 = UnityEngine.Object.Instantiate(this.m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                obj_2.transform.name = "xiangqianzhuangbeipack" + i;
                obj_2.transform.parent = m_table.transform;
                // The z value of -2 keeps new cells in front; the grid later sets x and y.
                obj_2.transform.localPosition = new Vector3(0, 0, -2);
                obj_2.transform.localScale = Vector3.one;
                C_XiangQian_ZhuangBeiPack itempack = obj_2.GetComponent<C_XiangQian_ZhuangBeiPack>();           //创建一个背包的数据
                this.m_showpacklist.Add(itempack);
            }
            this.m_showpacklist[i].show(showlist[i]);
        }

        for (int i = showlist.Count; i < 8; i++)
        {
            if (i >= (this.m_showpacklist.Count))           //超过了容器的范围就要创新
            {
                if (null == this.m_packprefab)
                {
                    this.m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/xiangqianzhuangbeipack");        //设置格子的物体
                }
                GameObject obj_2 = UnityEngine.Object.Instantiate(this.m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                obj_2.transform.name = "xiangqianzhuangbeipack" + i;
                obj_2.transform.parent = m_table.transform;
                obj_2.transform.localPosition = new Vector3(0, 0, -2);
                obj_2.transform.localScale = Vector3.one;
                C_XiangQian_ZhuangBeiPack itempack = obj_2.GetComponent<C_XiangQian_ZhuangBeiPack>();           //创建一个背包的数据
                this.m_showpacklist.Add(itempack);
            }
            this.m_showpacklist[i].show(null);
        }


        // Cells from max(count, 8) upward are hidden. For example, 3 items leave 5 empty cells and
        // hide any cells from index 8 on.
        int index = showlist.Count;
        if (showlist.Count < 8)
        {
            index = 8;
        }
        for (int j = index; j < this.m_showpacklist.Count; j++)
        {
            this.m_showpacklist[j].hide();
        }
        // Asks the UIGrid to rearrange its active children, so hidden cells leave no gaps.
        m_table.repositionNow = true;
        base.Invoke("shuaxin", 0.2f);
    }

    public void shuaxin()
    {
        SpringPanel.Begin(base.gameObject, this.m_localposition, 13f);
    }

    public void setselect(itemObject selectitem)
    {
        for (int i = 0; i < this.m_showpacklist.Count; i++)
        {
            this.m_showpacklist[i].setselect(selectitem);
        }
    }

    /// <summary>
    /// Forwards to every pooled cell; see the cell's sethui for the colour rule.
    /// </summary>
    public void sethui(itemObject selectitem, bool ishui)
    {
        for (int i = 0; i < this.m_showpacklist.Count; i++)
        {
            this.m_showpacklist[i].sethui(selectitem, ishui);
        }
    }
}

/*
 * Fills a bag window with the player's goods of one kind, laid out as a 5-column grid of cloned
 * item objects inside a drag panel. A tab click goes through LoadItemByName, which restyles the
 * three tabs, destroys the old grid, turns the tab key into a goods type and rebuilds the grid.
 * The rebuild takes the goods from the player's package, pads them with empty slots, turns each
 * slot into a pack message, sorts them and clones one item per message. Start has to run before
 * ShowWindow, because it creates m_listItems and finds the expand animation, and it hides the
 * window straight away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 包裹界面主管理类
/// </summary>
public class SL_StateDiagramPackageManager : MonoBehaviour 
{
    
    /// <summary>
    /// 显示拖拽的panel
    /// </summary>
    public GameObject m_objDragPanel;

    /// <summary>
    /// 拖拽panel中的子物体
    /// </summary>
    public GameObject m_objDragItem;

    /// <summary>
    /// 所有物品集合
    /// </summary>
    [HideInInspector]
    public List<GameObject> m_listItems;

    /// <summary>
    /// 遮罩物体
    /// </summary>
    public GameObject m_objZheZhao;

    /// <summary>
    /// Animation on the "UI" child; Start finds it and ShowWindow replays it on every open.
    /// </summary>
    private Animation m_animUIExpand;

	// Use this for initialization
	void Start () 
    {
        m_listItems = new List<GameObject>();

        m_animUIExpand = transform.FindChild("UI").GetComponent<Animation>();

        // The window starts hidden and off screen until ShowWindow is called.
        CloseWindow();
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// 点击装备按钮
    /// </summary>
    private void OnClickzhuangbei()
    {
        LoadItemByName("zhuangbei");
    }

    /// <summary>
    /// 点击魂谱按钮
    /// </summary>
    
    private void OnClickhunpu()
    {
        // The key is "hun", not the button name "hunpu"; ChangeSelectSprite and LoadItemByName
        // both match on this key.
        LoadItemByName("hun");
    }

    /// <summary>
    /// 点击材料按钮
    /// </summary>
    private void OnClickcailiao()
    {
        LoadItemByName("cailiao");
    }

    /// <summary>
    /// 修改拖拽panel按钮的层级和精灵
    /// </summary>
    /// <param name="strselect">点击的按钮</param>
    public void ChangeSelectSprite(string strselect)
    {
        // Every tab is first drawn unselected (sprites ending in 02, text x at -3), then only the
        // matching tab gets the 01 sprites and x 0; a key that matches none leaves all three
        // unselected.
        UISprite u_zhuang_backGround = transform.FindChild("UI").FindChild("CenterAnchor").FindChild("zhuangbei").FindChild("Background").GetComponent<UISprite>();
        UISprite u_zhuang_font = transform.FindChild("UI").FindChild("CenterAnchor").FindChild("zhuangbei").FindChild("Font").GetComponent<UISprite>();

        UISprite u_hun_backGround = transform.FindChild("UI").FindChild("CenterAnchor").FindChild("hunpu").FindChild("Background").GetComponent<UISprite>();
        UISprite u_hun_font = transform.FindChild("UI").FindChild("CenterAnchor").FindChild("hunpu").FindChild("Font").GetComponent<UISprite>();

        UISprite u_cai_backGround = transform.FindChild("UI").FindChild("CenterAnchor").FindChild("cailiao").FindChild("Background").GetComponent<UISprite>();
        UISprite u_cai_font = transform.FindChild("UI").FindChild("CenterAnchor").FindChild("cailiao").FindChild("Font").GetComponent<UISprite>();

        u_zhuang_backGround.spriteName = "youbianxiao"; 
        u_zhuang_font.spriteName = "zhuangbei02"; u_zhuang_font.transform.localPosition = new Vector3(-3, u_zhuang_font.transform.localPosition.y, u_zhuang_font.transform.localPosition.z);
        u_hun_backGround.spriteName = "youbianxiao";
        u_hun_font.spriteName = "hunpu02"; u_hun_font.transform.localPosition = new Vector3(-3, u_hun_font.transform.localPosition.y, u_hun_font.transform.localPosition.z);
        u_cai_backGround.spriteName = "youbianxiao";
        u_cai_font.spriteName = "cailiao02"; u_cai_font.transform.localPosition = new Vector3(-3, u_cai_font.transform.localPosition.y, u_cai_font.transform.localPosition.z);

        if (strselect.Equals("zhuangbei"))
        {
            u_zhuang_backGround.spriteName = "youbian";
            u_zhuang_font.spriteName = "zhuangbei01"; u_zhuang_font.transform.localPosition = new Vector3(0, u_zhuang_font.transform.localPosition.y, u_zhuang_font.transform.localPosition.z);
        }
        else if (strselect.Equals("hun"))
        {
            u_hun_backGround.spriteName = "youbian";
            u_hun_font.spriteName = "hunpu01"; u_hun_font.transform.localPosition = new Vector3(0, u_hun_font.transform.localPosition.y, u_hun_font.transform.localPosition.z);
        }
        else if (strselect.Equals("cailiao"))
        {
            u_cai_backGround.spriteName = "youbian";
            u_cai_font.spriteName = "cailiao01"; u_cai_font.transform.localPosition = new Vector3(0, u_cai_font.transform.localPosition.y, u_cai_font.transform.localPosition.z);
        }
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    private void OnClickclose()
    {
        CloseWindow();
    }

    /// <summary>
    /// 按照cailiao类型显示item.
    /// </summary>
    /// <param name="types">cailiao类型.</param>
    public void showItemsObjectByGoodsTypes(int[] types)
    {
        // types[0] is the goods type passed to the package query; entries that are not itemObject
        // become empty boxes (propID "-1", state 0), and the others become occupied boxes (state
        // 1).
        System.Collections.ArrayList mArrItem = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(types[0], Z_Player_Manager.getInstants(), new int[]{types[1], -1});
        System.Collections.ArrayList mArrGood = new System.Collections.ArrayList();

        for (int i = 0; i < mArrItem.Count; i++)
        {
            itemObject itemobj = mArrItem[i] as itemObject;
            PackageBox packbox = new PackageBox();

            if (itemobj != null)
            {
                packbox.propID = itemobj.propID;
                packbox.boxState = 1;
            }
            else
            {
                packbox.propID = "-1";
                packbox.boxState = 0;
            }

            mArrGood.Add(packbox);
        }

        // Free package slots are added as empty boxes so the grid also shows unused space.
        System.Collections.ArrayList mArrEmpty = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetEmptyPackageOfGoodsList(Z_Player_Manager.getInstants());

        for (int i = 0; i < mArrEmpty.Count; i++)
        {
            PackageBox packbox = new PackageBox();

            packbox.propID = "-1";
            packbox.boxState = 0;

            mArrGood.Add(packbox);
        }

        List<S_PackMessage> pM = new List<S_PackMessage>();

        for (int i = 0; i < mArrGood.Count; i++)
        {
            PackageBox packageBoxOne = mArrGood[i] as PackageBox;

            S_PackMessage pmOne = SL_PackageManager.GetPackData(packageBoxOne, Z_Player_Manager.getInstants());

            pM.Add(pmOne);
        }

        // After sorting, a message's index in the list becomes both its grid cell and its item
        // index.
        pM.Sort(PackageSort);


        for (int i = 0; i < pM.Count; i++)
        {
            S_PackMessage itemp = pM[i];

            GameObject obj = GameObject.Instantiate(m_objDragItem) as GameObject;
            obj.name = "goodsItem" + i.ToString();
            obj.transform.parent = m_objDragPanel.transform;
            // Column is i % 5 and row is i / 5, 65 units apart, starting at (20, 140); for example
            // i = 7 gives column 2, row 1, so the position is (150, 75).
            obj.transform.localPosition = new Vector3(20 + (i % 5) * 65, 140 - (i / 5) * 65);
            obj.transform.localScale = Vector3.one;

            UISprite sprIcon = obj.transform.FindChild("Icon").GetComponent<UISprite>();
            // A message with no box is reset to an empty slot: count 0, PID "-1" and a blank icon
            // with no atlas.
            if (itemp.m_packbox == null)
            {
                itemp.m_Number = 0;
                itemp.m_packbox = new PackageBox();
                itemp.m_packbox.boxState = 0;
                itemp.m_packbox.propID = "-1";
                itemp.m_PID = "-1";
                sprIcon.atlas = null;
                sprIcon.spriteName = string.Empty;
            }
            else
            {

                sprIcon.atlas = Z_Tools.GetUIAtlasByName(itemp.m_atlasname);
                sprIcon.spriteName = itemp.m_IcoName;
            }

            SL_BaoguoGoodsItem sgi = obj.GetComponent<SL_BaoguoGoodsItem>();
            sgi.setAppType(SL_BaoguoGoodsItem.APPTYPE.STATEDIAGRAM);
            sgi.setPackMessage(itemp);
            sgi.setItemIndex(i);
            sgi.SetItemLv(itemp.m_itemlv, 0);
            sgi.setItemIconSpriteAtlasName(itemp.m_atlasname);
            sgi.setItemIconSpriteName(itemp.m_IcoName);

            UILabel labelNum = obj.transform.FindChild("Label_number").GetComponent<UILabel>();
            labelNum.text = itemp.m_Number.ToString();

            // A count of 0 or less is hidden by setting alpha to 0, but the label text still holds
            // the number.
            if (int.Parse(labelNum.text) <= 0)
            {
                labelNum.alpha = 0;
            }

            // Every clone is tracked here so that ClearAllGoodsItem can destroy it on the next tab
            // change.
            m_listItems.Add(obj);
        }

        StartCoroutine(WaitLoad());
    }

    /// <summary>
    /// 按照物品数量、物品类型、等级排序
    /// </summary>
    private int PackageSort(S_PackMessage pm1, S_PackMessage pm2)
    {
        // Higher count comes first (3 before 1). Ties are broken by m_Type, then m_itemlv, both in
        // ascending order.
        if (pm1.m_Number.CompareTo(pm2.m_Number)!=0)
        {
            return pm2.m_Number.CompareTo(pm1.m_Number);
        }

        if (pm1.m_Type.CompareTo(pm2.m_Type)!=0)
        {
            
            return pm1.m_Type.CompareTo(pm2.m_Type);
        }

        return pm1.m_itemlv.CompareTo(pm2.m_itemlv);
    }   

    public IEnumerator WaitLoad()
    {
        yield return new WaitForSeconds(2);
    }
    
	/// <summary>
	/// Clears all goods item.
	/// </summary>
    public void ClearAllGoodsItem()
    {
        // The scroll position is reset before the old items are removed, so the new grid starts at
        // the top.
        UIDraggablePanel panel = m_objDragPanel.GetComponent<UIDraggablePanel>();
        panel.ResetPosition();

        // i never advances; each pass removes element 0, so the loop ends when the list is empty,
        // and Unity destroys the objects at the end of the frame.
        for (int i = 0; i < m_listItems.Count; )
        {

            GameObject obj = m_listItems[i];

            m_listItems.Remove(obj);

            GameObject.Destroy(obj);

            obj = null;

        }
    }

    public void LoadItemByName(string name)
    {
        // Order matters: tabs are restyled, the old grid is cleared, and only then is the new one
        // built.
        ChangeSelectSprite(name);
        ClearAllGoodsItem();

        // The second type is always -1. The first maps zhuangbei to 1, cailiao to 2 and hun to 3;
        // any other key leaves it at 0.
        int[] iArray = new int[2];
        iArray[1] = -1;
        if (name.Equals("zhuangbei"))
        {
            iArray[0] = 1;
        }
        else if (name.Equals("hun"))
        {
            iArray[0] = 3;
        }
        else if (name.Equals("cailiao"))
        {
            iArray[0] = 2;
        }
        showItemsObjectByGoodsTypes(iArray);
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    public void ShowWindow()
    {
        this.gameObject.SetActive(true);
        // Each open brings the window to z -300 and reloads the equipment tab, whatever tab was
        // last shown.
        this.transform.localPosition = new Vector3(0, 0, -300);
        LoadItemByName("zhuangbei");
        m_objZheZhao.SetActive(true);
        G_MusicManager.playEffectMusic("sys104");

        m_animUIExpand.Play();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void CloseWindow()
    {
        // Closing moves the window far off screen, deactivates it and hides the mask that
        // ShowWindow turned on.
        this.transform.localPosition = new Vector3(100000, 100000, 0);
        this.gameObject.SetActive(false);
        m_objZheZhao.SetActive(false);
    }
}

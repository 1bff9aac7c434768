/*
 * Runs a workshop window that lists production recipes as rows in a drag panel and passes the
 * selected recipe to the HeCheng manager. Awake calls InitUI, which caches components, saves the
 * drag panel's starting clip range and sets up the HeCheng and tips managers. Filter buttons go
 * through UpdateDuanZaoShaiXuan, which rebuilds the rows with CreateProduction only while the
 * HeCheng manager is idle: no star animations queued, item tips already shown and its progress bar
 * empty. CloseWindow checks the same idle condition. SetProcessAnimInfo is a separate static
 * helper that draws a progress bar, a label and a clipped panel.
 */
using UnityEngine;
using System.Collections.Generic;


public class SL_StateDiagram_GongFangManager : MonoBehaviour 
{

    /// <summary>
    /// Animation on this object; ShowWindow plays it.
    /// </summary>
    private Animation m_animShow = null;

    public UILabel m_labelLevel = null;
    public UILabel m_labelExp = null;
    public UISprite m_sprExpProcess = null;
    public UISprite m_sprExpProcessEnd = null;

    public Transform m_tranDuanZaoShaiXuan = null;
    public Transform m_tranProduction = null;
    public Transform m_tranDragPanel = null;
    public Transform m_tranHeCheng = null;
    
    //Classes
    [HideInInspector]
    public SL_StateDiagram_GongFangHeChengManager m_cHeChengManager = null;

    [HideInInspector]
    public UIPanel m_panelDrag = null;
    private UIDraggablePanel m_panelDragAble = null;
    /// <summary>
    /// Clip range saved once in InitUI; ResetProduction restores it so that every rebuilt list
    /// starts from the panel's original view.
    /// </summary>
    [HideInInspector]
    public Vector4 m_v4DragPanel;

    /// <summary>
    /// Row objects cloned by CreateProduction; ResetProduction destroys them all before the next
    /// build.
    /// </summary>
    [HideInInspector]
    public List<GameObject> m_listProduction = null;

    //Data
    [HideInInspector]
    public string m_strKind = null;

    //TipsManager
    public Transform m_tranTips;
    [HideInInspector]
    public SL_TipsManager m_cTipsManager = null;

    void Awake()
    {
        InitUI();
    }

	// Update is called once per frame
	void Update () 
    {
	
	}

    public void InitUI()
    {
        // A null HeCheng manager means setup has not run, so calling InitUI again does nothing.
        if (m_cHeChengManager == null)
        {
            m_listProduction = new List<GameObject>();

            m_animShow = this.transform.GetComponent<Animation>();
            m_panelDrag = m_tranDragPanel.GetComponent<UIPanel>();
            m_panelDragAble = m_tranDragPanel.GetComponent<UIDraggablePanel>();

            m_cTipsManager = m_tranTips.GetComponent<SL_TipsManager>();
            m_cHeChengManager = m_tranHeCheng.GetComponent<SL_StateDiagram_GongFangHeChengManager>();

            // Captured before any rebuild or scrolling can change the clip range.
            m_v4DragPanel = m_panelDrag.clipRange;

            m_cHeChengManager.InitUI();

            m_cTipsManager.CloseWindow();

            UpdateInfo();
        }

    }

    private void OnClickClose()
    {
        CloseWindow();
    }

    public void OnClickWuQi()
    {
        UpdateDuanZaoShaiXuan("Btn_WuQi");
    }
    
    private void OnClickShangZhuang()
    {
        UpdateDuanZaoShaiXuan("Btn_ShangZhuang");
    }

    private void OnClickXiaZhuang()
    {
        UpdateDuanZaoShaiXuan("Btn_XiaZhuang");
    }

    private void OnClickXiangLian()
    {
        UpdateDuanZaoShaiXuan("Btn_XiangLian");
    }

    private void OnClickJieZhi()
    {
        UpdateDuanZaoShaiXuan("Btn_JieZhi");
    }

    private void OnClickHuWan()
    {
        UpdateDuanZaoShaiXuan("Btn_HuWan");
    }

    private void OnClickZentarenDai()
    {
        UpdateDuanZaoShaiXuan("Btn_ZentarenDai");
    }

    private void OnClickXieZi()
    {
        UpdateDuanZaoShaiXuan("Btn_XieZi");
    }

    private void LookTianGongTips()
    {
        m_cTipsManager.ShowWindow(null, Z_Tools.ui_chars_get("gongfangtips"));
    }

    public void ShowWindow()
    {
        // Each open brings the window to z -20, resets the star animation and selects the weapon
        // filter; that filter only applies if the HeCheng manager is idle.
        this.transform.localPosition = new Vector3(0, 0, -20);
        m_cHeChengManager.ResetAnimationStar();
        UpdateDuanZaoShaiXuan("Btn_WuQi");
        m_animShow.Play();
    }

    public void CloseWindow()
    {
        // If the HeCheng manager is still busy, the window stays where it is. Otherwise it moves
        // off screen, the selected RongJi item is cleared, its mover is turned left and the
        // pending goods pid is cleared.
        if (m_cHeChengManager.m_listTranStarAnimation.Count == 0 && SL_StateDiagram_GongFangHeChengManager.s_bHasShowItemTips && m_cHeChengManager.m_sprHeChengProcess.fillAmount == 0)
        {
            this.transform.localPosition = new Vector3(100000, 100000, 0);
            m_cHeChengManager.m_cSelectRongJiItem = null;
            m_cHeChengManager.m_cRongJiMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.LEFT);
            SL_StateDiagram_GongFangStarAnimationManager.s_strHeChengGoodsPid = null;
        }

        // This runs whether or not the window closed: CloseWindow is removed from the hall's
        // hide-action list whenever both singletons exist.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(CloseWindow);
        }
    }

    /// <summary>
    /// The fraction fCur / nTotal is clamped to 0..1; for example 30 of 120 gives 0.25 and the
    /// label "30/120". With nTotal 0 and fCur above 0, the division gives infinity, which clamps to
    /// 1.
    /// </summary>
    public static void SetProcessAnimInfo(UISprite sprProcess, UISprite sprEnd, UILabel label, UIPanel panel, Vector4 v4ClipPanel, float fStartPos, float fMaxEndPos, float fCur, int nTotal)
    {
        float fPercent = fCur / nTotal;
        if (fPercent <= 0)
        {
            fPercent = 0;
        }
        else if (fPercent >= 1)
        {
            fPercent = 1;
        }

        if (sprProcess != null)
        {
            sprProcess.fillAmount = fPercent;
        }
        if (label != null)
        {
            label.text = ((int)fCur).ToString() + "/" + nTotal.ToString();
        }
        if (sprEnd != null)
        {
            // The end cap shows from 2% upward. Its x is fStartPos plus the process sprite's x
            // scale times the fraction, capped at fMaxEndPos, so sprProcess must be given whenever
            // sprEnd is; for example -100 + 200 × 0.25 = -50.
            if (fPercent >= 0.02f)
            {
                sprEnd.transform.gameObject.SetActive(true);
            }
            else
            {
                sprEnd.transform.gameObject.SetActive(false);
            }
            float dPosX = fStartPos + sprProcess.transform.localScale.x * fPercent;
            if (dPosX > fMaxEndPos)
            {
                dPosX = fMaxEndPos;
            }
            sprEnd.transform.localPosition = new Vector3(dPosX, sprEnd.transform.localPosition.y, sprEnd.transform.localPosition.z);
        }
        if (panel != null)
        {
            // The clip width is the full width times the fraction, and its centre moves right by
            // half that width, so the left edge stays at the saved centre x. For example, (0, 0,
            // 400, 50) at 0.25 gives width 100 and centre 50, which covers x 0..100. At 2% or
            // less, the width drops to 1 and the end cap is hidden.
            if (fPercent > 0.02f)
            {
                panel.transform.gameObject.SetActive(true);
                float dWidth = v4ClipPanel.z * fPercent;
                float dPosX = v4ClipPanel.x + dWidth / 2;
                panel.clipRange = new Vector4(dPosX, v4ClipPanel.y, dWidth, v4ClipPanel.w);
            }
            else
            {
                panel.clipRange = new Vector4(v4ClipPanel.x, v4ClipPanel.y, 1, v4ClipPanel.w);
                if (sprEnd != null)
                {
                    sprEnd.transform.gameObject.SetActive(false);
                }
            }
        }
    }
    
    private void UpdateDuanZaoShaiXuan(string name)
    {
        // Same idle condition as CloseWindow; while the HeCheng manager is busy, a filter click
        // changes nothing.
        if (m_cHeChengManager.m_listTranStarAnimation.Count == 0 && SL_StateDiagram_GongFangHeChengManager.s_bHasShowItemTips && m_cHeChengManager.m_sprHeChengProcess.fillAmount == 0)
        {
            m_strKind = name;
            CreateProduction(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv(), name);
    
            // Every filter button is set to y -165 with its selection mark off; only the button
            // whose object name equals the filter gets its mark back.
            for (int i = 0; i < m_tranDuanZaoShaiXuan.childCount; i++)
            {
                Transform tranAllItem = m_tranDuanZaoShaiXuan.GetChild(i);
                tranAllItem.transform.localPosition = new Vector3(tranAllItem.transform.localPosition.x, -165, 0);
                tranAllItem.FindChild("Sprite_Select").gameObject.SetActive(false);
                if (tranAllItem.name.Equals(name))
                {
                    tranAllItem.transform.localPosition =  new Vector3(tranAllItem.transform.localPosition.x, -165, 0);
                    tranAllItem.FindChild("Sprite_Select").gameObject.SetActive(true);
                }
            }
        }
        
    }

    /// <summary>
    /// Returns every filter button to the "com_fanpai1" background with no selection mark.
    /// </summary>
    public void ResetShaiXuanBtn()
    {
        for (int i = 0; i < m_tranDuanZaoShaiXuan.childCount; i++)
        {
            Transform tranAllItem = m_tranDuanZaoShaiXuan.GetChild(i);
            UISprite back = tranAllItem.FindChild("Background").GetComponent<UISprite>();
            tranAllItem.transform.localPosition = new Vector3(tranAllItem.transform.localPosition.x, -165, 0);
            back.spriteName = "com_fanpai1";
            tranAllItem.FindChild("Sprite_Select").gameObject.SetActive(false);
        }
    }

    public void UpdateInfo()
    {

    }

    public void ResetProduction()
    {
        // Any SpringPanel is removed first so that a scroll still settling cannot pull the panel
        // away from the restored clip range and zero position.
        SpringPanel panel = m_tranDragPanel.GetComponent<SpringPanel>();
        if (panel != null)
        {
            Destroy(panel);
            panel = null;
        }

        m_panelDrag.clipRange = m_v4DragPanel;
        m_tranDragPanel.transform.localPosition = Vector3.zero;

        // i never advances; each pass removes element 0 until the list is empty.
        for (int i = 0; i < m_listProduction.Count; )
        {
            GameObject obj = m_listProduction[i];
            m_listProduction.Remove(obj);
            GameObject.Destroy(obj);
            obj = null;
        }

    }

    public void CreateProduction(int level, string strName = null)
    {
        // Old rows are destroyed first, so the list holds only this filter's rows.
        ResetProduction();
        // Lists the recipes of the equipment part the filter names (every recipe without a
        // filter); those that need a higher level than the player's come locked.
        int nPart = GetEquipProductionIDByName(strName);
        List<SL_StateDiagramGongFangProduction_Info> listProduction = new List<SL_StateDiagramGongFangProduction_Info>();
        foreach (SL_JobProduction_Data data in SL_JobProduction_Data_Control.GetInstance().m_listJobProduction)
        {
            int id = data.getJobpro_id();
            // With nPart -1 (a null or unknown filter), every recipe is kept, including items at
            // 200000 and above. Otherwise only equipment ids from 100000 to 199999 whose part
            // matches are kept; for example, Btn_HuWan keeps part 3.
            if (nPart == -1 || (id >= 100000 && id < 200000 && Z_Equip_data_Control.getInstants().getEquipDataByID(id).getPart() == nPart))
            {
                SL_StateDiagramGongFangProduction_Info sdgfpi = new SL_StateDiagramGongFangProduction_Info();
                sdgfpi.setM_nID(id);
                // A recipe is unlocked when the player's level is at least its need level; level
                // 20 against need 25 stays locked.
                sdgfpi.setM_bUnLock(level >= data.getNeedlv());
                listProduction.Add(sdgfpi);
            }
        }
        listProduction.Sort(SortByUnlockLevel);

        for (int i = 0; i < listProduction.Count; i++)
        {
            SL_StateDiagramGongFangProduction_Info sdgfpi = listProduction[i];
            SL_JobProduction_Data data = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(sdgfpi.getM_nID());
            GameObject obj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/GongFang/HeChengItem")) as GameObject;
            // "d2" pads the index to two digits, so row 3 is named "HeChengItem03".
            obj.name = "HeChengItem" + i.ToString("d2");
            obj.transform.parent = m_tranDragPanel;
            // One row under another, 80 units apart.
            obj.transform.localPosition = new Vector3(0, -80 * i, 0);
            obj.transform.localScale = Vector3.one;
            SL_StateDiagram_GongFangHeChengItem sdgfhci = obj.GetComponent<SL_StateDiagram_GongFangHeChengItem>();
            sdgfhci.m_cGongFangManager = this;
            sdgfhci.m_cProduction = sdgfpi;

            int id = sdgfpi.getM_nID();
            int rank = 0;
            string[] sourceArray = null;
            // The id range picks the table: 100000 to 199999 reads equipment data, and 200000 and
            // up reads item data. The resource string splits on ';' into the atlas name followed
            // by the sprite name.
            if (id >= 100000 && id < 200000)
            {
                Z_Equip_data ed = Z_Equip_data_Control.getInstants().getEquipDataByID(id);
                rank = ed.getRank();
                sourceArray = ed.getResource().Split(';');
                sdgfhci.m_labelName.text = ed.getName(true);
            }
            else if (id >= 200000)
            {
                Z_Item_data itd = Z_Item_data_Control.getInstants().getItemDataByID(id);
                rank = itd.getRank();
                sourceArray = itd.getResource().Split(';');
                sdgfhci.m_labelName.text = itd.getName(true);
            }
            sdgfhci.m_sprIcon.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
            sdgfhci.m_sprIcon.spriteName = sourceArray[1];
            // The rank picks the frame sprite; rank 2 gives "itemstate_2".
            sdgfhci.m_sprRank.spriteName = "itemstate_" + rank;
            sdgfhci.m_labelShuLianDu.text = data.getShejiexp();
            sdgfhci.m_labelNeedLv.text = data.getNeedlv().ToString();
            m_listProduction.Add(obj);
        }
        UpdateProductContainer();

        // The first recipe, the lowest level, is shown at once when the player can make it.
        if (listProduction.Count > 0 && listProduction[0].isM_bUnLock())
        {
            SetSelectProductionUI(m_listProduction[0].GetComponent<SL_StateDiagram_GongFangHeChengItem>(), listProduction[0]);
        }
    }

    /// <summary>
    /// Recipes sort by need level, lowest first. On a tie between two equipment recipes, the one
    /// for the player's profession comes first; every other tie returns 0, and List.Sort does not
    /// keep the order of equal items.
    /// </summary>
    public int SortByUnlockLevel(SL_StateDiagramGongFangProduction_Info p1, SL_StateDiagramGongFangProduction_Info p2)
    {
        SL_JobProduction_Data jp1 = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(p1.getM_nID());
        SL_JobProduction_Data jp2 = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(p2.getM_nID());

        if (jp1.getNeedlv().CompareTo(jp2.getNeedlv()) != 0)
        {
            return jp1.getNeedlv().CompareTo(jp2.getNeedlv());
        }

        if (p1.getM_nID() >= 100000 && p1.getM_nID() < 200000 && p2.getM_nID() >= 100000 && p2.getM_nID() < 200000)
        {
            Z_Equip_data e1 = Z_Equip_data_Control.getInstants().getEquipDataByID(p1.getM_nID());
            Z_Equip_data e2 = Z_Equip_data_Control.getInstants().getEquipDataByID(p2.getM_nID());

            bool b1 = e1.getProfession() == Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
            bool b2 = e2.getProfession() == Z_Player_Manager.getInstants().getPlayeInfo().getProfession();

            if (b1 && !b2)
            {
                return -1;
            }
            else if (b2 && !b1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    public static Z_Equip_data GetProductionItemObjectByLevel(int level)
    {
        return null;
    }

    /// <summary>
    /// Maps a filter button name to an equipment part from 0 to 7; for example, Btn_XieZi gives 5.
    /// A null or unknown name gives -1, which CreateProduction treats as no filter.
    /// </summary>
    public int GetEquipProductionIDByName(string strName)
    {
        int nID = -1;
        if (strName != null)
        {
            if (strName.Equals("Btn_WuQi"))
            {
                nID = 0;
            }
            else if (strName.Equals("Btn_ShangZhuang"))
            {
                nID = 1;
            }
            else if (strName.Equals("Btn_ZentarenDai"))
            {
                nID = 2;
            }
            else if (strName.Equals("Btn_HuWan"))
            {
                nID = 3;
            }
            else if (strName.Equals("Btn_XiaZhuang"))
            {
                nID = 4;
            }
            else if (strName.Equals("Btn_XieZi"))
            {
                nID = 5;
            }
            else if (strName.Equals("Btn_XiangLian"))
            {
                nID = 6;
            }
            else if (strName.Equals("Btn_JieZhi"))
            {
                nID = 7;
            }
        }
        return nID;
    }

    /// <summary>
    /// strDes holds id;count pairs, so it needs an even number of parts. Each material's name is
    /// written with its rank colour and a green " x" count when the bag holds at least that many.
    /// When the player holds fewer, or none, both the name and the count turn red. NGUI [rrggbb]
    /// tags set colours and [-] ends them.
    /// </summary>
    public string GetCaiLiaoColorString(string strDes)
    {
        string colorString = string.Empty;

        string[] strDesArray = strDes.Split(';');
        for (int i = 0; i < strDesArray.Length; i = i + 2)
        {
            // An id below 100000 adds nothing to the string.
            int id = int.Parse(strDesArray[i]);
            int nOwned = 0;
            string number = strDesArray[i + 1];
            if (id >= 100000 && id < 200000)
            {
                Z_Equip_data ed = Z_Equip_data_Control.getInstants().getEquipDataByID(id);
                int rank = ed.getRank();
                string color = GetColorByRank(rank);
                string strNumber = string.Empty;
                itemObject io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(ed.getID());
                if (io != null)
                {
                    nOwned = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetNumByPropid(io.propID);
                    if (nOwned >= int.Parse(number))
                    {
                        strNumber = "[-][00ff00] x";
                    }
                    else
                    {
                        color = "[ff0000]";
                        strNumber = "[-][ff0000] x";
                    }
                }
                else
                {
                    color = "[ff0000]";
                    strNumber = "[-][ff0000] x";
                }
                
                // Only the first pair has no leading two-space gap.
                if (i == 0)
                {
                    colorString = colorString + color + ed.getName(true) + strNumber + number + "[-]";
                }
                else
                {
                    colorString = colorString + color + "  " + ed.getName(true) + strNumber + number + "[-]";
                }
            }
            else if (id >= 200000)
            {
                Z_Item_data id1 = Z_Item_data_Control.getInstants().getItemDataByID(id);
                int rank = id1.getRank();
                string color = GetColorByRank(rank);
                string strNumber = string.Empty;
                itemObject io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(id1.getID());
                if (io != null)
                {
                    nOwned = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetNumByPropid(io.propID);
                    if (nOwned >= int.Parse(number))
                    {
                        strNumber = "[-][00ff00] x";
                    }
                    else
                    {
                        color = "[ff0000]";
                        strNumber = "[-][ff0000] x";
                    }
                }
                else
                {
                    color = "[ff0000]";
                    strNumber = "[-][ff0000] x";
                }

                if (i == 0)
                {
                    colorString = colorString + color + id1.getName(true) + strNumber + number + "[-]";
                }
                else
                {
                    colorString = colorString + color + "  " + id1.getName(true) + strNumber + number + "[-]";
                }
            }
        }

        return colorString;
    }

    /// <summary>
    /// Ranks 0 to 3 each have a colour tag; any other rank gets the same tag as rank 0.
    /// </summary>
    public string GetColorByRank(int rank)
    {
        string colorString = string.Empty;
        switch (rank)
        {
            case 0:
                colorString = "[ffffff]";
                break;
            case 1:
                colorString = "[2859b2]";
                break;
            case 2:
                colorString = "[8114c0]";
                break;
            case 3:
                colorString = "[ed6c1a]";
                break;
            default:
                colorString = "[ffffff]";
                break;
        }
        return colorString;
    }
    
    public void UpdateProductContainer()
    {
        // Redraws every row unselected, its materials coloured by what the bag holds now.
        foreach (GameObject obj in m_listProduction)
        {
            SL_StateDiagram_GongFangHeChengItem sdgfhci = obj.GetComponent<SL_StateDiagram_GongFangHeChengItem>();
            // The material pairs come from the recipe's getJobpro_level field.
            sdgfhci.m_labelCaiLiao.text = GetCaiLiaoColorString(SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(sdgfhci.m_cProduction.getM_nID()).getJobpro_level());
            UpdateLockedOrUnlockedProductionContainer(sdgfhci, sdgfhci.m_cProduction);
        }
    }

    /// <summary>
    /// Locked and unlocked rows use the same background sprite, so only the tint and the label
    /// differ. Unlocked rows are white and show the ShuLianDu label. Locked rows are gray and show
    /// the need-level label.
    /// </summary>
    public void UpdateLockedOrUnlockedProductionContainer(SL_StateDiagram_GongFangHeChengItem sdgfhci, SL_StateDiagramGongFangProduction_Info sdgfpi)
    {
        if (sdgfpi.isM_bUnLock())
        {
            sdgfhci.m_labelShuLianDu.gameObject.SetActive(true);
            sdgfhci.m_labelNeedLv.gameObject.SetActive(false);
            
            sdgfhci.m_sprBackground.color = Color.white;
            sdgfhci.m_sprBackground.spriteName = "mail_pack_bg_04";
        }
        else
        {
            sdgfhci.m_sprBackground.color = Color.gray;
            sdgfhci.m_sprBackground.spriteName = "mail_pack_bg_04";
     
            sdgfhci.m_labelShuLianDu.gameObject.SetActive(false);
            sdgfhci.m_labelNeedLv.gameObject.SetActive(true);
        }
	}
    
    /// <summary>
    /// Marks the row with the selected sprite "mail_pack_bg_03" and makes the recipe current in the
    /// HeCheng manager. Other rows are not reset here; UpdateProductContainer repaints all rows
    /// unselected.
    /// </summary>
    public void SetSelectProductionUI(SL_StateDiagram_GongFangHeChengItem sdgfhcisel, SL_StateDiagramGongFangProduction_Info sdgfpi)
    {
        sdgfhcisel.m_sprBackground.color = Color.white;
        sdgfhcisel.m_sprBackground.spriteName = "mail_pack_bg_03";
        m_cHeChengManager.m_cHeChengItem = sdgfhcisel;
        m_cHeChengManager.SetProductionInfo(sdgfpi);
    }
}

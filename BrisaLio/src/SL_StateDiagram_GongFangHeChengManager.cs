/*
 * Drives the crafting panel of a workshop state. It shows a chosen recipe's result icon, up to
 * three material slots with owned/required counts, the gold cost and per-star chances, and lets
 * the player pick a flux that shifts those chances. SetProductionInfo fills the panel, using
 * SetStarUI for the chances and IsMatchCondition to decide whether the craft button appears.
 * OnClickHeCheng sends the request and sets the static s_bPlayHechengProcess, after which Update
 * advances a progress bar each frame until s_bHeChengResultFlag lets it finish or a frame timeout
 * reports failure. Throughout, ids from 100000 to 199999 are looked up in the equip tables and ids
 * from 200000 up in the item tables.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// InitUI must run before the other public methods because it creates the collections and component
/// references they use. Start calls it, and it may also be called earlier.
/// </summary>
public class SL_StateDiagram_GongFangHeChengManager : MonoBehaviour 
{
    #region 字段
    /// <summary>
    /// Current recipe, set by SetProductionInfo. Most handlers dereference it, so they assume a
    /// recipe has already been shown.
    /// </summary>
    [HideInInspector]
    public SL_StateDiagramGongFangProduction_Info m_cProductionInfo;                       // 配方信息        

    /// <summary>
    /// Assigned from outside. OnClickXieXiaRongJi needs it non-null to rebuild the panel, and on
    /// completion it is handed back to the workshop manager.
    /// </summary>
    [HideInInspector]
    public SL_StateDiagram_GongFangHeChengItem m_cHeChengItem;                             // 配方item

    /// <summary>
    /// Its SL_StateDiagram_GongFangManager component is fetched in InitUI.
    /// </summary>
    public Transform m_tranGongFang;                                                       // 子状态机的gameobject

    [HideInInspector]
    public SL_StateDiagram_GongFangManager m_cGongFangManager;                             // 工坊的管理脚本 

    public UISprite m_sprRongJiIconLv;                                                     // 熔剂的等级icon

    public UISprite m_sprRongJiIcon;                                                       // 熔剂icon

    /// <summary>
    /// Children are expected in order and named Star1, Star2 and so on. Each holds a Label_GaiLv
    /// label and a Sprite_Star with an Animation component.
    /// </summary>
    public Transform m_tranStar;                                                           // 星的父物体

    public GameObject m_objHeChengButton;                                                  // 合成按钮物体

    public UISprite m_sprHeChengIconLv;                                                    // 合成装备的等级icon

    public UISprite m_sprHeChengIcon;                                                      // 合成装备的icon
    
    /// <summary>
    /// Its fillAmount doubles as a busy flag: any value above zero means a craft is running, and
    /// several click handlers refuse to act then.
    /// </summary>
    public UISprite m_sprHeChengProcess;                                                   // 合成时候的进度条

    /// <summary>
    /// Slot layout: one material uses slot 1, two materials use slots 2 and 3, and three use all
    /// slots.
    /// </summary>
    public GameObject m_objCaiLiao1;                                                       // 材料物体1

    public GameObject m_objCaiLiao2;                                                       // 材料物体2

    public GameObject m_objCaiLiao3;                                                       // 材料物体3

    /// <summary>
    /// Holds buttons named Btn_RongJi1, Btn_RongJi2 and so on, in the order of the flux list.
    /// </summary>
    public Transform m_tranRongJiPanel;                                                    // 选择熔剂的面板

    [HideInInspector]
    public SL_MyRoleMoveUI m_cRongJiMove;                                                    // 选择熔剂的面板的位移脚本

    /// <summary>
    /// Maps a zero-based flux button index to its item data; rebuilt by SetRongJiUIInfo.
    /// </summary>
    private Dictionary<int, Z_Item_data> m_dicRongJi;                                      // 熔剂的icon和item的索引

    /// <summary>
    /// Null when no flux is chosen. SetStarUI then adds no flux bonus, and this value is passed to
    /// the craft request as it is.
    /// </summary>
    [HideInInspector]
    public Z_Item_data m_cSelectRongJiItem;                                                // 投入当前熔剂的id

    /// <summary>
    /// Material ids in the recipe dictionary's enumeration order, so the slot click handlers can
    /// map a visible slot back to its id.
    /// </summary>
    private int[] m_narrCaiLiaoInfo;                                                       // 材料的信息

    public UILabel m_labelGold;                                                            // 合成需要花费的金币

    [HideInInspector]
    public List<Transform> m_listTranStarAnimation;                                        // 动画队列

    /// <summary>
    /// Frames spent holding the bar at 90% while waiting for the result.
    /// </summary>
    private int m_nHeChengWaitTimeFrame = 0;                                               // 合成等待的帧数

    public GameObject m_objXieXiaRongJi;                                                   // “卸下熔剂”按钮

    [HideInInspector]
    private int m_nHeChengWaitTime = 5;                                                    // 合成等待的时间

    /// <summary>
    /// Static, and so shared by every instance. This class only clears it, and the bar can only
    /// pass 90% once it is true.
    /// </summary>
    public static bool s_bHeChengResultFlag = false;                                       // 合成结果的标志

    /// <summary>
    /// Set by OnClickHeCheng and cleared on success, timeout or breakline. The bar advances only
    /// while it is true.
    /// </summary>
    public static bool s_bPlayHechengProcess = false;                                      // 合成进度条的标志

    /// <summary>
    /// Read once when the bar completes to choose how many stars to animate, then reset to 0.
    /// </summary>
    public static int s_nHeChengStarLv = 0;                                                // 合成装备的星级

    private float cut_90_time = 0f;
    #endregion

    /// <summary>
    /// Gates OnClickHeCheng. It is cleared when a craft starts, so repeated clicks do nothing, and
    /// breakline is the only method here that sets it back to true.
    /// </summary>
    public static bool s_bHasShowItemTips = true;                       //能显示合成道具的tips

    #region unity函数

    void Start () 
    {
        // Safe to call again because InitUI guards itself.
        InitUI();
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Runs every frame but does nothing unless a craft is in progress.
        HandleHeChengResultAnimation();
	}
    #endregion

    #region 私有函数

    /// <summary>
    /// 初始化ui
    /// </summary>
    public void InitUI()
    {
        // The flux dictionary doubles as an initialized marker, so repeated calls create the
        // collections and read components only once.
        if (m_dicRongJi==null)
        {
            m_narrCaiLiaoInfo = new int[3];
            m_listTranStarAnimation = new List<Transform>();
            // Components are fetched by type name. m_tranGongFang and m_tranRongJiPanel must be
            // assigned in the inspector.
            m_cGongFangManager = (SL_StateDiagram_GongFangManager)m_tranGongFang.GetComponent("SL_StateDiagram_GongFangManager");
            m_cRongJiMove = (SL_MyRoleMoveUI)m_tranRongJiPanel.GetComponent("SL_MyRoleMoveUI");
            m_dicRongJi = new Dictionary<int, Z_Item_data>();
            // Needs m_dicRongJi to exist, which is why it comes last.
            SetRongJiUIInfo();
        }
    }

    /// <summary>
    /// 设置产品信息
    /// </summary>
    /// <param name="sdgfp">产品信息</param>
    public void SetProductionInfo(SL_StateDiagramGongFangProduction_Info sdgfp)
    {
        // Ignored while the bar is filling, so a running craft keeps its recipe and display.
        if (m_sprHeChengProcess.fillAmount>0)
        {
            return;
        }
        // Clears the flux choice and star display first, so the chances shown next are without any
        // flux.
        ResetUIInfo();
        m_cProductionInfo = sdgfp;
        // The id chooses the lookup table. Ids below 100000 match neither branch, which leaves the
        // icon unchanged and the rank at 0.
        int id = sdgfp.getM_nID();
        int rank = 0;
        string[] sourceArray = null;
        //创建或获取引用
        SetStarUI();
        // 设置合成物体的图片
        if (id >= 100000 && id < 200000)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(id);
            rank = data.getRank();
            // Resource strings are split on ';': element 0 is the atlas name and element 1 is the
            // sprite name.
            sourceArray = data.getResource().Split(';');
            m_sprHeChengIcon.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
            m_sprHeChengIcon.spriteName = sourceArray[1];
        }
        else if (id >= 200000)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(id);
            rank = data.getRank();
            sourceArray = data.getResource().Split(';');
            m_sprHeChengIcon.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
            m_sprHeChengIcon.spriteName = sourceArray[1];
        }
        // The rank picks a frame sprite, e.g. rank 3 gives itemstate_3.
        m_sprHeChengIconLv.spriteName = "itemstate_" + rank;
        // IsMatchCondition also shows a red tip when something is lacking, so each refresh of a
        // recipe the player cannot afford pops a message.
        if (IsMatchCondition(sdgfp))
        {
            // The craft button and the result icon take turns at the same spot. The hidden one is
            // both moved far off screen and deactivated.
            m_sprHeChengIcon.transform.parent.localPosition = new Vector3(100000, 100000, 0);
            m_sprHeChengIcon.transform.parent.gameObject.SetActive(false);
            m_objHeChengButton.SetActive(true);
            m_objHeChengButton.transform.localPosition = new Vector3(-1.16f, 0.57f, 0);
        }
        else
        {
            m_objHeChengButton.transform.localPosition = new Vector3(100000, 100000, 0);
            m_objHeChengButton.SetActive(false);
            m_sprHeChengIcon.transform.parent.gameObject.SetActive(true);
            m_sprHeChengIcon.transform.parent.localPosition = new Vector3(-1.5f, 1.0f, 0);
        }

        // Each slot must contain the child paths Btn_Item/Sprite_IconLv, Btn_Item/Sprite_Icon,
        // Btn_Item/Label_Count and Label_Name, or these lookups fail.
        UISprite sprCaiLiaoIconLv1 = m_objCaiLiao1.transform.FindChild("Btn_Item").FindChild("Sprite_IconLv").GetComponent<UISprite>();
        UISprite sprCaiLiaoIcon1 = m_objCaiLiao1.transform.FindChild("Btn_Item").FindChild("Sprite_Icon").GetComponent<UISprite>();
        UILabel nameLab1 = m_objCaiLiao1.transform.FindChild("Label_Name").GetComponent<UILabel>(); ;
        UILabel labCaiLiaoCount1 = m_objCaiLiao1.transform.FindChild("Btn_Item").FindChild("Label_Count").GetComponent<UILabel>();

        UISprite sprCaiLiaoIconLv2 = m_objCaiLiao2.transform.FindChild("Btn_Item").FindChild("Sprite_IconLv").GetComponent<UISprite>();
        UISprite sprCaiLiaoIcon2 = m_objCaiLiao2.transform.FindChild("Btn_Item").FindChild("Sprite_Icon").GetComponent<UISprite>();
        UILabel nameLab2 = m_objCaiLiao2.transform.FindChild("Label_Name").GetComponent<UILabel>(); ;
        UILabel labCaiLiaoCount2 = m_objCaiLiao2.transform.FindChild("Btn_Item").FindChild("Label_Count").GetComponent<UILabel>();

        UISprite sprCaiLiaoIconLv3 = m_objCaiLiao3.transform.FindChild("Btn_Item").FindChild("Sprite_IconLv").GetComponent<UISprite>();
        UISprite sprCaiLiaoIcon3 = m_objCaiLiao3.transform.FindChild("Btn_Item").FindChild("Sprite_Icon").GetComponent<UISprite>();
        UILabel nameLab3 = m_objCaiLiao3.transform.FindChild("Label_Name").GetComponent<UILabel>(); ;
        UILabel labCaiLiaoCount3 = m_objCaiLiao3.transform.FindChild("Btn_Item").FindChild("Label_Count").GetComponent<UILabel>();
       
        // Keys are material ids and values are the required counts.
        Dictionary<int, int> dicCaiLiaoNum = sdgfp.GetCaiLiaoInfo();
        // One-based position of the current material in enumeration order; it picks the slot
        // below.
        int count = 1;
        foreach (KeyValuePair<int, int> pair in dicCaiLiaoNum)
        {
            int int_id = pair.Key;
            int num = pair.Value;
            // Owned count of this material in the player's package.
            int iNameNum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(int_id, Z_Player_Manager.getInstants());
            int int_rank = 0;
            string str_name = string.Empty;

            // The price label is rewritten on each material pass with the same value. NGUI color
            // markup turns it red when the player's gold is below the price.
            SL_JobProduction_Data data_temp = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(sdgfp.getM_nID());
            if (data_temp != null)
            {
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()>=data_temp.getJobpro_price())
                {
                    m_labelGold.text = data_temp.getJobpro_price().ToString();
                }
                else
                {
                    m_labelGold.text = "[ff0000]" + data_temp.getJobpro_price().ToString() + "[-]";
                }
            }

            // Records the id so the slot click handlers can find it; the array has room for three
            // ids.
            m_narrCaiLiaoInfo[count-1] = int_id;

            // 设置合成材料的图片
            if (int_id >= 100000 && int_id < 200000)
            {
                Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(int_id);
                str_name = data.getName(true);
                sourceArray = data.Resource.Split(';');
                int_rank = data.getRank();
            }
            else if (int_id >= 200000)
            {
                Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(int_id);
                str_name = data.getName(true);
                sourceArray = data.getResource().Split(';');
                int_rank = data.getRank();
            }

            // Chooses the slot from the material count and the position. For example, with two
            // materials the first (count 1) goes to slot 2 and the second to slot 3.
            switch (dicCaiLiaoNum.Count)
            {
                case 1:                    
                    m_objCaiLiao1.SetActive(true);
                    m_objCaiLiao2.SetActive(false);
                    m_objCaiLiao3.SetActive(false);
                    if (count == 1)
                    {
                        sprCaiLiaoIconLv1.spriteName = "itemstate_" + int_rank.ToString();
                        sprCaiLiaoIcon1.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
                        sprCaiLiaoIcon1.spriteName = sourceArray[1];
                        nameLab1.text = str_name;
                        // The count reads owned/required, green when enough and red otherwise;
                        // e.g. owning 3 of 5 shows 3/5 in red.
                        if (iNameNum >= num)
                        {
                            labCaiLiaoCount1.text = "[00ff00]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                        else
                        {
                            labCaiLiaoCount1.text = "[ff0000]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                    }                    
                    break;
                case 2:
                    m_objCaiLiao1.SetActive(false);
                    m_objCaiLiao2.SetActive(true);
                    m_objCaiLiao3.SetActive(true);
                    if (count == 1)
                    {
                        sprCaiLiaoIconLv2.spriteName = "itemstate_" + int_rank.ToString();
                        sprCaiLiaoIcon2.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
                        sprCaiLiaoIcon2.spriteName = sourceArray[1];
                        nameLab2.text = str_name;
                        if (iNameNum >= num)
                        {
                            labCaiLiaoCount2.text = "[00ff00]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                        else
                        {
                            labCaiLiaoCount2.text = "[ff0000]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                    }
                    else if (count == 2)
                    {
                        sprCaiLiaoIconLv3.spriteName = "itemstate_" + int_rank.ToString();
                        sprCaiLiaoIcon3.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
                        sprCaiLiaoIcon3.spriteName = sourceArray[1];
                        nameLab3.text = str_name;
                        if (iNameNum >= num)
                        {
                            labCaiLiaoCount3.text = "[00ff00]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                        else
                        {
                            labCaiLiaoCount3.text = "[ff0000]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                    }                    
                    break;
                case 3:
                    m_objCaiLiao1.SetActive(true);
                    m_objCaiLiao2.SetActive(true);
                    m_objCaiLiao3.SetActive(true);
                    if (count == 1)
                    {
                        sprCaiLiaoIconLv1.spriteName = "itemstate_" + int_rank.ToString();
                        sprCaiLiaoIcon1.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
                        sprCaiLiaoIcon1.spriteName = sourceArray[1];
                        nameLab1.text = str_name;
                        if (iNameNum >= num)
                        {
                            labCaiLiaoCount1.text = "[00ff00]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                        else
                        {
                            labCaiLiaoCount1.text = "[ff0000]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                    }
                    else if (count == 2)
                    {
                        sprCaiLiaoIconLv2.spriteName = "itemstate_" + int_rank.ToString();
                        sprCaiLiaoIcon2.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
                        sprCaiLiaoIcon2.spriteName = sourceArray[1];
                        nameLab2.text = str_name;
                        if (iNameNum >= num)
                        {
                            labCaiLiaoCount2.text = "[00ff00]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                        else
                        {
                            labCaiLiaoCount2.text = "[ff0000]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                    }
                    else if (count == 3)
                    {
                        sprCaiLiaoIconLv3.spriteName = "itemstate_" + int_rank.ToString();
                        sprCaiLiaoIcon3.atlas = Z_Tools.GetUIAtlasByName(sourceArray[0]);
                        sprCaiLiaoIcon3.spriteName = sourceArray[1];
                        nameLab3.text = str_name;
                        if (iNameNum >= num)
                        {
                            labCaiLiaoCount3.text = "[00ff00]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                        else
                        {
                            labCaiLiaoCount3.text = "[ff0000]" + iNameNum.ToString() + "/" + num.ToString() + "[-]";
                        }
                    }                    
                    break;
                default:                    
                    break;
            }
            count++;
        }

    }

    /// <summary>
    /// 点击了合成按钮
    /// </summary>
    public void OnClickHeCheng()
    {
        if (s_bHasShowItemTips)
        {
            int id = m_cProductionInfo.getM_nID();            
            // Checks that the package has room for one unit of the product before starting.
            bool isHaveEnoughPackageSpace = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(id, 1, Z_Player_Manager.getInstants());
            // All three conditions must hold: no stars still queued, room in the package and no
            // bar running.
            if (m_listTranStarAnimation.Count == 0 && isHaveEnoughPackageSpace && m_sprHeChengProcess.fillAmount == 0)
            {
                if (id >= 100000 && id < 200000)
                {
                    Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(id);
                    if (data != null)
                    {
                        // Sends the recipe and the selected flux, which may be null, to the shared
                        // state-diagram manager. The result comes back later through the static
                        // flags.
                        Z_Player_Manager.getInstants().getStateDiagramAllInfoManager().HeChengCaiLiao(m_cProductionInfo, m_cSelectRongJiItem);
                    }
                    s_bHasShowItemTips = false;
                }
                else if (id >= 200000)
                {
                    Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(id);
                    if (data != null)
                    {
                        Z_Player_Manager.getInstants().getStateDiagramAllInfoManager().HeChengCaiLiao(m_cProductionInfo, m_cSelectRongJiItem);
                    }
                    s_bHasShowItemTips = false;
                }
                // Starts the per-frame fill in HandleHeChengResultAnimation. This runs even when
                // the data lookup above found nothing.
                s_bPlayHechengProcess = true;
                // Slides the flux panel away and clears any star display left from a previous
                // craft.
                m_cRongJiMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.LEFT);
                ResetAnimationStar();
            }
            else if (!isHaveEnoughPackageSpace)
            {
                // Only the full-package case shows a tip; the other blocked cases stay silent.
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), Color.red, 0);
            }
        }
    }

    /// <summary>
    /// 打开道具或者装备的tips
    /// </summary>
    void OnClickLookItem()
    {
        // Chooses between the equip popup and the item popup by id range. Ids below 100000 open
        // nothing.
        int id = m_cProductionInfo.getM_nID();
        if (id >= 100000 && id < 200000)
        {
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, id.ToString(), G_PanelRoot.instance.promptRoot, false, true);
        }
        else if (id >= 200000)
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, id.ToString(), G_PanelRoot.instance.promptRoot, null, null);
        }
    }

    /// <summary>
    /// 点击了熔剂
    /// </summary>
    public void OnClickRongJi()
    {
        // Toggles the flux panel, treating its local origin as one of its two positions. Ignored
        // while busy.
        if (m_listTranStarAnimation.Count == 0 && m_sprHeChengProcess.fillAmount == 0)
        {         
            if (m_tranRongJiPanel.transform.localPosition == Vector3.zero)
            {
                m_cRongJiMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.LEFT);
            }
            else
            {
                m_cRongJiMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.RIGHT);
            }            
        }
    }

    /// <summary>
    /// 点击了卸下熔剂
    /// </summary>
    void OnClickXieXiaRongJi()
    {
        // Rebuilds the panel from the current recipe. Through SetProductionInfo, ResetUIInfo
        // clears the chosen flux, and the chances are then shown without it.
        if (m_cHeChengItem != null && m_listTranStarAnimation.Count == 0 && m_sprHeChengProcess.fillAmount == 0)
        {
            SetProductionInfo(m_cHeChengItem.m_cProduction);
            m_objXieXiaRongJi.SetActive(false);
        }
    }

    /// <summary>
    /// 设置选择的熔剂
    /// </summary>
    /// <param name="index">序号</param>
    public void SetSelectedRongJi(int index)
    {
        // TryGetValue writes null for an unknown index, so a missing entry leaves no flux
        // selected.
        m_dicRongJi.TryGetValue(index, out m_cSelectRongJiItem);
        if (m_cSelectRongJiItem != null)
        {
            int int_id = m_cSelectRongJiItem.getID();
            int iNameNum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(int_id, Z_Player_Manager.getInstants());
            if (iNameNum > 0)
            {
                // Button names are one-based: index 0 reads Btn_RongJi1.
                UISprite sprIcon = m_tranRongJiPanel.FindChild("Btn_RongJi" + (index + 1).ToString()).FindChild("Sprite_Icon").GetComponent<UISprite>();
                UISprite sprIconLv = m_tranRongJiPanel.FindChild("Btn_RongJi" + (index + 1).ToString()).FindChild("Sprite_IconLv").GetComponent<UISprite>();
                m_sprRongJiIcon.enabled = true;
                m_sprRongJiIconLv.enabled = true;
                // The chosen flux's icon and frame are copied from its panel button rather than
                // looked up again.
                m_sprRongJiIcon.atlas = sprIcon.atlas;
                m_sprRongJiIcon.spriteName = sprIcon.spriteName;
                m_sprRongJiIconLv.spriteName = sprIconLv.spriteName;
                // Recomputes the star chances now that m_cSelectRongJiItem carries the flux bonus.
                SetStarUI();
                m_objXieXiaRongJi.SetActive(true);
            }
            else
            {                               
                // With none of this flux owned, the flux is unloaded and a quick-buy offer opens.
                // SetRongJiUIInfo is passed as the callback so the counts refresh afterwards.
                OnClickXieXiaRongJi();
                C_QuickBuyManager.ShowQuickBuy(4,SetRongJiUIInfo);
            }
        }
        // Whatever the outcome, the panel slides away.
        m_cRongJiMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.LEFT);
    }

    /// <summary>
    /// 点击了熔剂
    /// </summary>
    void OnClickRongJi1()
    {
        // Panel buttons one to five map to indexes 0 to 4.
        SetSelectedRongJi(0);
    }

    /// <summary>
    /// 点击了熔剂
    /// </summary>
    public void OnClickRongJi2()
    {
        SetSelectedRongJi(1);
    }

    /// <summary>
    /// 点击了熔剂
    /// </summary>
    void OnClickRongJi3()
    {
        SetSelectedRongJi(2);
    }

    /// <summary>
    /// 点击了熔剂
    /// </summary>
    void OnClickRongJi4()
    {
        SetSelectedRongJi(3);
    }

    /// <summary>
    /// 点击了熔剂
    /// </summary>
    void OnClickRongJi5()
    {
        SetSelectedRongJi(4);
    }

    /// <summary>
    /// 点击了材料
    /// </summary>
    void OnClickCaiLiao1()
    {
        // Slot 1 is only shown for one or three materials, and in both layouts it holds the first
        // material. With two materials it is hidden and the click does nothing.
        Dictionary<int, int> dicCaiLiaoNum = m_cProductionInfo.GetCaiLiaoInfo();
        switch (dicCaiLiaoNum.Count)
        {
            case 1:
            case 3:
                if (m_narrCaiLiaoInfo[0]>=100000 && m_narrCaiLiaoInfo[0]<200000)
                {
                    Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, m_narrCaiLiaoInfo[0].ToString(), G_PanelRoot.instance.promptRoot,false,true);
                }
                else if (m_narrCaiLiaoInfo[0] >= 200000)
                {
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_narrCaiLiaoInfo[0].ToString(), G_PanelRoot.instance.promptRoot, null, null);
                }
               break;
            case 2:
                break;
            default:
                break;
        }
    }

      /// <summary>
    /// 点击了材料
    /// </summary>
    void OnClickCaiLiao2()
    {
        // Slot 2 holds the first material when there are two and the second when there are three.
        Dictionary<int, int> dicCaiLiaoNum = m_cProductionInfo.GetCaiLiaoInfo();
        switch (dicCaiLiaoNum.Count)
        {
            case 1:
                break;
            case 2:
                if (m_narrCaiLiaoInfo[0] >= 100000 && m_narrCaiLiaoInfo[0] < 200000)
                {
                    Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, m_narrCaiLiaoInfo[0].ToString(), G_PanelRoot.instance.promptRoot,false,true);
                }
                else if (m_narrCaiLiaoInfo[0] >= 200000)
                {
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_narrCaiLiaoInfo[0].ToString(), G_PanelRoot.instance.promptRoot, null, null);
                }
                break;
            case 3:
                if (m_narrCaiLiaoInfo[1] >= 100000 && m_narrCaiLiaoInfo[1] < 200000)
                {
                    Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, m_narrCaiLiaoInfo[1].ToString(), G_PanelRoot.instance.promptRoot,false,true);
                }
                else if (m_narrCaiLiaoInfo[1] >= 200000)
                {
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_narrCaiLiaoInfo[1].ToString(), G_PanelRoot.instance.promptRoot, null, null);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 点击了材料
    /// </summary>
    void OnClickCaiLiao3()
    {
        // Slot 3 always holds the last material, so its id sits at position Count - 1, e.g. index
        // 2 for three materials.
        Dictionary<int, int> dicCaiLiaoNum = m_cProductionInfo.GetCaiLiaoInfo();
        if (dicCaiLiaoNum.Count>0)
        {
            if (m_narrCaiLiaoInfo[dicCaiLiaoNum.Count-1] >= 100000 && m_narrCaiLiaoInfo[dicCaiLiaoNum.Count - 1] < 200000)
            {
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, m_narrCaiLiaoInfo[dicCaiLiaoNum.Count - 1].ToString(), G_PanelRoot.instance.promptRoot,false,true);
            }
            else if (m_narrCaiLiaoInfo[dicCaiLiaoNum.Count - 1] >= 200000)
            {
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_narrCaiLiaoInfo[dicCaiLiaoNum.Count - 1].ToString(), G_PanelRoot.instance.promptRoot, null, null);
            }
        }
    }

    /// <summary>
    /// 设置熔剂ui
    /// </summary>
    public void SetRongJiUIInfo()
    {
        // Cleared first because the Add below throws on a duplicate key when the list is rebuilt.
        m_dicRongJi.Clear();
        // Items of type 10 form the flux list, and their order decides which button each one
        // fills.
        List<Z_Item_data> listdata = Z_Item_data_Control.getInstants().GetItemDataByType(10);
        for (int i=0;i<listdata.Count;i++)
        {
            Z_Item_data item_data = listdata[i];
            int iNameNum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(item_data.getID(), Z_Player_Manager.getInstants());
            // The panel needs a Btn_RongJi button for every flux in the list, numbered from 1.
            Transform tranBtnRongJi = m_tranRongJiPanel.FindChild("Btn_RongJi"+(i+1).ToString());
            Dictionary<string, string> dicResourceInfo = item_data.GetResouceInfo();            
            UISprite sprIcon = tranBtnRongJi.FindChild("Sprite_Icon").GetComponent<UISprite>();
            UISprite sprIconLv = tranBtnRongJi.FindChild("Sprite_IconLv").GetComponent<UISprite>();
            UILabel labCount = tranBtnRongJi.FindChild("Label_Count").GetComponent<UILabel>();
            UILabel labName = tranBtnRongJi.FindChild("Label_Name").GetComponent<UILabel>();
            // If the resource info holds several entries, the last one enumerated sets the icon.
            foreach (KeyValuePair<string, string> pair in dicResourceInfo)
            {
                sprIcon.atlas = Z_Tools.GetUIAtlasByName(pair.Key);
                sprIcon.spriteName = pair.Value;
            }
            sprIconLv.spriteName = "itemstate_" + item_data.getRank();
            labCount.text = "x" + iNameNum.ToString();
            // The name is wrapped in the color code from Const.item_rank_colors, indexed by rank.
            labName.text = Const.item_rank_colors[item_data.getRank()] + item_data.getName(true) + "[-]";
            if (iNameNum == 0)
            {
                // A flux the player lacks shows a sprite whose name has (1) appended, with a red
                // count. The name is set fresh above, so repeated calls do not stack suffixes.
                sprIcon.spriteName = sprIcon.spriteName + "(1)";                
                labCount.color = Color.red;
            }
            else
            {
                labCount.color = Color.white;
            }
            
            // Keyed by button index, which SetSelectedRongJi relies on.
            m_dicRongJi.Add(i, item_data);
        }

        
    }

    /// <summary>
    /// 重置界面信息
    /// </summary>
    public void ResetUIInfo()
    {
        // Hides all slots; SetProductionInfo reactivates the ones the recipe needs.
        m_objCaiLiao1.SetActive(false);
        m_objCaiLiao2.SetActive(false);
        m_objCaiLiao3.SetActive(false);
        m_objXieXiaRongJi.SetActive(false);
        // Zeroing the fill also lifts the busy guard used by the click handlers.
        m_sprHeChengProcess.fillAmount = 0;
        m_sprRongJiIcon.enabled = false;
        m_sprRongJiIconLv.enabled = false;
        m_cSelectRongJiItem = null;
        ResetAnimationStar();
    }

    /// <summary>
    /// 判断是否满足合成条件
    /// </summary>
    public bool IsMatchCondition(SL_StateDiagramGongFangProduction_Info sdgfp)
    {
        // Indexes barr in the dictionary's enumeration order.
        int count = 0;
        Dictionary<int, int> dicCaiLiaoNum = sdgfp.GetCaiLiaoInfo();
        bool[] barr = new bool[dicCaiLiaoNum.Count];
        foreach (KeyValuePair<int, int> pair in dicCaiLiaoNum)
        {
            int int_id = pair.Key;
            int num = pair.Value;
            int iNameNum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(int_id, Z_Player_Manager.getInstants());
            if (iNameNum >= num)
            {
                barr[count] = true;
            }
            else
            {
                barr[count] = false;
            }
            count++;
        }
        // Stops at the first shortfall with one tip, skipping the gold check and its tip. An empty
        // material list passes straight to the gold check.
        for (int i=0;i<barr.Length;i++)
        {
            if (!barr[i])
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianzhuangbeicailiaobuzu"), Color.red, 0);
                return false;
            }
        }

        SL_JobProduction_Data data_temp = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(sdgfp.getM_nID());
        // Gold equal to the price is enough, e.g. 500 gold against a price of 500 passes.
        bool isMatch = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()>=data_temp.getJobpro_price()?true:false;
        if (!isMatch)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tongbibuzu"), Color.red, 0);
        }

        return isMatch;
    }

    /// <summary>
    /// 处理合成判定的动画
    /// </summary>
    private void HandleHeChengResultAnimation()
    {
        // Each frame adds 0.01, so an uninterrupted bar fills in about 100 frames.
        if (s_bPlayHechengProcess && m_sprHeChengProcess.fillAmount < 1.0)
        {
            m_sprHeChengProcess.fillAmount += 0.01f;

            // Until the result flag arrives, the bar is held at 90% while frames are counted. Once
            // the flag is set, the bar moves on from 0.90 and completes in about ten more frames.
            if (!s_bHeChengResultFlag && m_sprHeChengProcess.fillAmount > 0.90f)
            {
                m_sprHeChengProcess.fillAmount = 0.90f;
                m_nHeChengWaitTimeFrame++;
                // After 5 * 60 = 300 held frames the craft is treated as failed and all progress
                // state is reset.
                if (m_nHeChengWaitTimeFrame >= m_nHeChengWaitTime * 60)
                {
                    // 显示合成失败
                    m_sprHeChengProcess.fillAmount = 0;
                    m_nHeChengWaitTimeFrame = 0;
                    s_nHeChengStarLv = 0;
                    s_bPlayHechengProcess = false;
                    s_bHeChengResultFlag = false;
                    // The tip text and color are handed over through static fields of
                    // SL_StateDiagramMainManager.
                    SL_StateDiagramMainManager.s_strTipInfo = Z_Tools.ui_chars_get("hechengshibai");
                    SL_StateDiagramMainManager.s_colorTipInfo = Color.red;
                    C_NewbieGuideManager.SetBreakLine(1, "33");
                }
            }

            // 读条完毕
            if (m_sprHeChengProcess.fillAmount>=1.0)
            {
                // The result text joins the colored product name, the success string and this
                // recipe's getShejiexp value.
                SL_JobProduction_Data data = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(m_cProductionInfo.getM_nID());
                int id = m_cProductionInfo.getM_nID();
                int rank = 0;
                string reslutStr = null;
                if (id >= 100000 && id < 200000)
                {
                    Z_Equip_data item_data = Z_Equip_data_Control.getInstants().getEquipDataByID(id);
                    rank = item_data.getRank();
                    reslutStr = Const.item_rank_colors[rank] + item_data.getName(true) + "[-]" + Z_Tools.ui_chars_get("hechengchenggong") + data.getShejiexp().ToString();
                }
                else if (id >= 200000)
                {
                    Z_Item_data item_data = Z_Item_data_Control.getInstants().getItemDataByID(id);
                    rank = item_data.getRank();
                    reslutStr = Const.item_rank_colors[rank] + item_data.getName(true) + "[-]" + Z_Tools.ui_chars_get("hechengchenggong") + data.getShejiexp().ToString();
                }

                // Clears the progress state first. The star queue filled by SetAnimationByStar
                // then keeps the click handlers blocked until it drains.
                m_sprHeChengProcess.fillAmount = 0;
                m_nHeChengWaitTimeFrame = 0;
                s_bPlayHechengProcess = false;
                s_bHeChengResultFlag = false;
                m_cGongFangManager.UpdateInfo();
                m_cGongFangManager.UpdateProductContainer();
                m_cGongFangManager.SetSelectProductionUI(m_cHeChengItem, m_cProductionInfo);
                SetAnimationByStar(s_nHeChengStarLv);
                SL_StateDiagramMainManager.s_strTipInfo = reslutStr;
                SL_StateDiagramMainManager.s_colorTipInfo = Color.green;
                s_nHeChengStarLv = 0;
                // Refreshes the flux counts and icons after the craft.
                SetRongJiUIInfo();
            }
        }
    }

    /// <summary>
    /// 填充星级信息
    /// </summary>
    public void SetStarUI()
    {        
        // Needs m_cProductionInfo to be set. The recipe row's getJobpro_production string holds
        // ';'-separated pairs, and only the odd positions 1, 3, 5 and so on are read, as the base
        // chance of star 1, 2, 3 and so on.
        SL_JobProduction_Data data = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(m_cProductionInfo.getM_nID());
        // 首先获取当前map等级的数据
        int map_level = 1;

        C_Map_Level_Data data_map_level = C_Map_Level_Data_Control.getInstance().GetMapLevelDataByLevel(map_level);
        
        string[] arr_str_basestar = data.getJobpro_production().Split(';');
        // One entry per pair, e.g. ten fields give five stars.
        float[] arr_float_basestar = new float[arr_str_basestar.Length / 2];
        // 合成底数 = 蓝本底数 + 等级加成
        float[] arr_float_add = data_map_level.GetAddStarPro();
        float[] arr_float_enhance = new float[arr_str_basestar.Length / 2];

        // 铁匠的默认加成
        float[] arr_float_vipchange = new float[arr_str_basestar.Length / 2];
        // The VIP value moves chance from star 1 to star 5: star 1 loses it and star 5 gains it.
        // Indexes 0 to 4 are written, so at least five stars are expected.
        arr_float_vipchange[0] = -Z_Player_Manager.getInstants().GetVIPManager().getDuanZao_5Xing_jilv(0);
        arr_float_vipchange[1] = 0.0f;
        arr_float_vipchange[2] = 0.0f;
        arr_float_vipchange[3] = 0.0f;
        arr_float_vipchange[4] = Z_Player_Manager.getInstants().GetVIPManager().getDuanZao_5Xing_jilv(0);
        for (int i = 0; i < arr_float_enhance.Length; i++)
        {
            //熔剂加成=熔剂配置加成+vip替代
            if (m_cSelectRongJiItem != null)
            {
                // The flux's getFood string gives one ';'-separated bonus per star, read by star
                // index.
                string[] narr_Food = m_cSelectRongJiItem.getFood().Split(';');
                arr_float_enhance[i] += float.Parse(narr_Food[i]);
            }
            arr_float_enhance[i] += arr_float_vipchange[i];
        }

        // 合成概率不能为0
        int count = 0;
        int count_next = 1;
        // Keeps each star's total from going below zero. A negative total (base + level bonus +
        // enhancement) is carried into the next star's enhancement, and this star's enhancement
        // becomes minus its base. Example with no level bonus: base 0.10 and enhancement -0.15
        // give -0.05, so the next star's enhancement drops by 0.05 and this one becomes -0.10. The
        // last star is never adjusted.
        while (count < arr_float_enhance.Length - 1)
        {
            float enhance_current = float.Parse(arr_str_basestar[count_next]) + arr_float_add[count] + arr_float_enhance[count];
            if (enhance_current < 0)
            {
                // 已经小于0了 把下一级补齐
                arr_float_enhance[count + 1] += enhance_current;
                // 此级设为0
                arr_float_enhance[count] = -float.Parse(arr_str_basestar[count_next]);
            }
            count++;
            count_next += 2;
        }

        int count2 = 0;
        int count_next2 = 1;
        while (count2 < arr_float_basestar.Length)
        {
            // The shown chance is base plus level bonus, times 100, e.g. 0.25 shows 25%.
            arr_float_basestar[count2] = float.Parse(arr_str_basestar[count_next2]) + arr_float_add[count2];
                        
            Transform trans_star_sub = m_tranStar.GetChild(count2);
            // Labels are updated only for a child whose name matches its position, so Star1 must
            // be child 0.
            if (trans_star_sub.name.Equals("Star" + (count2 + 1)))
            {
                UILabel label_star_gailv = trans_star_sub.FindChild("Label_GaiLv").GetComponent<UILabel>();
                //每级概率
                label_star_gailv.text = (arr_float_basestar[count2] * 100).ToString() + "%";
                //熔剂加成
                if (arr_float_enhance[count2] > 0)
                {
                    // A positive bonus rounds half up: 0.123 gives 12.3 + 0.5 = 12.8, shown as
                    // +12%.
                    label_star_gailv.text +=  "[00ff00]+" + ((int)(arr_float_enhance[count2] * 100 + 0.5f)).ToString() + "%[-]";
                }
                else if (arr_float_enhance[count2] < 0)
                {
                    // A negative bonus rounds away from zero: -0.046 gives -4.6 - 0.5 = -5.1,
                    // truncated to -5 and shown as -5%.
                    label_star_gailv.text += "[ff0000]" + ((int)(arr_float_enhance[count2] * 100 - 0.5f)).ToString() + "%[-]";
                }
                // Star sprites stay hidden until SetAnimationByStar shows them.
                trans_star_sub.FindChild("Sprite_Star").gameObject.SetActive(false);
            }
            count2++;
            count_next2 += 2;
        }        
    }

    /// <summary>
    /// 重置动画
    /// </summary>
    public void ResetAnimationStar()
    {
        // Every child of m_tranStar must have a Sprite_Star with an Animation component.
        for (int i = 0; i < m_tranStar.childCount; i++)
        {
            Transform star = m_tranStar.GetChild(i);
            Transform trans_sprite_star = star.FindChild("Sprite_Star");
            trans_sprite_star.gameObject.SetActive(false);
            trans_sprite_star.GetComponent<Animation>().Stop();
        }
        // An empty queue lifts the guard in the click handlers.
        m_listTranStarAnimation.Clear();
    }

    /// <summary>
    /// 根据 星级 进行动画效果
    /// </summary>
    /// <param name="starlv"></param>
    public void SetAnimationByStar(int starlv)
    {
        ResetAnimationStar();
        // The starlv <= childCount test makes an out-of-range level queue nothing. For example,
        // level 3 with five children queues Star1 to Star3, and level 0 queues none.
        for (int i = 0; starlv <= m_tranStar.childCount && i < starlv; i++)
        {
            Transform star = m_tranStar.GetChild(i);
            m_listTranStarAnimation.Add(star.FindChild("Sprite_Star"));
        }
        // Only the first queued star is started here.
        PlayAnimationStar();
    }

    /// <summary>
    /// 按先后顺序 播放动画
    /// </summary>
    public void PlayAnimationStar()
    {
        // Each call shows, plays and removes one star. The rest wait for later calls, and an empty
        // queue makes the call do nothing.
        if (m_listTranStarAnimation.Count > 0)
        {
            m_listTranStarAnimation[0].gameObject.SetActive(true);
            Animation animation = m_listTranStarAnimation[0].GetComponent<Animation>();
            animation.Play();
            m_listTranStarAnimation.Remove(m_listTranStarAnimation[0]);
        }
    }

    /// <summary>
    /// 打断合成流程
    /// </summary>
    public void breakline()
    {
        // Clears the progress state as success or timeout does, but also sets s_bHasShowItemTips
        // back to true, which re-enables OnClickHeCheng.
        m_sprHeChengProcess.fillAmount = 0;
        m_nHeChengWaitTimeFrame = 0;
        s_bPlayHechengProcess = false;
        s_bHeChengResultFlag = false;

        s_bHasShowItemTips = true;

        // Empties the queue without stopping or hiding stars that are already playing.
        m_listTranStarAnimation.Clear();
    }
    #endregion
}

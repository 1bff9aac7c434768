/*
 * Draws one item slot: an icon, a rank frame, a colored name and an optional count label. Init and
 * InitDakong first hide every optional indicator. They then choose visuals by basicID: 1 and 2 get
 * fixed currency icons and cannot be clicked. Other items are drawn by io.type: 3 gets an animated
 * soul icon, 2 takes its icon from a resource string, and any other type is drawn as equipment
 * with effect, arrow and enhance digits. The count label is built last from need_num and the
 * display flags. OnClick reads the io stored by the last Init call, so one of the two Init methods
 * must run before clicks. The two Init methods differ only in how numbers are formatted.
 */
using UnityEngine;
using System.Collections;

public class Z_OnlyItem : MonoBehaviour
{
    /// <summary>
    /// Ends up holding NGUI color markup: the rank color tag, the item name, then "[-]" to close
    /// the color.
    /// </summary>
    public UILabel name_label;
    public UISprite m_ico;
    public UISprite m_ico_lv;
    public UISprite m_ico_bg;
    public UISprite m_soul_ico;
    public GameObject icon_soul_go;
    public UISprite m_ico_soul;
    public UISprite m_soul_kind;
    public UISprite m_soul_lv;
    public UILabel item_num_label;
    public GameObject taozhuang_eff_go;
    public GameObject select_go;
    /// <summary>
    /// Receives the item and this slot when ClickType is 1.
    /// </summary>
    public Z_CuiHuo_LeftInfo cuihuo_leftInfo;
    /// <summary>
    /// Copy of need_num; only a value above 0 turns on the count display logic.
    /// </summary>
    private int item_need_num;
   
    private string item_name;
    /// <summary>
    /// Color tag prefix chosen per branch from rank and used when the final name text is built.
    /// </summary>
    private string name_color;
    /// <summary>
    /// Set by each Init call; OnClick reads its type, Data, basicID and propID.
    /// </summary>
    private itemObject io;

    /// <summary>
    /// Invoked on every click that passes the isCanClick check, before the ClickType handling.
    /// </summary>
    public System.Action click_action;
    public UISprite equip_up_jiantou;
    /// <summary>
    /// 0 opens an info tip and 1 forwards to cuihuo_leftInfo; any other value runs only
    /// click_action.
    /// </summary>
    public int ClickType;
    /// <summary>
    /// When true, Init overwrites the count label with an "X" prefix, even when need_num is 0 or
    /// less.
    /// </summary>
    public bool isShowXNum;
   
    /// <summary>
    /// Applied after isShowXNum, so if both are true the plain number is what stays on the label.
    /// </summary>
    public bool isShowNum;
    /// <summary>
    /// Overwritten by every Init call: false for basicID 1 and 2, true for everything else.
    /// </summary>
    public bool isCanClick = true;
    public bool isNeedName = true;
    private Z_Item_data item_data;

    /// <summary>
    /// Only updated in the equipment branch; other item kinds keep the value from the previous
    /// Init.
    /// </summary>
    public bool isEquipAoYi;
    public bool isEquipAoYiJiHuo;

    public Z_ItemRankEff item_rank_eff;

    public Transform strengthNum_tran;
    public UISprite strength_num01;
    public UISprite strength_num02;

    /// <summary>
    /// Set only by Select; true when this slot matched and has a selection object.
    /// </summary>
    public bool isSelect;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Fills the slot for m_io. need_num is the amount to show; when isShowHaveNum is true the
	/// label shows owned over needed instead. Large amounts go through getItemNumStr.
	/// </summary>
	public void Init(itemObject m_io,int need_num,bool isShowHaveNum=false)
    {
        // Stored before branching because the soul branch writes its rank back into this same
        // object.
        io = m_io;
        // Optional indicators are reset first so a reused slot drops the previous item's effects;
        // each branch turns back on only what it needs.
        taozhuang_eff_go.SetActive(false);
        icon_soul_go.SetActive(false);
        m_ico.enabled = true;
        item_need_num = need_num;
        if (select_go)
        {
            select_go.SetActive(false);
        }
        if (item_rank_eff != null)
        {
            // The rank effect is keyed on basicID with 0 as its second argument on every call.
            item_rank_eff.Init(m_io.basicID, 0);
        }
        item_num_label.enabled = false;
        if (strengthNum_tran != null)
        { 
            strengthNum_tran.gameObject.SetActive(false); 
        }
        // basicID 1 and 2 are checked before io.type, so these two ids never use the type
        // branches. Their count text is formatted: 250000 gives "25" plus the localized suffix.
        if (m_io.basicID == 1)//gold
        {
            UIAtlas m_atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            m_ico.atlas = m_atlas;
            m_ico.spriteName = "icon_gold";
            item_num_label.text = getItemNumStr(need_num);
            item_name = Z_Tools.ui_chars_get("tongqian");
            name_label.text = item_name;
            m_ico_lv.spriteName = "itemstate_"+1;
            // Clicks on currency slots are ignored entirely, click_action included.
            isCanClick = false;
        }
        else if (m_io.basicID == 2)
        {
            UIAtlas m_atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            m_ico.atlas = m_atlas;
            m_ico.spriteName = "icon_diamond";
            item_num_label.text = getItemNumStr(need_num);
            item_name = Z_Tools.ui_chars_get("xuanshi");
            name_label.text = item_name;
            m_ico_lv.spriteName = "itemstate_"+2;
            isCanClick = false;
        }
        else
        {
            isCanClick = true;
            // The plain icon is turned off and replaced by the soul sub-objects. The rank comes
            // from the hunshuxing table, not from io.
            if (io.type == 3)//魂兽星
            {
                icon_soul_go.SetActive(true);

                m_ico.enabled = false;
               
                UIAtlas m_atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
                hunshuxing_Data m_hunshuxing_data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(io.basicID);
                // The table rank is written back into io, so later code reading io.Rank sees the
                // same value as the frame sprite.
                io.Rank = m_hunshuxing_data.getRank();
                int m_rank = m_hunshuxing_data.getRank();
                item_name = m_hunshuxing_data.getName(false);
                // The rank is used as an index into item_rank_colors, so it must fall inside that
                // array.
                name_color = Const.item_rank_colors[m_rank];

                Z_Soul m_soul = (Z_Soul)io.Item;
           
                UISpriteAnimation spriteAnimation1 = m_soul_lv.GetComponent<UISpriteAnimation>();
                UISpriteAnimation spriteAnimation2 = m_ico_soul.GetComponent<UISpriteAnimation>();
                m_soul_kind.enabled = true;

                m_soul_kind.depth = 10;
                m_soul_kind.atlas = m_atlas;
                m_soul_kind.spriteName = "soul_kind";
                m_soul_lv.enabled = true;
                m_soul_lv.depth = 20;
                m_soul_lv.atlas = m_atlas;

                m_ico_soul.atlas = m_atlas;

                // The "d2" format pads the kind to two digits: kind 3 gives prefix "soul_kind_03"
                // and first frame "soul_kind_03_000", and the animation steps through sprites with
                // that prefix.
                string namePrefix = "soul_kind_" + (m_hunshuxing_data.getKind()).ToString("d2");
                m_ico_soul.spriteName = namePrefix+"_000";
                spriteAnimation2 = m_ico_soul.GetComponent<UISpriteAnimation>();
                spriteAnimation2.namePrefix = namePrefix;
                
                m_soul_kind.atlas = m_atlas;
                m_soul_kind.spriteName = "soul_kind1_" + (m_hunshuxing_data.getKind1()).ToString("d2");
                
                m_soul_kind.enabled = true;
                m_ico_soul.enabled = true;
                
                m_ico_lv.spriteName = "itemstate_" + m_rank;

                // These depths replace the ones set above. The final order is kind 5, soul icon 10
                // and level 20, so under NGUI depth the level sprite draws on top.
                m_soul_kind.depth = 5;
                m_ico_soul.depth = 10;

                // Kind 3 animates at 20 frames per second; every other kind at 10.
                if ((m_hunshuxing_data.getKind()) == 3)//狗
                {
                    spriteAnimation2.framesPerSecond = 20;
                }
                else
                {
                    spriteAnimation2.framesPerSecond = 10;
                }

                // The scale is reset on every Init, so each soul icon keeps a fixed size no matter
                // what was there before.
                m_ico_soul.transform.localScale = new Vector3(50, 50, 1);

                spriteAnimation1.enabled =  true;
                spriteAnimation2.enabled = true;
            }
            else if (io.type == 2)//消耗品数据
            {
               
                // Item is cast to Z_Item and Data to Z_Item_data; a different runtime type throws
                // InvalidCastException.
                Z_Item m_item=(Z_Item)io.Item;
                item_data = (Z_Item_data)io.Data;
                int m_rank = io.Rank;
                item_name = item_data.getName(false);
                name_color = Const.item_rank_colors[m_rank];
                // The resource string gives the atlas name at index 0 and the sprite name at index
                // 1, so it must yield at least two parts.
                string[] strings = Z_Tools.SplitStringToArray(item_data.getResource());
                // The atlas is only looked up again when its name differs, so a slot reused for
                // the same atlas skips the lookup.
                if (m_ico.atlas != null)
                {
                    if (!m_ico.atlas.name.Equals(strings[0]))
                    {
                        m_ico.atlas = Z_Tools.GetUIAtlasByName(strings[0]);
                    }
                }
                else
                {
                    m_ico.atlas = Z_Tools.GetUIAtlasByName(strings[0]);
                }
                
                m_ico.spriteName = strings[1];
                m_ico_lv.spriteName = "itemstate_" + m_rank;
                
            }
            else//装备数据
            {
               // Every type other than 3 and 2 lands here and is treated as equipment, with Data
               // cast to Z_Equip_data.
               Z_Equip_data m_equip_data = (Z_Equip_data)io.Data;
               isEquipAoYi = io.isAoYi();
               // The effect color depends on the activated state. The effect object is shown even
               // when its tint component is missing.
               if (isEquipAoYi)
               {
                   Z_OnlyItem_TaoZhuangEff o_eff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
                   isEquipAoYiJiHuo = io.isAoYiJiHuo();
                   if (o_eff != null)
                   {
                       if (isEquipAoYiJiHuo)
                       {
                           o_eff.Init(Const.equip_aoyi_jihuo_color);
                       }
                       else
                       {
                           o_eff.Init(Const.equip_aoyi_color);
                       }
                   }
                  
                   taozhuang_eff_go.SetActive(true);
               }
               else
               {
                   taozhuang_eff_go.SetActive(false);
               }
               // The arrow follows isMoTie when it is assigned; without it the flag has no visible
               // effect.
               bool isMoTie = io.isMoTie();
               if (isMoTie)
               {
                   if (equip_up_jiantou)
                   {
                       equip_up_jiantou.enabled = true;
                   }
               }
               else
               {
                   if (equip_up_jiantou)
                   {
                       equip_up_jiantou.enabled = false;
                   }
               }
               
               int m_rank = io.Rank;
               int m_type = m_equip_data.getType();
               // Yellow is the fallback tag for ranks outside 0 to 6. Ranks 0 to 6 index
               // item_rank_colors directly.
               name_color = "[ffff00]";
               if (m_rank == 0)///白装
               {
                   name_color = Const.item_rank_colors[0];
               }
               else if (m_rank == 1)///绿装
               {
                   name_color =  Const.item_rank_colors[1];
               }
               else if (m_rank == 2)//蓝装
               {
                   name_color = Const.item_rank_colors[2];
               }
               else if (m_rank == 3)//紫装
               {
                   name_color = Const.item_rank_colors[3];
               }
               else if (m_rank == 4)//橙装
               {
                   name_color = Const.item_rank_colors[4];
               }
               else if (m_rank == 5)
               {
                   name_color = Const.item_rank_colors[5];
               }
               else if (m_rank == 6)
               {
                   name_color = Const.item_rank_colors[6];
               }
              
               item_name = m_equip_data.getName(false);
               string[] strings = Z_Tools.SplitStringToArray(m_equip_data.getResource());
               // Unlike the consumable branch, the equipment atlas is looked up again on every
               // call.
               m_ico.atlas = Z_Tools.GetUIAtlasByName(strings[0]);
               m_ico.spriteName = strings[1];

               m_ico_lv.spriteName = "itemstate_" + m_rank;

               Z_Equip equip;
               // When Item is null, the digit holder stays hidden from the reset above.
               equip = (Z_Equip)io.Item;
               if (equip != null)
               {
                   if (strengthNum_tran != null)
                   {
                       // One digit uses one sprite at x 8.8: level 7 gives "Enhanced_7". Otherwise
                       // tens and units are split and placed at x 4.8: 12 gives "Enhanced_1" and
                       // "Enhanced_2", and 123 gives "Enhanced_12" and "Enhanced_3".
                       if (equip.EnhancedLevel > 0)
                       {
                           string level_str = equip.EnhancedLevel.ToString();
                           float posx = 0;
                           if (level_str.Length == 1)
                           {
                               posx = 8.8f;
                               strength_num01.spriteName = "Enhanced_" + equip.EnhancedLevel;
                               strength_num01.enabled = true;
                               strength_num02.enabled = false;
                           }
                           else
                           {
                               posx = 4.8f;
                               strength_num01.spriteName = "Enhanced_" + equip.EnhancedLevel / 10;
                               strength_num02.spriteName = "Enhanced_" + equip.EnhancedLevel%10;
                               strength_num01.enabled = true;
                               strength_num02.enabled = true;
                           }
                           // Only x changes, to center one or two digits; y and z keep their scene
                           // values.
                           strengthNum_tran.localPosition = new Vector3(posx, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
                           strengthNum_tran.gameObject.SetActive(true);
                       }
                       else
                       {
                           strengthNum_tran.gameObject.SetActive(false);
                       }
                     
                   }
                   
               }
            }
        }
        
        // A need of 0 or less hides the label, unless one of the two display flags below shows it
        // again.
        if (item_need_num > 0)//如果是数目大于0，则显示数目，自己控制
        {
            if (isShowHaveNum)
            {
                item_num_label.enabled = true;
                int count = 0;
                if (io.basicID == 1)//gold
                {
                    // The owned amount comes from the player's gold, diamond or package count,
                    // matching the same basicID split used above.
                    count = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
                }
                else if (io.basicID == 2)
                {
                    count = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
                }
                else
                {
                    count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(io.basicID,
                                                                                              Z_Player_Manager.
                                                                                                  getInstants());
                }
              
               
                // A shortfall paints the owned amount red: need 5 with 3 owned gives
                // "[ff0000]3[-]/5", while 8 owned gives "8/5". Owned-over-needed numbers are not
                // passed through getItemNumStr.
                if (item_need_num > count)
                {
                    item_num_label.text = "[ff0000]"+count + "[-]" + "/" + item_need_num;
                }
                else
                {
                    item_num_label.text = count + "/" + item_need_num;
                }
            }
            else
            {
                // Without isShowHaveNum a need of exactly 1 shows no number; 2 or more is shown
                // through getItemNumStr.
                if (item_need_num > 1)
                {
                    item_num_label.enabled = true;
                    item_num_label.text = getItemNumStr(item_need_num);
                }
            }
        }
        else
        {
            item_num_label.enabled = false;

        }
        // These two flags apply last and override any earlier text: need 3 with isShowXNum gives
        // "X3".
        if (isShowXNum)
        {
            item_num_label.enabled = true;
            item_num_label.text = "X"+getItemNumStr(item_need_num);
        }

        if (isShowNum)
        {
            item_num_label.enabled = true;
            item_num_label.text = string.Empty + getItemNumStr(item_need_num);
        }
       

        // The name is always rebuilt here, so it replaces the plain name set in the currency
        // branches.
        name_label.text = name_color + item_name + "[-]";
       
        // The name text is always set; isNeedName only controls whether it is visible.
        if (isNeedName)
        {
            name_label.enabled = true;
        }
        else
        {
            name_label.enabled = false;
        }
      
        
    }

    /// <summary>
    /// Handles a click on the slot using the io and ClickType stored earlier.
    /// </summary>
    public void OnClick()
    {
        if (!isCanClick) return;
        if (click_action != null)
        {
            click_action();
        }
     
        // For ClickType 0, type 1 opens the equipment tip and other types open the item tip, with
        // 99 and basicID as text.
        if (ClickType == 0)
        {
            if (io.type == 1)
            {
                // This slot's transform is set on the tip manager before the equipment tip is
                // requested.
                Z_Tip_Manager.getInstants().m_transBaoGuoItem = transform;
                Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(0, io,false,true);
            }else if (io.type == 2)
            {
                Z_Item_data _info = (Z_Item_data)io.Data;
                ArrayList list = Z_Tools.createIntListFromString(_info.getEffect());
                int effect_type = (int)list[0];
                int effect_count = (int)list[1];
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(99, io.basicID + "", io, io.propID);
            }
            else
            { 
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(99, io.basicID + "", io, io.propID);
            }
        }
        else if (ClickType == 1)
        {
            // If cuihuo_leftInfo is not assigned, the click does nothing beyond click_action.
            if (cuihuo_leftInfo != null)
            {
                cuihuo_leftInfo.SelectAoYi(io,this);
            }
        }

        
    }

    /// <summary>
    /// Highlights this slot only when o_item is this same instance, so calling it on every slot
    /// with one argument leaves at most one highlighted. isSelect stays false when select_go is
    /// missing, even on a match.
    /// </summary>
    public void Select(Z_OnlyItem o_item)
    {
        isSelect = false;
        if (select_go)
        {
            if (this.Equals(o_item))
            {
                isSelect = true;
                select_go.SetActive(true);
            }
            else
            {
                select_go.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same steps as Init, except that numbers are not passed through getItemNumStr. With
    /// isShowHaveNum, currencies show the needed amount in ten-thousands plus a fixed suffix.
    /// </summary>
    public void InitDakong(itemObject m_io, int need_num, bool isShowHaveNum = false)
    {
        io = m_io;
        taozhuang_eff_go.SetActive(false);
        icon_soul_go.SetActive(false);
        m_ico.enabled = true;
        item_need_num = need_num;
        if (select_go)
        {
            select_go.SetActive(false);
        }
        if (item_rank_eff != null)
        {
            item_rank_eff.Init(m_io.basicID, 0);
        }
        item_num_label.enabled = false;
        if (strengthNum_tran != null)
        {
            strengthNum_tran.gameObject.SetActive(false);
        }
        if (m_io.basicID == 1)//gold
        {
            UIAtlas m_atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            m_ico.atlas = m_atlas;
            m_ico.spriteName = "icon_gold";
            // Raw number: 250000 stays "250000", where Init would shorten it.
            item_num_label.text = need_num+"";
            item_name = Z_Tools.ui_chars_get("tongqian");
            name_label.text = item_name;
            m_ico_lv.spriteName = "itemstate_" + 1;
            isCanClick = false;
        }
        else if (m_io.basicID == 2)
        {
            UIAtlas m_atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            m_ico.atlas = m_atlas;
            m_ico.spriteName = "icon_diamond";
            item_num_label.text = need_num + "";
            item_name = Z_Tools.ui_chars_get("xuanshi");
            name_label.text = item_name;
            m_ico_lv.spriteName = "itemstate_" + 2;
            isCanClick = false;
        }
        else
        {
            isCanClick = true;
            if (io.type == 3)//魂兽星
            {
                icon_soul_go.SetActive(true);

                m_ico.enabled = false;

                UIAtlas m_atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
                hunshuxing_Data m_hunshuxing_data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(io.basicID);
                io.Rank = m_hunshuxing_data.getRank();
                int m_rank = m_hunshuxing_data.getRank();
                item_name = m_hunshuxing_data.getName(false);
                name_color = Const.item_rank_colors[m_rank];

                Z_Soul m_soul = (Z_Soul)io.Item;

                UISpriteAnimation spriteAnimation1 = m_soul_lv.GetComponent<UISpriteAnimation>();
                UISpriteAnimation spriteAnimation2 = m_ico_soul.GetComponent<UISpriteAnimation>();
                m_soul_kind.enabled = true;

                m_soul_kind.depth = 10;
                m_soul_kind.atlas = m_atlas;
                m_soul_kind.spriteName = "soul_kind";
                m_soul_lv.enabled = true;
                m_soul_lv.depth = 20;
                m_soul_lv.atlas = m_atlas;

                m_ico_soul.atlas = m_atlas;

                string namePrefix = "soul_kind_" + (m_hunshuxing_data.getKind()).ToString("d2");
                m_ico_soul.spriteName = namePrefix + "_000";
                spriteAnimation2 = m_ico_soul.GetComponent<UISpriteAnimation>();
                spriteAnimation2.namePrefix = namePrefix;

                m_soul_kind.atlas = m_atlas;
                m_soul_kind.spriteName = "soul_kind1_" + (m_hunshuxing_data.getKind1()).ToString("d2");

                m_soul_kind.enabled = true;
                m_ico_soul.enabled = true;

                m_ico_lv.spriteName = "itemstate_" + m_rank;

                m_soul_kind.depth = 5;
                m_ico_soul.depth = 10;

                if ((m_hunshuxing_data.getKind()) == 3)//狗
                {
                    spriteAnimation2.framesPerSecond = 20;
                }
                else
                {
                    spriteAnimation2.framesPerSecond = 10;
                }

                m_ico_soul.transform.localScale = new Vector3(50, 50, 1);

                spriteAnimation1.enabled = true;
                spriteAnimation2.enabled = true;
            }
            else if (io.type == 2)//消耗品数据
            {

                Z_Item m_item = (Z_Item)io.Item;
                item_data = (Z_Item_data)io.Data;
                int m_rank = io.Rank;
                item_name = item_data.getName(false);
                name_color = Const.item_rank_colors[m_rank];
                string[] strings = Z_Tools.SplitStringToArray(item_data.getResource());
                if (m_ico.atlas != null)
                {
                    if (!m_ico.atlas.name.Equals(strings[0]))
                    {
                        m_ico.atlas = Z_Tools.GetUIAtlasByName(strings[0]);
                    }
                }
                else
                {
                    m_ico.atlas = Z_Tools.GetUIAtlasByName(strings[0]);
                }

                m_ico.spriteName = strings[1];
                m_ico_lv.spriteName = "itemstate_" + m_rank;

            }
            else//装备数据
            {
                Z_Equip_data m_equip_data = (Z_Equip_data)io.Data;
                isEquipAoYi = io.isAoYi();
                if (isEquipAoYi)
                {
                    Z_OnlyItem_TaoZhuangEff o_eff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
                    isEquipAoYiJiHuo = io.isAoYiJiHuo();
                    if (o_eff != null)
                    {
                        if (isEquipAoYiJiHuo)
                        {
                            o_eff.Init(Const.equip_aoyi_jihuo_color);
                        }
                        else
                        {
                            o_eff.Init(Const.equip_aoyi_color);
                        }
                    }

                    taozhuang_eff_go.SetActive(true);
                }
                else
                {
                    taozhuang_eff_go.SetActive(false);
                }
                bool isMoTie = io.isMoTie();
                if (isMoTie)
                {
                    if (equip_up_jiantou)
                    {
                        equip_up_jiantou.enabled = true;
                    }
                }
                else
                {
                    if (equip_up_jiantou)
                    {
                        equip_up_jiantou.enabled = false;
                    }
                }

                int m_rank = io.Rank;
                int m_type = m_equip_data.getType();
                name_color = "[ffff00]";
                if (m_rank == 0)///白装
                {
                    name_color = Const.item_rank_colors[0];
                }
                else if (m_rank == 1)///绿装
                {
                    name_color = Const.item_rank_colors[1];
                }
                else if (m_rank == 2)//蓝装
                {
                    name_color = Const.item_rank_colors[2];
                }
                else if (m_rank == 3)//紫装
                {
                    name_color = Const.item_rank_colors[3];
                }
                else if (m_rank == 4)//橙装
                {
                    name_color = Const.item_rank_colors[4];
                }
                else if (m_rank == 5)
                {
                    name_color = Const.item_rank_colors[5];
                }
                else if (m_rank == 6)
                {
                    name_color = Const.item_rank_colors[6];
                }

                item_name = m_equip_data.getName(false);
                string[] strings = Z_Tools.SplitStringToArray(m_equip_data.getResource());
                m_ico.atlas = Z_Tools.GetUIAtlasByName(strings[0]);
                m_ico.spriteName = strings[1];

                m_ico_lv.spriteName = "itemstate_" + m_rank;

                Z_Equip equip;
                equip = (Z_Equip)io.Item;
                if (equip != null)
                {
                    if (strengthNum_tran != null)
                    {
                        if (equip.EnhancedLevel > 0)
                        {
                            string level_str = equip.EnhancedLevel.ToString();
                            float posx = 0;
                            if (level_str.Length == 1)
                            {
                                posx = 8.8f;
                                strength_num01.spriteName = "Enhanced_" + equip.EnhancedLevel;
                                strength_num01.enabled = true;
                                strength_num02.enabled = false;
                            }
                            else
                            {
                                posx = 4.8f;
                                strength_num01.spriteName = "Enhanced_" + equip.EnhancedLevel / 10;
                                strength_num02.spriteName = "Enhanced_" + equip.EnhancedLevel % 10;
                                strength_num01.enabled = true;
                                strength_num02.enabled = true;
                            }
                            strengthNum_tran.localPosition = new Vector3(posx, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
                            strengthNum_tran.gameObject.SetActive(true);
                        }
                        else
                        {
                            strengthNum_tran.gameObject.SetActive(false);
                        }

                    }

                }
            }
        }


        if (item_need_num > 0)//如果是数目大于0，则显示数目，自己控制
        {
            if (isShowHaveNum)
            {
                item_num_label.enabled = true;
                int count = 0;
                if (io.basicID == 1)//gold
                {
                    count = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
                }
                else if (io.basicID == 2)
                {
                    count = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
                }
                else
                {
                    count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(io.basicID,
                                                                                              Z_Player_Manager.
                                                                                                  getInstants());
                }

                // For currencies only the needed amount is shown, divided by 10000 with integer
                // division and colored by sufficiency. Need 150000 shows "15" in red when the
                // player has less, and in green otherwise.
                if (io.basicID == 1 || io.basicID == 2)//如果是金币和钻石
                {
                    if (item_need_num > count)
                    {
                        item_num_label.text = "[ff0000]" + item_need_num/10000 + "万[-]";
                    }
                    else
                    {
                        item_num_label.text = "[45fe45]" + item_need_num / 10000 + "万[-]";
                    }
                }
                else
                {
                    // Other items use the same owned-over-needed format as Init.
                    if (item_need_num > count)
                    {
                        item_num_label.text = "[ff0000]" + count + "[-]" + "/" + item_need_num;
                    }
                    else
                    {
                        item_num_label.text = count + "/" + item_need_num;
                    }
                }
                
            }
            else
            {
                if (item_need_num > 1)
                {
                    item_num_label.enabled = true;
                    // A need of 1 still shows nothing here; larger needs are printed in full.
                    item_num_label.text = item_need_num+ string.Empty;
                }
            }
        }
        else
        {
            item_num_label.enabled = false;

        }
        if (isShowXNum)
        {
            item_num_label.enabled = true;
            // The X and plain labels also use the raw number, so 250000 gives "X250000".
            item_num_label.text = "X" + item_need_num ;
        }

        if (isShowNum)
        {
            item_num_label.enabled = true;
            item_num_label.text = string.Empty+ item_need_num;
        }


        name_label.text = name_color + item_name + "[-]";

        if (isNeedName)
        {
            name_label.enabled = true;
        }
        else
        {
            name_label.enabled = false;
        }


    }
   
    /// <summary>
    /// Below 100000 the number is printed in full. From 100000 up it becomes whole ten-thousands
    /// plus the localized "wan" suffix, and the remainder is dropped: 99999 gives "99999", 123456
    /// gives "12" plus the suffix. Negative values are below the threshold and print as they are.
    /// </summary>
    public string getItemNumStr(int item_num)
    {
        string str = string.Empty;
        if (item_num < 100000)
        {
            str = item_num.ToString();
        }
        else
        {
            int tmp = item_num / 10000;
            str = tmp + Z_Tools.ui_chars_get("wan");
        }

        return str;
    }
}

/*
 * Fills the large achievement card, and Init has two modes. In sub-main mode it takes the whole
 * list for a category pair, shows the first entry whose state is not 2 and draws a progress bar
 * with divider dots. Otherwise it shows the achievement passed in. It then fetches a counter for
 * the progress text and sets the claim sprites, the stars and the reward icon from the award
 * string. Update polls the achievement's isUpdateChengJiuState flag to refresh this card and the
 * owning manager, and LingjiangBtn sends the claim request.
 */
using UnityEngine;

using System.Collections.Generic;
public class Z_ChengJiu_BigInfo : MonoBehaviour {
    public Z_ChengJiu_UIManager chengjiu_manager;

    public GameObject ico_soul_go;
    public UISprite m_ico;

    public UISprite m_ico_soul;
    public UISprite m_ico_lv;

    public UISprite m_soul_kind;
    public UISprite m_soul_lv;

    public UILabel item_num_label;

    public UILabel des_label;

    public UISprite lingjiang_bg01;
    public UISprite lingjiang_bg02;
    public UISprite lingjiang_state_01;
    public UISprite lingjiang_state_02;
    public UISprite lingjiang_state_03;

    public UILabel awardPoint_num_label;

    public Z_ChengJiu_BigInfoStar stars;

    public GameObject jindu_go;
    public UISprite jindu_sp;

    /// <summary>
    /// True when the card sits on a category page with a progress bar; only then does OnClick open
    /// the tip page.
    /// </summary>
    bool isInSubMain;
    Z_ChengJiu_TipPageManager tippage_manager;

    int chengkind;
    float chengkind2;

    Z_Player_ChengJiu current_cj;

    InfoCount info_count;

    int item_type;
    int item_basic_id;

    public UISprite[] jindu_dian_sps;

    public Z_ItemRankEff item_rank_eff;

    List<Z_Player_ChengJiu> cj_list = new List<Z_Player_ChengJiu>();

    /// <summary>
    /// Set by UpdateChengJiuState when the shown achievement is in state 1, and returned by Init.
    /// </summary>
    bool isHaveLingqu;
    // Use this for initialization
    void Start()
    {
	
    }

    /// <summary>
    /// Returns whether the shown achievement can be claimed, taken from the UpdateChengJiuState
    /// call made during this method, so later state changes do not reach the caller. Outside
    /// sub-main mode with a null cj, only the progress bar and the rank effect are touched and
    /// false is returned.
    /// </summary>
    public bool Init(bool m_isInSubMain,int m_chengkind,float m_chengkind2, Z_ChengJiu_TipPageManager m_tippage_manager, Z_ChengJiu_UIManager m_chengjiu_manager, Z_Player_ChengJiu cj = null)
    {
        tippage_manager = m_tippage_manager;
        chengjiu_manager=m_chengjiu_manager;
        chengkind = m_chengkind;
        chengkind2 = m_chengkind2;
        isInSubMain = m_isInSubMain;
        // Cleared first so a reused card does not report a claimable state left over from a
        // previous Init.
        isHaveLingqu = false;

        if (isInSubMain)
        {
            cj_list = chengjiu_manager.GetPlayerChengJiuManager().GetChengJiuListByChengKindAndChengKind2(chengkind,chengkind2);
            
            Z_Player_ChengJiu the_cj =null;

            // Entries already in state 2 are skipped in list order.
            for(int i =0;i < cj_list.Count;i++)
            {
                Z_Player_ChengJiu a_cj = cj_list[i];
                if(a_cj.getState() != 2)
                {
                    the_cj = a_cj;

                    break;

                }
            }

            // When every entry is in state 2 the last one is shown; the list must hold at least
            // one entry for this fallback.
            if(the_cj == null)
            {
                the_cj = cj_list[cj_list.Count-1];
            }


            current_cj = the_cj;


            int num = 0;

            for (int i = 0; i < cj_list.Count; i++)
            {
                Z_Player_ChengJiu a_cj = cj_list[i];
                if (a_cj.getState()==2)
                {
                    num ++;
                }
            }

            // The bar fills by the share of entries in state 2: with 2 of 4 in that state it is
            // 0.5.
            jindu_sp.fillAmount = num / (float)cj_list.Count;

            // A list of n entries gets n-1 divider dots spread evenly over a bar 338 units long.
            // With 4 entries the dots sit at x = 84.5, 169 and 253.5, and the remaining dot
            // sprites are hidden.
            int point_count =cj_list.Count-1;
            float threerimax = 1.0f / cj_list.Count;

            for (int i =0 ;i < jindu_dian_sps.Length; i++)
            {
                if(i < point_count)
                {
                    float x =(i + 1) * threerimax * 338f;
                    jindu_dian_sps[i].transform.localPosition =new Vector3(x, jindu_dian_sps[i].transform.localPosition.y, jindu_dian_sps[i].transform.localPosition.z);
                    jindu_dian_sps[i].enabled = true;
                }
                else
                {
                    jindu_dian_sps[i].enabled = false;
                }
            }
            

            jindu_go.SetActive(true);
        }
        else
        {
            current_cj = cj;
            jindu_go.SetActive(false);
        }

        if (item_rank_eff != null)
        {
            item_rank_eff.gameObject.SetActive(false);
        }

        if (current_cj != null)
        {
            Z_Player_Manager m_player_manager = Z_Player_Manager.getInstants();
            // The counter query depends on the achievement type. Type 15 reads kind 12 and type 21
            // reads kind 19, both with the achievement's subtype; type 7 reads kind 6 with subtype
            // 8. Any other type reads its type minus 1 with its own subtype, so type 3 subtype 2
            // asks for GetInfoCount(2, 2, null).
            if (current_cj.chengjiu_type == 15)
            {
                info_count = m_player_manager.getPlayerinfoCount().GetInfoCount(12, current_cj.chengjiu_subtype, null);

            }
            else if (current_cj.chengjiu_type == 21)
            {
                info_count = m_player_manager.getPlayerinfoCount().GetInfoCount(19, current_cj.chengjiu_subtype, null);
            }
            else if (current_cj.chengjiu_type == 7)
            {
                info_count = m_player_manager.getPlayerinfoCount().GetInfoCount(current_cj.chengjiu_type - 1, 8, null);
            }
            else
            {
                info_count = m_player_manager.getPlayerinfoCount().GetInfoCount(current_cj.chengjiu_type - 1, current_cj.chengjiu_subtype, null);
            }
            string chengjiu_str = string.Empty;
            
            
            chengjiu_str = current_cj.GetChengjiuInfoStr(info_count, m_player_manager);
            
            // Must run before Init returns, since it sets the isHaveLingqu value that Init passes
            // back.
            UpdateChengJiuState();
            
            des_label.text = current_cj.chengjiu_data.getChengdescribe() + chengjiu_str;
            awardPoint_num_label.text = current_cj.chengjiu_data.getAwardpoint().ToString();
            
            stars.ChengjiuQuality(current_cj.chengjiu_data.getChengquality());
            
            // The first number picks the reward kind. 0 is gold and 1 is diamonds, each with the
            // amount second; 2 is an item with its id second and its count third. item_type keeps
            // the result for IconBtn, with 8 and 10 standing for gold and diamonds.
            int[] awardother_strs = Z_Tools.SplitStringToIntArray(current_cj.chengjiu_data.getAwardother());
            
            if (item_rank_eff != null)
            {
                item_rank_eff.Init(awardother_strs[0], 0);
            }
            
            m_ico.enabled = true;
            ico_soul_go.SetActive(false);

            if (awardother_strs[0] == 0)
            {
                m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
                m_ico.spriteName = "icon_gold";
                m_ico_lv.spriteName = "itemstate_0";
                item_num_label.enabled = true;
                item_num_label.text = awardother_strs[1].ToString();
                
                item_type = 8;
                
            }
            else if (awardother_strs[0] == 1)
            {
                m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
                m_ico.spriteName = "icon_diamond";
                m_ico_lv.spriteName = "itemstate_0";
                item_num_label.enabled = true;
                item_num_label.text = awardother_strs[1].ToString();
                
                item_type = 10;
            }
            else if (awardother_strs[0] == 2)
            {
                item_basic_id = awardother_strs[1];
                item_num_label.enabled = true;
                item_num_label.text = awardother_strs[2].ToString();
                
                item_type = Player_ItemInfo.getItemType(item_basic_id);
                
                int lv = Z_Tools.GetGoodsRankByID(item_basic_id);
                
                // The goods resource string splits into an atlas name and a sprite name; the
                // sprite is swapped only when the atlas contains it, otherwise the previous sprite
                // stays.
                string[] icon_str = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(item_basic_id));
                
                m_ico.atlas = Z_Tools.GetUIAtlasByName(icon_str[0]);
                if (m_ico.atlas.GetSprite(icon_str[1]) != null)
                {
                    m_ico.spriteName = icon_str[1];
                }
                m_ico_lv.spriteName = "itemstate_" + lv;
                
                if (item_type == 2)
                {
                }
                else if (item_type == 3)//魂兽行图标处理
                {
                    // The normal icon is replaced by an animated sprite whose frames share the
                    // prefix "soul_kind_" plus the two-digit kind, starting at frame "_000". The
                    // rank frame uses the rank from hunshuxing_Data instead of the goods rank.
                    m_ico.enabled = false;
                    ico_soul_go.SetActive(true);
                    
                    hunshuxing_Data hunshuxinglingDate;
                    hunshuxinglingDate = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(item_basic_id);
                    lv = hunshuxinglingDate.getRank();
                    
                    icon_str = Z_Tools.SplitStringToArray(hunshuxinglingDate.getResource1());
                    
                    //魂兽图片
                    UIAtlas soul_atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
                    m_ico_soul.atlas = soul_atlas;
                    
                    string sp_str = "soul_kind_" + hunshuxinglingDate.getKind().ToString("d2");
                    m_ico_soul.spriteName = sp_str + "_000";
                    
                    UISpriteAnimation m_soul_spriteani = m_ico_soul.GetComponent<UISpriteAnimation>();
                    m_soul_spriteani.namePrefix = sp_str;
                    
                    //魂兽类型
                    m_soul_kind.atlas = soul_atlas;
                    m_soul_kind.spriteName = "soul_kind1_" + hunshuxinglingDate.getKind1().ToString("d2");
                    
                    //魂兽品阶
                    m_ico_lv.spriteName = "itemstate_" + lv;
                    
                    //魂兽特效
                    m_soul_kind.enabled = true;
                    m_soul_kind.depth = 5;
                    m_ico_soul.depth = 10;
                    // Kind 3 plays at 20 frames per second, every other kind at 10.
                    if (hunshuxinglingDate.getKind() == 3)
                    {
                        m_soul_spriteani.framesPerSecond = 20;
                    }
                    else
                    {
                        m_soul_spriteani.framesPerSecond = 10;
                    }
                    
                    m_ico_soul.transform.localScale = new Vector3(80, 80, 1);
                }
                else if (item_type == 1)
                {

                }
	
            }
        }

        return isHaveLingqu;
    }

    /// <summary>
    /// State 0 shows the second background with the first marker. State 1 shows the first
    /// background with the second marker and sets isHaveLingqu. State 2 shows the first background
    /// with the third marker, and any other value leaves the sprites as they were.
    /// </summary>
    public void UpdateChengJiuState()
    {
        if(current_cj.getState() == 0)
        {
            lingjiang_bg01.enabled = false;
            lingjiang_bg02.enabled = true;
            lingjiang_state_01.enabled = true;
            lingjiang_state_02.enabled = false;
            lingjiang_state_03.enabled = false;
        }
        else if(current_cj.getState() == 1)
        {
            lingjiang_bg01.enabled = true;
            lingjiang_bg02.enabled = false;
            lingjiang_state_01.enabled = false;
            lingjiang_state_02.enabled = true;
            lingjiang_state_03.enabled = false;

            isHaveLingqu = true;
        }
        else if (current_cj.getState() == 2)
        {
            lingjiang_bg01.enabled = true;
            lingjiang_bg02.enabled = false;
            lingjiang_state_01.enabled = false;
            lingjiang_state_02.enabled = false;
            lingjiang_state_03.enabled = true;
        }
    }


    // Update is called once per frame
    void Update()
    {
        // The flag is cleared before refreshing, so the card, the category page and the manager
        // refresh once per change. current_cj must already be set, so Init has to run before the
        // first frame.
        if (current_cj.isUpdateChengJiuState)
        {
            current_cj.isUpdateChengJiuState = false;
            UpdateChengJiuState();

            chengjiu_manager.submain_page.show(chengkind,false);
            chengjiu_manager.UpdateAllOnce();
        }
    }

    public void OnClick()
    {
        if (isInSubMain)
        {
            // Passes the whole list for the category pair, not just the shown entry.
            tippage_manager.show(chengkind,chengkind2,cj_list,chengjiu_manager);
        }
        else
        {

        }
    }

    /// <summary>
    /// Item types 2 and 3 open the item popup, 1 opens the equipment popup, and 8 and 10 open the
    /// gold and diamond descriptions; 0 and other values do nothing.
    /// </summary>
    public void IconBtn()
    {
        if (item_type == 0)
        {
        }
        else if (item_type == 2)
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, item_basic_id.ToString(), (itemObject)null, null);
        }
        else if (item_type == 3)
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, item_basic_id.ToString(), (itemObject)null, null);
        }
        else if (item_type == 1)
        {
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, item_basic_id.ToString(), null,false,true);
        }
        else if (item_type == 8)
        {
            C_GoldAndExpManager.Showdetailmiaoshu(1);
        }
        else if (item_type == 10)
        {
            C_GoldAndExpManager.Showdetailmiaoshu(2);
        }
        
    }


    public void LingjiangBtn()
    {
        // Only state 1 sends the claim request and then opens the wait dialog.
        if(current_cj.state == 1)
        {
            NetworkManager.getInstants().getChengjiuGoods(current_cj.chengjiu_id);
            C_WaiteControl.ShowDialog();
        }

    }
}

/*
 * Drives the character attribute panel: it fills stat labels from a player's battle values, marks
 * the two highest-weighted primary attributes in green, and slides the attribute and ability
 * panels past each other. Other code sets the static s_bRefresh flag, and the next Update clears
 * it and rebuilds the panel for the local player through UpdatePlayerInfo. UpdatePlayerInfo hands
 * the battle values to the detail and damage widgets, then SetMainAttributeInfoUI ranks the first
 * four coefficients to pick the main and secondary attributes. A vertical scroll bar and a slider
 * are kept in step: Update copies the bar into the slider and OnSliderChange copies the slider
 * back.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SL_AttributeInfoManager : MonoBehaviour
{
    public Transform m_tranAttribute;
    public Z_DuiBiInfoManager duibi_manager;
    /// <summary>
    /// Set true to request one rebuild; Update clears it before rebuilding, so a request raised
    /// during the rebuild survives until the next frame.
    /// </summary>
    public static bool s_bRefresh = false;
    [HideInInspector]
    public SL_MyRoleMoveUI m_cAttributeMove;
    public Transform m_tranAbility;
    [HideInInspector]
    public SL_MyRoleMoveUI m_cAbilityMove;

    //属性大字
    public UILabel m_labelLiDaoFont;
    public UILabel m_labelLiDaoDesFont;
    public UILabel m_labelNianLiFont;
    public UILabel m_labelNianLiDesFont;
    public UILabel m_labelJingShenFont;
    public UILabel m_labelJingShenDesFont;
    public UILabel m_labelTiZhiFont;
    public UILabel m_labelTiZhiDesFont;
    //属性Label
    public UILabel m_labelXueLiang;
    public UILabel m_labelQiLiang;
    public UILabel m_labelHuJia;
    public UILabel m_labelJiNengKangXing;
    public UILabel m_labelLiDao1;
    public UILabel m_labelJingShen1;
    public UILabel m_labelNianLi1;
    public UILabel m_labelTiZhi1;
    public UILabel m_labelMingZhong1;
    public UILabel m_labelHuiBi1;
    public UILabel m_labelPoJia1;
    public UILabel m_labelJinTou1;
    public UILabel m_labelJueDuiShangHai1;
    public UILabel m_labelJueDuiJianMian1;
    public UILabel m_labelxuelianghuifu;
    public UILabel m_labelmolianghuifu;
    public UILabel m_labelGongJiSuDu1;
    public UILabel m_labelYiDongSuDu1;
    public UILabel m_labelBaoJiShangHai1;
    public UILabel m_labelBaoJiJiLv1;
    public UILabel m_labelNu1;
    //比较高度
    public UILabel m_labelZhuShuXingDes;
    public UILabel m_labelCiShuXingDes;
    public UILabel m_labelLiDaoDes;
    public UILabel m_labelNianLiDes;
    public UILabel m_labelJingShenDes;
    public UILabel m_labelTiZhiDes;
    public UILabel m_labelMingZhongDes;
    public UILabel m_labelHuiBiDes;
    public UILabel m_labelBaoJiJiLvDes;
    public UILabel m_labelBaoJiShangHaiDes;
    public UILabel m_labelGongJiSuDuDes;
    public UILabel m_labelYiDongSuDuDes;
    public UILabel m_labelNuDes;
    public UILabel m_labelPoJiaDes;
    public UILabel m_labelJinTouDes;
    public UILabel m_labelJueDuiShangHaiDes;
    public UILabel m_labelJueDuiJianMianDes;
    public UILabel m_labelLiDao2;
    public UILabel m_labelNianLi2;
    public UILabel m_labelJingShen2;
    public UILabel m_labelTiZhi2;
    public UILabel m_labelMingZhong2;
    public UILabel m_labelHuiBi2;
    public UILabel m_labelBaoJiJiLv2;
    public UILabel m_labelBaoJiShangHai2;
    public UILabel m_labelGongJiSuDu2;
    public UILabel m_labelYiDongSuDu2;
    public UILabel m_labelNu2;
    public UILabel m_labelPoJia2;
    public UILabel m_labelJinTou2;
    public UILabel m_labelJueDuiShangHai2;
    public UILabel m_labelJueDuiJianMian2;
    //滚动条
    public UIScrollBar scroll_bar;
    public UISlider slider;
    public UIDraggablePanel baseinfo_drag_panel;
    //长度保存
    private int pbm_str_length = 0;
    private int pbm_min_length = 0;
    private int pbm_intt_length = 0;
    private int pbm_vit_length = 0;

    public Z_ShanghaiNum shanghai_num;
    public Z_AttributeDetail attribute_detail;
	// Use this for initialization
	void Start () {
        // The click handlers drive these cached movers, so both transforms must carry an
        // SL_MyRoleMoveUI.
        m_cAttributeMove = m_tranAttribute.GetComponent<SL_MyRoleMoveUI>();
        m_cAbilityMove = m_tranAbility.GetComponent<SL_MyRoleMoveUI>();
        InitUIInfo();
        // Starts the scroll bar at 0; the next Update copies that into the slider, so both
        // controls begin in step.
        scroll_bar.scrollValue = 0f;
	}
	void Update () {
        if (s_bRefresh)
        {
            s_bRefresh = false;
            UpdatePlayerInfo(Z_Player_Manager.getInstants());
        }
        // Writes only when the values differ, so this copy and the reverse copy in OnSliderChange
        // do not rewrite each other every frame.
        if (slider.sliderValue != scroll_bar.scrollValue)
        {
            slider.sliderValue = scroll_bar.scrollValue;
        }
	}
    public void OnSliderChange()
    {
        scroll_bar.scrollValue = slider.sliderValue;
    }
    //查看能力
    void OnClickLookAbility()
    {
        // Both panels move left across a 320-unit range: the attribute panel over -320..0 and the
        // ability panel over 0..320. The vectors registered for SetMoveOverPosition put the
        // attribute panel at x=320 and the ability panel at the origin.
        m_cAttributeMove.m_fMin = -320f;
        m_cAttributeMove.m_fMax = 0f;
        m_cAttributeMove.SetPlayOverExecuteFunctionInfo(SetMoveOverPosition, new Vector3(320f, 0f, 0f), Vector3.zero);
        m_cAttributeMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.LEFT);

        m_cAbilityMove.m_fMin = 0f;
        m_cAbilityMove.m_fMax = 320f;
        m_cAbilityMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.LEFT);

    }
    private void DuiBiBtn()
    {
        // Switches to the comparison view: the attribute panel is hidden, the comparison manager
        // is called with index 0, and the drag panel's vertical scroll bar is set back to this
        // scroll bar.
        m_tranAttribute.gameObject.SetActive(false); ;
        duibi_manager.ClickFunBtns(0);
        baseinfo_drag_panel.verticalScrollBar = scroll_bar;
    }
    private void DuiBiBackBtn()
    {
        // Reverses DuiBiBtn. UpdatePlayerInfo also ends with this call, so every refresh lands
        // back on the attribute view with the comparison hidden.
        m_tranAttribute.gameObject.SetActive(true);
        duibi_manager.hide();
    }
    void OnClickBackToAttribute()
    {
        // Mirror of OnClickLookAbility: the ranges are swapped and the callback vectors return the
        // attribute panel to the origin and the ability panel to x=320, while both movers still go
        // LEFT.
        m_cAttributeMove.m_fMin = 0f;
        m_cAttributeMove.m_fMax = 320f;
        m_cAttributeMove.SetPlayOverExecuteFunctionInfo(SetMoveOverPosition, Vector3.zero, new Vector3(320f, 0f, 0f));
        m_cAttributeMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.LEFT);

        m_cAbilityMove.m_fMin = -320f;
        m_cAbilityMove.m_fMax = 0f;
        m_cAbilityMove.ChangeDirect(SL_MyRoleMoveUI.DIRECT.LEFT);
    }
    /// <summary>
    /// Registered as the finishing callback through SetPlayOverExecuteFunctionInfo; the first
    /// vector is the attribute panel's local position and the second is the ability panel's.
    /// </summary>
    public void SetMoveOverPosition(Vector3 v3Attribute, Vector3 v3Abilibty)
    {
        m_tranAttribute.localPosition = v3Attribute; ;
        m_tranAbility.localPosition = v3Abilibty;
    }
    public void InitUIInfo()
    {
        //比较
        m_labelZhuShuXingDes.text = Z_Tools.ui_chars_get("zhushuxingdes");
        m_labelCiShuXingDes.text = Z_Tools.ui_chars_get("cishuxingdes");
        m_labelLiDaoDes.text = Z_Tools.ui_chars_get("lidaodes");
        m_labelNianLiDes.text = Z_Tools.ui_chars_get("nianlides");
        m_labelJingShenDes.text = Z_Tools.ui_chars_get("jingshendes");
        m_labelTiZhiDes.text = Z_Tools.ui_chars_get("tizhides");
        m_labelMingZhongDes.text = Z_Tools.ui_chars_get("mingzhongdes");
        m_labelHuiBiDes.text = Z_Tools.ui_chars_get("huibides");
        m_labelBaoJiJiLvDes.text = Z_Tools.ui_chars_get("baojijilvdes");
        m_labelBaoJiShangHaiDes.text = Z_Tools.ui_chars_get("baojishanghaides");
        m_labelGongJiSuDuDes.text = Z_Tools.ui_chars_get("gongjisududes");
        m_labelYiDongSuDuDes.text = Z_Tools.ui_chars_get("yidongsududes");
        m_labelNuDes.text = Z_Tools.ui_chars_get("nudes");
        m_labelPoJiaDes.text = Z_Tools.ui_chars_get("pojiades");
        m_labelJinTouDes.text = Z_Tools.ui_chars_get("jintoudes");
        m_labelJueDuiShangHaiDes.text = Z_Tools.ui_chars_get("jueduishanghaides");
        m_labelJueDuiJianMianDes.text = Z_Tools.ui_chars_get("jueduijianmiandes");
    }
    //刷新角色信息
    public void UpdatePlayerInfo(Z_Player_Manager player)
    {
        // The local player gets freshly recalculated battle values. Any other player has its
        // coefficients reinitialized and its stored battle values shown as they are, without
        // CalculateValue.
        Player_BattleValue_Manager pbm = null;
        //自身
        if (player.Equals(Z_Player_Manager.getInstants()))
            pbm = player.getPlayer_fight_battleValue().CalculateValue(player);
        else
        {
            player.getPlayeInfo().InitXishu();
            pbm = player.getPlayer_fight_battleValue();
        }
        attribute_detail.Init(pbm);
        //主辅属性
        m_labelXueLiang.text = ((int)(pbm.getActormax_hp() + 0.5f)).ToString();
        m_labelQiLiang.text = ((int)(pbm.getActormax_sp() + 0.5f)).ToString();
        // Armor is defense plus coefficient 4 times strength times defense: with coefficient 0.01,
        // strength 50 and defense 100 that is 100 + 50 = 150. The cast truncates it rather than
        // rounding.
        float hujia = (float)pbm.basicInfo.xishu_a[4] * pbm.getStr() * pbm.getDef();
        float HuJia = pbm.getDef() + hujia;
        m_labelHuJia.text = ((int)HuJia).ToString();
        // Resistance has the same shape, using coefficient 5, intellect and magic defense, and is
        // also truncated.
        float kangxing = (float)pbm.basicInfo.xishu_a[5] * pbm.getIntt() * pbm.getMdef();
        float KangXing = pbm.getMdef() + kangxing;
        m_labelJiNengKangXing.text =((int)KangXing).ToString();
        // Displayed damage scales current damage by 1 plus nu times Const.fight_damage_xishu03,
        // adds true damage, and then rounds.
        string shanghai_temp = ((int)(pbm.current_damage * (1 + pbm.getNu() * Const.fight_damage_xishu03) + pbm.getTuredamage() + 0.5f)).ToString();
        shanghai_num.Show(shanghai_temp);
        // The coefficients here come from the player info, while armor and resistance above read
        // pbm.basicInfo.
        SetMainAttributeInfoUI(player.getPlayeInfo().xishu_a);
        //Next主属性
        m_labelLiDao1.text = pbm.getStr().ToString();
        m_labelLiDao2.text = pbm.getStr().ToString();
        pbm_str_length = pbm.getStr().ToString().Length;
        m_labelJingShen1.text = pbm.getMin().ToString();
        m_labelJingShen2.text = pbm.getMin().ToString();
        pbm_min_length = pbm.getMin().ToString().Length;
        m_labelNianLi1.text = pbm.getIntt().ToString();
        m_labelNianLi2.text = pbm.getIntt().ToString();
        pbm_intt_length = pbm.getIntt().ToString().Length;
        m_labelTiZhi1.text = pbm.getVit().ToString();
        m_labelTiZhi2.text = pbm.getVit().ToString();
        pbm_vit_length = pbm.getVit().ToString().Length;
        //附属性
        m_labelMingZhong1.text = ((int)(pbm.getHit() + 0.5f)).ToString();
        m_labelMingZhong2.text = ((int)(pbm.getHit() + 0.5f)).ToString();
        m_labelHuiBi1.text = ((int)(pbm.getFlee() + 0.5f)).ToString();
        m_labelHuiBi2.text = ((int)(pbm.getFlee() + 0.5f)).ToString();
        m_labelPoJia1.text = pbm.getWsdef().ToString();
        m_labelPoJia2.text = pbm.getWsdef().ToString();
        m_labelJinTou1.text = ((int)(pbm.getDefdamage() + 0.5f)).ToString();
        m_labelJinTou2.text = ((int)(pbm.getDefdamage() + 0.5f)).ToString();
        m_labelJueDuiShangHai1.text = pbm.getTuredamage().ToString();
        m_labelJueDuiShangHai2.text = pbm.getTuredamage().ToString();
        m_labelJueDuiJianMian1.text = pbm.getTuredef().ToString();
        m_labelJueDuiJianMian2.text = pbm.getTuredef().ToString();
        m_labelxuelianghuifu.text = pbm.getAddhp().ToString();
        m_labelmolianghuifu.text = pbm.getAddSp().ToString();

        // Speeds are the raw speed divided by Const.fight_damage_xishu04 and truncated toward
        // zero, with no rounding and no offset.
        int gongji = (int)(pbm.getSpeed2() / Const.fight_damage_xishu04);
        m_labelGongJiSuDu1.text = gongji.ToString();
        m_labelGongJiSuDu2.text = gongji.ToString();
        
        int yidong = (int)(pbm.getSpeed1()/ Const.fight_damage_xishu04);
        m_labelYiDongSuDu1.text = yidong.ToString();
        m_labelYiDongSuDu2.text = yidong.ToString();
        m_labelBaoJiShangHai1.text = ((int)(pbm.getCrt1() + 0.5f)).ToString();
        m_labelBaoJiShangHai2.text = ((int)(pbm.getCrt1() + 0.5f)).ToString();
        m_labelBaoJiJiLv1.text = ((int)(pbm.getCrt() + 0.5f)).ToString();
        m_labelBaoJiJiLv2.text = ((int)(pbm.getCrt() + 0.5f)).ToString();
        m_labelNu1.text = ((int)(pbm.getNu() + 0.5f)).ToString();
        m_labelNu2.text = ((int)(pbm.getNu() + 0.5f)).ToString();
        DuiBiBackBtn();
    }
    //设置主辅属性大大小小字
    public void SetMainAttributeInfoUI(List<float> xishulist)
    {
        // Resets all four primary attribute pairs to the default colour first, so after a re-rank
        // only the newly chosen main and secondary attributes are green.
        m_labelLiDaoFont.color = new Color(1f, 0.79f, 0.23f);
        m_labelLiDaoDesFont.color = new Color(1f, 0.79f, 0.23f);
        m_labelNianLiFont.color = new Color(1f, 0.79f, 0.23f);
        m_labelNianLiDesFont.color = new Color(1f, 0.79f, 0.23f);
        m_labelJingShenFont.color = new Color(1f, 0.79f, 0.23f);
        m_labelJingShenDesFont.color = new Color(1f, 0.79f, 0.23f);
        m_labelTiZhiFont.color = new Color(1f, 0.79f, 0.23f);
        m_labelTiZhiDesFont.color = new Color(1f, 0.79f, 0.23f);
        List<float> xishuValueList = new List<float>();
        // Needs at least four coefficients. Indices 0 to 3 map to LiDao, NianLi, JingShen and
        // TiZhi, as in SetZhuCiAttrColorByType.
        for (int i = 0; i < 4; i++) { xishuValueList.Add((float)xishulist[i]); }
        xishuValueList.Sort(SortZhuShuXing);
        // The largest value gives the main attribute and the second largest gives the secondary.
        // For example, [0.2, 0.5, 0.3, 0.1] sorts to [0.5, 0.3, 0.2, 0.1], so TypeID is 1 and
        // CiTypeID is 2. If the top two values are equal, both lookups return the same first index
        // and only one attribute turns green.
        int TypeID = GetShuXingTypeByValue(xishulist, xishuValueList[0]);
        int CiTypeID = GetShuXingTypeByValue(xishulist, xishuValueList[1]);
        attribute_detail.SetZhuCiType(TypeID, CiTypeID);
        SetZhuCiSpriteByType("zhu", TypeID);
        SetZhuCiAttrColorByType(TypeID);
        SetZhuCiSpriteByType("ci", CiTypeID);
        SetZhuCiAttrColorByType(CiTypeID);
    }
    public void SetZhuCiSpriteByType(string name,int type)
    {
    }
    public void SetZhuCiAttrColorByType(int type)
    {
        // An index outside 0..3, such as the -1 from a failed lookup, matches no case and leaves
        // the colours unchanged.
        switch (type)
        {
            case 0:
                m_labelLiDaoFont.color = Color.green;
                m_labelLiDaoDesFont.color = Color.green;
                break;
            case 1:
                m_labelNianLiFont.color = Color.green;
                m_labelNianLiDesFont.color = Color.green;
                break;
            case 2:
                m_labelJingShenFont.color = Color.green;
                m_labelJingShenDesFont.color = Color.green;
                break;
            case 3:
                m_labelTiZhiFont.color = Color.green;
                m_labelTiZhiDesFont.color = Color.green;
                break;
        }
    }
    int SortZhuShuXing(float f1, float f2)
    {
        // Comparing f2 to f1 reverses the natural order, so List.Sort yields descending values.
        return f2.CompareTo(f1);
    }
    public int GetShuXingTypeByValue(List<float> xishulist,float  f)
    {
        for (int i = 0; i < 4; i++)
        {
            // Exact float equality holds because the searched value was copied from this same
            // list. The first match wins, and -1 means no match.
            if ((float)xishulist[i] == f)
                return i;
        }
        return -1;
    }
}

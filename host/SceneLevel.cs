// The host's part of Unity: what the city scene (Level) holds, in the form of a prefab's view (see PrefabView): the objects
// that the game's code reaches there and that no code creates or loads.
namespace BrisaLio.Host
{
    public static partial class HostStart
    {
        /// <summary>The city: the hall (its HUD under the UI root), the camera and the scene's manager.</summary>
        const string Level = @"
  Hall: Z_Hall_MonoManager(m_others=*8, m_othertexiaos=*8)
    ComMainBg_tran: C_CommMainbgManager Animation
      huibg_go: UISprite
    CangBaoBtn: UIButtonMessage(target=@Hall, functionName=ShowCangBao)
    TanBaoBtn: UIButtonMessage(target=@Hall, functionName=ShowTanBao)
    m_messagelistmanager: C_MessageListManager
      m_showpaks: C_ShowMessPaks UIPanel
    m_zhutask: C_HallTask
    m_zhitask: C_HallTask
    zhandouli: Z_MyRole_ZhanDouli(num_sps=*7)
    up_info_label: Z_Hall_UpInfoLabel
      wild_equip: Z_Wild_Equip
      tip_skill: Z_Hall_NewTipSkill
      duihuan: Z_Hall_Duihuan
      sb_zhuangbei: Z_Hall_SBZhuangbei
      sb_skill: Z_Hall_SBSkill
      sb_other: Z_Hall_SBOther
    activityNumberTips: G_NumberTipsPanelManager
    baokuNumberTips: G_NumberTipsPanelManager
    cangbaoNumberTips: G_NumberTipsPanelManager
    tanbaoNumberTips: G_NumberTipsPanelManager
    chengjiuNumberTips: G_NumberTipsPanelManager
    qiandaoNumberTips: G_NumberTipsPanelManager
    huodongNumberTips: G_NumberTipsPanelManager
    libaoNumberTips: G_NumberTipsPanelManager
    shouChongNumberTips: G_NumberTipsPanelManager
    shangChengNumberTips: G_NumberTipsPanelManager
    jianianhuaNumberTips: G_NumberTipsPanelManager
    sb_btns: Z_Hall_SBBtns(sb_btns=*2)
    new_up_score: Z_Hall_NewUpScore
    libao_time: Z_Hall_LiBaoTime
    vip_num: Z_Hall_UPVipNum
    team_panel_manager: C_TeamPanelManager
      m_teamusers: C_TeamUsers(m_anchors=*1)
    chat_manager: C_ChatManager
      m_sendmessmanager: C_SendMessageManager
      m_messagelistmanager: C_MessagelistManager(m_menuebgs=[@./tab0/bg, @./tab1/bg, @./tab2/bg, @./tab3/bg], m_menuetitles=*4, m_titlesize=*4, m_sendmanager=@Hall/chat_manager/m_sendmessmanager)
        m_selectchatusermanager: C_SelectChatUserManager
        m_hidechat: C_HideChat
        tab0
          bg: UISprite
        tab1
          bg: UISprite
        tab2
          bg: UISprite
        tab3
          bg: UISprite
        m_parent: UIPanel
Main Camera: Camera G_CameraController
sceneManager: G_CityManager";
    }
}

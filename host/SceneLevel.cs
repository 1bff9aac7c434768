// The host's part of Unity: what the city scene (Level) holds, in the form of a prefab's view (see PrefabView): the objects
// that the game's code reaches there and that no code creates or loads.
namespace BrisaLio.Host
{
    public static partial class HostStart
    {
        /// <summary>The city: the hall (its HUD under the UI root), the camera and the scene's manager.</summary>
        const string Level = @"
  Hall: Z_Hall_MonoManager(m_others=*8, m_othertexiaos=*8, ping_sps=*2)
    ComMainBg_tran: C_CommMainbgManager Animation
      huibg_go: UISprite
    CangBaoBtn: UIButtonMessage(target=@Hall, functionName=ShowCangBao)
    TanBaoBtn: UIButtonMessage(target=@Hall, functionName=ShowTanBao)
    FengShengBtn: UIButtonMessage(target=@Hall, functionName=fengsheng)
    ChouJiangBtn: UIButtonMessage(target=@Hall, functionName=ShowChouJiang)
    QianDaoBtn: UIButtonMessage(target=@Hall, functionName=QianDaoButton)
    HuoYueBtn: UIButtonMessage(target=@Hall, functionName=HuoYueButton)
    HuoYueLingJiangBtn: UIButtonMessage(target=@Hall, functionName=HuoYueLingJiangButton)
    huoDongButton: UIButtonMessage(target=@Hall, functionName=HuoDongButton)
    jianianhua_btn_go: UIButtonMessage(target=@Hall, functionName=ShowJiaNianHua)
    XinShouLiBaoBtn: UIButtonMessage(target=@Hall, functionName=ShowXinShouLiBao)
    GongGaoBtn: UIButtonMessage(target=@Hall, functionName=ShowGongGao)
    PaiHangBtn: UIButtonMessage(target=@Hall, functionName=PaiHangBang)
    bianqiangBtn: UIButtonMessage(target=@Hall, functionName=bianqiang)
    joystick: NGUIJoystick(tr_center=@Hall/joystick/center, tr_touchPoint=@Hall/joystick/center/touchPoint, tr_bg=@Hall/joystick/center/bg) UI_Control_CharacterMove(joystick=@Hall/joystick) UI_ControlTool(type=MoveJoystick) BoxCollider
      center
        bg
        touchPoint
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
        wild_equip: Z_Wild_Equip
          item_rank_eff:
      sb_skill: Z_Hall_SBSkill
      sb_other: Z_Hall_SBOther
        func_btn_go: UIButtonMessage(target=@Hall/up_info_label/sb_other, functionName=FuncBtnClick)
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
    sb_btns: Z_Hall_SBBtns(sb_btns=[@Hall/sb_btns/beibaoBtn, @Hall/sb_btns/heishiBtn])
      beibaoBtn
      heishiBtn: UIButtonMessage(target=@Hall, functionName=GoToHeiShi)
    new_up_score: Z_Hall_NewUpScore
    libao_time: Z_Hall_LiBaoTime
    vip_num: Z_Hall_UPVipNum
    team_panel_manager: C_TeamPanelManager
      m_teamusers <- Prefabs/UI/Team/TeamUserPanel
    ChatBtn: UIButtonMessage(target=@Hall, functionName=ShowChat)
    XueMengBtn: UIButtonMessage(target=@Hall, functionName=ShowXueMeng)
    XingDongLiBtn: UIButtonMessage(target=@Hall, functionName=ButXingDongliButton)
    ShangChengBtn: UIButtonMessage(target=@Hall, functionName=ShangCheng)
    chat_manager: C_ChatManager
      m_sendmessmanager: C_SendMessageManager(m_messagelistmanager=@Hall/chat_manager/m_messagelistmanager)
        m_selectpanelmanager: C_SelectPanelManager(m_sendmessagemanager=@Hall/chat_manager/m_sendmessmanager)
          m_chatuserpanelmanager: C_ChatUserPanelManager
        m_expresspaks: C_ExpressPacks
          m_parent: UIPanel
        m_defaultmanager: C_DefaultMessageManager(m_defaults=*0)
        !m_comshowset: C_ComShowSet(m_messagelistmanager=@Hall/chat_manager/m_messagelistmanager)
          m_xitongcheckbox: UICheckbox(radioButtonRoot=null)
          m_duiwucheckbox: UICheckbox(radioButtonRoot=null)
          m_siliaocheckbox: UICheckbox(radioButtonRoot=null)
          m_gonghuicheckbox: UICheckbox(radioButtonRoot=null)
          xitongBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager/m_comshowset, functionName=xitongbtn)
          duiwuBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager/m_comshowset, functionName=duiwubtn)
          siliaoBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager/m_comshowset, functionName=siliaobtn)
          gonghuiBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager/m_comshowset, functionName=gonghuibtn)
        comsetBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager, functionName=showcomset)
        m_yuyinvoice: C_VoiceBtn(m_sendmanager=@Hall/chat_manager/m_sendmessmanager)
        sendBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager, functionName=SendBtn)
        commonBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager, functionName=CommonSelectBtn)
        teamBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager, functionName=teamSelectBtn)
        privateBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager, functionName=PrivateSelectBtn)
        guildBtn: UIButtonMessage(target=@Hall/chat_manager/m_sendmessmanager, functionName=GongHuiSelectBtn)
      m_messagelistmanager: C_MessagelistManager(m_menuebgs=[@./tab0/bg, @./tab1/bg, @./tab2/bg, @./tab3/bg], m_menuetitles=*4, m_titlesize=*4, m_sendmanager=@Hall/chat_manager/m_sendmessmanager)
        m_selectchatusermanager: C_SelectChatUserManager
        m_hidechat: C_HideChat UIAnchor
          m_allshowone: C_OneChatshow
          m_allshowtwo: C_OneChatshow
        m_voicemanager: C_VoiceManager
        m_jubaomanager: C_JuBaoManager
        tab0
          bg: UISprite(mSpriteName=tab_2)
        tab1
          bg: UISprite(mSpriteName=tab_2)
        tab2
          bg: UISprite(mSpriteName=tab_2)
        tab3
          bg: UISprite(mSpriteName=tab_2)
        m_parent: UIPanel
  ZouMaDeng: C_ZouMaDengMonoManager(m_anchors=*1)
  // the next feature to open, previewed in the hall
  AboutOpen: C_AboutOpenManager
Main Camera: Camera G_CameraController
main: RENLETEC_Main
sceneManager: G_CityManager(CommMainbgPanel_tran=null)  // the hall's ComMainBg_tran (another root; made here it would sit at x 0 and lock control)";
    }
}

// The host's part of Unity: what the city scene (Level) holds, in the form of a prefab's view (see PrefabView): the objects
// that the game's code reaches there and that no code creates or loads.
namespace BrisaLio.Host
{
    public static partial class HostStart
    {
        /// <summary>The city: the hall (its HUD under the UI root's PanelRoot), the camera and the scene's manager.</summary>
        const string Level = @"
  Camera
    Anchor
      PanelRoot
        Hall: Z_Hall_MonoManager(m_others=[@./m_others0, @./m_others1, @./m_others2, @./m_others3, @./m_others4, @./m_others5, @./m_others6, @Camera/Anchor/PanelRoot/HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/01_JingJi/m_others7], m_othertexiaos=[@./m_othertexiaos0, @./m_othertexiaos1, @./m_othertexiaos2, @./m_othertexiaos3, @./m_othertexiaos4, @./m_othertexiaos5, @./m_othertexiaos6, @Camera/Anchor/PanelRoot/HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/01_JingJi/m_othertexiaos7], ping_sps=*2, cangbaoNumberTips=@Camera/Anchor/PanelRoot/HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/02_MeiRi/cangbaoNumberTips, libaoNumberTips=@Camera/Anchor/PanelRoot/HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/03_LiBao/libaoNumberTips, BaseTableGo=@/HallBar/BaseTableGo)
          // the side buttons' icons and reveal effects (m_others, m_othertexiaos by index; the arena's, 7, are on 01_JingJi below)
          m_others0
          m_others1
          m_others2
          m_others3
          m_others4
          m_others5
          m_others6
          m_othertexiaos0
          m_othertexiaos1
          m_othertexiaos2
          m_othertexiaos3
          m_othertexiaos4
          m_othertexiaos5
          m_othertexiaos6
          ComMainBg_tran: C_CommMainbgManager Animation
            huibg_go: UISprite
          TanBaoBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowTanBao)
          FengShengBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=fengsheng)
          QianDaoBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=QianDaoButton)
          HuoYueBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=HuoYueButton)
          HuoYueLingJiangBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=HuoYueLingJiangButton)
          huoDongButton: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=HuoDongButton)
          jianianhua_btn_go: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowJiaNianHua)
          XinShouLiBaoBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowXinShouLiBao)
          GongGaoBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowGongGao)
          PaiHangBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=PaiHangBang)
          bianqiangBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=bianqiang)
          joystick: NGUIJoystick(tr_center=@./center, tr_touchPoint=@./center/touchPoint, tr_bg=@./center/bg) UI_Control_CharacterMove(joystick=@Camera/Anchor/PanelRoot/Hall/joystick) UI_ControlTool(type=MoveJoystick) BoxCollider
            center
              bg
              touchPoint
          m_messagelistmanager: C_MessageListManager
            m_showpaks: C_ShowMessPaks UIPanel
          // the quest trackers (main, side): a click walks to the quest's place (xunlu); the side one switches quests
          m_zhutask: C_HallTask(m_iszhu=true)
            myjiangli: C_Task_Jiangli(m_texiao=@./fx/m_texiao)
              m_ico_soul: UISprite UISpriteAnimation
              m_soul_lv: UISprite UISpriteAnimation
              m_rankeff: Z_ItemRankEff
              fx
                m_texiao: UISpriteAnimation
            xunluBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/m_zhutask, functionName=xunlu)
          m_zhitask: C_HallTask
            myjiangli: C_Task_Jiangli(m_texiao=@./fx/m_texiao)
              m_ico_soul: UISprite UISpriteAnimation
              m_soul_lv: UISprite UISpriteAnimation
              m_rankeff: Z_ItemRankEff
              fx
                m_texiao: UISpriteAnimation
            xunluBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/m_zhitask, functionName=xunlu)
            qieBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/m_zhitask, functionName=qiebtn)
          // the auto-walk sign; its Update takes each step of a walk to a quest's place (C_AutoFindPath.SetStart)
          autoFindPath: C_AutoFindPath
            m_bowen: C_Bowen(m_bowendian=*6)
          zhandouli: Z_MyRole_ZhanDouli(num_sps=*7)
          // the better-equipment notice under the paths the equipment guides find it by (C_MiddleGuide: OtherInfo/ZhuangBei/BackBtn, FuncBtn)
          up_info_label: Z_Hall_UpInfoLabel(OtherInfo_go=@Camera/Anchor/PanelRoot/Hall/up_info_label/OtherInfo, sb_zhuangbei=@Camera/Anchor/PanelRoot/Hall/up_info_label/OtherInfo/ZhuangBei)
            wild_equip: Z_Wild_Equip
            tip_skill: Z_Hall_NewTipSkill
            duihuan: Z_Hall_Duihuan
            OtherInfo
              ZhuangBei: Z_Hall_SBZhuangbei(back_collider=@Camera/Anchor/PanelRoot/Hall/up_info_label/OtherInfo/ZhuangBei/BackBtn, func_btn_go=@Camera/Anchor/PanelRoot/Hall/up_info_label/OtherInfo/ZhuangBei/FuncBtn)
                wild_equip: Z_Wild_Equip
                  item_rank_eff:
                BackBtn: BoxCollider UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/up_info_label/OtherInfo/ZhuangBei, functionName=MoveBtn)
                FuncBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/up_info_label/OtherInfo/ZhuangBei, functionName=FuncBtnClick)
            sb_skill: Z_Hall_SBSkill
            sb_other: Z_Hall_SBOther
              func_btn_go: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/up_info_label/sb_other, functionName=FuncBtnClick)
          activityNumberTips: G_NumberTipsPanelManager
          baokuNumberTips: G_NumberTipsPanelManager
          tanbaoNumberTips: G_NumberTipsPanelManager
          chengjiuNumberTips: G_NumberTipsPanelManager
          qiandaoNumberTips: G_NumberTipsPanelManager
          huodongNumberTips: G_NumberTipsPanelManager
          shouChongNumberTips: G_NumberTipsPanelManager
          shangChengNumberTips: G_NumberTipsPanelManager
          jianianhuaNumberTips: G_NumberTipsPanelManager
          sb_btns: Z_Hall_SBBtns(sb_btns=[@Camera/Anchor/PanelRoot/Hall/sb_btns/beibaoBtn, @Camera/Anchor/PanelRoot/Hall/sb_btns/heishiBtn])
            beibaoBtn
            heishiBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=GoToHeiShi)
          new_up_score: Z_Hall_NewUpScore(nums=*7, num_trans=*7)
            new_up_score_tip: Z_Hall_NewUpScore02(nums=*7, num_trans=*7)
              !pos_go
              BigUp_score: Z_Hall_BigUpScore(nums=[@./n0, @./n1, @./n2])
                n0: Z_Hall_BigUp_Numnum(num_sps=*3)
                n1: Z_Hall_BigUp_Numnum(num_sps=*3)
                n2: Z_Hall_BigUp_Numnum(num_sps=*3)
          libao_time: Z_Hall_LiBaoTime
          vip_num: Z_Hall_UPVipNum
          team_panel_manager: C_TeamPanelManager
            m_teamusers <- Prefabs/UI/Team/TeamUserPanel
          // the team's ready-check: a member's prompt to enter the leader's stage, the leader's view of the answers
          team_status: C_TeamStatusManager(m_iscity=true, m_stime=*0, m_anchors=*0, m_showlbel=@./m_userobj/m_showlbel, m_teamusers=[@./m_leaderstatusobj/user1, @./m_leaderstatusobj/user2, @./m_leaderstatusobj/user3, @./m_leaderstatusobj/user4])
            !m_leaderstatusobj
              user1: C_TeamUser BoxCollider
              user2: C_TeamUser BoxCollider
              user3: C_TeamUser BoxCollider
              user4: C_TeamUser BoxCollider
            !m_userobj
              m_showlbel: UILabel
              okBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/team_status, functionName=OkBtn)
              cancelBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/team_status, functionName=CancelBtn)
            !m_btn
          // the arena queue: the in-city sign-up badge and its status, the found-opponent prompt (accept, go on, withdraw)
          pipei: C_PiPeiManager(ComMainBg_tran=@Camera/Anchor/PanelRoot/Hall/ComMainBg_tran, m_nownum=@./m_citybtn/m_nownum, m_querenbtn=@./m_pipeiobj/m_querenbtn, m_jixubtn=@./m_pipeiobj/m_jixubtn, m_quxiaobtn=@./m_pipeiobj/m_quxiaobtn, m_selftime=@./m_pipeiobj/m_selftime, m_othertime=@./m_pipeiobj/m_othertime, m_otherlabel=@./m_pipeiobj/m_otherlabel, m_otherstatus=@./m_pipeiobj/m_otherstatus)
            !m_citybtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/pipei, functionName=showstatus)
              m_nownum: UILabel
            !m_statusobj
              quxiaoBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/pipei, functionName=quxiaobaoming)
              closeBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/pipei, functionName=nowhide)
            !m_pipeiobj
              m_querenbtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/pipei, functionName=queren)
              m_jixubtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/pipei, functionName=jixu)
              m_quxiaobtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/pipei, functionName=quxiaobaoming)
              m_selftime: UILabel
              m_othertime: UILabel
              m_otherlabel: UILabel
              m_otherstatus: UILabel
          ChatBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowChat)
          XueMengBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowXueMeng)
          XingDongLiBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ButXingDongliButton)
          ShangChengBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShangCheng)
          ShouChongBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowShouChong)
          // the function bar's toggle (an arrow, turned as the bar opens); the bar is HallBar below
          hall_func_btn03_go: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=BaseBtn_Right)
          // the zhenqi bar: its window (C_XiuweiAndZhenqi) with the quick-buy of its potions
          zhenqi_bar: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=hall_left_bar)
          chat_manager: C_ChatManager
            m_sendmessmanager: C_SendMessageManager(m_messagelistmanager=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_messagelistmanager)
              m_selectpanelmanager: C_SelectPanelManager(m_sendmessagemanager=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager)
                m_chatuserpanelmanager: C_ChatUserPanelManager
              m_expresspaks: C_ExpressPacks
                m_parent: UIPanel
              m_defaultmanager: C_DefaultMessageManager(m_defaults=*0)
              !m_comshowset: C_ComShowSet(m_messagelistmanager=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_messagelistmanager)
                m_xitongcheckbox: UICheckbox(radioButtonRoot=null)
                m_duiwucheckbox: UICheckbox(radioButtonRoot=null)
                m_siliaocheckbox: UICheckbox(radioButtonRoot=null)
                m_gonghuicheckbox: UICheckbox(radioButtonRoot=null)
                xitongBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager/m_comshowset, functionName=xitongbtn)
                duiwuBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager/m_comshowset, functionName=duiwubtn)
                siliaoBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager/m_comshowset, functionName=siliaobtn)
                gonghuiBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager/m_comshowset, functionName=gonghuibtn)
              comsetBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager, functionName=showcomset)
              m_yuyinvoice: C_VoiceBtn(m_sendmanager=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager)
              sendBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager, functionName=SendBtn)
              commonBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager, functionName=CommonSelectBtn)
              teamBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager, functionName=teamSelectBtn)
              privateBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager, functionName=PrivateSelectBtn)
              guildBtn: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager, functionName=GongHuiSelectBtn)
            m_messagelistmanager: C_MessagelistManager(m_menuebgs=[@./tab0/bg, @./tab1/bg, @./tab2/bg, @./tab3/bg, @./tab4/bg, @./tab5/bg], m_menuetitles=*6, m_titlesize=*6, m_sendmanager=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_sendmessmanager)
              m_selectchatusermanager: C_SelectChatUserManager
              m_hidechat: C_HideChat UIAnchor
                m_allshowone: C_OneChatshow
                m_allshowtwo: C_OneChatshow
              m_voicemanager: C_VoiceManager
              m_jubaomanager: C_JuBaoManager
              // the channel tabs (setbg: the chosen one's sprite with 1, the others' with 2): all, team, private, arena, guild, system
              tab0: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_messagelistmanager, functionName=CommButton)
                bg: UISprite(mSpriteName=tab_2)
              tab1: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_messagelistmanager, functionName=teamButton)
                bg: UISprite(mSpriteName=tab_2)
              tab2: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_messagelistmanager, functionName=PrivateButton)
                bg: UISprite(mSpriteName=tab_2)
              tab3: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_messagelistmanager, functionName=ArenaButton)
                bg: UISprite(mSpriteName=tab_2)
              tab4: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_messagelistmanager, functionName=GongHuiButton)
                bg: UISprite(mSpriteName=tab_2)
              tab5: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall/chat_manager/m_messagelistmanager, functionName=XiTongButton)
                bg: UISprite(mSpriteName=tab_2)
              m_parent: UIPanel
        // the hall's top-right buttons under the path the guides find them by (C_MiddleGuide: arena, treasure, gift, lottery)
        HallPanel
          UpPanel
            Anchor_TopRight
              UpBtns
                Up
                  // the arena's: shown while its function is open (Z_Hall_MonoManager.Start toggles m_others[7]'s parent)
                  01_JingJi: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=okjinruzhenwu)
                    m_others7
                    m_othertexiaos7
                  02_MeiRi: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowCangBao)
                    cangbaoNumberTips: G_NumberTipsPanelManager
                  03_LiBao: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=libao)
                    libaoNumberTips: G_NumberTipsPanelManager
                  07_ChouJiang: UIButtonMessage(target=@Camera/Anchor/PanelRoot/Hall, functionName=ShowChouJiang)
        ZouMaDeng: C_ZouMaDengMonoManager(m_anchors=*1)
        // the next feature to open, previewed in the hall
        AboutOpen: C_AboutOpenManager
        // the guides' hints and an unlocked feature's notice (its icon and title; a click on it closes it)
        NewbieGuide: C_NewbieGuideManager
          !m_middleguide: C_MiddleGuide(m_anchors=*0)
          !m_functionactivate: C_FunctionActivateManager(m_normal01=@./normal01_go) UIButtonMessage(target=@Camera/Anchor/PanelRoot/NewbieGuide, functionName=funhide) BoxCollider
            normal01_go: C_GuideAct_Normal01(m_icoobj=null)
              // the feature's rewards, one slot each
              items: Z_GuideAct_Items(items=[@./item0, @./item1, @./item2])
                item0: Z_OnlyItem
                  item_rank_eff: Z_ItemRankEff
                item1: Z_OnlyItem
                  item_rank_eff: Z_ItemRankEff
                item2: Z_OnlyItem
                  item_rank_eff: Z_ItemRankEff
// the hall's function bar (Z_Hall_MonoManager.BaseTableGo), outside the scaled UI root in the units of the line its buttons
// hide behind (Z_Hall_FuncBtn: world x -9700 on this 960x640 screen): shut, they lie right of it, hidden; open, left of it
HallBar: Transform(localPosition=[-9690, 0, 0])
  BaseTableGo
Main Camera: Camera G_CameraController
main: RENLETEC_Main
// the city's world is laid out at 1/100 (its map, NPCs, portals and the hero are in game units, the nav agent, portal
// bounds and taps in world units x100)
sceneManager: Transform(localScale=[0.01, 0.01, 0.01]) G_CityManager(CommMainbgPanel_tran=null)  // the hall's ComMainBg_tran (another root; made here it would sit at x 0 and lock control)";
    }
}

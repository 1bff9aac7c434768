// The host's part of Unity: what the UI root of every scene and the main menu scene holds, in the form of a prefab's view (see PrefabView): the objects
// that the game's code reaches there and that no code creates or loads.
namespace BrisaLio.Host
{
    public static partial class HostStart
    {
        /// <summary>What each scene holds (in the form of a prefab's view, see PrefabView): the UI root of every
        /// scene (G_PanelRoot with its camera and roots, and the waiting spinner), to which a scene adds its UI.</summary>
        const string Ui = @"
MainUI: UIRoot(automatic=true) G_PanelRoot(uiCamera=@Camera, uiRoot=@Camera/Anchor/PanelRoot)   // one unit a pixel, as NGUI's UIRoot
  Camera: Camera(orthographic=true, orthographicSize=1, nearClipPlane=-10, farClipPlane=10) UICamera
    Anchor                                  // the world boss fight's buff panel (UI_Fight_WorldBuff.CreateUI)
      PanelRoot                             // the scene's UI (G_PanelRoot.uiRoot: the city's hall; the fight's FightUI is on Anchor)
  WaitePanel: C_WaiteControl
    m_icoroate: C_icoRoate
  Tips: Z_Tip_MonoManager
    TipInfoGo";

        const string MainMenu = @"
GameLoginManager: GameLoginManager
AssetManager: G_AssetManager(isNeedDownLoad=true) DontDestroy   // a downloading build's: checks the asset server's packs
MusicHandler: G_MusicHandler DontDestroy   // the sound settings: their defaults written on a new device (Start), muted while a microphone records
Login: C_Login
Server: SConnectionGUI NetworkManager ChatManager BattleZoneManager RENLETEC_BattleNetWork TeamManager
Platform: LocalApi LogSender EventHandle" + Ui + @"
  MainMenu: MainMenuManager
    serverBtn: UIButtonMessage(target=@MainMenu, functionName=showServerPanel)
    m_gonggaolabel: UILabel BoxCollider   // the login reply's activity notice (setgonggao sizes its collider)
    selectMenu: G_SelectMenuManager
      m_startobj: UIButtonMessage(target=@MainMenu, functionName=StartGameButton)
      m_createobj: UIButtonMessage(target=@MainMenu/selectMenu, functionName=onCreatePlayerButtonClick)
      m_deleteobj: UIButtonMessage(target=@MainMenu/selectMenu, functionName=onDeletePlayerButtonClick)
      player1: G_PlayerItemManager UIButtonMessage(target=@MainMenu/selectMenu, functionName=onPlayerItem1Click)
      player2: G_PlayerItemManager UIButtonMessage(target=@MainMenu/selectMenu, functionName=onPlayerItem2Click)
      player3: G_PlayerItemManager UIButtonMessage(target=@MainMenu/selectMenu, functionName=onPlayerItem3Click)
    m_createplayer: C_CreatePlayerManager(m_players=[@./ck, @./xss, @./wd, @./mx], menu_player_eff_gos=*4, m_player_texiaos=*4, m_bgs=[@./ckBtn/bg, @./xssBtn/bg, @./wdBtn/bg, @./mxBtn/bg])
      ck: Z_ChoseAnimController(player_kind=CK) Animator
      xss: Z_ChoseAnimController(player_kind=XSS) Animator
      wd: Z_ChoseAnimController(player_kind=WD) Animator
      mx: Z_ChoseAnimController(player_kind=MX) Animator
      // the class buttons, each on its background (m_bgs: its sprite name with 1 as shown, 2 as chosen)
      ckBtn: UIButtonMessage(target=@MainMenu/m_createplayer, functionName=CKClick)
        bg: UISprite(mSpriteName=juese_ck1)
      xssBtn: UIButtonMessage(target=@MainMenu/m_createplayer, functionName=XSSClick)
        bg: UISprite(mSpriteName=juese_xss1)
      wdBtn: UIButtonMessage(target=@MainMenu/m_createplayer, functionName=WDClick)
        bg: UISprite(mSpriteName=juese_wd1)
      mxBtn: UIButtonMessage(target=@MainMenu/m_createplayer, functionName=MXClick)
        bg: UISprite(mSpriteName=juese_mx1)
      m_inputlabel: UIInput
      createBtn: UIButtonMessage(target=@MainMenu/m_createplayer, functionName=CreateJueSe)
    effectAnim1: G_EffectAnim(prefab=$Prefabs/Effect/UI/xuanren)
    effectAnim2: G_EffectAnim(prefab=$Prefabs/Effect/UI/xuanren)
    choseDrag: Z_ChoseDrag
    mainCK <- Prefabs/Actor/Players/Chikuang
    mainXSS <- Prefabs/Actor/Players/Xingshushi
    mainWD <- Prefabs/Actor/Players/Wudao
    mainMX <- Prefabs/Actor/Players/Moxia
    m_servermanager: C_ServerPanelManager
      confirmBtn: UIButtonMessage(target=@MainMenu/m_servermanager, functionName=clickConfirmBtn)
      cancelBtn: UIButtonMessage(target=@MainMenu/m_servermanager, functionName=clickCancelBtn)
      m_packs: C_ServerPacks
        m_table: UITable UIPanel
    selectPlayerPanel: G_PlayerPanelManager
      xssController: Z_ChoseAnimController Animator
      ckController: Z_ChoseAnimController Animator
      wdController: Z_ChoseAnimController Animator
      mxController: Z_ChoseAnimController Animator
      input: UIInput(label=@MainMenu/selectPlayerPanel/inputLabel)
      inputLabel: UILabel
  InitLoading: G_InitLoadingPanel";
    }
}

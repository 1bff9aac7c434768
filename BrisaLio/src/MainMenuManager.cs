/*
 * Drives the main menu's character selection, character creation and initial loading flow. Awake
 * registers the instance for getInstance. To enter creation, the notice, left, right and bottom
 * panels slide off over m_movetime, the role models are hidden, and then showcreateplayer and
 * movestart are invoked after that delay. showMainMenu reverses this through a delayed
 * refreshShowPlayer. isShowCreatePlayer keeps showCreatePlayer from starting a second transition
 * while one is pending. Loading runs as the loginHandler coroutine, continues through
 * initLocalDataFinish into table loading, and ends in loadTableFinish, which raises
 * onFinishLoadTable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuManager : MonoBehaviour
{
	/// <summary>
	/// show and hide rewrite only local X and Y, keeping Z. hide shifts the whole menu 100000 units
	/// on both axes, so it leaves view without being deactivated.
	/// </summary>
	private const float showPX = 0;
	private const float showPY = 0;
	private const float hidePX = 100000;
	private const float hidePY = 100000;
	
	public delegate void AnimComplete();

	/// <summary>
	/// Each Awake overwrites this, so the most recently awakened MainMenuManager is the one
	/// getInstance returns.
	/// </summary>
	private static MainMenuManager instance;
	
	static public MainMenuManager getInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		// Clears the static only if this object is still the registered one, so destroying an
		// older, replaced instance leaves the newer registration intact.
		if (this == instance)
			instance = null;
	}

	private float hideAlpha = 0;

	public G_PlayerPanelManager selectPlayerPanel;  //选择角色界面
	public C_CreatePlayerManager m_createplayer;  //创建角色界面
	public G_SelectMenuManager selectMenu;
	public G_ServerPanelManager serverManager;
	public C_ServerPanelManager m_servermanager;
	
	// 在创建角色界面中的动画
	public Animator bgAdornAnim;
	
	public GameObject leftPanel;
	public GameObject rightPanel;
	public GameObject bottomPanel;
	public GameObject excessive;
	public GameObject m_gonggaoobj;
	public Z_ChoseDrag choseDrag;
	public Z_UpdateClothes mainXSS;
	public Z_UpdateClothes mainCK;
	public Z_UpdateClothes mainWD;
	public Z_UpdateClothes mainMX;
	public G_EffectAnim effectAnim1;
	public G_EffectAnim effectAnim2;
	public GameObject CK_Menu_eff_go;
	public GameObject XSS_Menu_eff_go;
	public GameObject MX_Menu_eff_go;
	public UILabel versionInfo;
	public Camera useCamera;
	
	private static readonly Vector3 cameraMainShowPos = new Vector3(0, 10000, -90);
	private static readonly Vector3 cameraMainZoomInPos = new Vector3(0, 10000, 600);
	private static readonly Vector3 cameraSelectShowPos = new Vector3(0, 5, -90);
	private static readonly Quaternion cameraMainShowRot = Quaternion.Euler(new Vector3(0, 0, 0));
	private static readonly Quaternion cameraSelectShowRot = Quaternion.Euler(new Vector3(10, 0, 0));
	private static readonly Vector3 panelShowPos = Vector3.zero;
	/// <summary>
	/// Off-screen slide targets: left moves to X -500, right to X +500, and bottom also to X -500.
	/// </summary>
	private static readonly Vector3 leftPanelHidePos  = new Vector3(-500, 0, 0);
	private static readonly Vector3 rightPanelHidePos = new Vector3(500, 0, 0);
	private static readonly Vector3 bottomShowPos = new Vector3(0, 0, 0);
	private static readonly Vector3 bottomHidePos = new Vector3(-500, 0, 0);

	private float showAlpha = 1;

	[HideInInspector]
	public int currentIndex;
	
	/// <summary>
	/// Seconds each panel slide lasts. It is also the Invoke delay, so follow-up steps start as the
	/// slide ends.
	/// </summary>
	private float m_movetime = 0.8f;

	/// <summary>
	/// Set by showCreatePlayer and showMainMenu, cleared by showCreateStep1 and refreshShowPlayer.
	/// While set, showCreatePlayer returns at once.
	/// </summary>
	private bool isShowCreatePlayer;

	void Start()
	{
		// Builds the head portrait manager from its resource prefab only when none exists yet. It
		// is renamed so the object lacks Unity's "(Clone)" suffix.
		if (null == G_HeadPortraitManager.instance){
			GameObject head_loader = Z_Tools.LoadResourcesPrefab("UI/TouXiang/HeadPortraitManager");
			head_loader = Instantiate(head_loader) as GameObject;
			head_loader.name = "HeadPortraitManager";
		}
		G_MusicManager.playBgMusic("Music1001");
	}

	public void refreshVersionInfo()
	{
		// The two version parts are joined with no separator.
		versionInfo .text = PlayerDevID.getInstants().version + FileManager.getVersion();
	}

	public UILabel m_gonggaolabel;
	public void setgonggao(string showmes)
	{

		m_gonggaolabel.text = showmes;
		// The collider's Y size follows the measured text value divided by 14, and its center
		// drops by half that. With a top-left pivot the box therefore extends downward from the
		// label's top. For example, a value of 280 gives height 20 centred at y -10.
		int nowkuan = Z_Tools.GetLabelTextKuan(m_gonggaolabel);
		m_gonggaolabel.pivot = UIWidget.Pivot.TopLeft;
		BoxCollider boxcolider = m_gonggaolabel.GetComponent<BoxCollider>();
		boxcolider.size = new Vector3(23, nowkuan / 14f, 1);
		boxcolider.center = new Vector3(11.5f , -nowkuan / 14f / 2f , -4);
		m_gonggaolabel.transform.localPosition = new Vector3(-168,56,-4);
	}

	/// <summary>
	/// 开始游戏
	/// </summary>
	public void StartGameButton()
	{
		// With a selected character it checks the blacklist, stores the player kind and user id
		// globally, and connects. With none, it goes to character creation instead.
		if (null != selectMenu.currentPlayer)
		{
			if(null != selectMenu.currentPlayer && null != selectMenu.currentPlayer.getSmallPlayerInfo())
			{
				// A blacklisted user id gets a confirm dialog whose callback logs out, and no
				// connection is started.
				if (GmManager.getInstance().UserInBlackList(selectMenu.currentPlayer.getSmallPlayerInfo().u_id)) {
					C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("useridoutlogin"), G_SceneManager.logoutGame);
					return;
				}
				// The wait dialog shown here is hidden later by acceptServerActivationResult,
				// initLocalDataFinish, loginHandler's asset-check branch or
				// loadMyPlayerDataFinish.
				C_WaiteControl.ShowDialog();
				G_GameDataCentre.isNewPlayer = false;
				Const.PLAYER_KIND = selectMenu.currentPlayer.getSmallPlayerInfo().type;
				PlayerDevID.getInstants().u_id = selectMenu.currentPlayer.getSmallPlayerInfo().u_id;
				LocalApi.setLocalPara();
				SConnectionGUI.instance.StartConnect();//连接服务器
			}
		}
		else
		{
			showCreatePlayer();
		}
	}

	/// <summary>
	/// 显示创建角色界面
	/// </summary>
	public void showCreatePlayer()
	{
		if (isShowCreatePlayer == true){
			return;
		}
		isShowCreatePlayer = true;
		executeShowCreatePlayer();
	}

	/// <summary>
	/// 接受服务器的激活验证结果
	/// </summary>
	public void acceptServerActivationCheck(bool isActivation)
	{
		// An activated account starts the game through the select panel. Otherwise the activation
		// code prompt opens under promptRoot.
		if (isActivation) {
			selectPlayerPanel.executeStartGame();
		} else {
			// 弹出输入激活码界面
			G_ActivationCodeManager.getInstance(G_PanelRoot.instance.promptRoot).show();
		}
	}

	/// <summary>
	/// 接受服务器发过来的激活结果
	/// </summary>
	/// <param name="isSuccess">If set to <c>true</c> is success.</param>
	public void acceptServerActivationResult(bool isSuccess)
	{
		// The wait dialog closes on both outcomes; a failed result does nothing further.
		C_WaiteControl.HideDialog();
		if (isSuccess) {
			selectPlayerPanel.executeStartGame();
		} else {

		}
	}

	/// <summary>
	/// 执行创建角色界面
	/// </summary>
	private void executeShowCreatePlayer()
	{
		// Cancelling a pending refreshShowPlayer keeps an earlier main-menu return from sliding
		// the panels back in during creation.
		hideAllRole();
		CancelInvoke("refreshShowPlayer");
		Z_Tools.playPositionAnim(m_gonggaoobj , m_movetime , m_gonggaoobj.transform.localPosition,  leftPanelHidePos , 0);
		Z_Tools.playPositionAnim(leftPanel, m_movetime , leftPanel.transform.localPosition,  leftPanelHidePos , 0);
		Z_Tools.playPositionAnim(rightPanel, m_movetime , rightPanel.transform.localPosition,  rightPanelHidePos , 0);
		Z_Tools.playPositionAnim(bottomPanel, m_movetime , bottomPanel.transform.localPosition,  bottomHidePos , 0);
		selectMenu.hide();
		// When m_iscreate is set, the create panel opens immediately and the flag is consumed.
		// Otherwise it opens after m_movetime, once the panels have slid away. movestart is
		// delayed in both cases.
		if (m_iscreate) 
		{
			m_iscreate = false;
			showcreateplayer();
		}else{
			Invoke ("showcreateplayer" , m_movetime);
		}
		Invoke ("movestart" , m_movetime);
	}

	public void movestart()
	{
		// Springs the notice label's parent to (0, -7, 0) with strength 13.
		SpringPanel.Begin(m_gonggaolabel.transform.parent.gameObject, new Vector3(0, -7, 0), 13);
	}

	public void showcreateplayer()
	{
		m_createplayer.show(this);
	}

	public void hideAllRole()
	{
		effectAnim1.hide();
		effectAnim2.hide();
		ShowCK(false);
		ShowXSS(false);
		ShowMX(false);
		mainWD.gameObject.SetActive(false);
		choseDrag.Target_Transform = null;
	}

	/// <summary>
	/// The model follows isShow, but its menu effect stays off whenever Const.Effect_Level_Fight is
	/// 1, even while showing.
	/// </summary>
	public void ShowCK(bool isShow)
	{
		mainCK.gameObject.SetActive(isShow);
		if(Const.Effect_Level_Fight==1)
		{
			isShow =false;
		}
		CK_Menu_eff_go.gameObject.SetActive(isShow);
	}

	public void ShowXSS(bool isShow)
	{
		mainXSS.gameObject.SetActive(isShow);
		if(Const.Effect_Level_Fight==1)
		{
			isShow =false;
		}
		XSS_Menu_eff_go.gameObject.SetActive(isShow);
	}

	/// <summary>
	/// 显示魅谢模型
	/// </summary>
	/// <param name="isShow"></param>
	public void ShowMX(bool isShow)
	{
		mainMX.gameObject.SetActive(isShow);
		if (Const.Effect_Level_Fight == 1)
		{
			isShow = false;
		}
		MX_Menu_eff_go.gameObject.SetActive(isShow);
	}

	/// <summary>
	/// 显示创建角色的第一步，相当于隐藏MainMenu，只显示角色选择界面
	/// </summary>
	void showCreateStep1()
	{
		// Moves the menu off-screen, shows the character select panel and releases the transition
		// guard.
		hide();
		selectPlayerPanel.show();
		
		isShowCreatePlayer = false;
	}

	/// <summary>
	/// 显示主菜单
	/// </summary>
	public void showMainMenu()
	{
		// The guard stays set until the delayed refreshShowPlayer clears it.
		isShowCreatePlayer = true;
		showMainStep1();
	}
	
	private void showMainStep1()
	{
		selectPlayerPanel.hide();
		show();
		bgAdornAnim.Play("createPlayerBackAnim");
		// With m_iscreate set, no slide-in is scheduled, so isShowCreatePlayer remains set until
		// another path clears it.
		if (m_iscreate) return;
		Invoke("refreshShowPlayer", m_movetime);
	}

	private void refreshShowPlayer()
	{
		Z_Tools.playPositionAnim(m_gonggaoobj , m_movetime , m_gonggaoobj.transform.localPosition,  panelShowPos , 0);
		// These slides start from the fixed hide positions rather than the current ones, so the
		// panels jump off-screen before sliding in. The notice object starts from wherever it is.
		Z_Tools.playPositionAnim(leftPanel, m_movetime , leftPanelHidePos,  panelShowPos , 0);
		Z_Tools.playPositionAnim(rightPanel, m_movetime , rightPanelHidePos,  panelShowPos , 0);
		Z_Tools.playPositionAnim(bottomPanel, m_movetime , bottomHidePos,  bottomShowPos , 0);
		selectMenu.refreshPlayerInfo(true);
		isShowCreatePlayer = false;
	}
	
	/// <summary>
	/// 显示
	/// </summary>
	public void show()
	{
		Vector3 localPos = transform.localPosition;
		transform.localPosition = new Vector3(showPX, showPY, localPos.z);
	}
	
	/// <summary>
	/// 隐藏
	/// </summary>
	public void hide()
	{
		Vector3 localPos = transform.localPosition;
		transform.localPosition = new Vector3(hidePX, hidePY, localPos.z);
	}

	public void showServerPanel()
	{
		m_servermanager.show();
		hideAllRole();
	}

	public void hideServerPanel()
	{
		m_servermanager.hide();
	}
	
	/// <summary>
	/// Waits the given time, plus 0.02 s more if the loading panel is absent. It then initializes
	/// the panel when it is uninitialized and shows it. If the panel still does not exist, a new
	/// run starts with a 1 s wait and this one ends, so it retries each second until the panel
	/// appears.
	/// </summary>
	public IEnumerator loginHandler(float time) 
	{ 
		yield return new WaitForSeconds(time);
		if (!G_InitLoadingPanel.isExist()) {
			yield return new WaitForSeconds(0.02f);
		}
		if (G_InitLoadingPanel.isExist() && G_InitLoadingPanel.initState == G_InitLoadingPanel.InitState.notInited) {
			// Yielding on the nested coroutine makes initialization finish before the panel is
			// shown.
			yield return StartCoroutine(G_InitLoadingPanel.InitThisPanel());
		}
		yield return null;
		if (G_InitLoadingPanel.isExist()) {
			if (G_InitLoadingPanel.getInstance() != null)
				G_InitLoadingPanel.getInstance().show();
		} else {
			StartCoroutine(loginHandler(1f));
			yield break;
		}
		if (G_InitLoadingPanel.getInstance() == null)
			Debug.LogError("界面没加载成功 G_InitLoadingPanel.getInstance() is null");
		yield return null;
		// If the local data check already finished, it goes straight to table loading at progress
		// 0. Otherwise it starts the asset check instead.
		if (G_GameDataCentre.isCheckLocalDataFinish) {
			initLocalDataFinish(0f);
		} else {
			C_WaiteControl.HideDialog();
			G_AssetManager.getInstance().startCheckAsset();
		}
	}
	
	public void initLocalDataFinish(float baseProgress) {
		C_WaiteControl.HideDialog();
		G_BaseTabelHandler.getInstance().startLoadTable(baseProgress);
	}

	/// <summary>
	/// Raised by loadTableFinish after the loading panel hides; it is skipped when nothing has
	/// subscribed.
	/// </summary>
	public event System.Action onFinishLoadTable;

	public void loadTableFinish() 
	{
		if (G_InitLoadingPanel.getInstance() != null) {
			G_InitLoadingPanel.getInstance().hide();
		}
		if (onFinishLoadTable != null)
		{
			onFinishLoadTable();
		}
	}
	
	public bool m_iscreate;

	public GameObject centerAnim_go;
	public GameObject effectPanel_go;
	public GameObject yun_go;
	
	public void loadMyPlayerDataFinish(bool isChangeModel = true) 
	{

		C_WaiteControl.HideDialog();
		// Returning to the origin undoes hide before the player info refresh.
		this.transform.localPosition = Vector3.zero;
		selectMenu.refreshPlayerInfo(isChangeModel);
		// Because m_iscreate is cleared just before the test, the slide-in below runs on every
		// call.
		m_iscreate = false;
		if (!m_iscreate) {
			Z_Tools.playPositionAnim(m_gonggaoobj , m_movetime , m_gonggaoobj.transform.localPosition,  panelShowPos , 0);
			Z_Tools.playPositionAnim(leftPanel, m_movetime , leftPanelHidePos,  panelShowPos , 0);
			Z_Tools.playPositionAnim(rightPanel, m_movetime , rightPanelHidePos,  panelShowPos , 0);
			// selectMenu slides only along X to 0, keeping its Y and Z; bottomPanel is not slid
			// here.
			Z_Tools.playPositionAnim(selectMenu.gameObject , m_movetime , selectMenu.transform.localPosition, new Vector3(0,selectMenu.transform.localPosition.y,selectMenu.transform.localPosition.z), 0);
		}
	}

	// 创建角色后需要调用的函数
	public void createPlayerHandler()
	{
		// Records an analytics event keyed by strings from Z_Tools and sends a log line. It then
		// sets Z_Tools.createPlayer before handing off to m_createplayer.startGame.
		Dictionary<string , string> evepa = new Dictionary<string, string>();
		evepa.Add(Z_Tools.getTalkingdataChars("qidongjindu"),Z_Tools.getTalkingdataChars("chuangjianjuese"));
		SL_DataStatistics.SendGameDataWhenLoginIN(Z_Tools.getTalkingdataChars("qidongyouxi"), evepa);

		LogSender.getInstants().sendLog("juese;createjuese");
		Z_Tools.createPlayer = true;
		m_createplayer.startGame();
	}
	
	public void createPlayerFailHandler()
	{
		m_createplayer.createPlayerFail();
	}

	public void deletePlayerHandler(int result)
	{
		// The result goes to selectMenu first, and only -1 sends the deletion log. Zone and
		// equipment info is then requested with an empty string if LoginZoneManager exists.
		selectMenu.onDelectPlayerHandler(result);
		if (result == -1) {
			LogSender.getInstants().sendLog("juese;deletejuese");
		}
		if (LoginZoneManager.getInstants() != null)
		{
			LoginZoneManager.getInstants().C2S_RequestZoneInfoAndEquipInfo(string.Empty);
		}
	}
}

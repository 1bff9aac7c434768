/*
 * Drives a character-creation screen: drags or swipes turn a stand holding four character kinds, a
 * tap on the front collider zooms in on that kind and opens a naming menu, and a start request
 * sends the chosen kind, name, sex and menu index to the login manager. Update trims the name
 * label every frame, polls touch only while the panel is shown and no info view is open, and steps
 * an optional camera shake. currentIndex is the selection shared by rotation, animations and
 * creation. Timed Invoke calls sequence the zoom-in and zoom-out steps, and
 * cancelButtonMessage.functionName is switched so one cancel button either goes back or closes the
 * info view.
 */
using System;
using UnityEngine;

public class G_PlayerPanelManager : MonoBehaviour
{
	private const float showPX = 0f;

	private const float showPY = 0f;

	private const float hidePX = 100000f;

	private const float hidePY = 100000f;

	private const float colorShow = 1f;

	private const float colorHide = 0f;

	/// <summary>
	/// Camera positions the zoom tween moves between: the first while browsing kinds, the second
	/// while one kind's info is open.
	/// </summary>
	private Vector3 cameraDefaultPosition = new Vector3(0f, 5f, -90f);

	private Vector3 cameraBlowUpPosition = new Vector3(0f, -2f, -70f);

	/// <summary>
	/// The naming menu slides between this pair, and the create-button panel reuses the same pair
	/// in reverse, so one slides out as the other slides in.
	/// </summary>
	private Vector3 menuPanelHidePos = new Vector3(0f, -530f, -100f);

	private Vector3 menuPanelShowPos = new Vector3(0f, -230f, -100f);

	private Vector3 sexPanelHidePos = new Vector3(-500f, -80f, -150f);

	private Vector3 sexPanelShowPos = new Vector3(0f, -80f, -150f);

	public Camera exhibitionCamera;

	public Transform stand;

	public MainMenuManager mainMenu;

	public UIInput input;

	public UILabel inputLabel;

	public BoxCollider playerCollider;

	public UIButtonMessage cancelButtonMessage;

	public BoxCollider cancelButton;

	public BoxCollider cancelButtonFull;

	public GameObject menuPanel;

	public GameObject menuOpenPanel;

	public GameObject menuUnOpen;

	public GameObject createBtnPanel;

	public BoxCollider createBtnCollider;

	public G_SexPanelManager sexPanel;

	public Transform playerNameIconBg;

	public Transform playerNameIcon_xs;

	public Transform playerAttributeIcon_xs;

	public Transform playerNameIcon_ck;

	public Transform playerAttributeIcon_ck;

	public Transform playerNameIcon_wd;

	public Transform playerAttributeIcon_wd;

	public Transform playerNameIcon_mx;

	public Transform playerAttributeIcon_mx;

	/// <summary>
	/// Attribute icons slide between these two positions; init snaps every attribute icon to the
	/// hide position.
	/// </summary>
	private static Vector3 playerAttributeShowPos = new Vector3(0f, -220f, -20f);

	private static Vector3 playerAttributeHidePos = new Vector3(500f, -220f, -20f);

	public float animSpeed;

	public Z_ChoseAnimController xssController;

	public Z_ChoseAnimController ckController;

	public Z_ChoseAnimController wdController;

	public Z_ChoseAnimController mxController;

	public G_PlayerEffectPanelManager effectPanelManager;

	private string playerName;

	/// <summary>
	/// Widest the name label may become, in the units NGUIMath bounds report; refreshInputSize
	/// drops trailing characters past it.
	/// </summary>
	private float inputMaxSize = 122f;

	private string defaultText = string.Empty;

	private Vector3 startPoint;

	private Vector3 currentPoint;

	/// <summary>
	/// Drag-to-angle scale: a drag of touchDistance world units turns the stand by touchAngle
	/// degrees, so 400 units gives 50 * 400 / 2000 = 10 degrees.
	/// </summary>
	private float touchDistance = 2000f;

	/// <summary>
	/// Minimum horizontal travel between press and release that counts as a swipe to a neighbouring
	/// kind; Start lowers it to 60 for one band of screen ratios.
	/// </summary>
	private float validDistance = 100f;

	private float touchAngle = 50f;

	/// <summary>
	/// Degrees between neighbouring kinds on the stand, so kind i faces front at i * 90.
	/// </summary>
	private float rotationAngle = 90f;

	/// <summary>
	/// Index into playerKinds of the kind facing front; touchEnd's modulo keeps it in 0..3.
	/// </summary>
	private int currentIndex;

	/// <summary>
	/// Live drag offset added to currentIndex * rotationAngle, clamped to plus or minus touchAngle
	/// and reset to zero on each press.
	/// </summary>
	private float currentRotationAngle;

	private bool isShow;

	/// <summary>
	/// True from a tap on a character until hideAnimStep1 runs; blocks touch rotation and a second
	/// zoom.
	/// </summary>
	private bool isShowPlayerInfo;

	/// <summary>
	/// This order fixes which kind sits at each stand position and is what creation, effects and
	/// the show or hide switches read.
	/// </summary>
	private int[] playerKinds = new int[4]
	{
		Const.PLAYER_KIND_XSS,
		Const.PLAYER_KIND_CK,
		Const.PLAYER_KIND_WD,
		Const.PLAYER_KIND_MX
	};

	private int totalCount = 4;

	/// <summary>
	/// Tap area taken from playerCollider bounds scaled by 100, filled in by show.
	/// </summary>
	private Vector3 min;

	private Vector3 max;

	private bool isTouch;

	[HideInInspector]
	public int currentSex;

	/// <summary>
	/// Set while a create request is pending so StartGameButton ignores repeat presses; cleared on
	/// an empty name, on success and on failure.
	/// </summary>
	[HideInInspector]
	public bool isCreatingPlayer;

	private int virbationCameraCountIndex;

	/// <summary>
	/// Shake table indexed [pattern, axis, frame]: axis 0 holds x offsets and axis 1 y offsets, 20
	/// frames per pattern.
	/// </summary>
	private float[,,] virbationCamera;

	private int virbationCameraType;

	private bool isVirbationCamera;

	public Vector3 mainCameraPosition;

	private float vir_time;

	public int virbation_loop_time = 1;

	/// <summary>
	/// Draws random names until one passes the sensitive-word check, then puts it in the label; it
	/// keeps drawing for as long as every draw is flagged.
	/// </summary>
	private void onRandomNameButtonClick()
	{
		string text = Z_Tools.randomName();
		while (Z_Tools.checkHasSensitiveWord(text))
		{
			text = Z_Tools.randomName();
		}
		inputLabel.text = text;
	}

	/// <summary>
	/// Each kind has a hide and show pair built alike: fade its name icon and the shared
	/// background, and slide its attribute icon between the show and hide positions at animSpeed.
	/// </summary>
	private void xsHideAnim()
	{
		Z_Tools.playAlphaAnim(playerNameIcon_xs.gameObject, animSpeed, 1f, 0f, 1);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, animSpeed, 1f, 0f, 1);
		Z_Tools.playPositionAnim(playerAttributeIcon_xs.gameObject, animSpeed, playerAttributeShowPos, playerAttributeHidePos, 2);
	}

	private void xsShowAnim()
	{
		Z_Tools.playAlphaAnim(playerNameIcon_xs.gameObject, animSpeed, 0f, 1f, 1);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, animSpeed, 0f, 1f, 1);
		Z_Tools.playPositionAnim(playerAttributeIcon_xs.gameObject, animSpeed, playerAttributeHidePos, playerAttributeShowPos, 2);
	}

	private void ckHideAnim()
	{
		Z_Tools.playAlphaAnim(playerNameIcon_ck.gameObject, animSpeed, 1f, 0f, 1);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, animSpeed, 1f, 0f, 1);
		Z_Tools.playPositionAnim(playerAttributeIcon_ck.gameObject, animSpeed, playerAttributeShowPos, playerAttributeHidePos, 2);
	}

	private void ckShowAnim()
	{
		Z_Tools.playAlphaAnim(playerNameIcon_ck.gameObject, animSpeed, 0f, 1f, 1);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, animSpeed, 0f, 1f, 1);
		Z_Tools.playPositionAnim(playerAttributeIcon_ck.gameObject, animSpeed, playerAttributeHidePos, playerAttributeShowPos, 2);
	}

	private void wdHideAnim()
	{
		Z_Tools.playAlphaAnim(playerNameIcon_wd.gameObject, animSpeed, 1f, 0f, 1);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, animSpeed, 1f, 0f, 1);
		Z_Tools.playPositionAnim(playerAttributeIcon_wd.gameObject, animSpeed, playerAttributeShowPos, playerAttributeHidePos, 2);
	}

	private void wdShowAnim()
	{
		Z_Tools.playAlphaAnim(playerNameIcon_wd.gameObject, animSpeed, 0f, 1f, 1);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, animSpeed, 0f, 1f, 1);
		Z_Tools.playPositionAnim(playerAttributeIcon_wd.gameObject, animSpeed, playerAttributeHidePos, playerAttributeShowPos, 2);
	}

	private void mxHideAnim()
	{
		Z_Tools.playAlphaAnim(playerNameIcon_mx.gameObject, animSpeed, 1f, 0f, 1);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, animSpeed, 1f, 0f, 1);
		Z_Tools.playPositionAnim(playerAttributeIcon_mx.gameObject, animSpeed, playerAttributeShowPos, playerAttributeHidePos, 2);
	}

	private void mxShowAnim()
	{
		Z_Tools.playAlphaAnim(playerNameIcon_mx.gameObject, animSpeed, 0f, 1f, 1);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, animSpeed, 0f, 1f, 1);
		Z_Tools.playPositionAnim(playerAttributeIcon_mx.gameObject, animSpeed, playerAttributeHidePos, playerAttributeShowPos, 2);
	}

	/// <summary>
	/// Only the first press after isCreatingPlayer clears starts a request; later presses do
	/// nothing until a result or an empty-name rejection resets the flag.
	/// </summary>
	public void StartGameButton()
	{
		if (!isCreatingPlayer)
		{
			isCreatingPlayer = true;
			executeStartGame();
		}
	}

	public void executeStartGame()
	{
		// Pipes, spaces and line breaks are stripped before validating, so a name of only spaces
		// or "\r\n" counts as empty; the prompt text also counts as empty and resets the flag so
		// another try is possible.
		string text = inputLabel.text;
		this.playerName = text.Replace("|", string.Empty).Replace(" ", string.Empty).Replace("\n", string.Empty)
			.Replace("\r", string.Empty);
		if (string.IsNullOrEmpty(this.playerName) || defaultText.Equals(this.playerName))
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("tishi_nameEmpty"), okHandler);
			isCreatingPlayer = false;
			return;
		}
		// Shows a wait dialog and clears the stored user id, then sends the front kind, name, main
		// menu index, zone id and sex.
		C_WaiteControl.ShowDialog();
		G_MusicManager.playEffectMusic("sys31");
		PlayerDevID.getInstants().u_id = string.Empty;
		LoginZoneManager.getInstants().createNewPlayer(playerKinds[currentIndex], this.playerName, mainMenu.currentIndex, PlayerDevID.getInstants().zone.getId(), currentSex);
	}

	/// <summary>
	/// Success path: clears the pending flag, marks a new player, stores the front kind globally
	/// and saves local parameters before the connection starts.
	/// </summary>
	public void startGame()
	{
		isCreatingPlayer = false;
		G_GameDataCentre.isNewPlayer = true;
		Const.PLAYER_KIND = playerKinds[currentIndex];
		LocalApi.setLocalPara();
		SConnectionGUI.instance.StartConnect();
	}

	/// <summary>
	/// Failure path: clears the pending flag so another name can be submitted, and hides the wait
	/// dialog before showing the message.
	/// </summary>
	public void createPlayerFail()
	{
		isCreatingPlayer = false;
		C_WaiteControl.HideDialog();
		C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("tishi_nameExist"), okHandler);
	}

	private void onBackButtonHandler()
	{
		mainMenu.showMainMenu();
	}

	/// <summary>
	/// Checks the typed name in two stages, disallowed characters first and then sensitive words;
	/// either failure clears the name, restores the prompt text and shows a message. An empty name
	/// skips the sensitive-word check.
	/// </summary>
	private void OnSubmit()
	{
		playerName = inputLabel.text;
		if (hasIllegalChars(playerName))
		{
			playerName = string.Empty;
			input.text = defaultText;
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("mingchengzhonghanyoufeifazifu"), okHandler);
			return;
		}
		if (!string.IsNullOrEmpty(playerName) && Z_Tools.checkHasSensitiveWord(playerName))
		{
			playerName = string.Empty;
			input.text = defaultText;
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("mingchengzhongyouminganzi"), okHandler);
		}
	}

	/// <summary>
	/// Shared callback for every affirm dialog here; turns actor control back on.
	/// </summary>
	private void okHandler()
	{
		Const.setGameActorControl(game_actor_control: true);
	}

	/// <summary>
	/// Collects every character that is not a letter, digit, punctuation or whitespace and reports
	/// illegal when that collection holds anything outside the pattern's single character range;
	/// "abc!" collects nothing and gives false, while "a+b" collects "+" and gives true.
	/// </summary>
	private bool hasIllegalChars(string sourceStr)
	{
		string collected = string.Empty;
		string[] array = sourceStr.Replace(" ", string.Empty).Split();
		foreach (string text in array)
		{
			char[] chars = text.ToCharArray();
			for (int j = 0; j < chars.Length; j++)
			{
				char c = chars[j];
				if (!char.IsLetterOrDigit(c) && !char.IsPunctuation(c) && !char.IsWhiteSpace(c))
				{
					collected += c;
				}
			}
		}
		return !System.Text.RegularExpressions.Regex.IsMatch(collected, "^[一-龥]*$");
	}

	/// <summary>
	/// Acts only while hidden: resets the stand through init, moves the panel back to the origin
	/// keeping z, records the tap bounds, then touchEnd(1) tweens the stand from the leftover drag
	/// offset to 90 degrees and leaves currentIndex at 1 with its effect shown.
	/// </summary>
	public void show()
	{
		if (!isShow)
		{
			isCreatingPlayer = false;
			isTouch = false;
			init();
			Vector3 localPosition = base.transform.localPosition;
			base.transform.localPosition = new Vector3(0f, 0f, localPosition.z);
			input.text = defaultText;
			isShow = true;
			isShowPlayerInfo = false;
			if (null != playerCollider)
			{
				min = playerCollider.bounds.min * 100f;
				max = playerCollider.bounds.max * 100f;
			}
			effectPanelManager.gameObject.SetActive(true);
			touchEnd(1);
		}
	}

	/// <summary>
	/// Parks the panel at 100000, 100000 instead of deactivating it, so Update keeps running;
	/// isShow false is what stops touch handling.
	/// </summary>
	public void hide()
	{
		effectPanelManager.hideAll();
		effectPanelManager.gameObject.SetActive(false);
		init();
		Vector3 localPosition = base.transform.localPosition;
		base.transform.localPosition = new Vector3(100000f, 100000f, localPosition.z);
		isShow = false;
	}

	/// <summary>
	/// The integer ratio height * 100 / width picks the touch tuning: a 1024x768 screen gives 75,
	/// inside 71..75, so swipes need only 60 units and drags may turn 70 degrees; 1136x640 gives 56
	/// and keeps the defaults.
	/// </summary>
	private void Start()
	{
		isShow = false;
		defaultText = Z_Tools.ui_chars_get("shurumingcheng");
		input.defaultText = defaultText;
		input.text = defaultText;
		cancelButtonMessage.functionName = "onBackButtonHandler";
		cancelButtonFull.enabled = false;
		menuPanel.SetActive(false);
		createBtnCollider.enabled = true;
		int num = Screen.height * 100 / Screen.width;
		if (num > 70 && num <= 75)
		{
			validDistance = 60f;
			touchAngle = 70f;
		}
		init();
	}

	/// <summary>
	/// Puts the stand back at index 0 with zero rotation, fades every name icon and the shared
	/// background out over 0.1, and snaps every attribute icon to its hidden spot.
	/// </summary>
	private void init()
	{
		currentIndex = 0;
		stand.localRotation = Quaternion.Euler(0f, 0f, 0f);
		Z_Tools.playAlphaAnim(playerNameIconBg.gameObject, 0.1f, 1f, 0f, 1);
		Z_Tools.playAlphaAnim(playerNameIcon_xs.gameObject, 0.1f, 1f, 0f, 1);
		playerAttributeIcon_xs.localPosition = playerAttributeHidePos;
		Z_Tools.playAlphaAnim(playerNameIcon_ck.gameObject, 0.1f, 1f, 0f, 1);
		playerAttributeIcon_ck.localPosition = playerAttributeHidePos;
		Z_Tools.playAlphaAnim(playerNameIcon_wd.gameObject, 0.1f, 1f, 0f, 1);
		playerAttributeIcon_wd.localPosition = playerAttributeHidePos;
		Z_Tools.playAlphaAnim(playerNameIcon_mx.gameObject, 0.1f, 1f, 0f, 1);
		playerAttributeIcon_mx.localPosition = playerAttributeHidePos;
	}

	/// <summary>
	/// Disables the create button, then for any kind but the WD constant starts the zoom: camera in
	/// over 0.5, create panel out, and after 0.35 the info menu and a random name. The WD kind only
	/// gets a message; isShowPlayerInfo blocks restarting a zoom already under way.
	/// </summary>
	private void showPlayerInfo()
	{
		createBtnCollider.enabled = false;
		int kind = playerKinds[currentIndex];
		if (kind != Const.PLAYER_KIND_WD)
		{
			if (isShowPlayerInfo)
			{
				return;
			}
			cancelButton.enabled = false;
			cancelButtonFull.enabled = false;
			isShowPlayerInfo = true;
			Z_Tools.playPositionAnim(exhibitionCamera.gameObject, 0.5f, cameraDefaultPosition, cameraBlowUpPosition, 0);
			Z_Tools.playPositionAnim(createBtnPanel, 0.3f, menuPanelShowPos, menuPanelHidePos, 0);
			Invoke("showAnimStep1", 0.35f);
			Invoke("showCameraEffect", 0.2f);
			Invoke("onRandomNameButtonClick", 0.35f);
		}
		else
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("gaiyingxiongzanweikaiqi"), okHandler);
		}
	}

	private void showCameraEffect()
	{
	}

	/// <summary>
	/// Shows the front kind's name and attribute icons, plays its chosen state and sound when a
	/// controller is set, and picks the open or unopened menu variant; the cancel button stays
	/// disabled for the 5 seconds until showAnimStep2.
	/// </summary>
	private void showAnimStep1()
	{
		menuPanel.SetActive(true);
		input.text = defaultText;
		switch (playerKinds[currentIndex])
		{
		case Const.PLAYER_KIND_CK:
			ckShowAnim();
			if (null != ckController)
			{
				G_MusicManager.playEffectMusic("CK02");
				ckController.SetChoseState(1);
			}
			menuOpenPanel.SetActive(true);
			menuUnOpen.SetActive(false);
			break;
		case Const.PLAYER_KIND_XSS:
			xsShowAnim();
			if (null != xssController)
			{
				G_MusicManager.playEffectMusic("XSS02");
				xssController.SetChoseState(1);
			}
			menuOpenPanel.SetActive(true);
			menuUnOpen.SetActive(false);
			break;
		case Const.PLAYER_KIND_WD:
			wdShowAnim();
			if (null != wdController)
			{
				wdController.SetChoseState(1);
			}
			menuOpenPanel.SetActive(false);
			menuUnOpen.SetActive(true);
			break;
		case Const.PLAYER_KIND_MX:
			mxShowAnim();
			if (null != mxController)
			{
				G_MusicManager.playEffectMusic("MX02");
				mxController.SetChoseState(1);
			}
			menuOpenPanel.SetActive(true);
			menuUnOpen.SetActive(false);
			break;
		}
		Z_Tools.playPositionAnim(menuPanel, 0.3f, menuPanelHidePos, menuPanelShowPos, 0);
		Invoke("showAnimStep2", 5f);
	}

	private void showAnimStep2()
	{
		// From here on the same cancel button closes the info view instead of returning to the
		// main menu.
		cancelButtonMessage.functionName = "hidePlayerInfo";
		cancelButton.enabled = true;
		cancelButtonFull.enabled = true;
	}

	/// <summary>
	/// Reverses the zoom: hides the front kind's icons, slides the menu out and the create panel
	/// in, and returns the camera; input state is restored 0.5 later in hideAnimStep1.
	/// </summary>
	private void hidePlayerInfo()
	{
		cancelButton.enabled = false;
		cancelButtonFull.enabled = false;
		switch (playerKinds[currentIndex])
		{
		case Const.PLAYER_KIND_CK:
			ckHideAnim();
			break;
		case Const.PLAYER_KIND_XSS:
			xsHideAnim();
			break;
		case Const.PLAYER_KIND_WD:
			wdHideAnim();
			break;
		case Const.PLAYER_KIND_MX:
			mxHideAnim();
			break;
		}
		Z_Tools.playPositionAnim(menuPanel, 0.4f, menuPanelShowPos, menuPanelHidePos, 0);
		Z_Tools.playPositionAnim(createBtnPanel, 0.3f, menuPanelHidePos, menuPanelShowPos, 0);
		Z_Tools.playPositionAnim(exhibitionCamera.gameObject, 0.5f, cameraBlowUpPosition, cameraDefaultPosition, 0);
		Invoke("hideAnimStep1", 0.5f);
	}

	/// <summary>
	/// Clearing isShowPlayerInfo here lets Update resume touch rotation, and the cancel button goes
	/// back to the back handler.
	/// </summary>
	private void hideAnimStep1()
	{
		menuPanel.SetActive(false);
		createBtnCollider.enabled = true;
		isShowPlayerInfo = false;
		cancelButtonMessage.functionName = "onBackButtonHandler";
		cancelButton.enabled = true;
		cancelButtonFull.enabled = false;
	}

	/// <summary>
	/// Maps the drag to degrees, clamps the running offset and sets the stand directly; at index 2,
	/// an offset that reaches 60 is clamped to 50, giving 180 + 50 = 230 degrees.
	/// </summary>
	private void touchRotation(float distance)
	{
		currentRotationAngle += touchAngle * distance / touchDistance;
		if (currentRotationAngle > touchAngle)
		{
			currentRotationAngle = touchAngle;
		}
		else if (currentRotationAngle < -1f * touchAngle)
		{
			currentRotationAngle = -1f * touchAngle;
		}
		float num = rotationAngle * (float)currentIndex + currentRotationAngle;
		stand.localRotation = Quaternion.Euler(0f, num, 0f);
	}

	/// <summary>
	/// Tweens from the dragged angle to the neighbour's angle, or back to the current one when the
	/// direction is 0, then moves currentIndex with wrap-around: from 3 with +1, (3 + 1 + 4) % 4 =
	/// 0; from 0 with -1, 3. Sound and effect change only when the direction is not 0.
	/// </summary>
	private void touchEnd(int touchDirection)
	{
		float fromAngle = rotationAngle * (float)currentIndex + currentRotationAngle;
		float toAngle = rotationAngle * (float)currentIndex + rotationAngle * (float)touchDirection;
		Z_Tools.playRotationAnim(stand.gameObject, 0.5f, new Vector3(0f, fromAngle, 0f), new Vector3(0f, toAngle, 0f), 0);
		currentIndex = (currentIndex + touchDirection + totalCount) % totalCount;
		if (touchDirection != 0)
		{
			G_MusicManager.playEffectMusic("Zhuantai");
			effectPanelManager.changeEffect(playerKinds[currentIndex]);
		}
	}

	/// <summary>
	/// Drops the last character until the label is no wider than inputMaxSize; the zero-width test
	/// ends the loop once the text is empty. The trimmed text is then pushed back to the input so
	/// both hold the same string.
	/// </summary>
	private void refreshInputSize()
	{
		Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(inputLabel.transform);
		while (bounds.max.x != bounds.min.x && bounds.max.x - bounds.min.x > inputMaxSize)
		{
			string text = inputLabel.text;
			inputLabel.text = text.Substring(0, text.Length - 1);
			bounds = NGUIMath.CalculateAbsoluteWidgetBounds(inputLabel.transform);
		}
		if (!inputLabel.text.Equals(input.text))
		{
			input.updateKeyboardText(inputLabel.text);
		}
	}

	private void Update()
	{
		// Trimming runs every frame so typed or random names never stay wider than the limit.
		refreshInputSize();
		if (isShow && !isShowPlayerInfo)
		{
			touchHandler();
		}
		mainCameraPosition = base.transform.position;
		if (isVirbationCamera)
		{
			VibrationCamera();
		}
	}

	/// <summary>
	/// Eight patterns of 20 frames on two axes; StartVirbationCamera maps types 1..8 onto pattern
	/// indices 0..7.
	/// </summary>
	public void InitVirbationCamera()
	{
		float num = 6f;
		virbationCamera = new float[8, 2, 20]
		{
			{
				{
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				},
				{
					0.3f,
					-0.3f,
					-0.3f,
					0.3f,
					0.2f,
					-0.2f,
					-0.2f,
					0.2f,
					0.2f,
					-0.2f,
					-0.2f,
					0.2f,
					0.1f,
					-0.1f,
					-0.1f,
					0.1f,
					0.1f,
					-0.1f,
					-0.1f,
					0.1f
				}
			},
			{
				{
					0.5f,
					-0.5f,
					-0.5f,
					0.5f,
					0.4f,
					-0.4f,
					-0.4f,
					0.4f,
					0.3f,
					-0.3f,
					-0.3f,
					0.3f,
					0.2f,
					-0.2f,
					-0.2f,
					0.2f,
					0.1f,
					-0.1f,
					-0.1f,
					0.1f
				},
				{
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				}
			},
			{
				{
					0.4f,
					-0.8f,
					0.8f,
					-0.8f,
					0.8f,
					-0.8f,
					0.8f,
					-0.8f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				},
				{
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				}
			},
			{
				{
					1f,
					-1f,
					-1f,
					1f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				},
				{
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				}
			},
			{
				{
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				},
				{
					1f,
					-1f,
					-1f,
					1f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				}
			},
			{
				{
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				},
				{
					0.4f,
					-0.4f,
					-0.4f,
					0.4f,
					0.4f,
					-0.4f,
					-0.4f,
					0.4f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				}
			},
			{
				{
					0.5f,
					-0.5f,
					-0.5f,
					0.5f,
					0.4f,
					-0.4f,
					-0.4f,
					0.4f,
					0.3f,
					-0.3f,
					-0.3f,
					0.3f,
					0.2f,
					-0.2f,
					-0.2f,
					0.2f,
					0.1f,
					-0.1f,
					-0.1f,
					0.1f
				},
				{
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				}
			},
			{
				{
					0.1f,
					-0.1f,
					-0.1f,
					0.1f,
					0.1f,
					-0.1f,
					-0.1f,
					0.1f,
					0.1f,
					-0.1f,
					-0.1f,
					0.1f,
					0.1f,
					-0.1f,
					-0.1f,
					0.1f,
					0.1f,
					-0.1f,
					-0.1f,
					0.1f
				},
				{
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f,
					0f
				}
			}
		};
	}

	/// <summary>
	/// Type 0 picks a random pattern among all eight, since the integer Range excludes its upper
	/// bound; type n selects pattern n - 1, so accepted types are 0..8. loop_time sets how many
	/// 20-frame passes play, so (3, 2) runs pattern index 2 for 40 frames. Calling again mid-shake
	/// restarts from frame 0.
	/// </summary>
	public void StartVirbationCamera(int type, int loop_time = 1)
	{
		if (virbationCamera == null)
		{
			InitVirbationCamera();
		}
		virbation_loop_time = loop_time;
		virbationCameraCountIndex = 0;
		isVirbationCamera = true;
		if (type == 0)
		{
			virbationCameraType = UnityEngine.Random.Range(0, virbationCamera.GetLength(0));
		}
		else
		{
			virbationCameraType = type - 1;
		}
	}

	/// <summary>
	/// Only stops stepping; the camera parent keeps its last offset, since the reset to zero
	/// happens only when the loops run out.
	/// </summary>
	public void EndVirbationCamera()
	{
		isVirbationCamera = false;
	}

	/// <summary>
	/// Each frame moves the camera parent to the pattern's x and y for the current frame, with z
	/// taken from this object's local z, so the shake's length depends on frame rate rather than
	/// time.
	/// </summary>
	private void VibrationCamera()
	{
		if (isVirbationCamera)
		{
			exhibitionCamera.transform.parent.localPosition = new Vector3(virbationCamera[virbationCameraType, 0, virbationCameraCountIndex], virbationCamera[virbationCameraType, 1, virbationCameraCountIndex], base.transform.localPosition.z);
			virbationCameraCountIndex++;
			vir_time -= Time.deltaTime;
			if (virbationCameraCountIndex > virbationCamera.GetLength(2) - 1)
			{
				virbation_loop_time--;
				if (virbation_loop_time <= 0)
				{
					exhibitionCamera.transform.parent.localPosition = Vector3.zero;
					isVirbationCamera = false;
				}
				virbationCameraCountIndex = 0;
			}
		}
	}

	/// <summary>
	/// Mouse version of touchHandler; Update in this class calls touchHandler, not this method.
	/// </summary>
	public void mouseHandler()
	{
		if (!Input.GetMouseButtonDown(0) && !Input.GetMouseButtonUp(0) && !Input.GetMouseButton(0))
		{
			return;
		}
		Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// A press records the start point and resets the drag offset; a hold turns the stand by
		// the x change since the previous frame; a release judges the whole travel.
		if (Input.GetMouseButtonDown(0))
		{
			startPoint = vector;
			currentPoint = vector;
			currentRotationAngle = 0f;
			isTouch = true;
		}
		else if (Input.GetMouseButton(0))
		{
			if (isTouch)
			{
				float distance = currentPoint.x - vector.x;
				currentPoint = vector;
				touchRotation(distance);
			}
		}
		else if (Input.GetMouseButtonUp(0) && isTouch)
		{
			// Positive travel means the pointer moved toward lower x: 100 or more gives +1, -100
			// or less gives -1, anything between snaps back. Travel under 5 units that began
			// inside the tap area also counts as a tap.
			float num = startPoint.x - vector.x;
			int touchDirection = 0;
			if (num <= -1f * validDistance)
			{
				touchDirection = -1;
			}
			else if (num >= validDistance)
			{
				touchDirection = 1;
			}
			touchEnd(touchDirection);
			if (Mathf.Abs(num) < 5f && checkClickPlayer(startPoint))
			{
				showPlayerInfo();
			}
			isTouch = false;
		}
	}

	/// <summary>
	/// Reads only the first touch, with the same press, drag and release handling as mouseHandler.
	/// </summary>
	public void touchHandler()
	{
		if (Input.touchCount <= 0)
		{
			return;
		}
		Touch touch = Input.GetTouch(0);
		Vector2 position = touch.position;
		Vector3 vector = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
		if (touch.phase == TouchPhase.Began)
		{
			startPoint = vector;
			currentPoint = vector;
			currentRotationAngle = 0f;
			isTouch = true;
		}
		else if (touch.phase == TouchPhase.Moved)
		{
			if (isTouch)
			{
				float distance = currentPoint.x - vector.x;
				currentPoint = vector;
				touchRotation(distance);
			}
		}
		else if (touch.phase == TouchPhase.Ended)
		{
			if (isTouch)
			{
				// Same swipe thresholds as mouseHandler: travel of at least validDistance moves
				// one kind, a short tap inside the tap area opens the info view.
				float num = startPoint.x - vector.x;
				int touchDirection = 0;
				if (num <= -1f * validDistance)
				{
					touchDirection = -1;
				}
				else if (num >= validDistance)
				{
					touchDirection = 1;
				}
				touchEnd(touchDirection);
				if (Mathf.Abs(num) < 5f && checkClickPlayer(startPoint))
				{
					showPlayerInfo();
				}
			}
			isTouch = false;
		}
		else if (touch.phase == TouchPhase.Canceled)
		{
			// A cancelled touch snaps the stand back to the current kind without changing the
			// selection.
			touchEnd(0);
			isTouch = false;
		}
	}

	/// <summary>
	/// Tests only x and y of the point against the scaled collider bounds; returns false when no
	/// collider is assigned.
	/// </summary>
	private bool checkClickPlayer(Vector3 point)
	{
		bool result = false;
		if (null != playerCollider)
		{
			result = point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
		}
		return result;
	}
}

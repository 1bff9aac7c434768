/// <summary>
/// Drives the end-of-run settlement screen. Awake stretches the background to fit the screen's
/// aspect ratio. Start freezes player and AI control, hides the regular UI, and picks the win or
/// loss object from the manager's death flag. It also fills up to two "level opened" labels from
/// G_GameDataCentre.fubenOpenLevel. SetHuoBiNum is called from outside to show the counts and
/// values of two currencies, and a click handler guarded by the inherited m_isexit flag leaves the
/// fight once, after a delay.
/// </summary>
public class GL_PaoKuUI_SettleAccounts : G_SettleAccountsManager
{
	public System.Collections.Generic.List<C_LabelNumber> huoBiNumLabel;

	public System.Collections.Generic.List<C_LabelNumber> huoBiValueLabel;

	public System.Collections.Generic.List<UnityEngine.GameObject> shengFuObj;

	public UILabel label_openLevelInfo1;

	public UnityEngine.GameObject labelOpen1_1;

	public UILabel label_openLevelInfo2;

	public UnityEngine.GameObject labelOpen2_1;

	public UnityEngine.GameObject xianshihuodong_go;

	private UnityEngine.Vector3 openLevelPosUp;

	private UnityEngine.Vector3 openLevelPosCenter;

	private UnityEngine.Vector3 openLevelPosDown;

	/// <summary>
	/// Keys passed to Z_Tools.ui_chars_get for difficulty names 1 to 4.
	/// </summary>
	private string labelPuTongKey;

	private string labelKunNanKey;

	private string labelJingYingKey;

	private string labelLingZhuKey;

	/// <summary>
	/// NGUI color tags; label text closes each one with "[-]".
	/// </summary>
	private string colorPuTong;

	private string colorKunNan;

	private string colorJingYing;

	private string colorLingZhu;

	private string colorName;

	public GL_PaoKuUI_SettleAccounts() : base()
	{
		openLevelPosUp = new UnityEngine.Vector3(40f, 40f, -50f);
		openLevelPosCenter = new UnityEngine.Vector3(40f, 15f, -50f);
		openLevelPosDown = new UnityEngine.Vector3(40f, -10f, -50f);
		labelPuTongKey = "nanduputong";
		labelKunNanKey = "nandukunnan";
		labelJingYingKey = "nandujingying";
		labelLingZhuKey = "nandulingzhu";
		colorPuTong = "[e7d8cb]";
		colorKunNan = "[288eed]";
		colorJingYing = "[fff112]";
		colorLingZhu = "[ff0000]";
		colorName = "[cec2b7]";
	}

	private void Awake()
	{
		// Integer height-to-width percentage, e.g. 1080x1920 gives 56, so scale 1.4; 1200x1920
		// gives 62, scale 1.2; 1536x2048 gives 75, scale 1.0; every other ratio from 57 up gets
		// 1.2.
		int num = UnityEngine.Screen.height * 100 / UnityEngine.Screen.width;
		if (num < 57)
		{
			bg.transform.localScale = new UnityEngine.Vector3(1.4f, 1f, 1f);
		}
		else
		{
			if (num <= 60 || num > 63)
			{
				if (num <= 70 || num > 75)
				{
					bg.transform.localScale = new UnityEngine.Vector3(1.2f, 1f, 1f);
					return;
				}
				bg.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
				return;
			}
			bg.transform.localScale = new UnityEngine.Vector3(1.2f, 1f, 1f);
		}
	}

	private void Start()
	{
		xianshihuodong_go.SetActive(false);
		if (RENLETEC_WorldManager.getInstance().getDrobleDrop())
		{
			xianshihuodong_go.SetActive(true);
		}
		else
		{
			xianshihuodong_go.SetActive(false);
		}
		G_MusicManager.playEffectMusic("sys05", true, false, 0, 0);
		Const.setGameActorControl(false);
		Const.SetAiControl(false);
		G_PanelRoot.instance.uiRoot.gameObject.SetActive(false);
		C_RebornQueRen.SetHideInAccount(true);
		G_GameDataCentre.hideUI();
		// Index 1 is shown on death, index 0 otherwise, so the list needs at least two entries.
		if (GL_PaoKu_Manager.GetInstance().m_bIsDead)
		{
			shengFuObj[1].SetActive(true);
			shengFuObj[0].SetActive(false);
		}
		else
		{
			shengFuObj[1].SetActive(false);
			shengFuObj[0].SetActive(true);
		}
		OpenLevelPanel();
		// The second animation step plays only when some level was newly opened.
		if (0 < G_GameDataCentre.fubenOpenLevel.Count)
		{
			settleAccountAnimator.Play("settleAccountAnimStep2-1", 0);
		}
	}

	private void OpenLevelPanel()
	{
		label_openLevelInfo1.text = string.Empty;
		label_openLevelInfo2.text = string.Empty;
		if (G_GameDataCentre.fubenOpenLevel.Count <= 0)
		{
			return;
		}
		int num = 0;
		// Dictionary order decides which two entries are shown; the loop stops after the second.
		foreach (int current in G_GameDataCentre.fubenOpenLevel.Keys)
		{
			C_Level_Status c_Level_Status = C_Level_Status_Control.getInstance().getLevelStatusForID(current, 1);
			string text = colorName + c_Level_Status.getLevelName() + "[-] " + getDifficultyStr((int)G_GameDataCentre.fubenOpenLevel[current]);
			switch (num)
			{
			case 0:
				label_openLevelInfo1.text = text;
				break;
			case 1:
				label_openLevelInfo2.text = text;
				break;
			}
			num++;
			if (num > 1)
			{
				break;
			}
		}
		// With one entry, its label moves to the center and the second group is hidden; otherwise
		// both are laid out from the top.
		if (num == 1)
		{
			label_openLevelInfo1.transform.localPosition = openLevelPosCenter;
			labelOpen1_1.transform.localPosition = openLevelPosDown;
			labelOpen2_1.SetActive(false);
			return;
		}
		label_openLevelInfo1.transform.localPosition = openLevelPosUp;
		labelOpen1_1.transform.localPosition = openLevelPosCenter;
		labelOpen2_1.SetActive(true);
	}

	private string getDifficultyStr(int difficulty)
	{
		string result = string.Empty;
		// Values outside 1 to 4 yield an empty string, leaving only the name.
		switch (difficulty)
		{
		case 1:
			result = colorPuTong + "(" + Z_Tools.ui_chars_get(labelPuTongKey) + ")";
			break;
		case 2:
			result = colorKunNan + "(" + Z_Tools.ui_chars_get(labelKunNanKey) + ")";
			break;
		case 3:
			result = colorJingYing + "(" + Z_Tools.ui_chars_get(labelJingYingKey) + ")";
			break;
		case 4:
			result = colorLingZhu + "(" + Z_Tools.ui_chars_get(labelLingZhuKey) + ")";
			break;
		}
		return result;
	}

	public void SetHuoBiNum(int iGold, int iXuanshi, int iGoldNum, int iXuanshiNum)
	{
		// Index 0 holds gold and index 1 holds xuanshi; both lists need two entries.
		huoBiNumLabel[0].show(iGoldNum);
		huoBiNumLabel[1].show(iXuanshiNum);
		huoBiValueLabel[0].show(iGold);
		huoBiValueLabel[1].show(iXuanshi);
	}

	private void onHideSettleClick()
	{
		// m_isexit makes repeated clicks schedule only one exit.
		if (!m_isexit)
		{
			m_isexit = true;
			// Invoke looks the method up by name, so renaming hideSettle breaks this delayed exit.
			Invoke("hideSettle", 1.5f);
		}
	}

	public void hideSettle()
	{
		G_SceneManager.leaveFight(false);
	}
}

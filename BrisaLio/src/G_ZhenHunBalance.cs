/*
 * Runs this mode's settlement panel as a lazily created singleton. show freezes play and hides the
 * main UI, sets the energy bar to its pre-reward value and plays the first animation. onefinish
 * and twofinish advance the sequence, and twofinish lets Update grow the bar to the new total.
 * showCountDown restores the main UI and actor control, starts the return-to-city countdown and
 * destroys the panel, so the next getInstance builds a fresh one.
 */
using UnityEngine;
using System.Collections;

public class G_ZhenHunBalance : MonoBehaviour 
{
	public GameObject xianshihuodong_go;
	
	private static G_ZhenHunBalance instance = null;

	public static G_ZhenHunBalance getInstance()
	{
		if(null == instance) 
		{
			// Built from a Resources prefab on first access and placed beside the main UI root at
			// z -500; the component must sit on the prefab root.
			GameObject levelTemp = Instantiate(Resources.Load("Prefabs/UI/zhenHun/zhenHunBalancePanel")) as GameObject;
			levelTemp.transform.parent = G_PanelRoot.instance.uiRoot.parent;
			levelTemp.transform.localScale = Vector3.one;
			levelTemp.transform.localPosition = new Vector3(  0  , 0, -500);

			instance = levelTemp.GetComponent<G_ZhenHunBalance>();
		}

		return instance;
	}

	/// <summary>
	/// Checks for a panel without creating one, unlike getInstance.
	/// </summary>
	public static bool isExist()
	{
		if(null == instance) 
		{
			return false;
		}
		else
		{
			return true;
		}
	}

    public GameObject m_bg;
    void Awake()
    {
        // Integer percent of height over width: 1080x1920 gives 56 and a scale of 1.4, and
        // 768x1024 gives 75 and a scale of 1.0. Values from 57 to 60, from 64 to 70 and above 75
        // all fall to 1.2.
        int iPer = Screen.height*100 / Screen.width;
        if (iPer < 57)
        {
            m_bg.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        }
        else if (iPer > 60 && iPer <= 63)
        {
            m_bg.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
		else if (iPer > 70 && iPer <= 75)
		{
			m_bg.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
        else
        {
            m_bg.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
    }

	private void OnDestroy()
	{
		// Only the live singleton clears the static reference, so destroying another copy cannot
		// null it.
		if(this == instance)
		{
			instance = null;
		}
	}

    public Animator m_animator;
    public C_LabelNumber m_zhenqi;

    public UISprite m_zhenqi_value;
    public UILabel m_zhenqi_percent;

    public GameObject m_exitobj;
	public UILabel finishTime_label;

    private int currentCountDown;

    // 自动返回城市倒计时15秒
    private int toCityCountDown = 15;

    int m_max_energy;
    int m_current_energy;
    int m_add_erergy;
    bool m_toend;
    
    public void show(int exp,int gold,int zhenQi)
    {
		xianshihuodong_go.SetActive(false);
		if(RENLETEC_WorldManager.getInstance().getDrobleDrop()) {
			xianshihuodong_go.SetActive(true);
		}else {
			xianshihuodong_go.SetActive(false);
		}

        m_add_erergy = zhenQi;
        Const.setGameActorControl(false);
        //----------ai-all-stop------
        Const.SetAiControl(false);
        // The main UI root, the revive prompt and the data-centre UI stay hidden until
        // showCountDown turns them back on.
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(false);
        C_RebornQueRen.SetHideInAccount(true);
        G_GameDataCentre.hideUI();
        // Maximum energy comes from the player's level, with 0 passed as the VIP argument.
        m_max_energy = ChannelEnergy_data_Control.getInstants().GetMaxEnergyByLvVip(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv(),0);
        ArrayList bb = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList();
        G_PulseBaseData temp_gpdata = (G_PulseBaseData)bb[0];
        // The first pulse entry already includes the gained energy, so subtracting it starts the
        // bar at the old value: 500 now, 120 gained and a maximum of 1000 show 380/1000 and a fill
        // of 0.38.
        m_current_energy =temp_gpdata.getEnergy()- m_add_erergy;
        m_starterergy = m_current_energy;
        m_zhenqi_percent.text = m_current_energy + "/" + m_max_energy;

        float currentFill = (float)m_current_energy / (float)m_max_energy;
        m_zhenqi_value.fillAmount = currentFill;

        m_zhenqi.show(0);

        float countSeconds = Time.time - G_GameDataCentre.startTime;
        int TempCdTime = (int)countSeconds;
        int remainM = TempCdTime / 60;
        int remainS = TempCdTime % 60;

        // Elapsed minutes are floored, with a minimum of one: 45 seconds shows 1 and 150 seconds
        // shows 2.
        if(remainM == 0) {
            remainM = 1;
        }
        finishTime_label.text = remainM + Z_Tools.ui_chars_get("fen");

        m_animator.Play("zhenhun1_1");
    }

    public void onefinish()
    {
        m_animator.Play("zhenhun1_2");
    }
    public UISprite zhenQiBgIcon;
    public GameObject cancelBtn;
    public void twofinish()
    {
        // The label jumps to the final total at once, while Update animates the fill.
        m_current_energy = m_current_energy + m_add_erergy;
        m_zhenqi_percent.text = m_current_energy + "/" + m_max_energy;
        m_zhenqi.refreshnum(m_add_erergy);

        m_toend = true;
        m_exitobj.SetActive(true);
    }
    private void animFinish()
    {
        cancelBtn.SetActive(true);
    }

    private void onHideSettleClick()
    {
        showCountDown();
    }

    bool isExecuteUpate;

    float m_starterergy;
	void Update () 
    {
        if (m_toend)
        {
            // The fill climbs at m_zhenqi.m_speed energy per second and is clamped to the total;
            // going from 380 to 500 at speed 100 takes 1.2 seconds.
            m_starterergy += Time.deltaTime * m_zhenqi.m_speed;
            if (m_starterergy >= m_current_energy)
            {
                m_starterergy = m_current_energy;
                m_toend = false ;
            }

            float start = m_starterergy / (float)m_max_energy;
            m_zhenqi_value.fillAmount = start;
        }
    }
	public GameObject balanceBody;
	public UILabel labelExpNum;
    public UILabel labelGoldNum;
    public G_Number zhenQiNum;
	public Transform zhenQiTou;
	public G_IconAnim zhenQiBgAnim;

	float touPosX = 102.0f;
	float touStartY = -80.0f;
	float heightBg = 70.0f;

    float maxFill = 0.915f;
    float minFill = 0.1f;

	float touPosZ;

	
	public void hide()
	{
		transform.gameObject.SetActive(false);
		// Destroying the object runs OnDestroy, which clears the singleton.
		Destroy(gameObject);
	}

    public void showCountDown()
    {
        G_PanelRoot.instance.uiRoot.localPosition = Const.COMMON_SHOW_POSITION;
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(true);
        C_RebornQueRen.SetHideInAccount(false);
        G_GameDataCentre.showUI();
        // Reverses the UI hiding done in show before the panel is destroyed.
        Const.setGameActorControl(true);
        G_GameDataCentre.toCityCountDown = true;
		// 引导4个点击事件
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "cantui");
        hide();
    }
	public void onCancelBtnClick() {
		showCountDown();
	}
}

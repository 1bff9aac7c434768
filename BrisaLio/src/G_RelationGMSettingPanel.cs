/*
 * Form for sending a question to GM support, with a 60-second cooldown between sends.
 * sendBtnHandler rejects placeholder or blank text. Otherwise it sends the chosen type and text,
 * shows a wait dialog and records the send time. Update then shows a countdown label in place of
 * the send sprite until the cooldown has passed. When the server reply arrives through
 * G_SettingManager, acceptServerSendInfoToGMResponse hides the wait dialog, resets the form and
 * shows a confirmation tip.
 */
using UnityEngine;

public class G_RelationGMSettingPanel : MonoBehaviour {

	public G_SettingManager settingManager;

	public UIPopupList questionTypeList;

	public UIInput questionInput;

	public UILabel typeLabel;

    /// <summary>
    /// 冷却
    /// </summary>
    public UILabel m_fasongdaojishi;
    /// <summary>
    /// 控制图片显示
    /// </summary>
    public UISprite m_fasong_sprite;
    /// <summary>
    /// 发送时间
    /// </summary>
    private float m_sendtime = 0f;
    /// <summary>
    /// 冷却时间
    /// </summary>
    private float m_cooltime = 60f;

	private string defaultSelection;
	private string defaultString;

	void Start () {
		// Captured once so that cancel and a successful send can restore the initial type
		// selection and the placeholder text.
		defaultSelection = questionTypeList.selection;
		defaultString = Z_Tools.ui_chars_get("qingshuruxiangxidewentimiaoshu");
		questionInput.defaultText = defaultString;
		questionInput.text = defaultString;
		typeLabel.text = "  " + questionTypeList.selection;
	}

    void Update()
    {
        if (m_sendtime == 0f)
        {
            return;
        }
        float time = Time.time - m_sendtime;
        // Once the elapsed time exceeds the cooldown, the send sprite returns and the countdown
        // label is hidden. The enabled checks avoid toggling both widgets on every frame.
        if (m_cooltime < time)
        {
            if (!m_fasong_sprite.enabled)
            {
                m_fasongdaojishi.enabled = false;
                m_fasong_sprite.enabled = true;
            }
        }
        else
        {
            if (m_fasong_sprite.enabled)
            {
                m_fasongdaojishi.enabled = true;
                m_fasong_sprite.enabled = false;
            }
            // Shows whole seconds left, truncated. If the send was at 100 and the time is now
            // 130.4, this gives (int)29.6 = 29, displayed as "(29)".
            int m = (int)(m_cooltime - time);
            if (m < 0)
            {
                m = 0;
            }
            m_fasongdaojishi.text = "("+m.ToString()+")";
        }
    }

	public void cancelBtnHandler () {
		questionTypeList.selection = defaultSelection;
		questionInput.text = defaultString;
		typeLabel.text = "  " + questionTypeList.selection;
		settingManager.showMainPanel();
	}

	public void sendBtnHandler ()
    {
        if (m_sendtime != 0f)
        {
            float time = Time.time - m_sendtime;
            // A press within the cooldown is ignored without any message.
            if (m_cooltime >= time)
            {
                return;
            }
        }
		// The text is compared to the placeholder because Start pre-fills the input with it.
		if(questionInput.text.Equals(defaultString) || string.IsNullOrEmpty(questionInput.text.Trim())){
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingshuruyouxiaodexinxineirong"), 0f, false);
		} else {
			NetworkManager.getInstants().sendMsgToGM(questionTypeList.selection, questionInput.text);
			C_WaiteControl.ShowDialog();
            m_sendtime = Time.time;
		}	
	}

	public void OnSelectionChange () {
		typeLabel.text = "  " + questionTypeList.selection;
	}

	public void acceptServerSendInfoToGMResponse () {
		C_WaiteControl.HideDialog();
		questionTypeList.selection = defaultSelection;
		questionInput.text = defaultString;
		typeLabel.text = "  " + questionTypeList.selection;
		settingManager.showMainPanel();
		Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xinxiyifasongchenggongwomenjiangyizuikuaisufuyuyijiejueqingnaixindengdai"), 0f, false);
	}
	
}

/*
 * An announcement editor that cleans the typed text and rejects it with a tip if it contains a
 * sensitive word. Otherwise it caches the text in m_showgonggao, sends it as the guild
 * description, raises the waiting dialog and closes.
 */
using UnityEngine;

//公告编辑界面
public class C_GongHuiGongGaoManager : MonoBehaviour {
	public UIInput m_shuru;

	public string m_showgonggao = string.Empty;//用于缓存的公告的字符串

	public void show(){
		this.gameObject.SetActive(true);
		m_shuru.text = string.Empty;
	}

	public void hide(){
		this.gameObject.SetActive(false);
	}

	//发布
	public void fabu(){
		string content = m_shuru.text;
		content = content.Replace("|","").Replace(" ","").Replace("　","").Replace(" ","").Replace("\n","").Replace("\r","");
		if(Z_Tools.checkHasSensitiveWord(content)){
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("mingchengzhonghanyoufeifazifu"));
			m_shuru.text = string.Empty;
			return;
		}

		m_showgonggao = content;

		GuildMessageSender.Instance().editDescription(m_showgonggao);
		C_WaiteControl.ShowDialog();
		
		hide();
	}
}

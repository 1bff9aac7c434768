/*
 * An announcement input panel that cleans the typed text the same way as guild names. If the text
 * contains a sensitive word, it shows a tip and clears the input.
 */
using UnityEngine;

//公会公告设置界面
public class C_GongGaoManager : MonoBehaviour {
	public UIInput m_shuru;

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


	}
}

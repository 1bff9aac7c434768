/*
 * Shows which sex is chosen and passes it to the player panel: 0 lights the female marker and 1
 * the male marker. Any other value leaves the markers unchanged but is still stored in
 * playerPanel.currentSex.
 */
using UnityEngine;

public class G_SexPanelManager : MonoBehaviour {

	/// <summary>
	/// 选择性别的标示符
	/// </summary>
	public GameObject maleSelect;
	public GameObject femaleSelect;
	
	public G_PlayerPanelManager playerPanel;
	
	/// <summary>
	/// 设置默认性别，为0是女，为1时是男
	/// </summary>
	/// <param name="sexMark"></param>
	public void setSex(int sexMark) {
		switch (sexMark) {
		case 0:
			maleSelect.SetActive(false);
			femaleSelect.SetActive(true);
			break;
			
		case 1:
			maleSelect.SetActive(true);
			femaleSelect.SetActive(false);
			break;
		}
		playerPanel.currentSex = sexMark;
	}
	
	/// <summary>
	/// //点击完女性按钮执行
	/// </summary>
	public void clickFemaleBtn() {
		setSex(0);
	}
	
	/// <summary>
	/// //点击男性按钮执行
	/// </summary>
	public void clickMaleBtn() {
		setSex(1);
	}

}

/*
 * Shows one tower floor's label. init writes the floor number in the default colour and reveals
 * the award icon on every fifth floor. changeToFinish appends the cleared text in green and
 * switches the award icon to claimed. changeToFailed replaces the text in red.
 */
using UnityEngine;
//富土塔
//每层状态描述组件
public class G_tierItemState : MonoBehaviour {
	public GameObject iconAwardPanel;

	public GameObject iconUnGet;

	public GameObject iconGet;

	public UILabel tierLabel;

	private int tier;

	//默认颜色
	private Color32 defaultColor = new Color32(225,225,225,255);
	//失败颜色
	private Color32 failedColor = new Color32(255,53,53,255);
	//通关颜色
	private Color32 finishColor = new Color32(62,255,0,255);
	


	public void init(int tier)
	{
		this.tier = tier;
		if(tier % 5 == 0)
		{
			iconAwardPanel.SetActive(true);
		}



		tierLabel.text = tier + Z_Tools.ui_chars_get("ceng");
		tierLabel.color = defaultColor;
	}



	public void changeToFinish()
	{
		tierLabel.text = tier + Z_Tools.ui_chars_get("ceng") + " " + Z_Tools.ui_chars_get("tongguan");
		tierLabel.color = finishColor;
		if(tier % 5 == 0)
		{
			iconUnGet.SetActive(false);
			iconGet.SetActive(true);
		}
	}

	public void changeToFailed()
	{
		tierLabel.text = Z_Tools.ui_chars_get("tiaozhanshibai");
		tierLabel.color = failedColor;
	}
}

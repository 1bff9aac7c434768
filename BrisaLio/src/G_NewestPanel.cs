/*
 * Shows the latest announcement title and text from G_GameDataCentre and keeps a slider and a
 * scroll bar in sync in both directions. Update copies the scroll bar value into the slider every
 * frame, and OnSliderChange pushes slider moves back into the scroll bar. G_SettingManager calls
 * refreshGongGaoInfo each time it shows this panel.
 */
using UnityEngine;

public class G_NewestPanel : MonoBehaviour {
	public G_SettingManager settingManager;

	public UILabel title;
	public UILabel describe;
	public UIScrollBar scroll_bar;
	public UISlider slider;

	void Start () {
		refreshGongGaoInfo ();
	}

	void Update(){
		if(slider.sliderValue != scroll_bar.scrollValue){
			slider.sliderValue = scroll_bar.scrollValue;
		}
	}
	
	public void refreshGongGaoInfo(){
		// A null or empty message leaves the label's previous text in place.
		if(!string.IsNullOrEmpty(G_GameDataCentre.gongGaoActiveTitleMSG)){
			title.text = G_GameDataCentre.gongGaoActiveTitleMSG;
		}
		
		if(!string.IsNullOrEmpty(G_GameDataCentre.gongGaoActiveContentMSG)){
			describe.text = G_GameDataCentre.gongGaoActiveContentMSG;
		}
		//此处为了更新滚动条
        describe.pivot = UIWidget.Pivot.BottomLeft;
        describe.pivot = UIWidget.Pivot.TopLeft;
	}

    public void OnSliderChange()
    {
        scroll_bar.scrollValue = slider.sliderValue;
    }

	public void cancelBtnHandler () {
		settingManager.showMainPanel();
	}

	public void okBtnHandler () {
		settingManager.showMainPanel();
	}
}

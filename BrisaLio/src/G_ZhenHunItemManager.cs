/*
 * Drives one level entry in a draggable list for this mode. init binds the entry to the list's
 * drag panel, reads the level's data and colours the recommended power against the player's score.
 * G_ZhenHunManager owns selection: a click sends it the entry's index, and it calls
 * changeSelectState back.
 */
using UnityEngine;
using System.Collections;

public class G_ZhenHunItemManager : MonoBehaviour 
{
	public UIDragPanelContents dragContents;
	public Animation myAnimation;
	public UISprite bgIcon;
	public UILabel labelLevelName;
	public UILabel labelSuggestLv;
	public UILabel labelSuggestFight;
	public UILabel labelOpenLevel;
	public UISprite select_sp;
	
	private int index;
	private int levelID;
	private G_LevelInformation levelInfo;
	private C_Level_Status levelStatus;
	private bool isOpen;
	
	private string levelLockSpriteName = "icon_lock";
	private string levelNormalSpriteName = "bg_level_info_01";
	private string levelSelectSpriteName = "bg_level_info_02";
	
	public void init(int index,int levelID,UIDraggablePanel dragPanel){
		dragContents.draggablePanel = dragPanel;
		this.index = index;
		this.levelID = levelID;
		G_LevelStateData levelState = Z_Player_Manager.getInstants().getLevelStateData().getLevelStateDataForID(levelID);
		myAnimation.enabled = true;
		select_sp.enabled = false;
		bgIcon.color = Color.white;
		levelInfo = G_LevelInformationControl.getInstance().getLevelInformationForID(levelID);
		levelStatus = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID, 1);

		// Only the first value of each split string is shown.
		string[] suggestLv = Z_Tools.SplitStringToArray(levelInfo.getSuggestLevel());
		string[] suggestPower = Z_Tools.SplitStringToArray(levelInfo.getSuggestPower());

		int temp_value = int.Parse(suggestPower[0]);
		int power = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
		
		string temp_sg = "[ffffff]";
		// The gap is measured relative to the player's power. A recommendation of 15000 against
		// 10000 gives 0.5 and red, 13000 gives 0.3 and light red, and 12000 gives 0.2 and white. A
		// power of 0 makes the float ratio infinite, so any positive recommendation shows red.
		if (temp_value > power) {
            float chazhi = (float)(temp_value - power)/(float)power;
            if (chazhi >= 0.5f)
            {
                temp_sg = "[ff0000]";
            }
            else if (chazhi >= 0.3f && chazhi < 0.5f)
            {
                temp_sg = "[f98282]";
            }
            else
            {
                temp_sg = "[ffffff]";
            }
        }
        else
        {
            temp_sg = "[ffffff]";
        }

        labelLevelName.text = levelStatus.getLevelName ();
		// The suggested-level text is filled, but its label stays hidden.
		labelSuggestLv.enabled = false;
		labelSuggestLv.text = "(" + suggestLv[0] + ")";
        labelSuggestFight.text = temp_sg+Z_Tools.ui_chars_get("tuijianzhanli")+ temp_value.ToString()+"[-]";
		labelOpenLevel.text = string.Empty;
		// Every initialised entry counts as open, so selection and clicks are accepted after init.
		isOpen = true;
	}
	
	public void changeSelectState(bool isSelect)
	{
		if(isOpen)
		{
			if(isSelect)
			{
				select_sp.enabled = true;
			}
			else
			{
				// Deselecting also resets the background tint to white.
				select_sp.enabled = false;
				bgIcon.color = Color.white;
			}
		}
	}

	public string getName()
	{
		return levelStatus.getLevelName ();
	}

	public ArrayList getAwardList()
	{
		return levelInfo.getLevelSpecialEquipID ();
	}

	public G_LevelInformation getLevelInfo(){
		return levelInfo;
	}

	public bool getIsOpen()
	{
		return isOpen;
	}

	void OnClick()
	{
		if(isOpen)
		{
			G_ZhenHunManager.getInstance().changeSelectLevel(index);
		}
	}
}

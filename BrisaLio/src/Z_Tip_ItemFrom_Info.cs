/*
 * One row of the item-source list. Init parses the entry and shows the item with its count. For
 * level entries it also fills the level name, colours the suggested power by how far it exceeds
 * the player's, and greys the button when the level is not open. AutoFind either hides all hall
 * actions and starts path-finding to the level, or calls CheckOpen when the level is locked.
 */
using UnityEngine;

public class Z_Tip_ItemFrom_Info : MonoBehaviour
{
    public Z_OnlyItem only_item;
    public UISprite btn_bg_sp;
    public UILabel btn_label;
    public UILabel label01;
    public UILabel label02;

    private int type;//0 = level_info
    private int level_id;
    private int level_diff;
    private bool isOpen;
    // Use this for initialization
    void Start ()
    {
	
	}

    public void Init(string info, int basic_id,int num)
    {
        // For level entries, index 1 of the parsed entry is the level id and index 2 the
        // difficulty.
        int[] arr = Z_Tools.SplitStringToIntArray(info);
        type = arr[0];
        itemObject i_o = new itemObject();
        i_o.NewItemObject(basic_id);
        only_item.isShowXNum = true;
        only_item.Init(i_o, num, false);
        if(type == 0)//关卡
        {
            level_id = arr[1];
            level_diff = arr[2];
            isOpen = Z_Player_Manager.getInstants().getLevelStateData().checkLevelIsOpen(level_id);
            C_Level_Status c_level = C_Level_Status_Control.getInstance().getLevelStatusForID(level_id,level_diff);
            G_LevelInformation level_info = G_LevelInformationControl.getInstance().getLevelInformationForID(level_id);

            int[] pow_arr = Z_Tools.SplitStringToIntArray(level_info.getSuggestPower());
            // Suggested power is stored per difficulty and read at level_diff - 1, so difficulty 2
            // reads index 1 and difficulty 3 reads index 2.
            int suggest_battle = pow_arr[level_diff - 1];
            int player_battle = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;

            string col = "[ffffff]";
            if(suggest_battle > player_battle )
            {
                // The shortfall relative to the player's power picks the colour. A suggestion of
                // 13000 against 10000 gives 0.3 and pink, 15000 gives 0.5 and red, and anything
                // below 0.3 stays white. A player power of 0 yields infinity, so the colour is
                // red.
                float c =(float)( suggest_battle - player_battle)/((float)player_battle);
                if (c>=0.5f)
                {
                    col = "[ff0000]";
                }
                else if (c >= 0.3f && c<0.5f)
                {
                    col = "[f98282]";
                }
            }
            else
            {
                col = "[ffffff]";
            }

            if (c_level != null)
            {
                label01.text = c_level.getLevelName();
                // Label texts are set only when a level status exists; "[-]" closes the colour
                // tag.
                label02.text = col + Z_Tools.ui_chars_get("tuijianzhandouli") + ":" + suggest_battle + "[-]";
            }
            if (isOpen)
            {
                btn_bg_sp.color = Color.white;
                btn_label.color = Color.white;
            }
            else
            {
                btn_bg_sp.color = Color.gray;
                btn_label.color = Color.gray;
            }
        }
        else if(type == 1)
        {
            
        }
    }

    void AutoFind()
    {
        if (type == 0)
        {
            if (isOpen)
            {
                // For an open level, all hall actions are hidden before path-finding starts.
                Z_Hall_MonoManager.Instance.hideAllAction();
                C_AutoFindPath.CheckPosition(4, level_id);
            }
            else
            {
                C_AutoFindPath.CheckOpen(level_id);
            }
        }
    }
}

/*
 * Shows one equipped title: its icon sprite and, for count titles, a number drawn digit by digit,
 * all grayed when isGet is false. Init fills the sprites from the title data, and UpdateDepth
 * keeps the icon's draw depth in step with the nameplate.
 */
using UnityEngine;

public class Z_Player_UpName_Chenghao : MonoBehaviour {

    public UISprite chenghao_sp;
    public GameObject num_go;
    public UISprite[] num_sps;

    public bool isGet = true;

	// Use this for initialization
	void Start () {
	
	}

    public void Init(int chenghao_id,int player_max_combo_num=-1) {
        num_go.SetActive(false);

        ChenghaoData chenghaoData = ChenghaoDataControl.getInstance().getChengHaoByID(chenghao_id);
        chenghao_sp.spriteName = "chenghao_id_" + chenghaoData.getIconID();
        if (isGet) {
            chenghao_sp.color = Color.white;
        } else {
            chenghao_sp.color = Color.gray;
        }



        int[] pids = Z_Tools.SplitStringToIntArray(chenghaoData.getPid());
        // A first pid of 23 marks a count title whose target is pids[1]. The current count comes
        // from the argument when it is positive, otherwise from the player's stored count. Once
        // the target is reached, the current count, capped at 9999, is shown in place of the
        // target.
        if (pids[0] == 23) {
            num_go.SetActive(true);
            int target_num = pids[1];
            string tartet_num_str = target_num.ToString();
            
            int cur_num = 0;
            if (player_max_combo_num > 0) {
                cur_num = player_max_combo_num;
            } else {
                InfoCount count = Z_Player_Manager.getInstants().getPlayerinfoCount().GetInfoCount(39, 0, null);
                if (count != null) {
                    cur_num = count.getValue1();
                }
            }
                        
            if (cur_num >= target_num) {
                if (cur_num >= 9999) {
                    cur_num = 9999;
                }
                tartet_num_str = cur_num.ToString();
                
            } 


            // Digits are placed least significant first. "128" puts 8 in num_sps[0], 2 in
            // num_sps[1] and 1 in num_sps[2], and disables the rest.
            int sp_i = tartet_num_str.Length - 1;
            for (int i = 0; i < num_sps.Length; i++) {
                if (i < tartet_num_str.Length) {
                    string num_str = tartet_num_str.Substring(sp_i, 1);
                    sp_i--;
                    num_sps[i].spriteName = "chenghao_num_" + num_str;
                    num_sps[i].enabled = true;
                } else {
                    num_sps[i].enabled = false;
                }
                if (isGet) {
                    num_sps[i].color = Color.white;
                } else {
                    num_sps[i].color = Color.gray;
                }
            }
        }

        
    }


    public void UpdateDepth(int depth) {
        chenghao_sp.depth = depth;
    }
}

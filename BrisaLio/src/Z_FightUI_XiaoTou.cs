/*
 * Draws the current count and a best count as digit sprites named "forge_" plus the digit. It
 * redraws only when the count changes, copying the static gold count into the data centre and
 * playing a sound each time.
 */
using UnityEngine;

//沉睡的矿洞使用 石头掉落的数量
public class Z_FightUI_XiaoTou : MonoBehaviour {

	public UISprite[] num_sps;
    public UISprite[] zuigao_sps;
	private int current_num = -1;
    private int zuigao_num = -1;
    private bool m_bZuigao = true; // 改为循环赋值开关

    public void UpdateGetGoldNum(int m_num) {
        if (current_num != m_num ) {
            G_GameDataCentre.longxue_gold_num = Z_FightUI_Manager.xiaotou_get_gold_num;

            // A count of 0 reloads the best from the player's saved stats. Any higher current
            // count then replaces it, and the best row is redrawn only when one of these set
            // m_bZuigao.
            if(m_num == 0)
            {
                zuigao_num = Z_Player_Manager.getInstants().getPlayerinfoCount().GetLongXueGetGold();
                m_bZuigao = true;
            }
            if (zuigao_num < m_num)  // 已通关，最高数小于当次数量，赋值
            {
                zuigao_num = m_num;
                m_bZuigao = true;
            }
            current_num = m_num;  // 本次数量赋值

            string tempStr = current_num.ToString();
            // Digits fill sprites from left to right and unused sprites are hidden. For example,
            // 105 on four sprites shows 1, 0 and 5 and hides the fourth; a number longer than the
            // array shows only its leading digits.
            for (int i = 0; i < num_sps.Length; i++)
            {
                if (i < tempStr.Length)
                {
                    string temp_one = tempStr.Substring(i, 1);
                    num_sps[i].enabled = true;
                    num_sps[i].spriteName = "forge_" + temp_one;
                }
                else
                {
                    num_sps[i].enabled = false;
                }
            }

            if (m_bZuigao) // 为真执行赋值
            {
                string tempStr2 = zuigao_num.ToString();
                for (int i = 0; i < zuigao_sps.Length; i++)
                {
                    if (i < tempStr2.Length)
                    {
                        string temp_one = tempStr2.Substring(i, 1);
                        zuigao_sps[i].enabled = true;   
                        zuigao_sps[i].spriteName = "forge_" + temp_one;
                    }
                    else
                    {
                        zuigao_sps[i].enabled = false;
                    }
                }

                m_bZuigao = false;
            }

            G_MusicManager.playEffectMusic("sys114", true, false, 0, 0);
        }
	}
}

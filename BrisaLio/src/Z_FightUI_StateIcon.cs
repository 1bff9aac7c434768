/*
 * Shows one buff icon. Init sets the sprites, the stack label and a size that grows with the stack
 * count. For buffs with a duration, Update drains the fill, shows the time left and hides the icon
 * when it runs out.
 */
using UnityEngine;

//buff图标
public class Z_FightUI_StateIcon : MonoBehaviour
{
    public UILabel time_label;
    public UILabel label;
    public UISprite sp;
    public UISprite cd_sp;
    public Transform pos_tran;
    private RENLETEC_Buff state_info;//当前状态数据

    // Use this for initialization
    void Start()
    {

    }

    public void Init(RENLETEC_Buff state_info, int ceng, string sp_name)
    {
        this.state_info = state_info;
        updateCengUi(ceng, sp_name);
    }

    private void updateCengUi(int ceng, string sp_name)
    {
        label.enabled = true;

        // A stack count of 1 or less hides the label at normal size. Counts 2 to 4 scale by 1.1 to
        // 1.3, and 5 or more stay at 1.4.
        if (ceng <= 1)
        {
            label.enabled = false;
            pos_tran.localScale = Vector3.one;
        }
        else if (ceng == 2)
        {
            pos_tran.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else if (ceng == 3)
        {
            pos_tran.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        else if (ceng == 4)
        {
            pos_tran.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
        else if (ceng == 5)
        {
            pos_tran.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        }
        else
        {
            pos_tran.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        }

        label.text = ceng.ToString();
        sp.spriteName = sp_name;
        cd_sp.spriteName = sp_name;
    }

    // Update is called once per frame
    void Update()
    {
        if (state_info != null && state_info.isHaveCD)
        {
            // Example: time 30 and aliveTime 5.5 give (int)24.5 = 24, fill 0.8 and a seconds label
            // of 24. A remainder of 125 shows 2 with the minute suffix from the UI strings.
            int alive_time = (int)(state_info.time - state_info.aliveTime);//存活时间
            float pinfen = (float)alive_time / state_info.time;
            sp.fillAmount = pinfen;
            if (alive_time > 0)
            {
                int alive_time_min = alive_time / 60;
                int alive_time_sec = alive_time % 60;
                if (alive_time_min > 0)
                {
                    time_label.text = alive_time_min + Z_Tools.ui_chars_get("danyinhao");
                }
                else
                {
                    time_label.text = alive_time_sec + Z_Tools.ui_chars_get("shuangyinhao");
                }
            }
            else
            {
                // When the remaining time truncates to 0 or less, the icon deactivates itself. The
                // next rebuild in the state row can activate it again.
                gameObject.SetActive(false);
            }
        }
    }
}

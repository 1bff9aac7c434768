/*
 * Shows the current combo count as digit sprites with a grow, shrink, hold, then rise-and-fade
 * animation, and tracks the player's best combo. SetComboNum is called with each count. It
 * rebuilds the digits, picks one of seven tier badges once the count exceeds 30, and restarts the
 * animation through ResetAnim. Update then plays the animation while isChangeNum is set. When the
 * fade ends, or hide is called, the object is deactivated, and a new record is stored on the
 * player info and sent through BattleZoneManager. hide does nothing until Start has set
 * myTransform.
 */
using UnityEngine;

public class Z_FightUI_Combo : MonoBehaviour 
{
    public UISprite combo_str;
    public UISprite[] combo_num_sps;
    public Transform combo_wz_pos_tran;
    public UISprite combo_wz_sp;
    public Transform pos_tran;

	// Use this for initialization
	void Start () 
    {
        myTransform = this.transform;
        // Baseline for records: hide reports only counts above this value.
        my_info_count_max_combo = Z_Player_Manager.getInstants().getPlayerinfoCount().GetMaxComboNum();
	}

    private int combo_ani_num = 10;
    private int current_num = 0;
    private bool isChangeNum = false;
    /// <summary>
    /// Stage: 0 grow, 1 shrink, 2 hold, 3 rise and fade.
    /// </summary>
    private int anim_stype = 0;
    private Transform myTransform;
    private float scale_speed = 15;
    private float cut_speed = 6;
    /// <summary>
    /// Peak scale for stage 0. At scale_speed 15, going from 1 to 1.3 takes about 0.02 s.
    /// </summary>
    private Vector3 scale_end = new Vector3(1.3f,1.3f,1.3f);
    private int combo_ani_index = 0;
    /// <summary>
    /// The rise covers 40 units, which at 160 per second takes 0.25 s.
    /// </summary>
    private float pos_speed = 160;
    public Transform num_tran;

    public int my_info_count_max_combo = 0;
    /// <summary>
    /// -1 means no badge. Values 0 to 6 index combo_wz_sizes and pick sprites combo_icon_01 to
    /// combo_icon_07.
    /// </summary>
    private int combo_wz_index = -1;
    /// <summary>
    /// Needs at least seven entries, because index 6 is used above 1000.
    /// </summary>
    public Vector3[] combo_wz_sizes;

    public void ShowComboWz()
    {
        isShowComboWz = true;
        show_combo_anim_index = 1;
        combo_str.enabled = false;
        combo_wz_pos_tran.gameObject.SetActive(true);
        combo_wz_pos_tran.localScale = Vector3.one;
    }

    private bool isShowComboWz = false;
    private int show_combo_anim_index = 0;

    /// <summary>
    /// A repeated count returns early without touching the display, so the animation is not
    /// restarted for the same number.
    /// </summary>
    public void SetComboNum(int num)
    {
        if (current_num != num)
        {
            isChangeNum = true;
            current_num = num;
            if (current_num > 0)
            {
                // Hundreds-style group by tens, for example 47 gives 4.
                combo_ani_index = current_num / combo_ani_num;
            }
        }else
        {
            return;
        }
        combo_str.enabled = true;
        num_tran.localPosition = Vector3.zero;
        // Tiers are: above 30 gives 0, above 100 gives 1, above 200 gives 2, above 400 gives 3,
        // above 600 gives 4, above 800 gives 5, and above 1000 gives 6. For example, 250 gives
        // index 2, sprite combo_icon_03, and digits shifted to x -87. At 30 or below the badge is
        // hidden, but combo_wz_index keeps its current value.
        if (num <= 30)
        {
            combo_wz_pos_tran.gameObject.SetActive(false);
        }else if (num > 1000)
        {
            if (combo_wz_index != 6)
            {
                combo_wz_index = 6;
            }
            ShowComboWz();
            num_tran.localPosition = new Vector3(-177, num_tran.localPosition.y, num_tran.localPosition.z);
        }else if (num > 800)
        {
            if (combo_wz_index != 5) {
                combo_wz_index = 5;
            }
            ShowComboWz();
            num_tran.localPosition = new Vector3(-87, num_tran.localPosition.y, num_tran.localPosition.z);
        }else if (num > 600)
        {
            if (combo_wz_index != 4)
            {
                combo_wz_index = 4;
            }
            ShowComboWz();
            num_tran.localPosition = new Vector3(-87, num_tran.localPosition.y, num_tran.localPosition.z);
        }else if(num > 400)
        {
            if (combo_wz_index != 3)
            {
                combo_wz_index = 3;
            }
            ShowComboWz();
            num_tran.localPosition = new Vector3(-87, num_tran.localPosition.y, num_tran.localPosition.z);
        }else if(num > 200)
        {
            if (combo_wz_index != 2)
            {
                combo_wz_index = 2;
            }
            ShowComboWz();
            num_tran.localPosition = new Vector3(-87, num_tran.localPosition.y, num_tran.localPosition.z);
        }else if(num > 100)
        {
            if (combo_wz_index != 1)
            {
                combo_wz_index = 1;
            }
            ShowComboWz();
            num_tran.localPosition = new Vector3(-54, num_tran.localPosition.y, num_tran.localPosition.z);
        }else if (num > 30)
        {
            if (combo_wz_index != 0)
            {
                combo_wz_index = 0;
            }
            ShowComboWz();
            num_tran.localPosition = new Vector3(-54, num_tran.localPosition.y, num_tran.localPosition.z);
        }

        string ani_num = string.Empty;
        ani_num = "combo_1_";
        if (combo_wz_index >= 0)
        {
            combo_wz_sp.transform.localScale = combo_wz_sizes[combo_wz_index];
            // "d2" pads to two digits, so index 0 becomes combo_icon_01.
            combo_wz_sp.spriteName = "combo_icon_" + (combo_wz_index + 1).ToString("d2");
        }

        // All digit sprites are hidden first, so a shorter number leaves no stale digits behind.
        foreach (UISprite _sp in combo_num_sps)
        {
            _sp.enabled = false;
        }

        string num_string = current_num.ToString();
        int count = 0;
        // Digits are written from the last character, so combo_num_sps[0] holds the ones digit.
        // For example, 347 gives "combo_1_7", "combo_1_4" and "combo_1_3" in slots 0, 1 and 2. The
        // array needs one slot per digit.
        for (int i = num_string.Length - 1; i >= 0; i--)
        {
            combo_num_sps[count].spriteName = ani_num + num_string.Substring(i, 1);
            combo_num_sps[count].enabled = true;
            count ++;
        }

        // Restores full opacity after a previous fade.
        for (int i = 0; i < combo_num_sps.Length; i ++)
        {
            combo_num_sps[i].color = Color.white;
        }
        combo_str.color = Color.white;
        ResetAnim();
    }

    /// <summary>
    /// Restarts at stage 0 with pos_tran at x 123, y 0 and scale 1. It reactivates the object
    /// because hide deactivates it.
    /// </summary>
    public void ResetAnim()
    {
        anim_stype = 0;
        this.gameObject.SetActive(true);
        pos_tran.localPosition = new Vector3(123, 0, pos_tran.localPosition.z);
        pos_tran.localScale = Vector3.one;
    }

    public void hide(bool isComboEnd = true)
    {
        // Skips all work before Start has run.
        if (myTransform != null)
        {
            combo_wz_index = -1;
            this.gameObject.SetActive(false);
            isChangeNum = false;
            // Only a new record is saved to the player info and sent to the battle zone.
            if (current_num > my_info_count_max_combo)
            {
                my_info_count_max_combo = current_num;
                Z_Player_Manager.getInstants().getPlayeInfo().setCombo_max_num(current_num);
                BattleZoneManager.getInstants().sendPlayerComboInfo(Z_Player_Manager.getInstants().getU_id(), current_num);
            }
            // Only the end of the combo forgets the number; the fade-out keeps it, so the same
            // combo does not pop up again.
            if (isComboEnd)
            {
                current_num = 0;
            }
        }
    }

    private float wait_time = 0;
    /// <summary>
    /// Base y captured when stage 3 begins, so the rise is an offset from a fixed point.
    /// </summary>
    private float s_pos_y = 0;
    private float pos_up_h = 0;


	// Update is called once per frame
	void Update () 
    {
        if (isChangeNum)
        {
            if (anim_stype == 0)//放大
            {
                pos_tran.localScale = Vector3.MoveTowards(pos_tran.localScale, scale_end, scale_speed * Time.deltaTime);
                // Exact comparison works because MoveTowards returns the target once it is within
                // reach.
                if (pos_tran.localScale.x == scale_end.x)
                {
                    anim_stype = 1;
                }
            }else if (anim_stype == 1)//缩小
            {
                pos_tran.localScale = Vector3.MoveTowards(pos_tran.localScale, Vector3.one, scale_speed * Time.deltaTime);
                if (pos_tran.localScale.x == 1)
                {
                    anim_stype = 2;
                    wait_time = 0;
                }
            }else if (anim_stype == 2)//停顿
            {
                wait_time += Time.deltaTime;
                if (wait_time >= 1.0f)
                {
                    wait_time = 0;
                    anim_stype = 3;
                    pos_up_h = 0;
                    s_pos_y = pos_tran.localPosition.y;
                }
            }else if (anim_stype == 3)//上升，渐隐
            {
                // Alpha is (40 - h) / 40, so at h 20 it is 0.5. Once h reaches 40, the object is
                // deactivated, and the alpha set on that frame is zero or below.
                pos_up_h += pos_speed * Time.deltaTime;
                if (pos_up_h >= 40)
                {
                    hide(false);
                }
                Color new_color = new Color(1, 1, 1, (40 -  pos_up_h) / 40);
                for (int i = 0; i < combo_num_sps.Length; i ++)
                {
                    combo_num_sps[i].color = new_color;
                }
                combo_str.color = new_color;
                pos_tran.localPosition = new Vector3(pos_tran.localPosition.x, s_pos_y + pos_up_h, pos_tran.localPosition.z);
            }
        }
	}
}

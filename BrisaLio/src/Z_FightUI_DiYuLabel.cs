/*
 * Shows an experience panel that slides in from x 400 and counts a number up on a label. After a
 * delay it reveals effect objects and, if unlock text was given, an unlock label. Show sets all
 * the state and activates the object. Update then, on each frame while isShow is set, steps the
 * count, runs the timers and moves the panel.
 */
using UnityEngine;

public class Z_FightUI_DiYuLabel : MonoBehaviour
{
    public Transform pos_tran;
    public UILabel exp_num_label;
    public GameObject unlock_label;
    public UILabel unlock_l;
    public GameObject eff_exp_go;
    public GameObject eff_unlock_go;
    public GameObject exp_go;
    public GameObject exp_0_go;

	// Use this for initialization
	void Start ()
    {
        // Parked at x 400 and inactive until Show is called.
        pos_tran.localPosition = in_pos;
        this.gameObject.SetActive(false);
    }

    private float show_time = 0;
    private bool isShow = false;
    private int anim_index = -1;
    private int speed = 800;
    private Vector3 in_pos = new Vector3(400, 0, 0);
    private int exp_speed = 0;
    private int ex_exp_num = 0;
    private int exp_num = 0;
    /// <summary>
    /// Seconds before the effect objects appear, counted down in Update.
    /// </summary>
    public float show_eff_time = 1.3f;
    private bool isShowUnlock = false;

    /// <summary>
    /// ex_exp_num is the starting value shown, and exp_num is the value it counts up to.
    /// </summary>
    public void Show(int ex_exp_num, int exp_num, string unlock_str = null, bool isLastStep = false)
    {
        
        this.ex_exp_num = ex_exp_num;
        this.exp_num = exp_num;
        // The per-frame step is one fiftieth of the gap, using integer division. For example, 0 to
        // 120 gives 2 per frame, about 60 frames. A gap under 50, or a negative gap, gives a step
        // of 1.
        exp_speed = (exp_num - ex_exp_num) / 50;
        if (exp_speed <= 0)
        {
            exp_speed = 1;
        }
        exp_num_label.text = "+" + ex_exp_num;
        eff_exp_go.SetActive(false);
        unlock_label.SetActive(false);
        eff_unlock_go.SetActive(false);
        exp_go.SetActive(false);
        exp_0_go.SetActive(false);
        // exp_go is shown for a positive exp_num, and exp_0_go for zero or less.
        if (exp_num > 0)
        {
            exp_go.SetActive(true);
        }else
        {
            exp_0_go.SetActive(true);
        }
        if (string.IsNullOrEmpty(unlock_str))
        {
            isShowUnlock = false;
        }else
        {
            isShowUnlock = true;
        }
        if (isLastStep)
        {
            unlock_l.text = Z_Tools.ui_chars_get("diyuunlocklabel02");
        }else
        {
            int need_exp = 100;
            // The "XX" placeholder in the text is replaced with the fixed value 100.
            unlock_l.text = Z_Tools.ui_chars_get("diyuunlocklabel01").Replace("XX", need_exp.ToString());
        }
        // Five-second lifetime counted down in Update.
        show_time = 5.0f;
        anim_index = 0;
        isShow = true;
        pos_tran.localPosition = in_pos;
        this.gameObject.SetActive(true);
    }

	// Update is called once per frame
	void Update ()
    {
        if (isShow)
        {
            show_eff_time -= Time.deltaTime;
            if (show_eff_time <= 0)
            {
                if (isShowUnlock)
                {
                    unlock_label.SetActive(true);
                    eff_unlock_go.SetActive(true);
                }
                eff_exp_go.SetActive(true);
            }
            show_time -= Time.deltaTime;
            if (show_time <= 0)
            {
                show_time = 0;
                anim_index = 10;
            }
            ex_exp_num += exp_speed;
            // Clamped so the label stops exactly at exp_num.
            if (ex_exp_num >= exp_num)
            {
                ex_exp_num = exp_num;
            }
            exp_num_label.text = "+" + ex_exp_num;

            if (anim_index == 0)
            {
                // Slides toward x 0 at 800 units per second, so the 400-unit trip takes 0.5 s.
                pos_tran.localPosition = Vector3.MoveTowards(pos_tran.localPosition, Vector3.zero, speed * Time.deltaTime);
                if (pos_tran.localPosition.x == in_pos.x)
                {
                    anim_index = -1;
                }
            }
        }
	}
}

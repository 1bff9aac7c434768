/*
 * Plays the intermediate score-change tip: a plus or minus sign and per-digit sprites that rise in
 * turn. An equipment set count can be shown for one second before the digits. StartUpdateScore
 * lays out the digits, then either waits in Update for the set view to expire or starts the
 * particles at once. Update raises each digit, waits one more second and calls End. End tells the
 * Z_Hall_NewUpScore passed in to lay out and animate its own digits, and shows the big-increase
 * panel when the percentage reaches the configured threshold.
 */
using UnityEngine;

public class Z_Hall_NewUpScore02 : MonoBehaviour {

    public UISprite[] nums;

    public UISprite[] up_nums;

    public Transform[] num_trans;

    public Animator eff_animator;

    public GameObject pos_go;

    public UISprite fuhao_sp;

    public GameObject zhandouli_go;       

    public GameObject equipTao_go;

    public UISprite equip_tao_num_sp;

    private int score_num;

    private bool isStartUpdate;

    private Vector3 end_pos = new Vector3(0, 45, 0);

    private float speed = 150;

    private int move_index;

    private Z_Hall_NewUpScore new_up_score;

    private ParticleSystem[] pss;

    public Z_Hall_BigUpScore BigUp_score;

    private bool isNeedEquip;

    private float equip_wait_time;

    private float up_persend;

    private bool isBigShow;

	// Use this for initialization
	void Start () {
	
	}

    public void StartUpdateScore(int m_score_num , Z_Hall_NewUpScore m_new_up_score, float up_persend )
    {
        fuhao_sp.spriteName = "new_jia";

        // The sign defaults to plus and switches to minus while the hall manager's static flag
        // marks a score decrease.
        if (Z_Hall_MonoManager.isUpdateDownScore)
        {
            fuhao_sp.spriteName = "new_jian";
        }

        this.up_persend = up_persend;
        new_up_score = m_new_up_score;
        score_num = m_score_num;
        move_index = 0;
        // move_index is reset first and the slots are laid out before sprites are assigned, so the
        // rise always starts from digit 0 at the origin.
        ResetPos();
        SetRealNum();
        pos_go.SetActive(true);
        BigUp_score.hide();
        isBigShow = false;
        equip_wait_time = 0;

        // With a set count, isStartUpdate stays false; Update switches to the digit view after one
        // second.
        if (Z_Hall_NewUpScore.Equip_TaoNum != 0)
        {
            zhandouli_go.SetActive(false);
            equipTao_go.SetActive(true);
            isNeedEquip = true;
            // The count uses the same digit sprite set, so 3 selects zhandouli_3.
            equip_tao_num_sp.spriteName = "zhandouli_" + Z_Hall_NewUpScore.Equip_TaoNum;
        }
        else
        {
            zhandouli_go.SetActive(true);
            equipTao_go.SetActive(false);
            isNeedEquip = false;
            isStartUpdate = true;
            ToZhandouli();
        }
        G_MusicManager.playEffectMusic("sys06", true, false, 0, 0);
    }

    public void ToZhandouli()
    {
        eff_animator.Play("New State");
        // Particle systems are collected on the first call and reused afterwards. End clears them
        // through the same array.
        if (pss == null)
        {
            pss = eff_animator.transform.GetComponentsInChildren<ParticleSystem>();
        }
        if (pss != null)
        {
            for (int i = 0; i < pss.Length; i++)
            {
                pss[i].Play();
            }
        }
    }

    public void ResetPos()
    {
        string t_num_str = score_num.ToString();
        int t_num_leng = t_num_str.Length;
       
        for (int i = 0; i < num_trans.Length; i++)
        {
            Transform t_trans = num_trans[i];
            t_trans.gameObject.SetActive(false);
        }
        for (int i = 0; i < t_num_leng; i++)
        {
            // Digits beyond the available slots get no slot.
            if (i < num_trans.Length)
            {
                Transform t_trans = num_trans[i];
                t_trans.gameObject.SetActive(true);
                t_trans.localPosition = Vector3.zero;
            }
        }

        // The group shifts 9 units left per digit: 3 digits give x = 47 - 27 = 20, and 5 digits
        // give x = 2.
        zhandouli_go.transform.localPosition = new Vector3(47 - 9 * t_num_leng, zhandouli_go.transform.localPosition.y, zhandouli_go.transform.localPosition.z);
    }

    public void SetRealNum()
    {
        string t_num_str = score_num.ToString();
        int t_num_leng = t_num_str.Length;
        for (int i = 0; i < t_num_leng; i++)
        {
            string t_str = t_num_str.Substring(i, 1);
            nums[i].spriteName = "zhandouli_" + t_str;
            nums[i].enabled = true;
        }
    }

    /// <summary>
    /// Counts time after the last digit lands. It is reset to 0 only when End fires.
    /// </summary>
    private float wait;

    /// <summary>
    /// Relies on StartUpdateScore having stored new_up_score. Setting isEndUpScore is what lets the
    /// other component's Update start moving its digits.
    /// </summary>
    public void End() // 最终结束，出发升级提示
    {
        isStartUpdate = false;
        new_up_score.isEndUpScore = true;
        new_up_score.ResetPos();
        new_up_score.SetRealNum();
        eff_animator.Play("new_zdl_Tipeff");
        pos_go.SetActive(false);

        if (pss != null)
        {
            for (int i = 0; i < pss.Length; i++)
            {
                pss[i].Clear();
            }
        }

        // Compares the percentage passed to StartUpdateScore with the configured threshold; equal
        // counts as big.
        float t_bigUP = ClientConst.getInstants().getZhandouli_bigUp();
        if (up_persend >= t_bigUP)
        {
            BigUp_score.show();
        }
    }

	// Update is called once per frame
	void Update () {

        if (isNeedEquip)
        {
            // After a full second, switches to the same state the no-set branch of
            // StartUpdateScore enters directly.
            equip_wait_time += Time.deltaTime;
            if (equip_wait_time >= 1)
            {
                equip_wait_time = 0;
                zhandouli_go.SetActive(true);
                equipTao_go.SetActive(false);
                isNeedEquip = false;
                isStartUpdate = true;
                ToZhandouli();
            }
        }
        else
        {
            if (isStartUpdate)
            {
                if (move_index < num_trans.Length && num_trans[move_index].gameObject.activeSelf)
                {
                    num_trans[move_index].localPosition = Vector3.MoveTowards(num_trans[move_index].localPosition, end_pos, speed * Time.deltaTime);
                    if (num_trans[move_index].localPosition.y == end_pos.y)
                    {
                        // The sound replays as each digit lands.
                        G_MusicManager.playEffectMusic("sys06", true, false, 0, 0);
                        move_index++;
                    }
                }
                else
                {
                    wait += Time.deltaTime;        
                    if (wait >= 1)
                    {
                        wait = 0;
                        End();
                    }
                }
            }
        }       
	}
}

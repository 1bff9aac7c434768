/*
 * Shows a score change as digit sprites that rise into place one after another. StartUpdateScore
 * stores the score and starts the Z_Hall_NewUpScore02 tip. That tip later sets isEndUpScore and
 * calls ResetPos and SetRealNum here, and only then does Update begin moving digits. When the last
 * active digit reaches end_pos, the "xintiao" animation plays and updating stops.
 */
using UnityEngine;

public class Z_Hall_NewUpScore : MonoBehaviour {

    public UISprite[] nums;

    public UISprite[] up_nums;

    public Transform[] num_trans;

    public Z_Hall_NewUpScore02 new_up_score_tip;

    public Animator ani_pos;

    private int score_num;

    private bool isStartUpdate;

    private Vector3 end_pos = new Vector3(0, 45, 0);

    private float speed = 150;

    private int move_index;

    public bool isEndUpScore;

    private int up_score;

    private float up_persend;

    /// <summary>
    /// Static count shared with Z_Hall_NewUpScore02, which reads it to decide whether to show the
    /// equipment set view first.
    /// </summary>
    public static int Equip_TaoNum = 0;

	// Use this for initialization
	void Start ()
    {
	
	}

    /// <summary>
    /// 开始显示升级
    /// </summary>
    /// <param name="m_score_num"></param>
    /// <param name="m_up_persend"></param>
    public void StartUpdateScore(int m_score_num, float m_up_persend)
    {
        isEndUpScore = false;
        up_score = m_score_num;
        up_persend = m_up_persend;
        // The tip starts before Equip_TaoNum is cleared below, so it still sees the count set for
        // this update.
        UpScoreTip();
        score_num = m_score_num;
        isStartUpdate = true;
        Equip_TaoNum = 0;

        G_MusicManager.playEffectMusic("sys107", true, false, 0, 0);
    }

    public void UpScoreTip()
    {
        new_up_score_tip.StartUpdateScore(up_score, this , up_persend);
    }

    public void ResetPos()
    {
        // Hides every digit slot, then shows and zeroes one slot per digit of the score. For
        // example, 1234 re-enables slots 0 to 3.
        move_index = 0;
        string t_num_str = score_num.ToString();
        int t_num_leng = t_num_str.Length;

        for (int i = 0; i < num_trans.Length; i++)
        {
            Transform t_trans = num_trans[i];
            t_trans.gameObject.SetActive(false);
        }
        for (int i = 0; i < t_num_leng; i++)
        {
            Transform t_trans = num_trans[i];
            t_trans.gameObject.SetActive(true);
            t_trans.localPosition = Vector3.zero;
        }
    }

    public void SetRealNum()
    {
        string t_num_str = score_num.ToString();
        int t_num_leng = t_num_str.Length;
        for (int i = 0; i < t_num_leng; i++)
        {
            // Each character maps to a sprite named "zhandouli_" plus that digit, so 507 gives
            // zhandouli_5, zhandouli_0 and zhandouli_7.
            string t_str = t_num_str.Substring(i, 1);
            nums[i].spriteName = "zhandouli_" + t_str;
            nums[i].enabled = true;
        }
    }

	// Update is called once per frame
	void Update () {

	    if (isStartUpdate)
	    {
            if (isEndUpScore)
            {
                // Moves one digit at a time. The index advances only when the current digit
                // arrives, and the loop stops at the first inactive slot or the end of the array.
                if (move_index < num_trans.Length && num_trans[move_index].gameObject.activeSelf)
                {
                    num_trans[move_index].localPosition = Vector3.MoveTowards(num_trans[move_index].localPosition, end_pos, speed * Time.deltaTime);
                    // Exact equality holds because MoveTowards returns the target itself once it
                    // is within one step.
                    if (num_trans[move_index].localPosition.y == end_pos.y)
                    {
                        move_index++;
                    }
                }
                else
                {
                    ani_pos.Play("xintiao");
                    isStartUpdate = false;
                }
            }
	    }
	}
}

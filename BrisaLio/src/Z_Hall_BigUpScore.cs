/*
 * Plays a score pop-up. Two background bars widen, then three digit rollers spin, and the pop-up
 * hides itself 2 seconds after the rollers settle. show resets every piece of state, seeds the
 * rollers and plays a sound effect. Update then works through anim_index: 1 widens the bars, and 2
 * waits for the Z_Hall_BigUp_Numnum children to reach their finished state 99.
 */
using UnityEngine;

public class Z_Hall_BigUpScore : MonoBehaviour {
    public UISprite l_bg_sp;
    public UISprite r_bg_sp;
    public GameObject main_go;
    public Z_Hall_BigUp_Numnum[] nums;
    private bool isShow = false;
    private Vector3 l_end_scale = new Vector3(180,76,1);
    private Vector3 r_end_scale = new Vector3(-180,76,1);
    private float wait = 0;
    private int anim_index = 0;
	// Use this for initialization
	void Start () {
	
	}
    public void show()
    {
        this.gameObject.SetActive(true);
        wait = 0;
        anim_index = 1;
        l_bg_sp.transform.localScale = new Vector3(1,l_end_scale.y,l_end_scale.z);
        r_bg_sp.transform.localScale = new Vector3(-1,r_end_scale.y,r_end_scale.z);
        main_go.SetActive(false);
        isShow = true;
        // Random.Range with ints excludes the maximum, so the value is 10 to 98. For example, 57
        // makes the rollers show 0, 5 and 7, and the first digit is always 0.
        int random_num = Random.Range(10,99);
        nums[0].Init(0);
        nums[1].Init(random_num/10);
        nums[2].Init(random_num%10);
        G_MusicManager.playEffectMusic("sys07", true, false, 0, 0);
    }
    public void hide()
    {
        this.gameObject.SetActive(false);
        wait = 0;
        anim_index = 0;
        isShow = false;
    }
	// Update is called once per frame
	void Update () {
        if (isShow)
        {
            if (anim_index == 1)
            {//上面的动态条
                // At 720 units per second, the bars grow from x scale 1 to 180 in about a quarter
                // of a second.
                l_bg_sp.transform.localScale = Vector3.MoveTowards(l_bg_sp.transform.localScale,l_end_scale,720 * Time.deltaTime);
                r_bg_sp.transform.localScale = Vector3.MoveTowards(r_bg_sp.transform.localScale,r_end_scale,720 * Time.deltaTime);
                // Only the left bar is tested, because both bars start at the same size and move
                // at the same rate.
                if (l_bg_sp.transform.localScale.x >= 180)
                {
                    main_go.SetActive(true);
                    anim_index = 2;
                }
            }
            else if (anim_index == 2)
            {
                int num = 0;
                for (int i = 0; i < nums.Length; i++ )
                {
                    if (nums[i].anim_index == 99)
                        num++;
                }
                // The 2 second wait starts only once two or more rollers report 99. The wait adds
                // up only on frames where that holds.
                if (num >= 2)
                {
                    wait += Time.deltaTime;
                    if (wait > 2)
                    {
                        wait = 0;
                        hide();
                    }
                }
            }
        }
	}
}

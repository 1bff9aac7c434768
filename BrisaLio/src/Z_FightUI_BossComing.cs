/*
 * Plays a banner animation when requested. The static Show sets request flags, and Update picks
 * them up on the next frame: it calls Init to reset the sprites, then advances a state number on
 * every frame. The states slide wz_tran in, stretch the wz sprite's height while fading the
 * backgrounds in, hold for 0.7 seconds, and then hide active_go and set isEnd. The request flags
 * are static, so whichever enabled instance updates first consumes them.
 */
using UnityEngine;

public class Z_FightUI_BossComing : MonoBehaviour {
    public UISprite[] bgs;
    public Transform wz_tran;
    public UISprite wz;
    public UISprite guang;
    public GameObject active_go;

	// Use this for initialization
	void Start ()
    {
	}

    /// <summary>
    /// Animation state: 0 idle, 1 slide in, 2 stretch and fade, 3 hold, 4 finish. Init runs only
    /// from state 0, so a Show that arrives mid-animation is dropped rather than restarting it.
    /// </summary>
    private int boss_coming = 0;
    private Vector3 wz_tran_move_end_pos;
    /// <summary>
    /// Local units per second, so the slide from x -1500 to 0 takes about 0.5 s.
    /// </summary>
    private float wz_tran_speed = 3000;
    private Vector3 wz_scale;
    /// <summary>
    /// Height rises from 0.1 to 129 at this rate, which takes about 0.5 s.
    /// </summary>
    private float wz_scale_speed = 258;
    private float wait_time = 0;
    /// <summary>
    /// Static so that callers need no instance reference. Update clears it whether or not the
    /// request started an animation.
    /// </summary>
    private static bool isShow = false;
    /// <summary>
    /// Becomes true at state 4 and is cleared by Show, so other code can poll it for completion.
    /// </summary>
    public static bool isEnd = false;
    /// <summary>
    /// Type 0 uses "boss_coming02" with bgs[0] and bgs[1]. Type 1 uses "boss_coming03" with bgs[2].
    /// Any other value changes no sprite and enables no background.
    /// </summary>
    private static int show_type;

    /// <summary>
    /// Expects bgs to hold at least three sprites.
    /// </summary>
    public void Init()
    {
        bgs [0].enabled = false;
        bgs [1].enabled = false;
        bgs [2].enabled = false;

        // Starting at alpha 0 lets state 2 fade them in from fully transparent.
        bgs[0].color = new Color(1,1,1,0);
        bgs[1].color = new Color(1,1,1,0);
        bgs[2].color = new Color(1,1,1,0);

        wz_tran.localPosition = new Vector3(-1500,wz_tran.localPosition.y,wz_tran.localPosition.z);
        wz_tran_move_end_pos = new Vector3(0,wz_tran.localPosition.y,wz_tran.localPosition.z);

        // wz is flattened to 0.1 in height here, and state 2 stretches it back to 129.
        wz.transform.localScale = new Vector3(wz.transform.localScale.x, 0.1f, wz.transform.localScale.z);
        wz_scale =  new Vector3(wz.transform.localScale.x, 129, wz.transform.localScale.z);

        boss_coming = 1;
        wait_time = 0;

        if (show_type == 0)
        {
            wz.spriteName = "boss_coming02";
            bgs [0].enabled = true;
            bgs [1].enabled = true;
        }
        else if (show_type == 1)
        {
            wz.spriteName = "boss_coming03";
            bgs [2].enabled = true;
        }
        active_go.SetActive(true);
        G_MusicManager.playEffectMusic("sys106", true);
    }

    public static void Show(int type = 0)
    {
        isShow = true;
        isEnd = false;
        show_type = type;
    }

	// Update is called once per frame
	void Update ()
    {
        if (isShow)
        {
            if (boss_coming == 0)
            {
                Init();
            }
            isShow = false;
        }

        if (boss_coming == 1)
        {
            wz_tran.localPosition = Vector3.MoveTowards(wz_tran.localPosition, wz_tran_move_end_pos, wz_tran_speed * Time.deltaTime);
            // MoveTowards returns the target exactly once it is within one step, so this test is
            // reached.
            if (wz_tran.localPosition.x >= wz_tran_move_end_pos.x)
            {
                boss_coming = 2;
            }
        }
        else if (boss_coming == 2)
        {
            wz.transform.localScale = Vector3.MoveTowards(wz.transform.localScale, wz_scale, wz_scale_speed * Time.deltaTime);

            // Vector4.one is opaque white. At 2 per second, alpha goes from 0 to 1 in about 0.5 s,
            // and bgs[0] drives the other two, so all three share one colour.
            bgs[0].color = Vector4.MoveTowards ( bgs[0].color, Vector4.one, 2 * Time.deltaTime);
            bgs[1].color = bgs[0].color;
            bgs[2].color = bgs[0].color;

            if (wz.transform.localScale.y >= wz_scale.y)
            {
                // Both the stretch and the fade must be finished, so the state waits for whichever
                // is slower. Exact equality works because MoveTowards lands on the target.
                if (bgs [1].color.a == 1) {
                    boss_coming = 3;
                }
            }
        }
        else if (boss_coming == 3)
        {
            wait_time += Time.deltaTime;
            if (wait_time >= 0.7f)
            {
                boss_coming = 4;
                wait_time = 0;
            }
        }
        else if (boss_coming == 4)
        {
            // Returning to 0 lets the next Show start a new run.
            boss_coming = 0;
            isEnd = true;
            active_go.SetActive(false);
        }
	}
}

/*
 * Floating combat text. Init splits its string into a type, a text and, for StateName, a state
 * number, then picks the layout, colour and icon for that type and resets the animator. Update
 * waits 0.2 seconds, plays ActorLabel01 once, and destroys the object when the animation is nearly
 * done, setting state to 1 first. "addhp" and "addsp" hide the text label and pass the whole
 * string to the digit-sprite widget instead.
 */
using UnityEngine;

public class Z_FightUI_ActorLabel : MonoBehaviour {
    public int state;//0表示播放中，1表示播放完成

    public GameObject Label_go;
    public UILabel label;
    public UISprite icon;

    public GameObject State_go;
    public UISprite state_sp;

    public GameObject num_go;
    public Z_FightUI_Actornum actor_num;

    private Animator animator;

    private Transform pos_tran;

    public string total_stateName_str;

    private Transform my_parent_tran;

    private Transform myTransform;

    /// <summary>
    /// Delay before the animation starts; Update counts it down.
    /// </summary>
    private float wait_time;
    public void Init(string str,Transform m_my_parent_tran)
    {
        state = 0;

        wait_time = 0.2f;

        isPlayActorLabel01 = false;

        myTransform = transform;

        my_parent_tran = m_my_parent_tran;

        pos_tran = transform.FindChild("pos");
        animator = transform.GetComponent<Animator>();

        // Index 0 is read as the type and index 1 as the display text, so the split must yield at
        // least two parts; StateName also parses index 2 as an int.
        string[] str_array = Z_Tools.SplitStringToArray(str);

        string color_str="[ffffff]";
        Vector3 theScale=new Vector3(20f,20f,20f);

        icon.enabled = true;
        Label_go.SetActive(true);
        State_go.SetActive(false);
        num_go.SetActive(false);
        if (str_array[0].Equals("gold"))
        {
            // Gold and experience gains move under the player's HP widget at a fixed offset.
            transform.parent = G_FightManager.getInstance().self_hp_go.transform;
            transform.localScale = Vector3.one;
            transform.localPosition = new Vector3(100, -80, -100);
            icon.spriteName = "icon_gold";
            color_str = "[00f298]";//绿色
        }
        else if (str_array[0].Equals("exp"))
        {
            transform.parent = G_FightManager.getInstance().self_hp_go.transform;
            transform.localScale = Vector3.one;
            transform.localPosition = new Vector3(100, -80, -100);
            icon.spriteName = "ico_jingyan";
            color_str = "[ffc35b]";
        }
        else if (str_array[0].Equals("addhp"))
        {
            Label_go.SetActive(false);
            actor_num.Init(str);
        }
        else if (str_array[0].Equals("addsp"))
        {
            Label_go.SetActive(false);
            actor_num.Init(str);
        }
        else if (str_array[0].Equals("skillcd"))
        {
            icon.enabled = false;
        }
        else if (str_array[0].Equals("StateName"))
        {
            total_stateName_str = str;

            int type_state = int.Parse(str_array[2]);

            // A nonzero state number shows the sprite "state_name_" plus that number. Zero keeps
            // the text, without an icon, at double scale (40 instead of 20).
            if (type_state != 0)
            {
                Label_go.SetActive(false);
                State_go.SetActive(true);
                state_sp.spriteName = "state_name_" + type_state;
            }
            else
            {
                icon.enabled = false;
                theScale = new Vector3(40f, 40f, 40f);
            }
        }

        // Wraps the text in an NGUI colour tag: white unless the type chose another colour, closed
        // by "[-]".
        label.text = color_str + str_array[1] + "[-]";
        label.transform.localScale = theScale;


        // Puts the animator in its "null" state so the label stays still until Update starts
        // ActorLabel01.
        animator.Play("null");
    }

    bool isPlayActorLabel01;

    void Start () {
	
	}

    void Update()
    {
        wait_time -= Time.deltaTime;

        // While a trailer is being controlled, the delay is skipped and the animation starts at
        // once.
        if (wait_time <= 0f||G_GameDataCentre.Trailer_Data.IsControlingTrailer)
        {
            if (!isPlayActorLabel01)
            {
                animator.Play("ActorLabel01");
                isPlayActorLabel01 = true;
            }
            else if (animator != null)
            {
                // A normalized time of 0.95 on layer 0 counts as finished, and the object is
                // destroyed on that frame.
                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.95f)
                {
                    state = 1;
                    Destroy(this.gameObject);
                }
            }
        }
    }
}

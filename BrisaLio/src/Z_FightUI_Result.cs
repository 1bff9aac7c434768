/*
 * Drives the banner shown at the start and end of a fight. Init caches the transform, animator and
 * collider, then picks sprites, sound and the actor-control value for the given result. Start-type
 * results hide the banner part at once; the others play the result animation. Update does nothing
 * until Init has run. After that it enables clicking once the animation is nearly done, slides the
 * GO child off screen after hide, and for start-type results runs a numbered countdown before
 * restoring control and UI and destroying itself.
 */
using System;
using UnityEngine;

public class Z_FightUI_Result : MonoBehaviour {

    /// <summary>
    /// RESULT_START_FIGHT and RESULT_HUODONG_FUBEN take the countdown path; every other value plays
    /// the animated banner.
    /// </summary>
    public enum FIGHYUI_RESULT
    {
        RESULT_NONE = 0,
        RESULT_START_FIGHT,
        RESULT_WIN_FIGHT,
        RESULT_LOSE_FIGHT,
        RESULT_WINPK_FIGHT,
        RESULT_LOSEPK_FIGHT,
        RESULT_PK_PINGJU,
        RESULT_TIAOZHAN_SUC,
        RESULT_HUODONG_FUBEN
    }

    public FIGHYUI_RESULT result;
    public UISprite wz_left;
    public UISprite wz_middle;
    public UISprite wz_right;
    public UISprite[] bg_sps;
    public UISprite num_sp;
    public UISprite start_sp;
    public UISprite fight_sp;
    public UILabel wz_label;
    private bool isGray = false;
    private Animator animator;
    private BoxCollider box_collider;
    private Transform myTransform;
    private Transform my_GO;

    public UISprite[] huodongWenzi;

    public bool isHuSong = false;

    /// <summary>
    /// Passed to Const.setGameActorControl in Init and again each frame once the banner has slid
    /// out. Only RESULT_TIAOZHAN_SUC sets it true.
    /// </summary>
    private bool actor_control = false;

    /// <summary>
    /// Once set, Update moves GO toward x = 100000 at 5000 units per second and treats x above 5000
    /// as off screen. From x = 0 that takes about one second.
    /// </summary>
    private bool isHide = false;
    private Vector3 hide_pos = new Vector3(100000, 0, 0);
    private float hide_speed = 5000;

    private bool isStartFightTime = false;
    private float start_move_time = 1f;
    /// <summary>
    /// Countdown in seconds for the start number sprites. Its integer part picks the sprite; for
    /// example, 3.4 gives fight_start_03.
    /// </summary>
    private float start_fight_time = 4f;
	// Use this for initialization
	void Start () {
       
	}

    public void Init(FIGHYUI_RESULT m_result,bool isLittleGame=false)
    {

        myTransform = transform;
        // GO is the part that slides away; Update and the start path act on it, not on the root.
        my_GO = transform.FindChild("GO");
        animator = myTransform.GetComponent<Animator>();
        box_collider = myTransform.GetComponent<BoxCollider>();
        wz_label.enabled = false;
        result = m_result;
        wz_left.enabled = false;
        wz_middle.enabled = false;
        wz_right.enabled = false;
        isGray = false;

        num_sp.enabled = false;

        actor_control = false;

        if (result == FIGHYUI_RESULT.RESULT_START_FIGHT || result == FIGHYUI_RESULT.RESULT_HUODONG_FUBEN)
        {

            // Hides the other fight UI; it is shown again when the countdown reaches zero.
            G_GameDataCentre.hideUI();

        }
        else if (result == FIGHYUI_RESULT.RESULT_WIN_FIGHT || result == FIGHYUI_RESULT.RESULT_WINPK_FIGHT)
        {
            wz_left.spriteName = "wz_zhandou01";
            wz_right.spriteName = "wz_shengli";
            for(int i = 0; i < bg_sps.Length; i++){
                bg_sps[i].spriteName = "bg_guang01";
            }
            wz_left.enabled = true;
            wz_right.enabled = true;

            G_MusicManager.playEffectMusic("sys05", true, false, 0, 0);


        }
        else if (result == FIGHYUI_RESULT.RESULT_LOSE_FIGHT || result == FIGHYUI_RESULT.RESULT_LOSEPK_FIGHT)
        {
            wz_left.spriteName = "wz_zhandou02";
            wz_right.spriteName = "wz_shibai";
            for (int i = 0; i < bg_sps.Length; i++)
            {
                bg_sps[i].spriteName = "bg_guang02";
            }
            wz_left.enabled = true;
            wz_right.enabled = true;
            isGray = true;

            G_MusicManager.playEffectMusic("sys21", true, false, 0, 0);


        }
        else if (result == FIGHYUI_RESULT.RESULT_PK_PINGJU)
        {
            wz_left.spriteName = "wz_zhandou02";
            wz_right.spriteName = "wz_shibai";
            for (int i = 0; i < bg_sps.Length; i++)
            {
                bg_sps[i].spriteName = "bg_guang02";
            }
            // A draw enables only the middle sprite, so the left and right names set just above
            // stay hidden.
            wz_middle.enabled = true;

            G_MusicManager.playEffectMusic("sys21", true, false, 0, 0);

        }
        else if (result == FIGHYUI_RESULT.RESULT_TIAOZHAN_SUC)
        {
            wz_left.spriteName = "wz_tiaozhan";
            wz_right.spriteName = "wz_shengli";
            for (int i = 0; i < bg_sps.Length; i++)
            {
                bg_sps[i].spriteName = "bg_guang02";
            }
            wz_left.enabled = true;
            wz_right.enabled = true;

            // Only this result keeps actor control while the banner is up.
            actor_control = true;

            G_MusicManager.playEffectMusic("sys05", true, false, 0, 0);

        }

        // Applied after the result branch, so its background overrides the one chosen there.
        if (isHuSong)
        {
            fight_sp.spriteName = "wz_husong";
            for (int i = 0; i < bg_sps.Length; i++)
            {
                bg_sps[i].spriteName = "bg_guang01";
            }
            G_GameDataCentre.hideUI();
        }

        // Needs at least two entries because index 0 or 1 may be enabled. All are cleared first,
        // so at most one shows, chosen by which configured level range contains the current level.
        if (isLittleGame && huodongWenzi.Length>1)
        {
            foreach (UISprite sp_hd in huodongWenzi)
            {
                sp_hd.enabled = false;
            }

            if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1])
            {
                huodongWenzi[0].enabled = true;
            }
            else if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1])
            {
                huodongWenzi[1].enabled = true;
            }
            
        }


        if (result == FIGHYUI_RESULT.RESULT_START_FIGHT || result == FIGHYUI_RESULT.RESULT_HUODONG_FUBEN)
        {
            // Start-type results never show the banner. GO is turned off and isHide is set, so
            // Update goes straight to the countdown.
            my_GO.gameObject.SetActive(false);
            isHide = true;
        }
        else
        {
            animator.Play("fight_result");
        }

        // Clicks stay blocked until Update sees the animation nearly finished.
        box_collider.enabled = false;
        Const.setGameActorControl(actor_control);

    }


    public void hide()
    {
        isHide = true;
    }


    void OnClick()
    {
        // Ignores clicks once hiding has begun, so leaveFight is called at most once per banner.
        if (isHide)
        {
            return;
        }
        if (result == FIGHYUI_RESULT.RESULT_START_FIGHT || result == FIGHYUI_RESULT.RESULT_HUODONG_FUBEN)
        {
           
        }
        else if (result == FIGHYUI_RESULT.RESULT_WIN_FIGHT || result == FIGHYUI_RESULT.RESULT_WINPK_FIGHT)
        {
            G_SceneManager.leaveFight(false);
        }
        else if (result == FIGHYUI_RESULT.RESULT_LOSE_FIGHT || result == FIGHYUI_RESULT.RESULT_LOSEPK_FIGHT)
        {
            G_SceneManager.leaveFight(false);
        }
        else if (result == FIGHYUI_RESULT.RESULT_PK_PINGJU)
        {
            G_SceneManager.leaveFight(false);
        }
        else
        {
        }
        hide();
    }

	// Update is called once per frame
	void Update () {

        if (animator != null)
        {
            // A normalizedTime of 0.95 or more counts as the animation being done, which enables
            // the collider for clicks.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.95f)
            {
                box_collider.enabled = true;

                start_move_time -= Time.deltaTime;
                if (start_move_time < 0 && result == FIGHYUI_RESULT.RESULT_START_FIGHT || result == FIGHYUI_RESULT.RESULT_HUODONG_FUBEN)
                {
                    hide();
                }
            }
        }
        // For start results in the listed level range or at the single listed id, the UI is hidden
        // every frame; OnDestroy shows it again.
        if (result == FIGHYUI_RESULT.RESULT_START_FIGHT)
        {
            if ((G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1]) ||
                G_GameDataCentre.currentLevelID == 2090303)
            {
                G_GameDataCentre.hideUI();
            }
        }
            

        // Skipped while a level is loading, so both the slide and the countdown pause.
        if (isHide && myTransform != null && !G_LevelLoadingManager.isLoading)
        {
            my_GO.localPosition = Vector3.MoveTowards(my_GO.localPosition, hide_pos, hide_speed * Time.deltaTime);
            // The inactive check lets start-type results, whose GO was turned off in Init, skip
            // the slide.
            if (my_GO.localPosition.x > 5000 || !my_GO.gameObject.activeInHierarchy)
            {
                // Runs every frame until destruction. For start-type results actor_control is
                // false, so control stays off until the countdown ends.
                Const.setGameActorControl(actor_control);
                my_GO.gameObject.SetActive(false);

                if (result == FIGHYUI_RESULT.RESULT_START_FIGHT || result == FIGHYUI_RESULT.RESULT_HUODONG_FUBEN)
                {
                    start_fight_time -= Time.deltaTime;
                    num_sp.enabled = true;
                    // The cast truncates toward zero, so 3.9 and 3.0 both give 3.
                    int start_fight_time_n=(int)start_fight_time;
                    string sp_name = "fight_start_" + start_fight_time_n.ToString("d2");
                    // Switching only when the name changes restarts the number animation once per
                    // whole second. A name with no sprite in the atlas is skipped, and the
                    // previous sprite stays.
                    if (!sp_name.Equals(num_sp.spriteName) && num_sp.atlas.GetSprite(sp_name) != null)
                    {
                        num_sp.spriteName = sp_name;
                        animator.ForceStateNormalizedTime(0);
                        animator.Play("fight_result_num");
                    }

                    // In the last second the number is replaced by the start and fight sprites. At
                    // zero, control, the PK timer and the UI come back and the object is
                    // destroyed.
                    if (start_fight_time <= 1)
                    {
                        start_sp.enabled = true;
                        fight_sp.enabled = true;
                        num_sp.enabled = false;

                        if (start_fight_time <= 0)
                        {
                            Const.setGameActorControl(true);
                            Const.PK_TIME_PAUSE = false;
                            G_GameDataCentre.showUI();
                            G_FightManager.getInstance().changeGameActorHandler();
                            
                            Destroy(gameObject);
                        }
                    }
                    // Returning here keeps the countdown running on later frames instead of
                    // destroying the object now.
                    return;
                }
                Destroy(gameObject);
            }
        }
	}


    void OnDestroy()
    {
        // Shows the UI that Update hides every frame, so it returns whenever this object is
        // destroyed.
        if (result == FIGHYUI_RESULT.RESULT_START_FIGHT)
        {
            if ((G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1]) ||
                G_GameDataCentre.currentLevelID == 2090303)
            {
                G_GameDataCentre.showUI();
            }
        }
    }
}

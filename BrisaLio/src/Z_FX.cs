/*
 * Pooled hit effect that shows a floating damage number or plays a burst of particles at a
 * target's hit point, then returns itself to its pool. The pool manager calls Initialize once and
 * later calls Reset to place and start the effect; Reset stores the hit values and then sets State
 * to ALIVE, and the State setter does all the visual setup for the chosen FX_TYPE. Each frame
 * Update runs EffectLogic or NumberAnimLogic, which set isFinish. On the next frame Update hands
 * the object back through the manager's KillFX, which sets State to DEAD, and that reparents and
 * deactivates it. Reset must not run before Initialize, because the setter uses the cached
 * transform and the manager reference.
 */
using UnityEngine;
using System;

public class Z_FX : MonoBehaviour
{
	/// <summary>
	/// Chooses which branch runs in the State setter, Reset and EffectLogic; the manager's Activate
	/// picks a pooled object by matching this value.
	/// </summary>
	public enum FX_TYPE
    {
        FX_HIT_NUM = 0,
        FX_HIT_EFFECT,
        FX_HIT_EFFECT01,
        FX_HIT_EFFECT02,
        FX_HIT_EFFECT03,
        FX_HIT_EFFECT04,
        FX_DEAD_SOUL,
    }
    /// <summary>
    /// Set by Initialize and read by the manager when it looks for a free object of the requested
    /// kind.
    /// </summary>
    public FX_TYPE fxType = FX_TYPE.FX_HIT_NUM;

    /// <summary>
    /// DEAD is 0, so a new object's _state starts as DEAD before any setter call.
    /// </summary>
    public enum STATE
    {
        DEAD = 0,
        ALIVE,
    }

    /// <summary>
    /// Digit slots. Slot 0 holds the units digit at x = 0 and higher slots step toward negative x,
    /// so the number reads left to right; one spare slot can also hold the "bao" sprite.
    /// </summary>
    public UISprite[] spriteNum;
    public Transform num_offset_pos;
    /// <summary>
    /// Text label used for the healing-style number types 5 to 7 in place of digit sprites.
    /// </summary>
    public UILabel num_label;
    public UISpriteAnimation spriteHitAni;

    private Animation anim;
    private Transform thisTransform;

    protected STATE _state;

    /// <summary>
    /// Copied in by Reset just before State is set to ALIVE, because the setter reads these values.
    /// </summary>
    private int hit_num = 0;
    private int hit_num_type = 0;
    private int hit_effect_type = 0;
    /// <summary>
    /// Set by the per-frame logic once the effect is done, acted on by Update, and cleared only
    /// when the object goes ALIVE again.
    /// </summary>
    private bool isFinish = false;
    private Z_FXManager fx_manager;

    private Animation num_anim;

    public UISprite[] alpha_sps;
    private float[] alpha_sps_a;
    public int max_alpha_index = 0;
    private int alpha_index = 0;


    /// <summary>
    /// Local-space point that NumberAnimLogic moves the number toward.
    /// </summary>
    private Vector3 num_end_pos;
    /// <summary>
    /// Used both as the sideways drift distance for "miss" and as the speed factor in
    /// NumberAnimLogic.
    /// </summary>
    private float num_end_dis = 1;
    private ParticleSystem[] effect_ps;
    public GameObject num_go;
    public UISprite num_sp;

    private float[] scaleNumber = { 3f, 3f, 3f, 2.7f, 2.5f, 2.2f, 2f, 1.9f, 1.8f, 1.7f,1.6f };
    int NumberWidth = 50;

    private float num_offset_y;

    private DaoGuangController trail_controller;

    /// <summary>
    /// The manager sets this on the first object of each pool before Initialize, which skips the
    /// DEAD setup for it.
    /// </summary>
    public bool isShowFirst = false;
    /// <summary>
    /// Set through SetTrack; the DEAD_SOUL branch of the State setter calls into it only when it is
    /// not null.
    /// </summary>
    private RENLETEC.T_trackTarget trackTarget;
    /// <summary>
    /// A value of 1 makes a "miss" drift toward negative x; any other value makes it drift toward
    /// positive x.
    /// </summary>
    private int direction = 0;
    private bool is_show_bao = false;
    private Transform target_pos_tran;
    private float show_frist_wait_time = 0;

    public int scaleNumberIndex = 0;
    /// <summary>
    /// Seconds spent in NumberAnimLogic; once it passes 4, the number is finished whatever its
    /// animation mode.
    /// </summary>
    private float count_num_ani = 0;
    /// <summary>
    /// 0 means play the "HitNumNew" clip and then fade; 1 means no clip and only a slow slide
    /// upward.
    /// </summary>
    private int num_anim_type = 0;

    /// <summary>
    /// Records the starting alpha of each alpha_sps sprite in the same index of alpha_sps_a.
    /// </summary>
    void Start()
    {
        anim = animation;

        alpha_sps_a = new float[alpha_sps.Length];
        for (int i = 0; i < alpha_sps.Length; i++)
        {
            alpha_sps_a[i] = alpha_sps[i].alpha;
        }
    }

	#region public method

	/// <summary>
	/// The setter does all of the work. ALIVE rebuilds the visuals for fxType from the fields that
	/// Reset stored, and DEAD parks the object under the manager and deactivates it.
	/// </summary>
	public STATE State
    {
        get
        {
            return _state;
        }

        set
        {
            _state = value;
            alpha_index = 0;
            switch (_state)
            {
                case STATE.ALIVE:
                    // Restarts the 4-second cap that NumberAnimLogic checks.
                    count_num_ani = 0;
					
                    gameObject.SetActive(true);
                    if (num_go != null)
                    {
                        // num_go is reset because the clip from an earlier use can leave it moved
                        // or scaled.
                        num_go.transform.localPosition = Vector3.zero;
                        num_go.transform.localScale = Vector3.one;
                    }

                    isFinish = false;
                    scaleNumberIndex = 0;

                    if (fxType == FX_TYPE.FX_HIT_NUM)
                    {
                        // The scale starts at 1 (1.6 for "miss") and is divided by 100 at the end
                        // of this branch.
                        thisTransform.localScale = new Vector3(1, 1, 1);
                        num_sp.enabled = false;
                        // A zero hit shows the single "miss" sprite in place of digits.
                        if (this.hit_num == 0)
                        {
                            thisTransform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                            thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y, thisTransform.localPosition.z);
                            for (int i = 0; i < spriteNum.Length; i++)
                            {
                                spriteNum[i].enabled = false;
                            }

                            // Makes the sprite opaque white again, because the fade from its last
                            // use left its alpha near zero.
                            spriteNum[0].color = Vector4.one;
                            spriteNum[0].enabled = true;
                            spriteNum[0].spriteName = "miss";
                            num_anim_type = 0;
                            num_label.enabled = false;

                            // The prefab needs a child named "num_go" with an Animation;
                            // NumPlayAniRandom uses it straight away.
                            num_anim = thisTransform.FindChild("num_go").GetComponent<Animation>();
                            NumPlayAniRandom();

                            // The end point is offset by num_end_dis (1) on x, so a "miss" drifts
                            // sideways while it fades.
                            if (this.direction == 1)
                            {
                                num_end_pos = new Vector3(thisTransform.localPosition.x - num_end_dis, thisTransform.localPosition.y, thisTransform.localPosition.z);
                            }
                            else
                            {
                                num_end_pos = new Vector3(thisTransform.localPosition.x + num_end_dis, thisTransform.localPosition.y, thisTransform.localPosition.z);
                            }

                        }
                        else if (this.hit_num_type == 0 || this.hit_num_type == 1 || this.hit_num_type == 97 || this.hit_num_type == 98 || this.hit_num_type ==99 || this.hit_num_type == 2 || this.hit_num_type == 3 || this.hit_num_type == 4)
                        {
                            num_anim_type = 0;
                            num_label.enabled = false;
                            // For these types the digits come from the raw value's decimal text.
                            string text_temp = this.hit_num.ToString();

                            if (this.hit_num_type == 5 || this.hit_num_type == 6)
                            {
                                text_temp = "+" + text_temp;
                                num_sp.enabled = true;
                                num_sp.transform.localPosition = new Vector3(text_temp.Length * 30, num_sp.transform.localPosition.y, num_sp.transform.localPosition.z);
                            }

                            int count = text_temp.Length;
                            if(num_offset_pos)
                            {
                                num_offset_pos.localPosition = Vector3.zero;
                            }
                            int number_space = 0;
                            float number_space_ratio = 0.6f;
                            // Lays out every slot, hides it, and sets the spacing from
                            // hit_num_type; only the slots needed for digits are shown again
                            // below.
                            for (int i = 0; i < spriteNum.Length; i++)
                            {
                                if(this.hit_num_type == 0)
                                {
                                    number_space = 14;
                                    num_offset_y = 0;
                                }
                                else if(this.hit_num_type == 1)
                                {
                                    number_space = 18;
                                    num_offset_y = 0;
                                }
                                else if (this.hit_num_type == 2 || this.hit_num_type == 3 || this.hit_num_type == 4 || this.hit_num_type == 5 || this.hit_num_type == 6)
                                {
                                    // Types 2 to 6 use bigger digits (30), a tighter step ratio of
                                    // 0.4, and the slide mode in place of the clip.
                                    number_space = 30;
                                    num_offset_y = 0;
                                    num_anim_type = 1;
                                    number_space_ratio = 0.4f;
                                }
                                else if(this.hit_num_type == 97)
                                {
                                    number_space = 14;
                                    num_offset_y = 0;
                                }
                                else if (this.hit_num_type == 98)
                                {
                                    number_space = 14;
                                    num_offset_y = 0;
                                }
                                else
                                {
                                    number_space = 14;
                                    num_offset_y = 0;
                                }

                                spriteNum[i].pivot = UIWidget.Pivot.Center;
                                spriteNum[i].transform.localScale = new Vector3(number_space, number_space, number_space);
                                spriteNum[i].depth = i;
                                // Each slot moves left by number_space × ratio. For type 0 that is
                                // 14 × 0.6 = 8.4, so slot 2 sits at x = −16.8; for type 2 the step
                                // is 30 × 0.4 = 12.
                                spriteNum[i].transform.localPosition = new Vector3(i * (-number_space * number_space_ratio), num_offset_y, 0);
                                spriteNum[i].color = Color.white;
                                spriteNum[i].enabled = false;
                            }
                            if (num_offset_pos)
                            {
                                // This shifts the whole number right by a share of its width,
                                // using integer arithmetic. For example, 3 digits at space 14 give
                                // 14 × 3 / 4 = 10.
                                num_offset_pos.localPosition = new Vector3(number_space * count / 4, 0, 0);
                            }

                            int j = 0;
                            // Reads the text from its last character, so slot j = 0 gets the units
                            // digit.
                            for (int i = count - 1; i >= 0; i--)
                            {
                                // When the text has more characters than there are slots, the
                                // leading, most significant characters get no slot.
                                if (j > spriteNum.Length - 1)
                                    continue;
                                if (this.hit_num_type == 0)
                                {
                                    spriteNum[j].spriteName = "num_01_" + text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 1)
                                {
                                    spriteNum[j].spriteName = "num_02_" + text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 2)
                                {
                                    // Types 2 to 6 share the "num_04_" sprite set and differ only
                                    // by the tint on the slot.
                                    spriteNum[j].color = Color.red;
                                    spriteNum[j].spriteName = "num_04_" + text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 3)
                                {
                                    spriteNum[j].color = Color.green;
                                    spriteNum[j].spriteName = "num_04_"+ text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 4)
                                {
                                    spriteNum[j].color = Color.blue;
                                    spriteNum[j].spriteName = "num_04_" + text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 5)
                                {
                                    spriteNum[j].color = Color.green;
                                    spriteNum[j].spriteName = "num_04_" + text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 6)
                                {
                                    spriteNum[j].color = Color.blue;
                                    spriteNum[j].spriteName = "num_04_" + text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 97)
                                {
                                    spriteNum[j].spriteName = "num_01_" + text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 98)
                                {
                                    spriteNum[j].spriteName = "num_01_" + text_temp.Substring(i, 1);
                                }
                                else if (this.hit_num_type == 99)
                                {
                                    // Type 99 uses its own "num_my_" sprite set.
                                    spriteNum[j].spriteName = "num_my_" + text_temp.Substring(i, 1);
                                }
                                spriteNum[j].enabled = true;
                                j++;
                            }

                            // The "bao" sprite takes the slot after the last digit; it is not
                            // shown when the digits have used every slot.
                            if(is_show_bao && hit_num_type != 97 && j < spriteNum.Length)
                            {
                                spriteNum[j].pivot = UIWidget.Pivot.Right;
                                spriteNum[j].transform.localScale = new Vector3(54, 54, 54);
                                spriteNum[j].spriteName = "bao";
                                spriteNum[j].enabled = true;
                            }

                            // Starts the clip in mode 0 and disables the Animation component in
                            // mode 1.
                            num_anim = thisTransform.FindChild("num_go").GetComponent<Animation>();
                            NumPlayAniRandom();

                            // Both modes end 100 local units above the start; they differ in speed
                            // and fade in NumberAnimLogic.
                            if (num_anim_type == 0)
                            {
                                num_end_pos = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y + 100, thisTransform.localPosition.z);
                            }
                            else if (num_anim_type == 1)
                            {
                                num_end_pos = new Vector3(thisTransform.localPosition.x + 0, thisTransform.localPosition.y + 100, thisTransform.localPosition.z);
                            }
                        }
                        else if (this.hit_num_type == 2 || this.hit_num_type == 3 || this.hit_num_type == 4 || this.hit_num_type == 5 || this.hit_num_type == 6 || this.hit_num_type == 7)
                        {
                            // Types 5, 6 and 7 show the value as label text, so the digit sprites
                            // are hidden and the animation reference is cleared.
                            num_anim = null;
                            num_label.enabled = true;

                            num_anim_type = 1;
                            // The sign is dropped here and a prefix added below, so the label
                            // never shows the raw minus sign.
                            string text_temp = Mathf.Abs(this.hit_num).ToString();
                            for (int i = 0; i < spriteNum.Length; i++)
                            {
                                spriteNum[i].enabled = false;
                            }

                            Color color_value = Color.white;
                            Vector3 scale_value = new Vector3(25, 25, 25);
                            if (this.hit_num_type == 2)
                            {
                                color_value = Color.red;
                                text_temp = "-" + text_temp;
                            }
                            else if(this.hit_num_type == 3)
                            {
                                color_value = Color.green;
                                text_temp = "-" + text_temp;
                            }
                            else if(this.hit_num_type == 4)
                            {
                                color_value = Color.blue;
                                text_temp = "-" + text_temp;
                            }
                            else if(this.hit_num_type == 5)
                            {
                                color_value = Color.green;
                                // The prefix word comes from Z_Tools.ui_chars_get with a key,
                                // followed by "+" and the amount; these types use a smaller scale
                                // of 20.
                                text_temp = Z_Tools.ui_chars_get("huixue") + "+" + text_temp;
                                scale_value = new Vector3(20, 20, 20);
                            }
                            else if (this.hit_num_type == 6)
                            {
                                color_value = Color.blue;
                                text_temp = Z_Tools.ui_chars_get("huilan") + "+" + text_temp;
                                scale_value = new Vector3(20, 20, 20);
                            }
                            else if(this.hit_num_type == 7)
                            {
                                color_value = Color.green;
                                text_temp = Z_Tools.ui_chars_get("xixue") + "+" + text_temp;
                                scale_value = new Vector3(20, 20, 20);
                            }
                            num_label.transform.localScale = scale_value;
                            num_label.color = color_value;
                            num_label.text = text_temp;
                            num_end_pos = new Vector3(thisTransform.localPosition.x + 0, thisTransform.localPosition.y + 100, thisTransform.localPosition.z);
                        }
                        // Brings the number to the 1/100 scale that the manager gives pooled
                        // objects: 1 becomes 0.01 and a "miss" at 1.6 becomes 0.016.
                        thisTransform.localScale = thisTransform.localScale / 100f;
                    }
                    else if (fxType == FX_TYPE.FX_HIT_EFFECT)
                    {
						gameObject.SetActive(true);
                        // The particle systems are gathered again on every activation and all
                        // restarted; EffectLogic polls this same array to know when the effect is
                        // done.
                        effect_ps = this.transform.GetComponentsInChildren<ParticleSystem>();
                        for (int i = 0; i < effect_ps.Length; i++)
                        {
                            effect_ps[i].Play();
                        }
                    }
                    else if (fxType == FX_TYPE.FX_HIT_EFFECT01)
                    {
						gameObject.SetActive(true);
                        effect_ps = this.transform.GetComponentsInChildren<ParticleSystem>();
                        for (int i = 0; i < effect_ps.Length; i++)
                        {
                            effect_ps[i].Play();
                        }
                    }
                    else if (fxType == FX_TYPE.FX_HIT_EFFECT02)
                    {
						gameObject.SetActive(true);
                        effect_ps = this.transform.GetComponentsInChildren<ParticleSystem>();
                        for (int i = 0; i < effect_ps.Length; i++)
                        {
                            effect_ps[i].Play();
                        }
                    }
                    else if (fxType == FX_TYPE.FX_HIT_EFFECT03)
                    {
                        gameObject.SetActive(true);
                        effect_ps = this.transform.GetComponentsInChildren<ParticleSystem>();
                        for (int i = 0; i < effect_ps.Length; i++)
                        {
                            effect_ps[i].Play();
                        }
                    }
                    else if (fxType == FX_TYPE.FX_HIT_EFFECT04)
                    {
                        gameObject.SetActive(true);
                        effect_ps = this.transform.GetComponentsInChildren<ParticleSystem>();
                        for (int i = 0; i < effect_ps.Length; i++)
                        {
                            effect_ps[i].Play();
                        }
                    }
                    else if (fxType == FX_TYPE.FX_DEAD_SOUL)
                    {
                        gameObject.SetActive(true);
                        if (trackTarget != null)
                        {
                            // Looks up the player's hit point with the same three child paths that
                            // Reset uses, and passes it with this effect to the tracker.
                            Transform this_transform = Z_Player_Manager.getInstants().press_controller.myTransform.FindChild("HitPos");
                            if (this_transform == null)
                            {
                                this_transform = Z_Player_Manager.getInstants().press_controller.myTransform.FindChild("MainBone/Bip01/Bip01 Pelvis/HitPos");
                            }
                            if (this_transform == null)
                            {
                                this_transform = Z_Player_Manager.getInstants().press_controller.myTransform.FindChild("MainBone/Bip001/Bip001 Pelvis/HitPos");
                            }
                            trackTarget.ResetDeadSoulFX(this_transform, this);
                        }
                    }

                    // At particle level 0, child systems whose names contain "02" or "03" are
                    // switched off. EffectLogic counts inactive systems as finished, so they do
                    // not delay the kill.
                    if (effect_ps != null && Const.Effect_Level_Particle == 0)
                    {
                        for (int i = 0; i < effect_ps.Length; i++)
                        {
                            if (effect_ps[i].name.Contains("02") || effect_ps[i].name.Contains("03"))
                            {
                                effect_ps[i].gameObject.SetActive(false);
                            }
                        }
                    }

                    break;
                case STATE.DEAD:
                    // Moves the object back under the manager so it no longer follows the target,
                    // then hides it until the next Activate.
                    thisTransform.parent = fx_manager.transform;
                    thisTransform.localPosition = Vector3.zero;
                    gameObject.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Mode 0 plays the fixed "HitNumNew" clip on num_anim; any other mode disables the component,
    /// so num_anim must be set whenever this is called.
    /// </summary>
    public void NumPlayAniRandom()
    {
        if (this.num_anim_type == 0)
        {
            num_anim.enabled = true;
            num_anim.Play("HitNumNew");
        }
        else
        {
            num_anim.enabled = false;
        }
    }

    /// <summary>
    /// Must run before Reset or State: it caches the transform and the manager that the State
    /// setter uses. A show-first object skips the DEAD setup, so it stays active until
    /// UpdateShowFirst retires it.
    /// </summary>
    public void Initialize(Z_FXManager manager,FX_TYPE m_fxType)
    {
        fx_manager = manager;
        fxType = m_fxType;
        thisTransform = transform;
        if (!isShowFirst)
            State = STATE.DEAD;
        if (fxType == FX_TYPE.FX_DEAD_SOUL)
        {
            // DEAD_SOUL prefabs need a DaoGuangController component, which is configured here once
            // for the object's lifetime.
            trail_controller = thisTransform.GetComponent<DaoGuangController>();
            trail_controller.SetTrail(0.5f, 1f);
        }
    }

    public void SetTrack(RENLETEC.T_trackTarget ttt)
    {
        trackTarget = ttt;
    }

    /// <summary>
    /// Places the effect at the target's hit point, stores the hit values, and then goes ALIVE. If
    /// no hit point can be found, it returns early and the object stays DEAD.
    /// </summary>
    public void Reset(Transform target_tran,int m_direction,int num,int num_type,int effect_type,Transform trail_tran,bool m_is_show_bao = false)
    {
        direction = m_direction;
        is_show_bao = m_is_show_bao;
        if (fxType == FX_TYPE.FX_HIT_EFFECT || fxType == FX_TYPE.FX_HIT_EFFECT01 || fxType == FX_TYPE.FX_HIT_EFFECT02 || fxType == FX_TYPE.FX_HIT_EFFECT03 || fxType == FX_TYPE.FX_HIT_EFFECT04 || fxType == FX_TYPE.FX_DEAD_SOUL)
        {
            // The hit point is searched in order: a direct "HitPos" child, then two skeleton
            // paths.
            if (target_tran != null)
            {
                target_pos_tran = target_tran.FindChild("HitPos");
                if (target_pos_tran == null)
                {
                    target_pos_tran = target_tran.FindChild("MainBone/Bip01/Bip01 Pelvis/HitPos");
                }
                if (target_pos_tran == null)
                {
                    target_pos_tran = target_tran.FindChild("MainBone/Bip001/Bip001 Pelvis/HitPos");
                }
            }

            // When trail_tran is given, its lookup replaces the result from target_tran, even if
            // that lookup finds nothing.
            if (trail_tran != null)
            {
                target_pos_tran = trail_tran.FindChild("HitPos");
                if (target_pos_tran == null)
                {
                    target_pos_tran = trail_tran.FindChild("MainBone/Bip01/Bip01 Pelvis/HitPos");
                }
                if (target_pos_tran == null)
                {
                    target_pos_tran = trail_tran.FindChild("MainBone/Bip001/Bip001 Pelvis/HitPos");
                }
            }
            Vector3 pos = Vector3.zero;
            if (target_pos_tran == null)
            {
                return;
            }
            pos = target_pos_tran.position;

            // A small random offset of up to 0.05 on x and y keeps repeated hits from stacking
            // exactly; z is pulled back by 0.3.
            float ranx = UnityEngine.Random.Range(-0.05f, 0.05f);
            float rany = UnityEngine.Random.Range(-0.05f, 0.05f);

            thisTransform.position = new Vector3(pos.x + ranx, pos.y + rany, pos.z - 0.3f);
        }
        else if (fxType == FX_TYPE.FX_HIT_NUM)
        {
            // For hit numbers, target_tran must not be null, because it is used without a check.
            target_pos_tran = target_tran.FindChild("HitPos");
            if (target_pos_tran == null)
            {
                target_pos_tran = target_tran.FindChild("MainBone/Bip01/Bip01 Pelvis/HitPos");
            }
            if (target_pos_tran == null)
            {
                target_pos_tran = target_tran.FindChild("MainBone/Bip001/Bip001 Pelvis/HitPos");
            }
            if (target_pos_tran == null)
            {
                return;
            }
            float ranx = UnityEngine.Random.Range(-0.3f, 0.3f);
            float rany = 0;
            thisTransform.position = new Vector3(target_pos_tran.position.x + ranx, target_pos_tran.position.y + rany, target_pos_tran.position.z - 1.0f);
            thisTransform.eulerAngles = new Vector3(0, 0, 0);
            // Rotation is cleared so the number faces the same way whatever rotation it had
            // before.
            thisTransform.localEulerAngles = new Vector3(0, 0, 0);
        }

        // These must be stored before State is set, because the ALIVE setup reads them.
        this.hit_num = num;
        this.hit_num_type = num_type;
        this.hit_effect_type = effect_type;

        State = STATE.ALIVE;
    }

    /// <summary>
    /// An object flagged as finished is killed at the start of the next frame; this frame's logic
    /// still runs after the kill.
    /// </summary>
    void Update()
    {
        if (isFinish)
        {
            fx_manager.KillFX(this);
        }

        EffectLogic();

        UpdateShowFirst();
    }

    /// <summary>
    /// After 0.5 seconds the show-first object is set DEAD and then treated like any other pooled
    /// object.
    /// </summary>
    public void UpdateShowFirst()
    {
        if (isShowFirst)
        {
            show_frist_wait_time += Time.deltaTime;
            if (show_frist_wait_time > 0.5f)
            {
                State = STATE.DEAD;
                isShowFirst = false;
            }
        }
    }

     /// <summary>
     /// Only the hit-number type and the first three particle types have finish logic here; other
     /// types must be finished from elsewhere.
     /// </summary>
     public void EffectLogic()
     {
         if (fxType == FX_TYPE.FX_HIT_NUM)
         {
             if (gameObject.active && State == STATE.ALIVE)
             {
                 NumberAnimLogic();
             }
         }
         else if (fxType == FX_TYPE.FX_HIT_EFFECT)
         {
             // Counts the systems that have stopped or been switched off; a null array never
             // finishes.
             int background_count = 0;
             if (effect_ps != null)
             {
                 for (int i = 0; i < effect_ps.Length; i++)
                 {
                     if (!effect_ps[i].isPlaying || !effect_ps[i].gameObject.activeSelf)
                     {
                         background_count++;
                     }
                 }

                 // The effect ends when at most one system is still running. With 3 systems it
                 // ends once 2 have stopped, and with one system the test, 0 ≥ 0, passes on the
                 // first frame.
                 if (background_count >= effect_ps.Length - 1)
                     isFinish = true;
             }
         }
         else if (fxType == FX_TYPE.FX_HIT_EFFECT01)
         {
             int background_count = 0;
             if (effect_ps != null)
             {
                 for (int i = 0; i < effect_ps.Length; i++)
                 {
                     if (!effect_ps[i].isPlaying || !effect_ps[i].gameObject.activeSelf)
                     {
                         background_count++;
                     }
                 }

                 if (background_count >= effect_ps.Length - 1)
                     isFinish = true;
             }
         }
         else if (fxType == FX_TYPE.FX_HIT_EFFECT02)
         {
             int background_count = 0;
             if (effect_ps != null)
             {
                 for (int i = 0; i < effect_ps.Length; i++)
                 {
                     if (!effect_ps[i].isPlaying || !effect_ps[i].gameObject.activeSelf)
                     {
                         background_count++;
                     }
                 }

                 if (background_count >= effect_ps.Length - 1)
                     isFinish = true;
             }
         }
     }

     /// <summary>
     /// Drives the floating number each frame and sets isFinish from whichever comes first: the
     /// fade, reaching the end point, or the 4-second cap.
     /// </summary>
     public void NumberAnimLogic()
     {
         if (this.num_anim_type == 0)
         {
             // In mode 0 nothing moves while the "HitNumNew" clip is still playing; the fade
             // starts once it stops.
             if (num_anim != null && num_anim.isPlaying)
             {

             }
             else
             {
                 float alpha_set = 1;
				 
                 foreach (UISprite sp in spriteNum)
                 {
                     // MoveTowards moves the whole colour toward transparent white by at most 3.5
                     // per second. An opaque white sprite falls from alpha 1 to 0.1 in about 0.9 /
                     // 3.5 ≈ 0.26 s.
                     sp.color = Vector4.MoveTowards(sp.color, new Color(1, 1, 1, 0), 3.5f * Time.deltaTime);
                     // Only the last slot's alpha is kept, so the finish test follows the last
                     // sprite in the array.
                     alpha_set = sp.color.a;
                 }

                 thisTransform.localPosition = Vector3.MoveTowards(thisTransform.localPosition, num_end_pos, 3f * num_end_dis * Time.deltaTime);

                 // The number is treated as gone at alpha 0.1, before it is fully transparent.
                 if (alpha_set <= 0.1f)
                 {
                     isFinish = true;
                 }
             }
         }
         else if (this.num_anim_type == 1)
         {
             // Mode 1 moves at num_end_dis (1) local unit per second toward a point 100 units up.
             thisTransform.localPosition = Vector3.MoveTowards(thisTransform.localPosition, num_end_pos, num_end_dis * Time.deltaTime);
             // Finishing needs an exact match with the end point; otherwise the 4-second cap below
             // ends the number.
             if (thisTransform.localPosition.Equals(num_end_pos))
             {
                 isFinish = true;
             }
         }

         // The timer adds time only while this method runs, so it counts only ALIVE hit numbers.
         count_num_ani += Time.deltaTime;

         if (count_num_ani > 4f)
         {
             count_num_ani = 0;
             scaleNumberIndex = 0;
             isFinish = true;
         }
     }

    /// <summary>
    /// Same as assigning State, including all the setup that the setter does.
    /// </summary>
    public void setState(STATE state)
    {
        State = state;
    }
    #endregion
}

using UnityEngine;

/// <summary>
/// Shows an arena result banner and plays its animation. StartResult picks the sprite from the PK
/// state, activates the object, and sets a flag that the next Update turns into a single Play call.
/// </summary>
public class Z_FightUI_AreanResult : MonoBehaviour {
    public Animator ani;
    public UISprite result_sp;

    bool isPlayAni;

    void Start () {
	
	}

    public void StartResult(RENLETEC_ActorControl.PK_STATE result_state) {
        // Acts only for states ordered at or after PK_SUC, and only while the object is hidden, so
        // calling it every frame shows the banner once.
        if (result_state >= RENLETEC_ActorControl.PK_STATE.PK_SUC && gameObject.activeSelf==false) {
            // Default sprite for any qualifying state not matched below.
            string str = "wz_wansheng";
            if (result_state == RENLETEC_ActorControl.PK_STATE.PK_SUC_XIAN)
            {
                str = "wz_xiansheng";
            }
            else if (result_state == RENLETEC_ActorControl.PK_STATE.PK_SUC)
            {
                str = "wz_shengli";
            }
            else if (result_state == RENLETEC_ActorControl.PK_STATE.PK_SUC_WAN)
            {
                str = "wz_wansheng";
            }
            else if (result_state == RENLETEC_ActorControl.PK_STATE.PK_FAIL)
            {
                str = "wz_shibai";
            }
            result_sp.spriteName = str;


            gameObject.SetActive(true);
            isPlayAni = true;

            

        }
    }

    void Update()
    {
        if (isPlayAni) {
            ani.Play("arena_result_wz");
            isPlayAni = false;
        }
    }
}

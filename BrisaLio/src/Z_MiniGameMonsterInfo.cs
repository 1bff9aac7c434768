/*
 * Shows one defeated monster with its name, icon and "X"+count in a mini-game settlement. Init
 * fills the labels and arms the animation, and the caller advances it by calling UpdateAnim each
 * frame. The row appears at scale 2, shrinks to 0.8 while its effect appears, grows to 1.2,
 * settles at 1, waits half a second and then raises isEnd.
 */
using UnityEngine;

public class Z_MiniGameMonsterInfo : MonoBehaviour {

    public UILabel name_label;
    public UILabel num_label;
    public UISprite icon_sp;

    bool isInit = false;
    public GameObject eff_go;
    Z_MiniGameSettleAccount settle_account;

    private Vector3 ani_01 = new Vector3(0.8f, 0.8f, 0.8f);
    private Vector3 ani_02 = new Vector3(1.2f, 1.2f, 1.2f);

    // Use this for initialization
    void Start () {
	    
	}

    public void Init(Z_MiniGameSettleAccount settle_account, int monster_id, int num) {

        this.settle_account = settle_account;
        num_label.text = "X" + num;
        Monster_Info_Data data = Monster_Info_Data_control.getInstants().GetDataByID(monster_id);
        if (data != null) {
            name_label.text = data.getName();
            icon_sp.spriteName = data.getIcon_name();
        }

        anim_index = 1;
        isInit = true;
    }

    /// <summary>
    /// Steps 1 to 5 run in order. Each step 2 to 4 moves the scale 20 units per second toward its
    /// target; MoveTowards lands exactly on the target, so each threshold test is reached.
    /// Shrinking from 2 to 0.8 covers about 2.08 units, roughly 7 frames at 60 fps.
    /// </summary>
    private int anim_index = 0;
    private float wait_time = 0;

    public void UpdateAnim() {
        if (isInit) {
            if (anim_index == 1) {
                transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
                gameObject.SetActive(true);
                anim_index++;
            }
            else if (anim_index == 2) {
                transform.localScale = Vector3.MoveTowards(transform.localScale, ani_01, 20.0f * Time.deltaTime);
                if (transform.localScale.x <= ani_01.x) {
                    anim_index++;
                    // The effect is switched on exactly when the shrink to 0.8 completes, before
                    // the bounce to 1.2.
                    eff_go.SetActive(true);
                }
            }
            else if (anim_index == 3) {
                transform.localScale = Vector3.MoveTowards(transform.localScale, ani_02, 20.0f * Time.deltaTime);
                if (transform.localScale.x >= ani_02.x) {
                    anim_index++;
                }
            }
            else if (anim_index == 4) {
                transform.localScale = Vector3.MoveTowards(transform.localScale, Vector3.one, 20.0f * Time.deltaTime);
                if (transform.localScale.x <= 1.01f) {
                    anim_index++;
                }
            }
            else if (anim_index == 5) {
                wait_time += Time.deltaTime;
                if (wait_time > 0.5f) {
                    wait_time = 0.0f;
                    End();
                }
            }
        } else {
            End();
        }
    }

    public bool isEnd = false;

    /// <summary>
    /// isEnd is what callers can poll. After the wait, anim_index becomes 6, which no branch
    /// handles, so UpdateAnim then does nothing. An uninitialised row calls End on every call.
    /// </summary>
    public void End() {
        isEnd = true;
        anim_index++;
    }
}

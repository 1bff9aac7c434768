/*
 * Shows one reward item in a mini-game settlement. Init fills in the "X"+count text and the icon,
 * then arms a pop-in animation; the caller advances it by calling UpdateAnim each frame. The row
 * grows from 0.01 to full scale and then finishes through End.
 */
using UnityEngine;

public class Z_MiniGameItemInfo : MonoBehaviour {

    public UILabel num_label;
    public UISprite icon_sp;

    bool isInit = false;
    Z_MiniGameSettleAccount settle_account;


    // Use this for initialization
    void Start () {
	    
	}

    public void Init(Z_MiniGameSettleAccount settle_account, int item_id, int num) {

        this.settle_account = settle_account;
        num_label.text = "X" + num;

        Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(item_id);
        if (data != null) {
            string[] img = Z_Tools.SplitStringToArray(data.getResource());
            // The item's resource string must split into at least two parts, because the second
            // part is used as the sprite name.
            icon_sp.spriteName = img[1];
        }
        anim_index = 1;
        isInit = true;
    }

    /// <summary>
    /// 1 is armed, 2 is growing and 3 means finished. End sets 999, which no branch handles, so
    /// later calls do nothing. An uninitialised row calls End at once.
    /// </summary>
    public int anim_index = 0;

    public void UpdateAnim() {
        if (isInit) {
            if (anim_index == 1) {
                transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                gameObject.SetActive(true);
                anim_index++;
            }
            else if (anim_index == 2) {
                transform.localScale = Vector3.MoveTowards(transform.localScale, Vector3.one, 20.0f * Time.deltaTime);
                if (transform.localScale.x >= 0.99f) {
                    anim_index++;
                }
            }
            else if (anim_index == 3) {
                End();
            }
        } else {
            End();
        }
    }

    public void End() {
        anim_index = 999;
    }
}

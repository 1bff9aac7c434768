/*
 * Shows a store tab button as selected or not by comparing its own page state with the one passed
 * in, swapping the background sprite and nudging the text.
 */
using UnityEngine;

public class Z_StoreNew_Btn : MonoBehaviour {
    public Z_StoreNew_Manager.STORE_PAGE_STATE store_page_state;
    public UISprite bg;
    public UISprite line_sp;
    public Transform wz_tran;

    void Start() {

    }

    public void Init(Z_StoreNew_Manager.STORE_PAGE_STATE m_store_page_state) {
        // The selected tab sits at y = -1 and an unselected one at -3.
        if (store_page_state == m_store_page_state) {
            bg.spriteName = "com_bg_red01";
            if (wz_tran) {
                wz_tran.localPosition = new Vector3(0, -1, 0);
            }
            line_sp.enabled = false;
        } else {
            bg.spriteName = "com_bg_red02";
            if (wz_tran) {
                wz_tran.localPosition = new Vector3(0, -3, 0);
            }
            line_sp.enabled = false;
        }
    }
}

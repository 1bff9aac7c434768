/*
 * Manages a three-tab panel by state. ChangeXSState records the chosen tab and marks the buttons
 * dirty, and Update repaints all three buttons once per change, giving the chosen one the
 * "xs_qieye02" background and its xuanzhong sprite. show redoes the button lookups, resets to the
 * first tab every time and moves the panel to the origin. hide moves the panel far off screen
 * instead of deactivating it.
 */
using UnityEngine;

public class Z_XS_PanelManager : MonoBehaviour {

    public enum XS_STATE {
        XS_STATE_NONE,
        XS_STATE_MY,
        XS_STATE_WORLD,
        XS_STATE_STORE,
    }
    /// <summary>
    /// XS_STATE_NONE matches no branch in UpdateFuncButtons, so the buttons keep their look while
    /// the dirty flag is still cleared.
    /// </summary>
    public XS_STATE xs_state = XS_STATE.XS_STATE_NONE;
    public GameObject store_panel_go;
    Z_XS_storePanel store_panel;

    public GameObject xuanshang_panel_go;
    Z_XS_xuanshangPanel xuanshang_panel;

    //func
    public Transform MyButton_tran;
	UISprite my_button_bg_sp;
    UISprite my_button_xuanzhong_sp;

    public Transform WorldButton_tran;
	UISprite world_button_bg_sp;
    UISprite world_button_xuanzhong_sp;

    public Transform StoreButton_tran;
	UISprite store_button_bg_sp;
    UISprite store_button_xuanzhong_sp;

    public bool isUpdateFuncButtons = false;

    Transform myTransform;

    // Use this for initialization
    void Start() {
        show();
    }

    public void hide() {
        // Only x and y move; z is kept.
        myTransform.localPosition = new Vector3(100000.0f, 100000.0f, myTransform.localPosition.z);
    }
    public void show() {
        Init();
        myTransform.localPosition = new Vector3(0.0f, 0.0f, myTransform.localPosition.z);
    } 

    /// <summary>
    /// Must run before Update can repaint, since it caches myTransform and the button sprites.
    /// </summary>
    public void Init() {
        myTransform = transform;

        InitFuncButtons();

        ChangeXSState(XS_STATE.XS_STATE_MY);
    }

    public void InitFuncButtons() {
		// Each button needs children named Background and xuanzhong that carry UISprite
		// components, or these lookups throw.
		my_button_bg_sp = MyButton_tran.FindChild("Background").GetComponent<UISprite>();
        my_button_xuanzhong_sp = MyButton_tran.FindChild("xuanzhong").GetComponent<UISprite>();

		world_button_bg_sp = WorldButton_tran.FindChild("Background").GetComponent<UISprite>();
        world_button_xuanzhong_sp = WorldButton_tran.FindChild("xuanzhong").GetComponent<UISprite>();

		store_button_bg_sp = StoreButton_tran.FindChild("Background").GetComponent<UISprite>();
        store_button_xuanzhong_sp = StoreButton_tran.FindChild("xuanzhong").GetComponent<UISprite>();
    }

    public void ChangeXSState(XS_STATE m_state) {
        xs_state = m_state;
        isUpdateFuncButtons = true;
    }

    void Update() {
        // No repaint happens until Init has cached the transform.
        if (myTransform != null) {
            UpdateFuncButtons();
        }
    }

    public void UpdateFuncButtons() {
        if (isUpdateFuncButtons) {
            if (xs_state == XS_STATE.XS_STATE_MY) {
                my_button_bg_sp.spriteName = "xs_qieye02";
                my_button_xuanzhong_sp.enabled = true;

                world_button_bg_sp.spriteName = "xs_qieye01";
                world_button_xuanzhong_sp.enabled = false;

                store_button_bg_sp.spriteName = "xs_qieye01";
                store_button_xuanzhong_sp.enabled = false;
            }
            else if (xs_state == XS_STATE.XS_STATE_WORLD) {
                my_button_bg_sp.spriteName = "xs_qieye01";
                my_button_xuanzhong_sp.enabled = false;

                world_button_bg_sp.spriteName = "xs_qieye02";
                world_button_xuanzhong_sp.enabled = true;

                store_button_bg_sp.spriteName = "xs_qieye01";
                store_button_xuanzhong_sp.enabled = false;
            }
            else if (xs_state == XS_STATE.XS_STATE_STORE) {
                my_button_bg_sp.spriteName = "xs_qieye01";
                my_button_xuanzhong_sp.enabled = false;

                world_button_bg_sp.spriteName = "xs_qieye01";
                world_button_xuanzhong_sp.enabled = false;

                store_button_bg_sp.spriteName = "xs_qieye02";
                store_button_xuanzhong_sp.enabled = true;
            }
            isUpdateFuncButtons = false;
        }
    }

    /// <summary>
    /// Tab handlers only change state; the repaint happens on the next Update.
    /// </summary>
    void MyButton() {
        ChangeXSState(XS_STATE.XS_STATE_MY);
    }

    void WorldButton() {
        ChangeXSState(XS_STATE.XS_STATE_WORLD);
    }

    void StoreButton() {
        ChangeXSState(XS_STATE.XS_STATE_STORE);
    }

    void onClickCancelBtn() {
        // Hiding keeps the current tab; the next show resets it to the first.
        hide();
    }
}

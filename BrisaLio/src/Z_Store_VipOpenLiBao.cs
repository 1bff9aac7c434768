using UnityEngine;

/// <summary>
/// Shows a badge with the number of claimable VIP gift bundles and opens the VIP page for the
/// bundle at the stored index. Start sets the static isUpdateNum so the first Update reads the
/// counts. Setting the flag again triggers another refresh on the next frame.
/// </summary>
public class Z_Store_VipOpenLiBao : MonoBehaviour {

    public GameObject act_go;
    public UISprite baoxiang_sp;
    public G_NumberTipsPanelManager number_tip_manager;

    public Z_StoreNew_VipManager vip_manager;

    public static bool isUpdateNum = false;

    void Start() {
        isUpdateNum = true;
    }

    int libao_num = 0;
    int libao_index = 0;
    public void UpdateNum() {

        libao_num = Z_Player_Manager.getInstants().getPlayeInfo().getCanLingQuNum(Z_Player_Manager.getInstants());
        libao_index = Z_Player_Manager.getInstants().getPlayeInfo().getCanLingQuIndex(Z_Player_Manager.getInstants());

        // With nothing to claim the badge is hidden and the count label is not updated.
        if (libao_num == 0) {
            act_go.SetActive(false);
        } else {
            act_go.SetActive(true);
            number_tip_manager.refreshNumber(libao_num, false);
        }
    }

    private void OnClick() {

        // An index of 0 opens nothing.
        if (libao_index != 0) {
            vip_manager.showVIPPage(libao_index);
        }
    }

    void Update() {
        if (isUpdateNum) {
            UpdateNum();
            isUpdateNum = false;
        }
    }
}

/*
 * Top-level melee panel that switches between two sub-views, zhenwu and zhanbai. show brings the
 * panel on screen and asks the network layer for melee data. The static isShow flag, raised
 * elsewhere, makes Update open the zhenwu view on the next frame. The static fields share opponent
 * data with other classes.
 */
using UnityEngine;
using System.Collections;

public class Z_LuanDouUIManager : MonoBehaviour
{
    public Z_LuanDouUI_ZhenWu zhenwu_l;
    public Z_LuanDouUI_ZhanBai zhanbai_l;
    public Z_LuanDouUI_UpButton zhenwu_button;
    public Z_LuanDouUI_UpButton zhanbai_button;
    public int ui_type ;
    /// <summary>
    /// Values of ui_type accepted by SetUIType. Any other value only stores ui_type and changes
    /// nothing visible.
    /// </summary>
    public static int luandou_zhenwu = 0;
    public static int luandou_zhanbai = 1;
    public static ArrayList other_player_managers = new ArrayList();
    public static Z_Player_Manager other_player_manager;
    public static int other_player_jiangpai_num;
	public static bool isUpdateOtherPlayer;
	public static bool isUpdateOtherPlayerInfos;
   
    /*
     * 
     * unity生命周期-初始化
     */
    void Start()
    {
    }
	
    // 显示
    public void show()
    {
        C_CommMainbgManager.SetShow(1, true);
        this.transform.localPosition = new Vector3(0, 0, this.transform.localPosition.z);
        // A pending winner uid takes priority. It triggers a ResetOpp refresh and is then cleared
        // so the next show falls back to getLuandou.
        if (!string.IsNullOrEmpty(Z_Hall_MonoManager.luandou_pk_win_player_uid)) {
            NetworkManager.getInstants().refreshLuandou(LuandouRefreshType.ResetOpp, Z_Hall_MonoManager.luandou_pk_win_player_uid);
            Z_Hall_MonoManager.luandou_pk_win_player_uid = string.Empty;
        } else {
            NetworkManager.getInstants().getLuandou();
        }
    }

	/// <summary>
	/// One-shot flag. Update consumes it and resets it, so the view switch happens once per raise.
	/// </summary>
	public static bool isShow = false;
    void Update()
    {
        if (isShow) {
            this.SetUIType(luandou_zhenwu);
            isShow = false;
        }
    }

    /// <summary>
    /// 设置UI类型显示
    /// </summary>
    /// <param name="type"></param>
    public void SetUIType(int type) {
        ui_type = type;
        if (ui_type == luandou_zhenwu)
        {
            zhenwu_l.self_player_go.SetActive(true);
            zhenwu_l.other_player_go.SetActive(true);
            zhenwu_l.show(this);
            zhanbai_l.hide();
        }
        else if (ui_type == luandou_zhanbai)
        {
            // Switching to zhanbai only hides zhenwu's two player objects and leaves zhenwu_l
            // itself active.
            zhenwu_l.self_player_go.SetActive(false);
            zhenwu_l.other_player_go.SetActive(false);
            zhanbai_l.show(this);
        }
    }

    /// <summary>
    ///  隐藏
    /// </summary>
    public void hide()
    {
        C_CommMainbgManager.SetHide();
        if (this.transform != null)
        {
            // The panel is hidden by moving it far off screen to (10000, 10000) rather than
            // deactivating it. show moves it back to x=0, y=0.
            this.transform.localPosition = new Vector3(10000, 10000, this.transform.localPosition.z);
        }
        zhenwu_l.hide();
        zhanbai_l.hide();

        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            // Removes this hide handler from the hall's pending hide actions, but only when both
            // the level manager and the hall manager exist.
            Z_Hall_MonoManager.Instance.ClearHideActionList(this.hide);
        }
    }

    #region button
    /// <summary>
    /// [点击事件] 关闭
    /// </summary>
    void BackButton()
    {
        hide();
    }

    /// <summary>
    /// [点击事件] 显示整屋
    /// </summary>
    void ZhenWuButton()
    {
        SetUIType(luandou_zhenwu);
    }

    /// <summary>
    /// [点击事件] 显示战绩
    /// </summary>
    void ZhanBaiButton()
    {
        SetUIType(luandou_zhanbai);
    }
    #endregion
}

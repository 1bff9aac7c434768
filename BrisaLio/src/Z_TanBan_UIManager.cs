/*
 * Runs the tanbao screen: a six-column grid of cubes, a reward list, a mibao list and counters for
 * moves, action points and refresh cost. show slides the panel into view, fetches the
 * Z_Player_TanBaoManager if it is still missing and sets isUpdateUI, so the next Update rebuilds
 * the grid, rewards and labels. The manager's isUpdateCubes flag triggers the same rebuild, and
 * both flags are cleared afterwards. When a click-driven rebuild leaves no cube that can be
 * opened, a refresh prompt appears about a second later. Update also releases the shared cube
 * click lock, and hide moves the panel far off-screen.
 */
using UnityEngine;

public class Z_TanBan_UIManager : MonoBehaviour
{
    Z_Player_TanBaoManager tanbao_manager;

    public UITable cube_table;
    public UITable jiangli_table;
    public UITable mibao_table;

    public UILabel refresh_money_label;
    public UILabel move_num_label;
    public UILabel xingdongli_num_label;
    //UICube prefab
    GameObject tanbao_cube_prefab;
    GameObject tanbao_jiangli_prefab;
    public GameObject ui_tishikuang_eff_go;

    /// <summary>
    /// Set by show to force one full rebuild on the next frame, even if the manager reports no
    /// change.
    /// </summary>
    bool isUpdateUI = false;

    /// <summary>
    /// A no-move result arms the delayed refresh prompt only while this is true, and Update resets
    /// it once the prompt is shown.
    /// </summary>
    public static bool isClickUpdate = false;
    /// <summary>
    /// Set by UpdateCubes when no cube can be opened after a click. Update then counts
    /// wait_no_move_t up to one second before showing the prompt.
    /// </summary>
    bool isShowNoMove = false;
    float wait_no_move_t = 0;
    void Start()
    {

    }
    public void show()
    {

        #region zhujiemian_ani
        C_CommMainbgManager.SetShow(0);
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        isUpdateUI = true;

        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("tanbao"), string.Empty);

        isShowNoMove = false;

        // Clears the shared cube click lock, so a lock left from an earlier visit does not block
        // the first click.
        Z_TanBao_UICube.isOnClick = false;

        if (tanbao_manager == null)
        { 
            tanbao_manager = Z_Player_Manager.getInstants().GetTanBaoManager();
        }
        ShowMiBaoItem();
        #endregion
    }

    public void ShowMiBaoItem()
    {
        // Each id from the configured mibao list gets one reward cell, reused by its two-digit
        // child name.
        int[] mibao_ids = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getTanbao_mibao_ids());
        for (int i = 0; i < mibao_ids.Length; i++)
        {
            int item_id = mibao_ids[i];
            int item_num = 0;
            int bag_num = tanbao_manager.GetItemGettedNum(item_id);

            int num = item_num - bag_num;

            if (tanbao_jiangli_prefab == null)
            {
                tanbao_jiangli_prefab = Z_Tools.LoadResourcesPrefab("UI/TanBao/TanBaoJIangli");
            }
            // Cells are found by name, so repeated calls reuse the same children. Index 3 maps to
            // TanBaoJIangli_03, and a missing cell is cloned from the prefab.
            Transform new_jiangli = mibao_table.transform.FindChild("TanBaoJIangli_" + i.ToString("d2"));

            if (new_jiangli == null)
            {
                GameObject go = (GameObject)GameObject.Instantiate(tanbao_jiangli_prefab);
                new_jiangli = go.transform;
            }

            new_jiangli.name = "TanBaoJIangli_" + i.ToString("d2");
            new_jiangli.parent = mibao_table.transform;
            new_jiangli.localPosition = Vector3.zero;
            new_jiangli.localScale = Vector3.one;

            Z_TanBao_Jiangli jiangli = new_jiangli.GetComponent<Z_TanBao_Jiangli>();
            itemObject temp_io = Z_Tools.createItemObject(item_id, num, 0);
            // The count label is hidden for mibao cells.
            jiangli.Init(temp_io, false);
        }
        mibao_table.Reposition();
    }
    void Update()
    {
        if (tanbao_manager == null)
        {
            tanbao_manager = Z_Player_Manager.getInstants().GetTanBaoManager();
        }

        if (tanbao_manager != null)
        {
            // Either flag triggers a rebuild. Both are cleared afterwards, so the next rebuild
            // waits for a new change.
            if (tanbao_manager.isUpdateCubes || isUpdateUI)
            {
                UpdateCubes();
                UpdateJiangli();
                UpdateLabels();
                isUpdateUI = false;

                tanbao_manager.isUpdateCubes = false;
            }
            if (isShowNoMove)
            {
                wait_no_move_t += Time.deltaTime;
                // Once a second of frame time has built up, the prompt offers RefreshButton as its
                // confirm action.
                if (wait_no_move_t >= 1)
                {
                    string content = Z_Tools.ui_chars_get("tanbaonomove");
                    Z_Tip_SellSecond.ShowTanBaoNoMove(() => RefreshButton(), null, content);
                    isClickUpdate = false;
                    isShowNoMove = false;
                }
            }

        }

        // The lock set by a cube click is released once it has been held for more than one second
        // of frame time.
        if (Z_TanBao_UICube.isOnClick)
        {
            click_time += Time.deltaTime;
            if (click_time > 1)
            {
                click_time = 0;
                Z_TanBao_UICube.isOnClick = false;
            }
        }
        else
        {
            click_time = 0;
        }

    }

    public void UpdateCubes()
    {
        Z_TanBao_OneCube[] cubes = tanbao_manager.GetTanBaoCubes();

        if (tanbao_cube_prefab == null)
        {
            tanbao_cube_prefab = Z_Tools.LoadResourcesPrefab("UI/TanBao/TanBanCube");
        }

        int can_move_cube_count=0;

        for (int i = 0; i < cubes.Length; i++)
        {
            Transform cube_transform = cube_table.transform.FindChild("TanBaoCube_" + i.ToString("d2"));

            if (cube_transform == null)
            {
                GameObject cube_go = (GameObject)GameObject.Instantiate(tanbao_cube_prefab);
                cube_transform = cube_go.transform;
            }

            cube_transform.name = "TanBaoCube_" + i.ToString("d2");
            cube_transform.parent = cube_table.transform;
            cube_transform.localPosition = Vector3.zero;
            cube_transform.localScale = Vector3.one;

            // Cubes fill rows of six. Index 7 is column 1, row 1, which gives x = 27.5 + 56 = 83.5
            // and y = -28 - 55 = -83.
            int hength = i % 6;
            int vertical = i / 6;
            cube_transform.localPosition = new Vector3(27.5f + hength * 56, -28 - vertical * 55, cube_transform.localPosition.z);

            Z_TanBao_OneCube each_cube = cubes[i];

            Z_TanBao_UICube cell_cube = cube_transform.GetComponent<Z_TanBao_UICube>();
            // The end cube is checked before the first cube, so if both indices match, the end
            // branch wins. The first cube is never counted as openable.
            if (i == tanbao_manager.end_index)
            {
                cell_cube.Init(each_cube, true, false, tanbao_manager.isAllClear);
                if (each_cube.state == Const.Cube_State_Can_Open)
                {
                    can_move_cube_count++;
                }
            }
            else if (i == tanbao_manager.first_index)
            {
                cell_cube.Init(each_cube, false, true, tanbao_manager.isAllClear);
            }
            else
            {
                cell_cube.Init(each_cube, false, false, tanbao_manager.isAllClear);
                if (each_cube.state == Const.Cube_State_Can_Open)
                {
                    can_move_cube_count++;
                }
            }
        }
        Z_Tools.DebugLog("can_move_cube_count:" + can_move_cube_count);

        // The effect marks the state where no cube can be opened. The delayed prompt is armed only
        // for click-driven updates.
        if (can_move_cube_count == 0)
        {
            if (isClickUpdate)
            {
                isShowNoMove = true;
            }
            ui_tishikuang_eff_go.SetActive(true);
        }
        else
        {
            ui_tishikuang_eff_go.SetActive(false);
        }

        // isAllClear is passed to every cube before it is cleared, so a full reset reaches the
        // whole grid in one rebuild.
        tanbao_manager.isAllClear = false;
    }
    public void UpdateJiangli()
    {
        // The reward string is read as id, count pairs. j therefore steps by two, and child names
        // get even suffixes such as TanBaoJIangli_00 and TanBaoJIangli_02.
        int[] jiangli = Z_Tools.SplitStringToIntArray(tanbao_manager.tanbao_jiangli_items);

        for (int j = 0; j < jiangli.Length; j += 2)
        {
            int item_id = jiangli[j];
            int item_num = jiangli[j + 1];
            int bag_num = tanbao_manager.GetItemGettedNum(item_id);

            // The shown count is the configured amount minus what has already been gotten: 5
            // configured with 2 gotten shows X3.
            int num = item_num - bag_num;

            if (tanbao_jiangli_prefab == null)
            {
                tanbao_jiangli_prefab = Z_Tools.LoadResourcesPrefab("UI/TanBao/TanBaoJIangli");
            }
            Transform new_jiangli = jiangli_table.transform.FindChild("TanBaoJIangli_" + j.ToString("d2"));

            if (new_jiangli == null)
            {
                GameObject go = (GameObject)GameObject.Instantiate(tanbao_jiangli_prefab);
                new_jiangli = go.transform;
            }

            new_jiangli.name = "TanBaoJIangli_" + j.ToString("d2");
            new_jiangli.parent = jiangli_table.transform;
            new_jiangli.localPosition = Vector3.zero;
            new_jiangli.localScale = Vector3.one;

            Z_TanBao_Jiangli jiangli_ = new_jiangli.GetComponent<Z_TanBao_Jiangli>();
            itemObject temp_io = Z_Tools.createItemObject(item_id, num, 0);
            jiangli_.Init(temp_io,true);
        }
        jiangli_table.Reposition();
    }
    public void UpdateLabels()
    {
        move_num_label.text = "" + Z_Player_Manager.getInstants().getPlayeInfo().getTanBaoMoveNum();
        xingdongli_num_label.text = "" + ClientConst.getInstants().getPowerNumToSearch();
        refresh_money_label.text = "X" + ClientConst.getInstants().getTanbao_diamond_num();
    }
    public void hide()
    {
        #region zhujiemian_ani
        C_CommMainbgManager.SetHide();
        transform.localPosition = new Vector3(10000, 10000, transform.localPosition.z);
        // The hide callback is removed from the hall's list only when both singletons exist.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
        #endregion
    }
    void BackButton()
    {
        hide();
    }

    void RefreshButton()
    {
        int actor_diamond = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();

        // A refresh is sent only if the player's diamonds cover the configured cost. Otherwise a
        // confirm dialog offers to open the diamond purchase panel through executeBuy.
        if (actor_diamond >= ClientConst.getInstants().getTanbao_diamond_num())
        {
            NetworkManager.getInstants().refreshPlayerTanBao();
            C_WaiteControl.ShowDialog();
        }
        else
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("suoxuxuanshibuzushifougoumai"), () => executeBuy());
        }
    }

    //去充值
    public void executeBuy()
    {
        G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
    }

    void RefreshOKButton()
    {
        
    }
    /// <summary>
    /// Seconds the shared cube click lock has been held. It is reset whenever the lock is off.
    /// </summary>
    float click_time = 0;
    
}

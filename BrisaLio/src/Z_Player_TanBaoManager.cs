/*
 * Keeps the state of a 6-by-6 treasure-hunt grid: player position, start and end cells, moves used
 * and reward item IDs. Both loading via getData and each move via OpenTanBaoCube end by
 * recomputing which cells may be opened. saveData writes fields in the same order getData reads
 * them.
 */
using UnityEngine;
using Sfs2X.Util;
using Sfs2X.Entities.Data;

public class Z_Player_TanBaoManager {

    /// <summary>
    /// Cells are stored row by row, per_line to a row, so index = row * per_line + column.
    /// </summary>
    Z_TanBao_OneCube[] tanbao_cubes = new Z_TanBao_OneCube[36];

    public int per_line;
    //当前位置
    public int stand_index;
    //起始位置索引
    public int first_index;
    //终点索引
    public int end_index;
    //已经移动的次数
    public int moved_num;
    //剩余的行动力
    public int leftUsedActionPower;
    //已打开格子是否刷新
    public bool isUpdateCubes;

    //是否整个探宝刷新完毕
    public bool isAllClear = false;

    //关联的道具基础ID
    public string tanbao_jiangli_items = string.Empty;

    public Z_Player_TanBaoManager(){
        per_line = 6;
        for (int i = 0; i < tanbao_cubes.Length; i++) {
            tanbao_cubes [i] = new Z_TanBao_OneCube (i);
        }
    }

    public Z_TanBao_OneCube[] GetTanBaoCubes(){
        return tanbao_cubes;
    }


    /// <summary>
    /// Today's power spent, integer-divided by the cost per search, gives moves allotted, minus
    /// moves made; e.g. 50 at 10 each gives 5, less 2 moved returns 3.
    /// </summary>
    public int GetCanMoveNum(){
        int fenpei_num = Z_Player_Manager.getInstants ().getPlayeInfo ().getPowConsumNumToday () / ClientConst.getInstants().getPowerNumToSearch ();
        int can_move_num = fenpei_num - moved_num;
        return can_move_num;
    }


    /// <summary>
    /// Counts one move and recomputes openable cells around the new position.
    /// </summary>
    public void OpenTanBaoCube(int index){
        stand_index = index;
        moved_num++;
        CountCanOpenCube ();
    }

    /// <summary>
    /// Resets unopened cells, then marks up to four neighbours. E.g. on 6 (row 1, column 0) it
    /// marks 0, 12 and 7, skipping 5 since 6 % 6 is 0.
    /// </summary>
    public void CountCanOpenCube(){
        NoOpennedAllUnOpenCubes ();

        int index_top = stand_index - per_line;
        if (index_top >= 0) {
            SetCubeCanOpen (index_top);
        }

        int index_bottom = stand_index + per_line;
        if (index_bottom < tanbao_cubes.Length) {
            SetCubeCanOpen (index_bottom);
        }

        int index_left = stand_index - 1;
        if (stand_index % per_line != 0) {
            SetCubeCanOpen (index_left);
        }

        int index_right = stand_index + 1;
        // A right index divisible by per_line would wrap to the next row's start; this also skips
        // 36 when standing on the last cell 35.
        if (index_right % per_line != 0) {
            SetCubeCanOpen (index_right);
        }
        isUpdateCubes = true;
    }
    
    public void NoOpennedAllUnOpenCubes(){
        for (int i = 0; i < tanbao_cubes.Length; i++) {
            if(tanbao_cubes[i].state != Const.Cube_State_Openned && tanbao_cubes[i].state != Const.Cube_State_FirstCube) {
                tanbao_cubes[i].state = Const.Cube_State_No_Open;
            }
        }
    }

    public int GetItemGettedNum(int basic_id){
        int num = 0;
        for (int i = 0; i < tanbao_cubes.Length; i++) {
            Z_TanBao_OneCube one_cube = tanbao_cubes[i];
            if(one_cube.item_obj != null) {
                if(one_cube.item_obj.basicID == basic_id) {
                    num++;
                }
            }
        }
        return num;
    }

    //设置格子可以打开
    public void SetCubeCanOpen(int index){
        // Opened cells and the start cell are never downgraded to openable.
        if (tanbao_cubes [index].state == Const.Cube_State_Openned || tanbao_cubes[index].state == Const.Cube_State_FirstCube) {
            return;
        }
        tanbao_cubes [index].state = Const.Cube_State_Can_Open;
    }

    /// <summary>
    /// Returns the position after the last field read so callers can keep reading.
    /// </summary>
    public int getData (ISFSArray sfsa,int index) {
        stand_index = sfsa.GetInt (index++);
        first_index = sfsa.GetInt (index++);
        end_index = sfsa.GetInt (index++);
        moved_num = sfsa.GetInt (index++);
        leftUsedActionPower = sfsa.GetInt(index++);
        tanbao_jiangli_items = sfsa.GetUtfString (index++);
        int num = sfsa.GetInt (index++);
        // Only the first num cells are replaced; the rest keep their existing objects.
        for (int i = 0; i < num; i++) {
            Z_TanBao_OneCube cube = new Z_TanBao_OneCube(i);
            index = cube.getData (sfsa, index);
            tanbao_cubes[i] = cube;
        }

        Z_Tools.DebugLog ("tanbao stand_index:" + stand_index + " first_index:" + first_index + " endindex:" + end_index + " tanbao_jiangli_items:" + tanbao_jiangli_items, null);
        // Set after the loop, since loading replaced the cell objects, and before CountCanOpenCube
        // so the start cell is treated as fixed.
        tanbao_cubes [first_index].state = Const.Cube_State_FirstCube;
        CountCanOpenCube ();
        isAllClear = true;
        return index;
    }
    public void saveData (ISFSArray sfsa) {
        sfsa.AddInt (stand_index);
        sfsa.AddInt (first_index);
        sfsa.AddInt (end_index);
        sfsa.AddInt (moved_num);
        sfsa.AddInt (leftUsedActionPower);
        sfsa.AddUtfString (tanbao_jiangli_items);
        sfsa.AddInt (tanbao_cubes.Length);
        for (int i = 0; i < tanbao_cubes.Length; i++) {
            Z_TanBao_OneCube cube = tanbao_cubes[i];
            cube.saveData(sfsa);
        }
    }

}

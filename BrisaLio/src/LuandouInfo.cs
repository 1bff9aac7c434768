/*
 * Holds the state of one melee (luandou) fight as a lazily created singleton. GetData fills the
 * input parameters from a server array and clears the results. While the fight runs, the result
 * fields are filled in elsewhere. setEndPK then uploads those results once through
 * BattleZoneManager. SendOppPlayerFuchou sends or clears revenge data, depending on type, and
 * clears the results again for the next fight.
 */
using System;
using Sfs2X.Entities.Data;

public class LuandouInfo
{
    private static LuandouInfo instance;

    /// <summary>
    /// Creates the instance on first call. There is no locking, so it assumes calls come from a
    /// single thread.
    /// </summary>
    public static LuandouInfo getInstance()
    {
        if (instance == null)
        {
            instance = new LuandouInfo();
        }
        return instance;
    }

    /// <summary>
    /// 外部传入参数
    /// </summary>
    public int playerCount;
    public int luandou_dacheng_index;
    public int skillCount;
    public int beijiCount;
    public int shijian;
    public int lianji;
    public float xueliang;
    public int type;
    public int fuchouJIangpaiNum;

    /// <summary>
    /// 结果参数
    /// </summary>
    public int result_pk;
    public int result_skillCount;    
    public int result_beijiCount;
    public int result_shijian;
    public int result_lianji;
    public float result_xueliang;
    public int player_jiangpai_num;

    /// <summary>
    /// PK
    /// </summary>
    public int pkTime;
    public bool isEndPK;

    /// <summary>
    /// other_player_uid
    /// </summary>
    public string oppUid = string.Empty;

    /// <summary>
    /// 玩家
    /// </summary>
    public Z_Player_Manager player;

    /// <summary>
    /// 对手
    /// </summary>
    public Z_Player_Manager oppPlayer;
    /// <summary>
    /// Only the first call after Reset pauses the timer, records the result and uploads. Later
    /// calls are ignored until Reset clears isEndPK.
    /// </summary>
    public void setEndPK(int result)
    {
        if (isEndPK == false)
        {
            Const.PK_TIME_PAUSE = true;
            isEndPK = true;
            result_pk = result;

            // Sends the accumulated result_ counters together with the given result. Their
            // argument order must match what luandouUpload expects.
            BattleZoneManager.getInstants().luandouUpload(result_skillCount, result_beijiCount, result_lianji, result_xueliang, result_shijian, result_pk);           
        }
    }

    public void Reset()
    {
        isEndPK = false;
        result_pk = 0;
        result_skillCount = 0;
        result_beijiCount = 0;
        result_shijian = 0;
        result_lianji = 0;
        result_xueliang = 0;
        player_jiangpai_num = 0;
    }

    /// <summary>
    /// 发送对方复仇信息
    /// </summary>
    public void SendOppPlayerFuchou()
    {
        // A revenge record is saved against the opponent only when result_pk is 1, type is 0 and
        // the player has a positive jiangpai count. The record carries this player's uid, name and
        // count, with state 0.
        if (result_pk == 1 && type == 0 && player_jiangpai_num > 0)
        {
            Z_LuanDou_Fuchou luan_fuchou = new Z_LuanDou_Fuchou();
            luan_fuchou.fuchou_uid = Z_Player_Manager.getInstants().getU_id();
            luan_fuchou.fuchou_name = Z_Player_Manager.getInstants().getPlayeInfo().getName(true);
            luan_fuchou.fuchou_jiangpai_num = player_jiangpai_num;
            luan_fuchou.fuchou_state = 0;
            ISFSArray sfsa = new SFSArray();
            luan_fuchou.saveData(sfsa);
            NetworkManager.getInstants().saveLuandouRival(oppPlayer.getU_id(), sfsa);
        }

        // For type 1 the stored revenge entry for oppUid is removed instead.
        if (type == 1)
        {
            NetworkManager.getInstants().removeLuandouFuchou(oppUid);
        }

        // Clears the results and the end flag so the next fight can upload again.
        Reset();
    }

	/// <summary>
	///	多人数据玩家的个数(相关数据的下标)
	/// </summary>
	/// <param name="sfsa">Sfsa.</param>
	/// <param name="index">Index.</param>
    public void GetData(ISFSArray sfsa, int index)
    {
        // Reads eleven consecutive entries starting at index. The order and types (ints, one
        // float, one UTF string) must match how the server wrote the array, or every later field
        // shifts.
        playerCount = sfsa.GetInt(index++);
        luandou_dacheng_index = sfsa.GetInt(index++);
        skillCount = sfsa.GetInt(index++);
        beijiCount = sfsa.GetInt(index++);
        shijian = sfsa.GetInt(index++);
        lianji = sfsa.GetInt(index++);
        xueliang = sfsa.GetFloat(index++);
        pkTime = sfsa.GetInt(index++);
        type = sfsa.GetInt(index++);
        oppUid = sfsa.GetUtfString(index++);
        fuchouJIangpaiNum = sfsa.GetInt(index++);

        // New input invalidates any earlier result, so the results and isEndPK are cleared here.
        Reset();
    }

	/// <summary>
	///	Gets the zu by 降牌 number.
	/// </summary>
	/// <returns>The zu by jiang pai number.</returns>
	/// <param name="jiangpai_num">Jiangpai number.</param>
    public int getZuByJiangPaiNum(int jiangpai_num)
    {
        int zu = 0;
        // Maps a jiangpai count to its duanwei (tier) through the LuandouFen data table. The
        // result is used as the group number.
        LuandouFen_Data ludf = LuandouFen_Data_Control.getInstance().getLuandouFen(jiangpai_num);
        zu = ludf.getDuanwei();
        return zu;
    }
}

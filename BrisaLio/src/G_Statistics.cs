/// <summary>
/// 统计变量类(统计尘游战场内的击杀怪物数)
/// </summary>
public class G_Statistics
{
    public int statisticsID;                      // 数据统计ID
    public int dataTypeID;                        // 数据类型ID(G_LevelConst.???)
    /// <summary>
    /// The kill count at which isFinish turns true; reaching it is enough, exceeding it is not
    /// needed.
    /// </summary>
    public int maxCount;                          // 统计最大值
    public bool isFinish;                         // 统计是否完成？
    private bool visible;                         // 在尘游战场中是如何显示(false=保持隐藏状态)

    public G_Statistics(int statisticsID, int dataTypeID, int maxCount, bool visible)
    {
        this.statisticsID = statisticsID;
        this.dataTypeID = dataTypeID;
        this.maxCount = maxCount;
        this.visible = visible;
        this.isFinish = false;
    }

    /// <summary>
    /// 统计信息更新
    /// </summary>
    public void refresh()
    {
        // Once finished, later calls do nothing, so the display stays at maxCount/maxCount.
        if (!this.isFinish)
        {
            int killNum = G_GameDataCentre.killEnemyNumForLevel;
            // Clamps the shown count: with maxCount 10 and 12 kills, isFinish becomes true and
            // 10/10 is shown.
            if (killNum >= maxCount)
            {
                this.isFinish = true;
                killNum = maxCount;
            }
            // A hidden statistic still tracks kills and can finish; only the display is skipped.
            if (this.visible)
            {
                G_LevelManager.instance.showStatistics(killNum, this.maxCount);
            }
        }
    }
}

using System.Collections.Generic;

/// <summary>
/// The player's sword pavilion (jiange) and holy battle (fengsheng) state. ChatManager,
/// GL_HolyBattleHandler and ServerSendList fill the fields from server replies; the panels read
/// them. The times are seconds (the server sends milliseconds, the callers divide by 1000) and
/// count down by Time.deltaTime; -1 means "no time".
/// </summary>
public class C_Player_JiangeInfo
{
    public int m_arenatype;//赛场类型
    public int m_fengshengjieshu;//封圣届数
    public float m_starttime;//距开始的秒数
    public float m_endtime;//距结束的秒数
    public int m_isbaoming;//报名结果
    public int m_ranking;//排名
    public int m_integrals;//积分
    public int m_failcount;//剩余参加次数
    public string m_baoxiangState = string.Empty;//宝箱状态
    public string m_history = string.Empty;//战绩
    public List<C_Jiange_RankInfo> m_jiangelist = new List<C_Jiange_RankInfo>();//排行榜当前页
    public bool m_iscanaward;//是否可领奖
    public int m_prize;//奖励物品
    public int m_relifetime;//复活次数
    public float m_zongtime;//圣战总时间
    public int m_changci;//场次
    public int m_result;//圣战状态
    public int m_isjoin;//是否参加
    public int m_stage;//阶段
    public float m_shengyutime;//圣战剩余时间

    public C_Player_JiangeInfo()
    {
    }
}

using UnityEngine;
using System;
using Sfs2X.Entities.Data;

/// <summary>
/// Server time sync for one zone connection (main zone, battle zone or chat zone). startSyn asks
/// the zone for its time ("time", answered with the java milliseconds in "t"), Update asks again
/// every period seconds, and Synchronize takes the answer: the round trip gives the ping, and the
/// server time is the answer plus half the round trip, kept as an offset from the local clock.
/// </summary>
public class TimeManager
{
    public static TimeManager mainZoneInstance;
    private static TimeManager battleZone;
    private static TimeManager chatZoneInstance;

    /// <summary>
    /// The chat zone's instance, made on first use if the chat login has not made one yet (the
    /// chat client is driven from its connection on, before its login is answered).
    /// </summary>
    public static TimeManager ChatZoneInstance
    {
        get { return chatZoneInstance ?? (chatZoneInstance = new TimeManager()); }
        set { chatZoneInstance = value; }
    }

    /// <summary>
    /// The battle zone's instance, made on first use if the battle client has not made one yet (it is driven from
    /// its connection on, before its UDP is up).
    /// </summary>
    public static TimeManager battleZoneInstance
    {
        get { return battleZone ?? (battleZone = new TimeManager()); }
        set { battleZone = value; }
    }

    /// <summary>
    /// Seconds the client has been online since the last reset (G_SceneManager resets it).
    /// </summary>
    public static float clientOnlineTime;

    /// <summary>
    /// The main zone's instance, made on first use if login has not made one yet.
    /// </summary>
    public static TimeManager InstanceForMainZone
    {
        get
        {
            if (mainZoneInstance == null)
            {
                mainZoneInstance = new TimeManager();
            }
            return mainZoneInstance;
        }
    }

    public float period = 5f;                 //同步间隔（秒）
    public float lastResponesdTime;           //距上次收到服务器回复的时间（秒）
    public float AveragePing;                 //平均延迟（毫秒）
    public int dayOfWeek;                     //服务器当天星期，周一为 1，周日为 7

    private const int PING_COUNT = 10;
    private float[] ping_list = new float[PING_COUNT];
    private int ping_num;
    private int ping_index;

    private bool isSyn;
    private float syn_time;
    private double send_local_time = -1;      //发出请求时的本地时间（毫秒）
    private double offset;                    //服务器时间 - 本地时间（毫秒）

    static double LocalMillis()
    {
        return (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
    }

    public TimeManager()
    {
        offset = 0;
        UpdateDayOfWeek();
    }

    /// <summary>
    /// Starts syncing: asks at once, then every period seconds from Update.
    /// </summary>
    public void startSyn()
    {
        isSyn = true;
        syn_time = 0;
        SendTimeRequest();
    }

    void SendTimeRequest()
    {
        send_local_time = LocalMillis();
        SFSObject sfso = new SFSObject();
        if (this == battleZone)
        {
            BattleZoneManager.getInstants().sendMessage("time", sfso);
        }
        else if (this == ChatZoneInstance)
        {
            ChatManager.getInstance().sendMessage("time", sfso);
        }
        else
        {
            ServerSendList.getInstants().addANewMessage(4, "time", sfso);
        }
    }

    public void Update()
    {
        lastResponesdTime += Time.deltaTime;
        if (this == mainZoneInstance)
        {
            clientOnlineTime += Time.deltaTime;
        }
        if (!isSyn)
        {
            return;
        }
        syn_time += Time.deltaTime;
        if (syn_time >= period)
        {
            syn_time = 0;
            SendTimeRequest();
        }
    }

    /// <summary>
    /// The server's time in java milliseconds. The answer is taken as the time half a round trip
    /// ago.
    /// </summary>
    public void Synchronize(long serverTime)
    {
        double now = LocalMillis();
        double ping = 0;
        if (send_local_time >= 0)
        {
            ping = now - send_local_time;
            send_local_time = -1;
            ping_list[ping_index] = (float)ping;
            ping_index = (ping_index + 1) % PING_COUNT;
            if (ping_num < PING_COUNT)
            {
                ping_num++;
            }
            float sum = 0;
            for (int i = 0; i < ping_num; i++)
            {
                sum += ping_list[i];
            }
            AveragePing = sum / ping_num;
        }
        offset = serverTime + ping / 2 - now;
        lastResponesdTime = 0;
        UpdateDayOfWeek();
    }

    /// <summary>
    /// 服务器当前时间（java 毫秒）
    /// </summary>
    public long getServerTime()
    {
        return (long)(LocalMillis() + offset);
    }

    public DateTime getDataTime()
    {
        return Z_Tools.secondToDataTime(true, getServerTime());
    }

    /// <summary>
    /// Seconds left until the given java milliseconds (negative once passed).
    /// </summary>
    public double GetSurPlus(long target_time)
    {
        return (target_time - getServerTime()) / 1000d;
    }

    void UpdateDayOfWeek()
    {
        DayOfWeek day = getDataTime().DayOfWeek;
        dayOfWeek = day == DayOfWeek.Sunday ? 7 : (int)day;
    }

    public static DateTime getDataTimeByStr(string time_str)
    {
        return DateTime.Parse(time_str);
    }
}

/// <summary>
/// World boss room status as the server sends it (Data_WorldBossLevel casts getStatus()); status 2 is the running boss (ServerSendList.ChenghaoDuanzaoWorldBossVipTupoHusong.cs lights the daily world boss entry for it). The others are not fixed: placed around it in the order a room goes through.
/// </summary>
public enum Enum_WorldBossRoomState
{
    NotOpen = 0,
    OpenReady = 1,
    InProcess = 2,
    InProcessButBossDead = 3,
    Over = 4,
}

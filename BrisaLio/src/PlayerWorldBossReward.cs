/*
 * Holds one player's world boss result, read from seven consecutive ISFSArray slots.
 */
using System;
using Sfs2X.Entities.Data;

public class PlayerWorldBossReward
{
    private string uid;
    private string roomId;
    private int damrank;
    private long dam;
    private string reward_item;
    private string reward_currency;
    /// <summary>
    /// Starts as an empty string rather than null, so it is non-null even before getData runs.
    /// </summary>
    private string reward_lastAtk = string.Empty;
    public PlayerWorldBossReward()
    {
    }

    public String getReward_lastAtk()
    {
        return reward_lastAtk;
    }

    public void setReward_lastAtk(String reward_lastAtk)
    {
        this.reward_lastAtk = reward_lastAtk;
    }

    public String getUid()
    {
        return uid;
    }

    public void setUid(String uid)
    {
        this.uid = uid;
    }

    public int getDamrank()
    {
        return damrank;
    }

    public void setDamrank(int damrank)
    {
        this.damrank = damrank;
    }

    public long getDam()
    {
        return dam;
    }

    public void setDam(long dam)
    {
        this.dam = dam;
    }

    public String getReward_item()
    {
        return reward_item;
    }

    public void setReward_item(String reward_item)
    {
        this.reward_item = reward_item;
    }

    public String getReward_currency()
    {
        return reward_currency;
    }

    public void setReward_currency(String reward_currency)
    {
        this.reward_currency = reward_currency;
    }

    public String getRoomId()
    {
        return roomId;
    }

    public void setRoomId(String roomId)
    {
        this.roomId = roomId;
    }

    /// <summary>
    /// Order is uid, roomId, damage rank, damage, item reward, currency reward, last-attack reward.
    /// Damage is read with GetLong, so that slot must hold a long; the rank is an int and the rest
    /// are UTF strings. Returns start + 7.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setUid(sfa.GetUtfString(index++));
        setRoomId(sfa.GetUtfString(index++));
        setDamrank(sfa.GetInt(index++));
        setDam(sfa.GetLong(index++));
        setReward_item(sfa.GetUtfString(index++));
        setReward_currency(sfa.GetUtfString(index++));
        setReward_lastAtk(sfa.GetUtfString(index++));
        return index;
    }
}

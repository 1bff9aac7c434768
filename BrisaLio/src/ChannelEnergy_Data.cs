/*
 * Holds one channel energy row: an ID, plus playerLV and channelLV as ints, and energyMAX,
 * energyFrequency and energyTime as raw strings. ChannelEnergy_data_Control later turns those
 * three strings into lists indexed by VIP number. init fills the row from six consecutive
 * ISFSArray slots and returns the next unread index.
 */
using Sfs2X.Entities.Data;

public class ChannelEnergy_Data
{
    /// <summary>
    /// The fields are public and also wrapped by getters and setters; ChannelEnergy_data_Control
    /// reads playerLV directly.
    /// </summary>
    public int ID;
    public int playerLV;
    public int channelLV;
    public string energyMAX;
    public string energyFrequency;
    public string energyTime;

    public ChannelEnergy_Data() { }

    public int getID()
    {
        return ID;
    }

    public void setID(int iD)
    {
        ID = iD;
    }
    public int getPlayerLV()
    {
        return playerLV;
    }

    public void setPlayerLV(int playerLV)
    {
        this.playerLV = playerLV;
    }
    public int getChannelLV()
    {
        return channelLV;
    }

    public void setChannelLV(int channelLV)
    {
        this.channelLV = channelLV;
    }
    public string getEnergyMAX() {
        return energyMAX;
    }

    public void setEnergyMAX(string energyMAX)
    {
        this.energyMAX = energyMAX;
    }

    public string getEnergyFrequency() {
        return energyFrequency;
    }

    public void setEnergyFrequency(string energyFrequency)
    {
        this.energyFrequency = energyFrequency;
    }

    public string getEnergyTime() {
        return energyTime;
    }

    public void setEnergyTime(string energyTime)
    {
        this.energyTime = energyTime;
    }

    #region 数据
    //------------------------------------初始化频道能量数据-------------------------------
    public int init(ISFSArray sfsa,int index)
    {
        // ID
        this.setID(sfsa.GetInt(index++));
        //当前玩家的等级
        this.setPlayerLV(sfsa.GetInt(index++));
        //道具的等级
        this.setChannelLV(sfsa.GetInt(index++));
        //最大能量
        this.setEnergyMAX(sfsa.GetUtfString(index++));
        //每天增加的频率
        this.setEnergyFrequency(sfsa.GetUtfString(index++));
        //每个增加的时间
        this.setEnergyTime(sfsa.GetUtfString(index++));
        // Six slots are consumed, so a row starting at slot 1 returns 7 for the next row.
        return index;
    }
    #endregion
}

/// <summary>
/// Holds one energy record with an accumulated time, two pairs of refresh and fix timestamps and a
/// timeout flag, and writes or reads them to an ISFSArray in one fixed order. Each energy change
/// made through setEnergy or AddEnergy raises the shared Const.ChangeZhenqiHall flag. Reading goes
/// through the setters, so loading energy also raises that flag, and loading the time may set the
/// timeout before the stored timeout value replaces it.
/// </summary>
public class G_PulseBaseData
{
    long m_totalTime;
    long energyFreshTime;
    long energyFixTime;
    long chongXueFreshTime;
    long chongXueFixTime;
    bool m_TimeOut;
    int m_energy = 999;
    public G_PulseBaseData()
    {
    }
    public int getEnergy()
    {
        return m_energy;
    }
    public void setEnergy(int energy)
    {
        m_energy = energy;
		// Raised on every assignment, including values loaded by getData.
		Const.ChangeZhenqiHall = true;
    }
    public long getTotalTime()
    {
        return 0;
    }
    public void setTimeOut(bool time_out)
    {
        m_TimeOut = time_out;
    }
    public bool getTimeOut()
    {
        return false;
    }
    public long getEnergyFreshTime()
    {
        return energyFreshTime;
    }
    public void setEnergyFreshTime(long energyFreshTime)
    {
        this.energyFreshTime = energyFreshTime;
    }
    public long getEnergyFixTime()
    {
        return energyFixTime;
    }
    public void setEnergyFixTime(long energyFixTime)
    {
        this.energyFixTime = energyFixTime;
    }
    public long getChongXueFreshTime()
    {
        return chongXueFreshTime;
    }
    public void setChongXueFreshTime(long chongXueFreshTime)
    {
        this.chongXueFreshTime = chongXueFreshTime;
    }
    public long getChongXueFixTime()
    {
        return chongXueFixTime;
    }
    public void setChongXueFixTime(long chongXueFixTime)
    {
        this.chongXueFixTime = chongXueFixTime;
    }

    public void AddTotalTime(long timenum)
    {
        m_totalTime += timenum;
        // A total at or below zero clears the timeout flag, while a positive total leaves the flag
        // as it was.
        if (m_totalTime <= 0)
        {
            setTimeOut(false);
        }
    }
    public void AddEnergy(int addnum, int lv)
    {
        m_energy += addnum;
        // Clamps at zero so a negative addnum cannot leave energy below zero; no upper cap is
        // applied here.
        if (m_energy < 0)
        {
            m_energy = 0;
        }
		Const.ChangeZhenqiHall = true;
    }
    public bool IsFull()
    {
        // Full means energy is at or above the maximum GetMaxEnergyByLvVip returns for the fixed
        // arguments 3 and 1.
        if (m_energy < ChannelEnergy_data_Control.getInstants().GetMaxEnergyByLvVip(3, 1))
        {
            return false;
        }
        return true;
    }
    public void setTotalTime(long totalTime)
    {
        if (totalTime == 0)
        {
            setTimeOut(false);
        }
        int h = 0;
        int m = 0;

        // The cast applies before the division, and only the minutes within the hour count: 5400
        // gives h=1 and m=30, so the flag is set; 3600 gives h=1 and m=0, so it is left alone.
        h = (int)totalTime / 3600;
        m = (int)(totalTime - (h * 3600)) / 60;
        if (30 <= m)
        {
            setTimeOut(true);
        }

        m_totalTime = totalTime;
    }

    public void saveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        // Field order here must match the read order in getData: one int, five longs, one bool.
        sfsa.AddInt(m_energy);
        sfsa.AddLong(m_totalTime);
        sfsa.AddLong(energyFreshTime);
        sfsa.AddLong(energyFixTime);

        sfsa.AddLong(chongXueFreshTime);
        sfsa.AddLong(chongXueFixTime);
        sfsa.AddBool(m_TimeOut);
        
        
    }
    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        setEnergy(sfsa.GetInt(index++));
        setTotalTime(sfsa.GetLong(index++));

        setEnergyFreshTime(sfsa.GetLong(index++));
        setEnergyFixTime(sfsa.GetLong(index++));

        setChongXueFreshTime(sfsa.GetLong(index++));
        setChongXueFixTime(sfsa.GetLong(index++));
        // Read last, so the stored flag replaces whatever setTotalTime set while loading.
        setTimeOut(sfsa.GetBool(index++));
        return index;
    }
}

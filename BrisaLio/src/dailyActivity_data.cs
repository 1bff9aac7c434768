/*
 * One daily activity entry read from a SmartFox array. It is filled only through getData or the
 * setters.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class dailyActivity_data
{
    /// <summary>
    /// This is the key that dailyActivity_data_control.getTaskByID matches against.
    /// </summary>
    private int ID;
    private string Activity_lv;
    /// <summary>
    /// Separate from ID; getData reads both, with ID first.
    /// </summary>
    private int Activeity_ID;
    private string Activity_text;
    private int Activeity_num;
    private int Activity_group;
    private float Activity_pro;
    private int Activity_pt;
	private int Activity_link;
    public dailyActivity_data()
    {

    }
    public string getActivity_lv()
    {
        return Activity_lv;
    }
    public void setActivity_lv(string activity_lv)
    {
        Activity_lv = activity_lv;
    }
    public int getActiveity_ID()
    {
        return Activeity_ID;
    }
    public void setActiveity_ID(int activeity_ID)
    {
        Activeity_ID = activeity_ID;
    }
    public string getActivity_text()
    {
        return Activity_text;
    }
    public void setActivity_text(string activity_text)
    {
        Activity_text = activity_text;
    }
    public int getActiveity_num()
    {
        return Activeity_num;
    }
    public void setActiveity_num(int activeity_num)
    {
        Activeity_num = activeity_num;
    }

    public int getActivity_group()
    {
        return Activity_group;
    }
    public void setActivity_group(int activity_group)
    {
        Activity_group = activity_group;
    }
    public float getActivity_pro()
    {
        return Activity_pro;
    }
    public void setActivity_pro(float activity_pro)
    {
        Activity_pro = activity_pro;
    }
    public int getActivity_pt()
    {
        return Activity_pt;
    }
    public void setActivity_pt(int activity_pt)
    {
        Activity_pt = activity_pt;
    }
    public int getID()
    {
        return ID;
    }
    public void setID(int iD)
    {
        ID = iD;
    }
    public int getActivity_link()
    {
        return Activity_link;
    }
    public void setActivity_link(int activity_link)
    {
        Activity_link = activity_link;
    }

    public int getData(ISFSArray sfsa, int index)
    {
        // Reads nine elements and returns index + 9. All are ints except Activity_lv and
        // Activity_text, which are strings, and Activity_pro, which is a float. The next record
        // begins where this one ends, so any change to the count or order here misaligns every
        // later record.
        ID = sfsa.GetInt(index++);
        Activity_lv = sfsa.GetUtfString(index++);
        Activeity_ID = sfsa.GetInt(index++);
        Activity_text = sfsa.GetUtfString(index++);
        Activeity_num = sfsa.GetInt(index++);
        Activity_group = sfsa.GetInt(index++);
        Activity_pro = sfsa.GetFloat(index++);
        Activity_pt = sfsa.GetInt(index++);
		Activity_link = sfsa.GetInt(index++);
        return index;
    }
}

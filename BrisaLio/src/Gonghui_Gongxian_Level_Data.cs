/*
 * Holds one donation-level row of three ints: level, exp threshold and function value. getData and
 * SaveData share that three-slot order, and getData returns index + 3.
 */
using Sfs2X.Entities.Data;

public class Gonghui_Gongxian_Level_Data
{
    private int personal_donate_level;
    private int personal_donate_exp;
    private int personal_func;

    public int getPersonal_donate_level()
    {
        return personal_donate_level;
    }
    public void setPersonal_donate_level(int personal_donate_level)
    {
        this.personal_donate_level = personal_donate_level;
    }

    public int getPersonal_donate_exp()
    {
        return personal_donate_exp;
    }
    public void setPersonal_donate_exp(int personal_donate_exp)
    {
        this.personal_donate_exp = personal_donate_exp;
    }

    public int getPersonal_func()
    {
        return personal_func;
    }
    public void setPersonal_func(int personal_func)
    {
        this.personal_func = personal_func;
    }


    public int getData(ISFSArray sfsa, int index)
    {


        setPersonal_donate_level(sfsa.GetInt(index++));
        setPersonal_donate_exp(sfsa.GetInt(index++));
        setPersonal_func(sfsa.GetInt(index++));

        return index;

    }


    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(getPersonal_donate_level());
        sfsa.AddInt(getPersonal_donate_exp());
        sfsa.AddInt(getPersonal_func());
    }
}

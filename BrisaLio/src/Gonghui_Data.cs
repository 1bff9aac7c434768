/*
 * Holds one guild-level row: level, total experience, admin, display page, a function string,
 * maximum capacity, a pay-rule string and a donation-award string. getData reads these eight slots
 * in that order and returns the next index. Gonghui_Data_Control keeps a list of these rows and
 * finds them by guild_level.
 */
using System;
using Sfs2X.Entities.Data;

public class Gonghui_Data
{

    /// <summary>
    /// The key matched by Gonghui_Data_Control.GetGongHuiDataByLevel.
    /// </summary>
    private int guild_level;
    private int guild_exp_total;
    private int guild_admin;
    private int guild_showpage;
    private String guild_func;
    private int guild_max_capacity;
    private String pay_rule;
    private String donate_award;

    public int getGuild_level()
    {
        return guild_level;
    }
    public void setGuild_level(int guild_level)
    {
        this.guild_level = guild_level;
    }

    public int getGuild_exp_total()
    {
        return guild_exp_total;
    }
    public void setGuild_exp_total(int guild_exp_total)
    {
        this.guild_exp_total = guild_exp_total;
    }

    public int getGuild_admin()
    {
        return guild_admin;
    }
    public void setGuild_admin(int guild_admin)
    {
        this.guild_admin = guild_admin;
    }

    public int getGuild_showpage()
    {
        return guild_showpage;
    }
    public void setGuild_showpage(int guild_showpage)
    {
        this.guild_showpage = guild_showpage;
    }

    public String getGuild_func()
    {
        return guild_func;
    }
    public void setGuild_func(String guild_func)
    {
        this.guild_func = guild_func;
    }

    public int getGuild_max_capacity()
    {
        return guild_max_capacity;
    }
    public void setGuild_max_capacity(int guild_max_capacity)
    {
        this.guild_max_capacity = guild_max_capacity;
    }

    public String getPay_rule()
    {
        return pay_rule;
    }
    public void setPay_rule(String pay_rule)
    {
        this.pay_rule = pay_rule;
    }

    public String getDonate_award()
    {
        return donate_award;
    }
    public void setDonate_award(String donate_award)
    {
        this.donate_award = donate_award;
    }


    /// <summary>
    /// Reads six ints and two strings, with the strings in slots 5, 7 and 8 of the row. It returns
    /// index + 8, so a row starting at 2 returns 10.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {


        setGuild_level(sfsa.GetInt(index++));
        setGuild_exp_total(sfsa.GetInt(index++));
        setGuild_admin(sfsa.GetInt(index++));
        setGuild_showpage(sfsa.GetInt(index++));
        setGuild_func(sfsa.GetUtfString(index++));
        setGuild_max_capacity(sfsa.GetInt(index++));
        setPay_rule(sfsa.GetUtfString(index++));
        setDonate_award(sfsa.GetUtfString(index++));

        return index;

    }
}

/*
 * Holds one record of seven leading fields plus sixteen integer slots, and moves it to and from an
 * ISFSArray by position. saveData appends the 23 values and getData reads them back in the same
 * order from a start index, returning the index just past them. The array carries no field names,
 * so both methods must keep the same order and the same int or string type in each slot.
 * DoushiControl decodes whole lists of these records by chaining getData calls.
 */
using System;
using Sfs2X.Entities.Data;

public class Doushi
{
    /// <summary>
    /// Key that DoushiControl.GetDataByLvIndex compares against, so ids are expected to be unique
    /// within the loaded list.
    /// </summary>
    private int doushiid;
    private int doushilv;
    private string doushiname;
    private int shengjilv;
    private string shengjiitem;
    private int jinjielv;
    private string jinjieitem;
    /// <summary>
    /// info1 to info16 have no meaning given in this class; they are only stored and carried in
    /// numeric order after jinjieitem.
    /// </summary>
    private int info1;
    private int info2;
    private int info3;
    private int info4;
    private int info5;
    private int info6;
    private int info7;
    private int info8;
    private int info9;
    private int info10;
    private int info11;
    private int info12;
    private int info13;
    private int info14;
    private int info15;
    private int info16;


    public int getDoushiid()
    {
        return doushiid;
    }

    public void setDoushiid(int doushiid)
    {
        this.doushiid = doushiid;
    }

    public int getDoushilv()
    {
        return doushilv;
    }

    public void setDoushilv(int doushilv)
    {
        this.doushilv = doushilv;
    }

    public String getDoushiname()
    {
        return doushiname;
    }

    public void setDoushiname(String doushiname)
    {
        this.doushiname = doushiname;
    }

    public int getShengjilv()
    {
        return shengjilv;
    }

    public void setShengjilv(int shengjilv)
    {
        this.shengjilv = shengjilv;
    }

    public String getShengjiitem()
    {
        return shengjiitem;
    }

    public void setShengjiitem(String shengjiitem)
    {
        this.shengjiitem = shengjiitem;
    }

    public int getJinjielv()
    {
        return jinjielv;
    }

    public void setJinjielv(int jinjielv)
    {
        this.jinjielv = jinjielv;
    }

    public String getJinjieitem()
    {
        return jinjieitem;
    }

    public void setJinjieitem(string jinjieitem)
    {
        this.jinjieitem = jinjieitem;
    }

    public int getInfo1()
    {
        return info1;
    }

    public void setInfo1(int info1)
    {
        this.info1 = info1;
    }

    public int getInfo2()
    {
        return info2;
    }

    public void setInfo2(int info2)
    {
        this.info2 = info2;
    }

    public int getInfo3()
    {
        return info3;
    }

    public void setInfo3(int info3)
    {
        this.info3 = info3;
    }

    public int getInfo4()
    {
        return info4;
    }

    public void setInfo4(int info4)
    {
        this.info4 = info4;
    }

    public int getInfo5()
    {
        return info5;
    }

    public void setInfo5(int info5)
    {
        this.info5 = info5;
    }

    public int getInfo6()
    {
        return info6;
    }

    public void setInfo6(int info6)
    {
        this.info6 = info6;
    }

    public int getInfo7()
    {
        return info7;
    }

    public void setInfo7(int info7)
    {
        this.info7 = info7;
    }

    public int getInfo8()
    {
        return info8;
    }

    public void setInfo8(int info8)
    {
        this.info8 = info8;
    }

    public int getInfo9()
    {
        return info9;
    }

    public void setInfo9(int info9)
    {
        this.info9 = info9;
    }

    public int getInfo10()
    {
        return info10;
    }

    public void setInfo10(int info10)
    {
        this.info10 = info10;
    }

    public int getInfo11()
    {
        return info11;
    }

    public void setInfo11(int info11)
    {
        this.info11 = info11;
    }

    public int getInfo12()
    {
        return info12;
    }

    public void setInfo12(int info12)
    {
        this.info12 = info12;
    }

    public int getInfo13()
    {
        return info13;
    }

    public void setInfo13(int info13)
    {
        this.info13 = info13;
    }

    public int getInfo14()
    {
        return info14;
    }

    public void setInfo14(int info14)
    {
        this.info14 = info14;
    }

    public int getInfo15()
    {
        return info15;
    }

    public void setInfo15(int info15)
    {
        this.info15 = info15;
    }

    public int getInfo16()
    {
        return info16;
    }

    public void setInfo16(int info16)
    {
        this.info16 = info16;
    }

    /// <summary>
    /// Appends to the end of the array and returns nothing. The three strings sit in slots 3, 5 and
    /// 7 and go in through AddUtfString, while every other slot is an int, so any added field must
    /// be placed in the same slot here and in getData.
    /// </summary>
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(doushiid);
        sfsa.AddInt(doushilv);
        sfsa.AddUtfString(doushiname);
        sfsa.AddInt(shengjilv);
        sfsa.AddUtfString(shengjiitem);
        sfsa.AddInt(jinjielv);
        sfsa.AddUtfString(jinjieitem);
        sfsa.AddInt(info1);
        sfsa.AddInt(info2);
        sfsa.AddInt(info3);
        sfsa.AddInt(info4);
        sfsa.AddInt(info5);
        sfsa.AddInt(info6);
        sfsa.AddInt(info7);
        sfsa.AddInt(info8);
        sfsa.AddInt(info9);
        sfsa.AddInt(info10);
        sfsa.AddInt(info11);
        sfsa.AddInt(info12);
        sfsa.AddInt(info13);
        sfsa.AddInt(info14);
        sfsa.AddInt(info15);
        sfsa.AddInt(info16);

    }

    /// <summary>
    /// Reads 23 consecutive slots starting at index and returns index + 23. For example, a record
    /// starting at 5 reads slots 5 to 27 and returns 28, which is where the next record begins.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        setDoushiid(sfsa.GetInt(index++));
        setDoushilv(sfsa.GetInt(index++));
        setDoushiname(sfsa.GetUtfString(index++));
        setShengjilv(sfsa.GetInt(index++));
        setShengjiitem(sfsa.GetUtfString(index++));
        setJinjielv(sfsa.GetInt(index++));
        setJinjieitem(sfsa.GetUtfString(index++));
        setInfo1(sfsa.GetInt(index++));
        setInfo2(sfsa.GetInt(index++));
        setInfo3(sfsa.GetInt(index++));
        setInfo4(sfsa.GetInt(index++));
        setInfo5(sfsa.GetInt(index++));
        setInfo6(sfsa.GetInt(index++));
        setInfo7(sfsa.GetInt(index++));
        setInfo8(sfsa.GetInt(index++));
        setInfo9(sfsa.GetInt(index++));
        setInfo10(sfsa.GetInt(index++));
        setInfo11(sfsa.GetInt(index++));
        setInfo12(sfsa.GetInt(index++));
        setInfo13(sfsa.GetInt(index++));
        setInfo14(sfsa.GetInt(index++));
        setInfo15(sfsa.GetInt(index++));
        setInfo16(sfsa.GetInt(index++));
        // Returning the advanced index lets a caller read several records back to back without
        // knowing how many slots each one uses.
        return index;
    }



}

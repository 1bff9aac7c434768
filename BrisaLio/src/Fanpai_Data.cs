/*
 * Holds one record of 28 slots read from a SmartFox array: tongid as an int, then 27 UTF strings.
 * GetData sets the fields through the setters in slot order and returns the index just after the
 * record, so records can be read back to back. The class only reads; it has no method that appends
 * a record. The slot order, with the three hun fields between diamondpai5 and diamondpai6, is
 * fixed only by the call order in GetData.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Fanpai_Data
{
    /// <summary>
    /// Slot 0 and the only int field. Fanpai_Data_Control.getDataByID compares it with the
    /// requested id.
    /// </summary>
    private int tongid;
    //普通翻牌
    private string fanpai1;
    /// <summary>
    /// Together with fanpai1 above, fanpai2 to fanpai12 fill slots 1 to 12, so fanpaiN is slot N.
    /// </summary>
    private string fanpai2;
    private string fanpai3;
    private string fanpai4;
    private string fanpai5;
    private string fanpai6;
    private string fanpai7;
    private string fanpai8;
    private string fanpai9;
    private string fanpai10;
    private string fanpai11;
    private string fanpai12;

    //钻石翻牌
    private string diamondpai1;
    /// <summary>
    /// diamondpai1 (above) through diamondpai5 fill slots 13 to 17, so for N up to 5, diamondpaiN
    /// is slot 12 + N.
    /// </summary>
    private string diamondpai2;
    private string diamondpai3;
    private string diamondpai4;
    private string diamondpai5;
    /// <summary>
    /// hun01, hun02 and hun03 take slots 18 to 20, between the two diamond groups. This is why
    /// diamondpai6 does not follow diamondpai5 on the wire.
    /// </summary>
    private string hun01;
    private string hun02;
    private string hun03;
    //钻石翻牌
    private string diamondpai6;
    /// <summary>
    /// diamondpai6 (above) through diamondpai12 fill slots 21 to 27. For N from 6 up, diamondpaiN
    /// is slot 15 + N, so diamondpai12 is slot 27, the last slot.
    /// </summary>
    private string diamondpai7;
    private string diamondpai8;
    private string diamondpai9;
    private string diamondpai10;
    private string diamondpai11;
    private string diamondpai12;

    /// <summary>
    /// The accessors start with diamondpai8 and do not follow slot order; only GetData fixes that
    /// order.
    /// </summary>
    public string getDiamondpai8()
    {
        return diamondpai8;
    }

    public void setDiamondpai8(string diamondpai8)
    {
        this.diamondpai8 = diamondpai8;
    }

    public string getDiamondpai9()
    {
        return diamondpai9;
    }

    public void setDiamondpai9(string diamondpai9)
    {
        this.diamondpai9 = diamondpai9;
    }

    public string getDiamondpai10()
    {
        return diamondpai10;
    }

    public void setDiamondpai10(string diamondpai10)
    {
        this.diamondpai10 = diamondpai10;
    }

    public string getDiamondpai11()
    {
        return diamondpai11;
    }

    public void setDiamondpai11(string diamondpai11)
    {
        this.diamondpai11 = diamondpai11;
    }

    public string getDiamondpai12()
    {
        return diamondpai12;
    }

    public void setDiamondpai12(string diamondpai12)
    {
        this.diamondpai12 = diamondpai12;
    }

    public string getDiamondpai6()
    {
        return diamondpai6;
    }

    public void setDiamondpai6(string diamondpai6)
    {
        this.diamondpai6 = diamondpai6;
    }

    public string getDiamondpai7()
    {
        return diamondpai7;
    }

    public void setDiamondpai7(string diamondpai7)
    {
        this.diamondpai7 = diamondpai7;
    }

    public string getHun01()
    {
        return hun01;
    }

    public void setHun01(string hun01)
    {
        this.hun01 = hun01;
    }

    public string getHun02()
    {
        return hun02;
    }

    public void setHun02(string hun02)
    {
        this.hun02 = hun02;
    }

    public string getHun03()
    {
        return hun03;
    }

    public void setHun03(string hun03)
    {
        this.hun03 = hun03;
    }

    public string getFanpai1()
    {
        return fanpai1;
    }

    public void setFanpai1(string fanpai1)
    {
        this.fanpai1 = fanpai1;
    }

    public string getFanpai2()
    {
        return fanpai2;
    }

    public void setFanpai2(string fanpai2)
    {
        this.fanpai2 = fanpai2;
    }

    public string getFanpai3()
    {
        return fanpai3;
    }

    public void setFanpai3(string fanpai3)
    {
        this.fanpai3 = fanpai3;
    }

    public string getFanpai4()
    {
        return fanpai4;
    }

    public void setFanpai4(string fanpai4)
    {
        this.fanpai4 = fanpai4;
    }

    public string getFanpai5()
    {
        return fanpai5;
    }

    public void setFanpai5(string fanpai5)
    {
        this.fanpai5 = fanpai5;
    }

    public string getFanpai6()
    {
        return fanpai6;
    }

    public void setFanpai6(string fanpai6)
    {
        this.fanpai6 = fanpai6;
    }

    public string getFanpai7()
    {
        return fanpai7;
    }

    public void setFanpai7(string fanpai7)
    {
        this.fanpai7 = fanpai7;
    }

    public string getFanpai8()
    {
        return fanpai8;
    }

    public void setFanpai8(string fanpai8)
    {
        this.fanpai8 = fanpai8;
    }

    public string getFanpai9()
    {
        return fanpai9;
    }

    public void setFanpai9(string fanpai9)
    {
        this.fanpai9 = fanpai9;
    }

    public string getFanpai10()
    {
        return fanpai10;
    }

    public void setFanpai10(string fanpai10)
    {
        this.fanpai10 = fanpai10;
    }

    public string getFanpai11()
    {
        return fanpai11;
    }

    public void setFanpai11(string fanpai11)
    {
        this.fanpai11 = fanpai11;
    }

    public string getFanpai12()
    {
        return fanpai12;
    }

    public void setFanpai12(string fanpai12)
    {
        this.fanpai12 = fanpai12;
    }

    public string getDiamondpai1()
    {
        return diamondpai1;
    }

    public void setDiamondpai1(string diamondpai1)
    {
        this.diamondpai1 = diamondpai1;
    }

    public string getDiamondpai2()
    {
        return diamondpai2;
    }

    public void setDiamondpai2(string diamondpai2)
    {
        this.diamondpai2 = diamondpai2;
    }

    public string getDiamondpai3()
    {
        return diamondpai3;
    }

    public void setDiamondpai3(string diamondpai3)
    {
        this.diamondpai3 = diamondpai3;
    }

    public string getDiamondpai4()
    {
        return diamondpai4;
    }

    public void setDiamondpai4(string diamondpai4)
    {
        this.diamondpai4 = diamondpai4;
    }

    public string getDiamondpai5()
    {
        return diamondpai5;
    }

    public void setDiamondpai5(string diamondpai5)
    {
        this.diamondpai5 = diamondpai5;
    }

    public int getTongid()
    {
        return tongid;
    }

    public void setTongid(int tongid)
    {
        this.tongid = tongid;
    }

    /// <summary>
    /// Always returns index + 28. From index 0 it reads slots 0 to 27 and returns 28; from 28 the
    /// next record spans 28 to 55 and returns 56. Each post-increment hands the call the current
    /// slot before advancing, so reordering these statements reorders the layout.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        setTongid(sfsa.GetInt(index++));
        setFanpai1(sfsa.GetUtfString(index++));
        setFanpai2(sfsa.GetUtfString(index++));
        setFanpai3(sfsa.GetUtfString(index++));
        setFanpai4(sfsa.GetUtfString(index++));
        setFanpai5(sfsa.GetUtfString(index++));
        setFanpai6(sfsa.GetUtfString(index++));
        setFanpai7(sfsa.GetUtfString(index++));
        setFanpai8(sfsa.GetUtfString(index++));
        setFanpai9(sfsa.GetUtfString(index++));
        setFanpai10(sfsa.GetUtfString(index++));
        setFanpai11(sfsa.GetUtfString(index++));
        setFanpai12(sfsa.GetUtfString(index++));
        // The diamond block is split here: five diamondpai values, then the three hun values, then
        // diamondpai6 onward.
        setDiamondpai1(sfsa.GetUtfString(index++));
        setDiamondpai2(sfsa.GetUtfString(index++));
        setDiamondpai3(sfsa.GetUtfString(index++));
        setDiamondpai4(sfsa.GetUtfString(index++));
        setDiamondpai5(sfsa.GetUtfString(index++));
        setHun01(sfsa.GetUtfString(index++));
        setHun02(sfsa.GetUtfString(index++));
        setHun03(sfsa.GetUtfString(index++));
        setDiamondpai6(sfsa.GetUtfString(index++));
        setDiamondpai7(sfsa.GetUtfString(index++));
        setDiamondpai8(sfsa.GetUtfString(index++));
        setDiamondpai9(sfsa.GetUtfString(index++));
        setDiamondpai10(sfsa.GetUtfString(index++));
        setDiamondpai11(sfsa.GetUtfString(index++));
        setDiamondpai12(sfsa.GetUtfString(index++));
        return index;
    }
}

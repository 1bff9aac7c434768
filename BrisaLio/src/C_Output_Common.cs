/*
 * Holds one fixed-layout record that is read from a flat SmartFox array and written back to one.
 * GetData reads 49 consecutive slots, one int followed by 48 UTF strings, starting at an index the
 * caller gives. It stores each value through its setter and returns the index just past the
 * record, so a caller can read several records back to back from one array. SavaData appends the
 * same 49 values in the same order. The slot layout is defined only by these two methods together,
 * so a field added, removed or moved in one must be matched in the other, or every later record in
 * the array is read from shifted slots.
 */
using UnityEngine;
using Sfs2X.Entities.Data;


public class C_Output_Common
{
    /// <summary>
    /// Slot 0 of the record and its only int field. C_Output_Common_Control.GetIDBybasid returns
    /// this value for a match. On a new instance it stays 0 until GetData or setTongid runs.
    /// </summary>
    private int tongid;
    /// <summary>
    /// white, blue, purple, red and orange fill slots 1 to 5 in that order. The wire order comes
    /// from GetData and SavaData, not from where the fields are declared or where their accessors
    /// sit.
    /// </summary>
    private string white;
    private string blue;
    private string purple;

    private string red;
    private string orange;
    /// <summary>
    /// whitbook, bluebook and purplebook fill slots 6 to 8, directly after orange.
    /// </summary>
    private string whitbook;
    private string bluebook;
    private string purplebook;
    /// <summary>
    /// Slot 9. Like every slot after tongid, it is read and written as a UTF string.
    /// </summary>
    private string food;//粮草
    /// <summary>
    /// hun0, hun1 and hun2 take slots 10 to 12.
    /// </summary>
    private string hun0;//战魂
    private string hun1;
    private string hun2;
    /// <summary>
    /// gold is slot 13 and exp is slot 14; both are held as strings, not numbers.
    /// </summary>
    private string gold;
    private string exp;
    /// <summary>
    /// itemN sits at slot 14 + N, so item1 is slot 15, item12 is slot 26 and item32 is slot 46.
    /// </summary>
    private string item1;
    private string item2;
    private string item3;
    private string item4;
    private string item5;
    private string item6;
    private string item7;
    private string item8;
    private string item9;
    private string item10;
    private string item11;
    /// <summary>
    /// item12 is the only field the control class searches. GetIDBybasid checks whether its text
    /// contains a base id, so it must be non-null on every record that lookup reaches before
    /// finding a match.
    /// </summary>
    private string item12;
    private string item13;
    private string item14;
    private string item15;
    private string item16;
    private string item17;
    private string item18;
    private string item19;
    private string item20;
    private string item21;
    private string item22;
    private string item23;
    private string item24;
    private string item25;
    private string item26;
    private string item27;
    private string item28;
    private string item29;
    private string item30;
    private string item31;
    private string item32;

    /// <summary>
    /// task1 and task2 close the record at slots 47 and 48. The next record in the same array
    /// therefore begins 49 slots after this one's start.
    /// </summary>
    private string task1;
    private string task2;

    /// <summary>
    /// The accessors follow no slot order: task first, then item30 to item32, item24 to item29,
    /// item21 to item23, and then the rest. Their placement says nothing about the wire layout,
    /// which lives only in GetData and SavaData.
    /// </summary>
    public string getTask1()
    {
        return task1;
    }

    public void setTask1(string task1)
    {
        this.task1 = task1;
    }

    public string getTask2()
    {
        return task2;
    }

    public void setTask2(string task2)
    {
        this.task2 = task2;
    }

    public string getItem30()
    {
        return item30;
    }

    public void setItem30(string item30)
    {
        this.item30 = item30;
    }

    public string getItem31()
    {
        return item31;
    }

    public void setItem31(string item31)
    {
        this.item31 = item31;
    }

    public string getItem32()
    {
        return item32;
    }

    public void setItem32(string item32)
    {
        this.item32 = item32;
    }

    public string getItem24()
    {
        return item24;
    }

    public void setItem24(string item24)
    {
        this.item24 = item24;
    }

    public string getItem25()
    {
        return item25;
    }

    public void setItem25(string item25)
    {
        this.item25 = item25;
    }

    public string getItem26()
    {
        return item26;
    }

    public void setItem26(string item26)
    {
        this.item26 = item26;
    }

    public string getItem27()
    {
        return item27;
    }

    public void setItem27(string item27)
    {
        this.item27 = item27;
    }

    public string getItem28()
    {
        return item28;
    }

    public void setItem28(string item28)
    {
        this.item28 = item28;
    }

    public string getItem29()
    {
        return item29;
    }

    public void setItem29(string item29)
    {
        this.item29 = item29;
    }

    public string getItem21()
    {
        return item21;
    }

    public void setItem21(string item21)
    {
        this.item21 = item21;
    }

    public string getItem22()
    {
        return item22;
    }

    public void setItem22(string item22)
    {
        this.item22 = item22;
    }

    public string getItem23()
    {
        return item23;
    }

    public void setItem23(string item23)
    {
        this.item23 = item23;
    }

    /// <summary>
    /// This is the value GetIDBybasid returns when a record's item12 matches.
    /// </summary>
    public int getTongid()
    {
        return tongid;
    }

    public void setTongid(int tongid)
    {
        this.tongid = tongid;
    }

    public string getWhite()
    {
        return white;
    }

    public void setWhite(string white)
    {
        this.white = white;
    }

    public string getBlue()
    {
        return blue;
    }

    public void setBlue(string blue)
    {
        this.blue = blue;
    }

    public string getPurple()
    {
        return purple;
    }

    public void setPurple(string purple)
    {
        this.purple = purple;
    }

    public string getWhitbook()
    {
        return whitbook;
    }

    public void setWhitbook(string whitbook)
    {
        this.whitbook = whitbook;
    }

    public string getBluebook()
    {
        return bluebook;
    }

    public void setBluebook(string bluebook)
    {
        this.bluebook = bluebook;
    }

    public string getPurplebook()
    {
        return purplebook;
    }

    public void setPurplebook(string purplebook)
    {
        this.purplebook = purplebook;
    }

    public string getFood()
    {
        return food;
    }

    public void setFood(string food)
    {
        this.food = food;
    }

    public string getHun0()
    {
        return hun0;
    }

    public void setHun0(string hun0)
    {
        this.hun0 = hun0;
    }

    public string getHun1()
    {
        return hun1;
    }

    public void setHun1(string hun1)
    {
        this.hun1 = hun1;
    }

    public string getHun2()
    {
        return hun2;
    }

    public void setHun2(string hun2)
    {
        this.hun2 = hun2;
    }

    public string getGold()
    {
        return gold;
    }

    public void setGold(string gold)
    {
        this.gold = gold;
    }

    public string getExp()
    {
        return exp;
    }

    public void setExp(string exp)
    {
        this.exp = exp;
    }

    public string getItem1()
    {
        return item1;
    }

    public void setItem1(string item1)
    {
        this.item1 = item1;
    }

    public string getItem2()
    {
        return item2;
    }

    public void setItem2(string item2)
    {
        this.item2 = item2;
    }

    public string getItem3()
    {
        return item3;
    }

    public void setItem3(string item3)
    {
        this.item3 = item3;
    }

    public string getItem4()
    {
        return item4;
    }

    public void setItem4(string item4)
    {
        this.item4 = item4;
    }

    public string getItem5()
    {
        return item5;
    }

    public void setItem5(string item5)
    {
        this.item5 = item5;
    }

    public string getItem6()
    {
        return item6;
    }

    public void setItem6(string item6)
    {
        this.item6 = item6;
    }

    public string getItem7()
    {
        return item7;
    }

    public void setItem7(string item7)
    {
        this.item7 = item7;
    }

    public string getItem8()
    {
        return item8;
    }

    public void setItem8(string item8)
    {
        this.item8 = item8;
    }

    public string getItem9()
    {
        return item9;
    }

    public void setItem9(string item9)
    {
        this.item9 = item9;
    }

    public string getItem10()
    {
        return item10;
    }

    public void setItem10(string item10)
    {
        this.item10 = item10;
    }

    public string getItem11()
    {
        return item11;
    }

    public void setItem11(string item11)
    {
        this.item11 = item11;
    }

    public string getItem12()
    {
        return item12;
    }

    public void setItem12(string item12)
    {
        this.item12 = item12;
    }

    public string getItem13()
    {
        return item13;
    }

    public void setItem13(string item13)
    {
        this.item13 = item13;
    }

    public string getItem14()
    {
        return item14;
    }

    public void setItem14(string item14)
    {
        this.item14 = item14;
    }

    public string getItem15()
    {
        return item15;
    }

    public void setItem15(string item15)
    {
        this.item15 = item15;
    }

    public string getItem16()
    {
        return item16;
    }

    public void setItem16(string item16)
    {
        this.item16 = item16;
    }

    public string getItem17()
    {
        return item17;
    }

    public void setItem17(string item17)
    {
        this.item17 = item17;
    }

    public string getItem18()
    {
        return item18;
    }

    public void setItem18(string item18)
    {
        this.item18 = item18;
    }

    public string getItem19()
    {
        return item19;
    }

    public void setItem19(string item19)
    {
        this.item19 = item19;
    }

    public string getItem20()
    {
        return item20;
    }

    public void setItem20(string item20)
    {
        this.item20 = item20;
    }

    public string getRed()
    {
        return red;
    }

    public void setRed(string red)
    {
        this.red = red;
    }

    public string getOrange()
    {
        return orange;
    }

    public void setOrange(string orange)
    {
        this.orange = orange;
    }

    /// <summary>
    /// Reads this record starting at index and always returns index + 49. With index 0 it reads
    /// slot 0 as tongid and slots 1 to 48 as strings, then returns 49. A second record read from 49
    /// spans slots 49 to 97 and returns 98. Each argument's post-increment passes the current slot
    /// and then advances, so the order of these statements is the slot order.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        // tongid must come first and must be read with GetInt. Every other slot below is read with
        // GetUtfString.
        setTongid(sfsa.GetInt(index++));
        setWhite(sfsa.GetUtfString(index++));
        setBlue(sfsa.GetUtfString(index++));
        setPurple(sfsa.GetUtfString(index++));
        setRed(sfsa.GetUtfString(index++));
        setOrange(sfsa.GetUtfString(index++));
        setWhitbook(sfsa.GetUtfString(index++));
        setBluebook(sfsa.GetUtfString(index++));
        setPurplebook(sfsa.GetUtfString(index++));
        setFood(sfsa.GetUtfString(index++));
        setHun0(sfsa.GetUtfString(index++));
        setHun1(sfsa.GetUtfString(index++));
        setHun2(sfsa.GetUtfString(index++));
        setGold(sfsa.GetUtfString(index++));
        setExp(sfsa.GetUtfString(index++));
        // item1 through item32 continue in numeric order from slot 15, right after exp.
        setItem1(sfsa.GetUtfString(index++));
        setItem2(sfsa.GetUtfString(index++));
        setItem3(sfsa.GetUtfString(index++));
        setItem4(sfsa.GetUtfString(index++));
        setItem5(sfsa.GetUtfString(index++));
        setItem6(sfsa.GetUtfString(index++));
        setItem7(sfsa.GetUtfString(index++));
        setItem8(sfsa.GetUtfString(index++));
        setItem9(sfsa.GetUtfString(index++));
        setItem10(sfsa.GetUtfString(index++));
        setItem11(sfsa.GetUtfString(index++));
        setItem12(sfsa.GetUtfString(index++));
        setItem13(sfsa.GetUtfString(index++));
        setItem14(sfsa.GetUtfString(index++));
        setItem15(sfsa.GetUtfString(index++));
        setItem16(sfsa.GetUtfString(index++));
        setItem17(sfsa.GetUtfString(index++));
        setItem18(sfsa.GetUtfString(index++));
        setItem19(sfsa.GetUtfString(index++));
        setItem20(sfsa.GetUtfString(index++));
        setItem21(sfsa.GetUtfString(index++));
        setItem22(sfsa.GetUtfString(index++));
        setItem23(sfsa.GetUtfString(index++));
        setItem24(sfsa.GetUtfString(index++));
        setItem25(sfsa.GetUtfString(index++));
        setItem26(sfsa.GetUtfString(index++));
        setItem27(sfsa.GetUtfString(index++));
        setItem28(sfsa.GetUtfString(index++));
        setItem29(sfsa.GetUtfString(index++));
        setItem30(sfsa.GetUtfString(index++));
        setItem31(sfsa.GetUtfString(index++));
        setItem32(sfsa.GetUtfString(index++));
        // task1 and task2 are read last. A field added to the layout has to sit at the same
        // relative spot here and in SavaData.
        setTask1(sfsa.GetUtfString(index++));
        setTask2(sfsa.GetUtfString(index++));
        return index;
    }

    /// <summary>
    /// Appends this record to the end of sfsa rather than writing at an index, so placement depends
    /// only on the order of calls. The 49 values go out in exactly the order GetData reads them,
    /// which lets GetData read the output back. Fields are written as they are; any string never
    /// set is null and an unset tongid is 0.
    /// </summary>
    public void SavaData(ISFSArray sfsa)
    {
        // AddInt here matches the GetInt on slot 0. All 48 later values use AddUtfString to match
        // GetUtfString.
        sfsa.AddInt(tongid);
        sfsa.AddUtfString(white);
        sfsa.AddUtfString(blue);
        sfsa.AddUtfString(purple);
        sfsa.AddUtfString(red);
        sfsa.AddUtfString(orange);
        sfsa.AddUtfString(whitbook);
        sfsa.AddUtfString(bluebook);
        sfsa.AddUtfString(purplebook);
        sfsa.AddUtfString(food);
        sfsa.AddUtfString(hun0);
        sfsa.AddUtfString(hun1);
        sfsa.AddUtfString(hun2);

        // gold through item20 follow hun2 with no gap in the slot sequence. The blank lines here
        // and below only group the source.
        sfsa.AddUtfString(gold);
        sfsa.AddUtfString(exp);
        sfsa.AddUtfString(item1);
        sfsa.AddUtfString(item2);
        sfsa.AddUtfString(item3);
        sfsa.AddUtfString(item4);
        sfsa.AddUtfString(item5);
        sfsa.AddUtfString(item6);
        sfsa.AddUtfString(item7);
        sfsa.AddUtfString(item8);
        sfsa.AddUtfString(item9);
        sfsa.AddUtfString(item10);
        sfsa.AddUtfString(item11);
        sfsa.AddUtfString(item12);
        sfsa.AddUtfString(item13);
        sfsa.AddUtfString(item14);
        sfsa.AddUtfString(item15);
        sfsa.AddUtfString(item16);
        sfsa.AddUtfString(item17);
        sfsa.AddUtfString(item18);
        sfsa.AddUtfString(item19);
        sfsa.AddUtfString(item20);

        sfsa.AddUtfString(item21);
        sfsa.AddUtfString(item22);
        sfsa.AddUtfString(item23);
        sfsa.AddUtfString(item24);
        sfsa.AddUtfString(item25);
        sfsa.AddUtfString(item26);
        sfsa.AddUtfString(item27);
        sfsa.AddUtfString(item28);
        sfsa.AddUtfString(item29);
        sfsa.AddUtfString(item30);
        sfsa.AddUtfString(item31);
        sfsa.AddUtfString(item32);

        // task1 and task2 end the record at its slots 47 and 48.
        sfsa.AddUtfString(task1);
        sfsa.AddUtfString(task2);
    }
}

using System;
using System.Collections;
using Sfs2X.Entities.Data;

/// <summary>
/// One VIP level row as the server sends it: the level, the total recharge (RMB) that reaches it,
/// the gold bonus, the nineteen perk values (function1..function19, 0 = no such perk; what each
/// one means is set by Z_Player_VIPManager.SetVipNum), the attribute buff string (mingxing, first
/// number = buff type, 0 = none), the title string, the level gift and limited gift strings
/// ("id;num;..."; "0;0" = none) and the limited gift prices.
/// </summary>
public class Vip
{
    private int viplv;//VIP等级
    private int vipmoney;//需要的充值总额
    private int vipjiangjin;//VIP奖金
    private int function1;
    private int function2;
    private int function3;
    private int function4;
    private int function5;
    private int function6;
    private int function7;
    private int function8;
    private int function9;
    private int function10;
    private int function11;
    private int function12;
    private int function13;
    private int function14;
    private int function15;
    private int function16;
    private int function17;
    private int function18;
    private int function19;
    private string mingxing = string.Empty;//属性加成
    private string vipchenghao = string.Empty;//称号
    private string viplibao = string.Empty;//等级礼包
    private string xiangou = string.Empty;//限购礼包
    private string libaojiage = string.Empty;//限购礼包价格

    public Vip()
    {
    }

    /// <summary>
    /// Reads viplv, vipmoney, vipjiangjin, function1..function19 (ints), then mingxing,
    /// vipchenghao, viplibao, xiangou, libaojiage (strings); returns the next index.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        viplv = sfsa.GetInt(index++);
        vipmoney = sfsa.GetInt(index++);
        vipjiangjin = sfsa.GetInt(index++);
        function1 = sfsa.GetInt(index++);
        function2 = sfsa.GetInt(index++);
        function3 = sfsa.GetInt(index++);
        function4 = sfsa.GetInt(index++);
        function5 = sfsa.GetInt(index++);
        function6 = sfsa.GetInt(index++);
        function7 = sfsa.GetInt(index++);
        function8 = sfsa.GetInt(index++);
        function9 = sfsa.GetInt(index++);
        function10 = sfsa.GetInt(index++);
        function11 = sfsa.GetInt(index++);
        function12 = sfsa.GetInt(index++);
        function13 = sfsa.GetInt(index++);
        function14 = sfsa.GetInt(index++);
        function15 = sfsa.GetInt(index++);
        function16 = sfsa.GetInt(index++);
        function17 = sfsa.GetInt(index++);
        function18 = sfsa.GetInt(index++);
        function19 = sfsa.GetInt(index++);
        mingxing = sfsa.GetUtfString(index++);
        vipchenghao = sfsa.GetUtfString(index++);
        viplibao = sfsa.GetUtfString(index++);
        xiangou = sfsa.GetUtfString(index++);
        libaojiage = sfsa.GetUtfString(index++);
        return index;
    }

    public int getViplv()
    {
        return viplv;
    }

    public int getVipmoney()
    {
        return vipmoney;
    }

    public int getVipjiangjin()
    {
        return vipjiangjin;
    }

    public int getFunction1()
    {
        return function1;
    }

    public int getFunction2()
    {
        return function2;
    }

    public int getFunction3()
    {
        return function3;
    }

    public int getFunction4()
    {
        return function4;
    }

    public int getFunction5()
    {
        return function5;
    }

    public int getFunction6()
    {
        return function6;
    }

    public int getFunction7()
    {
        return function7;
    }

    public int getFunction8()
    {
        return function8;
    }

    public int getFunction9()
    {
        return function9;
    }

    public int getFunction10()
    {
        return function10;
    }

    public int getFunction11()
    {
        return function11;
    }

    public int getFunction12()
    {
        return function12;
    }

    public int getFunction13()
    {
        return function13;
    }

    public int getFunction14()
    {
        return function14;
    }

    public int getFunction15()
    {
        return function15;
    }

    public int getFunction16()
    {
        return function16;
    }

    public int getFunction17()
    {
        return function17;
    }

    public int getFunction18()
    {
        return function18;
    }

    public int getFunction19()
    {
        return function19;
    }

    public string getMingxing()
    {
        return mingxing;
    }

    public string getVipchenghao()
    {
        return vipchenghao;
    }

    public string getViplibao()
    {
        return viplibao;
    }

    public string getXiangou()
    {
        return xiangou;
    }

    public string getLibaojiage()
    {
        return libaojiage;
    }

    /// <summary>
    /// The perk values function1..function19 in order, as ints.
    /// </summary>
    public ArrayList getFunctionsList()
    {
        ArrayList list = new ArrayList();
        list.Add(function1);
        list.Add(function2);
        list.Add(function3);
        list.Add(function4);
        list.Add(function5);
        list.Add(function6);
        list.Add(function7);
        list.Add(function8);
        list.Add(function9);
        list.Add(function10);
        list.Add(function11);
        list.Add(function12);
        list.Add(function13);
        list.Add(function14);
        list.Add(function15);
        list.Add(function16);
        list.Add(function17);
        list.Add(function18);
        list.Add(function19);
        return list;
    }

    /// <summary>
    /// The "vipfunctionNN" text number of each entry of getFunctionsList: 1..19 in order.
    /// </summary>
    public ArrayList getFunctionsDesIndexList()
    {
        ArrayList list = new ArrayList();
        for (int i = 1; i <= 19; i++)
        {
            list.Add(i);
        }
        return list;
    }

    /// <summary>
    /// 1 when perk num (1-based) differs from the level below (a new or raised perk), else 0.
    /// Level 1 counts every perk it has as new.
    /// </summary>
    public int IsNewInfo(int num)
    {
        ArrayList mine = getFunctionsList();
        if (num < 1 || num > mine.Count)
        {
            return 0;
        }
        int value = (int)mine[num - 1];
        Vip lower = VipControl.getInstance().getVipByVipNum(viplv - 1);
        int lowerValue = lower == null ? 0 : (int)lower.getFunctionsList()[num - 1];
        return value != lowerValue ? 1 : 0;
    }

    /// <summary>
    /// 1 when the attribute buff differs from the level below, else 0.
    /// </summary>
    public int IsNewBuff()
    {
        Vip lower = VipControl.getInstance().getVipByVipNum(viplv - 1);
        string lowerMingxing = lower == null ? "0" : lower.getMingxing();
        return mingxing.Equals(lowerMingxing) ? 0 : 1;
    }
}

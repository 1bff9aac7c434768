/*
 * Tracks a player's jingyuan entries, twelve keng slots that hold hun ids, and the button stage of
 * the hun-pressing flow, and stores them in SmartFox arrays. GetData reads the state back in the
 * order SaveData writes it, then calls init, which builds default entries when there are fewer
 * than jingyuanLength and caches the level table. Server replies come in through setrecivehun,
 * setxishou, maichu and dianliang. These change the slots and set m_ flags for other code to poll.
 * Static helpers read the generation config to price a hun or find its top level, and the check
 * methods compare entry counts and gold.
 */
using UnityEngine;
using System.Collections;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Util;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
public class Z_Jingjie_Manager  {
    public int HunButtonState = 0;//魂按钮状态
    public int to_net_laji_soul_cut_num = 0;//请求服务器 删除魂魄数量

    /// <summary>
    /// Expected entry count. SaveData writes it ahead of the entries, and GetData reads it back as
    /// the number of entries.
    /// </summary>
    private int jingyuanLength = 6;
    /// <summary>
    /// Starts with one element, so init sees fewer than jingyuanLength entries and builds the full
    /// default set.
    /// </summary>
    public Z_Jingjie_yuan[] jingyuans = new Z_Jingjie_yuan[1];
	public ArrayList lv_data_list = new ArrayList();
	public int CanTouchHunButton = 1;//按魂：1，2，3必须点击  4，5，6随机按魂
    /// <summary>
    /// Twelve slots. Each holds a 1-based hun id, or -1 once absorbed or sold.
    /// </summary>
    public int[] kengArr = new int[12];
    #region  时间处理管理
    /// <summary>
    /// Static, so every instance shares it; UpdateJIngjieEnergyReplyTime adds each frame's delta
    /// time to it.
    /// </summary>
    public static float temp_EnergyReplyTime = 0;
    #endregion
    public void SaveData(ISFSArray sfsa)
    {
        // Layout is the count, each entry's own fields, CanTouchHunButton, then all twelve slot
        // values. GetData must read in exactly this order.
        sfsa.AddInt(jingyuanLength);
        for(int i = 0; i < jingyuans.Length; i++)
        {
            jingyuans[i].SaveData(sfsa);
        }
		sfsa.AddInt(CanTouchHunButton);
        for (int i = 0; i < kengArr.Length; i++)
        {
            sfsa.AddInt(kengArr[i]);
        }
    }
    /// <summary>
    /// Same layout as SaveData without the slot values, written into a new array.
    /// </summary>
    public ISFSArray CheckData()
    {
        ISFSArray sfsa = new SFSArray();
        sfsa.AddInt(jingyuanLength);
        for (int i = 0; i < jingyuans.Length; i++)
        {
            jingyuans[i].SaveData(sfsa);
        }
        sfsa.AddInt(CanTouchHunButton);
        return sfsa;
    }
    public int GetData(ISFSArray sfsa, int index)
    {
        // The stored count sets the array size, so the loop reads exactly that many entry blocks.
        // Each entry's GetData returns the index just past its own fields.
        jingyuanLength = sfsa.GetInt(index++);
        jingyuans = new Z_Jingjie_yuan[jingyuanLength];
        for (int i = 0; i < jingyuans.Length; i++)
        {
            jingyuans[i] = new Z_Jingjie_yuan();
            index = jingyuans[i].GetData(sfsa, index);
        }
		CanTouchHunButton = sfsa.GetInt(index++);
        for (int i = 0; i < kengArr.Length; i++)
        {
            kengArr[i] = sfsa.GetInt(index++);
        }
        // After loading, init keeps the loaded entries when there are at least jingyuanLength of
        // them, and only refreshes lv_data_list.
        init();
        Const.ChangeXiuweiHall = true;
        return index;
    }
    public static void UpdateJIngjieEnergyReplyTime()
    {
        temp_EnergyReplyTime += Time.deltaTime;
    }
   
	public void init(){
        if (jingyuans.Length < jingyuanLength)
        {
            jingyuans = new Z_Jingjie_yuan[jingyuanLength];
            for (int i = 0; i < jingyuans.Length; i++) {
                jingyuans[i] = new Z_Jingjie_yuan();
                // Hun ids are 1-based, so entry i gets id i+1. setxishou relies on this when it
                // indexes jingyuans with id - 1.
                jingyuans[i].GetExp_Data().setHunid(i+1);
                jingyuans[i].init();
            
            }
        }
		lv_data_list = jingjielv_Data_Control.getInstants().jingjielv_Data_list;
     
    }

    /// <summary>
    /// The reply handlers below set these flags to true; nothing in this class sets them back.
    /// </summary>
    public bool m_recive = false;
    public bool m_maichu = false;
    public bool m_dianliang = false;

    public int m_kengindex = -1;
    public int m_hunid = -1;
    public void setrecivehun(int nextbtn,int kengindex,int hunid)
    {
        m_kengindex = kengindex; m_hunid = hunid;
        CanTouchHunButton = nextbtn;
        kengArr[kengindex] = hunid;
        m_recive = true;
       //---------------玩家点亮紫璀璨魂，  全服通知--------
        if (CanTouchHunButton > 5)
        {
            string str = Z_Tools.ui_chars_get("gongxixxxwanjiadianliangxxmu").Replace("[XXX]", MessageManager.GetColorSelfName());
            // The [XX] marker becomes the first two characters of this stage's text, wrapped in a
            // red colour tag.
            str = str.Replace("[XX]", "[ff0000]" + Z_Tools.ui_chars_get("qixi_" + CanTouchHunButton).Substring(0, 2) + "[-]");
            MessageManager.getInstants().SendWordMessage(str, 3);

        }
    }


    public bool m_recivexishou = false;
    public void setxishou(int buttonid)
    {
        // The last two digits of a button id give the slot; e.g. 103 gives slot 3. If slot 3 holds
        // hun id 2, jingyuans[1] gains one and the slot becomes -1. The slot must hold a valid id,
        // since -1 would give index -2.
        int idindex = buttonid % 100;
        jingyuans[kengArr[idindex] - 1].AddOnnum(1);//按魂耗能量
       
        kengArr[idindex] = -1;
        m_recivexishou = true;
    }


    public System.Collections.Generic.List<int> m_feilist=new System.Collections.Generic.List<int>();
    /// <summary>
    /// Unlike the single-id overload, these ids are used directly as slot indexes, with no % 100.
    /// They are also kept in m_feilist.
    /// </summary>
    public void setxishou(System.Collections.Generic.List<int> buttonids)
    {
        m_feilist.Clear();
        for (int i = 0; i < buttonids.Count; i++)
        {
            m_feilist.Add(buttonids[i]);
            int idindex = buttonids[i] ;
            jingyuans[kengArr[idindex] - 1].AddOnnum(1);//按魂耗能量

            kengArr[idindex] = -1;
            
        }
        m_recivexishou = true;
    }


	/// <summary>
	/// Empties every slot at once.
	/// </summary>
	public void maichu(){
        for (int j = 0; j < kengArr.Length; j++)
        {
            kengArr[j] = -1;
        }
        m_maichu = true;
 	}

    public void dianliang(int nexbtn)
    {
        CanTouchHunButton = nexbtn;
        m_dianliang = true;
        //---------------玩家点亮紫璀璨魂，  全服通知--------
        if (CanTouchHunButton > 4)
        {
            string str = Z_Tools.ui_chars_get("gongxixxxwanjiadianliangxxmu").Replace("[XXX]", MessageManager.GetColorSelfName());
            str = str.Replace("[XX]", "[ff0000]" + Z_Tools.ui_chars_get("qixi_" + CanTouchHunButton).Substring(0, 2) + "[-]");
            MessageManager.getInstants().SendWordMessage(str, 3);

        }
    }


    public static int  getPriceArr(int hunid)
    {
        // Always reads the first config row. Each rate string is split into floats, and element 1,
        // truncated to int, becomes that rate's price. hunid here is 0-based, from 0 to 6.
        jingyuanshengcheng_Data jd=jingyuanshengcheng_Data_Control.getInstants().jingyuanshengcheng_Data_list[0] as jingyuanshengcheng_Data;
        int[] price=new int[7];
        string rata1 = jd.getRate_1();
        float[] xxx1 = Z_Tools.SplitStringToFloatArray(rata1);
        string rata2 = jd.getRate_2();
        float[] xxx2 = Z_Tools.SplitStringToFloatArray(rata2);
        string rata3 = jd.getRate_3();
        float[] xxx3 = Z_Tools.SplitStringToFloatArray(rata3);
        string rata4 = jd.getRate_4();
        float[] xxx4 = Z_Tools.SplitStringToFloatArray(rata4);
        string rata5 = jd.getRate_5();
        float[] xxx5 = Z_Tools.SplitStringToFloatArray(rata5);
        string rata6 = jd.getRate_6();
        float[] xxx6 = Z_Tools.SplitStringToFloatArray(rata6);
        string rata7 = jd.getRate_7();
        float[] xxx7 = Z_Tools.SplitStringToFloatArray(rata7);
        price[0] = (int)xxx1[1];
        price[1] = (int)xxx2[1];
        price[2] = (int)xxx3[1];
        price[3] = (int)xxx4[1];
        price[4] = (int)xxx5[1];
        price[5] = (int)xxx6[1];
        price[6] = (int)xxx7[1];
        return price[hunid];
    }

    public static int getMaxHun(int hunid)
    {
        // Uses the config row for hunid (1-based) and element 0 of each rate.
        jingyuanshengcheng_Data jd = jingyuanshengcheng_Data_Control.getInstants().jingyuanshengcheng_Data_list[hunid-1] as jingyuanshengcheng_Data;
        float[] price = new float[7];
        string rata1 = jd.getRate_1();
        float[] xxx1 = Z_Tools.SplitStringToFloatArray(rata1);
        string rata2 = jd.getRate_2();
        float[] xxx2 = Z_Tools.SplitStringToFloatArray(rata2);
        string rata3 = jd.getRate_3();
        float[] xxx3 = Z_Tools.SplitStringToFloatArray(rata3);
        string rata4 = jd.getRate_4();
        float[] xxx4 = Z_Tools.SplitStringToFloatArray(rata4);
        string rata5 = jd.getRate_5();
        float[] xxx5 = Z_Tools.SplitStringToFloatArray(rata5);
        string rata6 = jd.getRate_6();
        float[] xxx6 = Z_Tools.SplitStringToFloatArray(rata6);
        string rata7 = jd.getRate_7();
        float[] xxx7 = Z_Tools.SplitStringToFloatArray(rata7);
        price[0] = xxx1[0];
        price[1] = xxx2[0];
        price[2] = xxx3[0];
        price[3] = xxx4[0];
        price[4] = xxx5[0];
        price[5] = xxx6[0];
        price[6] = xxx7[0];
        // Checks from rate 7 downward and returns the highest index 1..6 with a positive value.
        // E.g. values 0.5, 0.3, 0.2, 0, 0, 0, 0 return 2. Rate 1 is never checked, so when rates
        // 2..7 are all zero the input hunid is returned.
        if (price[6] > 0)
        {
            return 6;
        }
        if (price[5] > 0)
        {
            return 5;
        }
        if (price[4] > 0)
        {
            return 4;
        }
        if (price[3] > 0)
        {
            return 3;
        }
        if (price[2] > 0)
        {
            return 2;
        }
        if (price[1] > 0)
        {
            return 1;
        }
        return hunid;
    }
    #region 生成消耗检查
    /// <summary>
    /// 金币是否足够进行生成操作
    /// </summary>
    public bool HaveEnoughEnergy(int i)
    {
        jingyuanshengcheng_Data jd = jingyuanshengcheng_Data_Control.getInstants().getShengChengData(i);
        int cost = jd.getCost_button();
        // For a stage i above 1, the entry at i-2 in the player's manager sets the cost. If that
        // entry's count has reached its max, cost_button2 replaces cost_button.
        if (i > 1)
        {
            Z_Jingjie_yuan jingjie = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[i-2];
            if (jingjie.getOnnum() >= jingjie.GetExp_Data().getMax() )
            {
                cost = jd.getCost_button2();
            }
        }

        // Gold 500 against a cost of 300 leaves 200, so the result is true; an exact match also
        // passes.
        int diff = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() - cost;

        if (diff >= 0)
        {
            return true;
        }
        return false;
    }
    #endregion
    /// <summary>
    /// True only when every entry in the player's manager has reached its max. The first entry
    /// below its max returns false, and an empty array returns true.
    /// </summary>
    public bool GetIsMan()
    {
        for (int i = 0; i < Z_Player_Manager.getInstants().getJingjieManager().jingyuans.Length; i++)
        {
            Z_Jingjie_yuan jingjie = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[i];
            int subjectValue = jingjie.getOnnum() - jingjie.GetExp_Data().getMax();
            if (jingjie.getOnnum() < jingjie.GetExp_Data().getMax())
            {
                return false;
            }
        }
        return true;
    }


}

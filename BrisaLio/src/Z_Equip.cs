/*
 * Models a single piece of equipment: it keeps the raw stat fields, writes them to and reads them
 * from an SFS array in one fixed order, and derives totals for display from them. Raw stats come
 * either from the table row through InitBasicInfo or from saved data through GetData. init then
 * fixes the enchant rate and attack range and calls CalculateTotalInfo. That pass rebuilds
 * end_equip_info in three steps (base times enchant rate, enhancement by level and part, then
 * socketed souls) and keeps basic, enhanced and soul snapshots beside it. The display getters
 * return Hashtables keyed by stat id, often by subtracting one snapshot from another, and
 * isAoYiJiHuo marks set activation through jihuo_type on this piece and on matching pieces in a
 * list.
 */
using Sfs2X.Entities.Data;
using System;
using System.Collections;
using System.Collections.Generic;

public class Z_Equip
{
    /// <summary>
    /// InitBasicInfo does not copy this value, so it keeps whatever GetData or a caller last gave
    /// it.
    /// </summary>
    public int Groove_num = 0;
    /// <summary>
    /// Saved and restored with the rest of the record, but no calculation in this class reads it.
    /// </summary>
    public int Is_Equiped = 0;
    //强化
    public int EnhancedLevel = 0;
    /// <summary>
    /// Persisted by SaveData and GetData only; the enhancement math uses EnhancedLevel and the
    /// strengthen table, not this rate.
    /// </summary>
    public float EnhancedRate = 0;
    //额外属性
    public int ExtraPerportyID1 = 0;
    /// <summary>
    /// The three id/value pairs are saved and loaded in id-then-value order, but none of them
    /// enters CalculateTotalInfo.
    /// </summary>
    public float ExtraPerportyValue1 = 0;
    public int ExtraPerportyID2 = 0;
    public float ExtraPerportyValue2 = 0;
    public int ExtraPerportyID3 = 0;
    public float ExtraPerportyValue3 = 0;

    /// <summary>
    /// These three are written in the order Rank, Binding, Extra_S_count, which differs from the
    /// order they are declared in, so the declaration order is no guide to the wire layout.
    /// </summary>
    public float Rank = 0;
    public float Extra_S_count = 0;
    public float Binding = 0;

    /// <summary>
    /// The raw per-piece stats are inputs to the totals, not totals themselves. atk is not placed
    /// in basic_info_list; atk1 and atk2 stand in for it there, while SetBasicAndStarInfo reads atk
    /// directly.
    /// </summary>
    public float atk = 0;
    public float crt1 = 0;
    public float def = 0;
    public float hpadd = 0;
    public float spadd = 0;
    public float speed2 = 0;
    public float speed1 = 0;
    public float str = 0;
    public float intt = 0;
    public float mind = 0;
    public float vit = 0;
    public float mdef = 0;
    public float addhp = 0;
    public float addsp = 0;
    public float nu = 0;
    public float truedef = 0;
    public float truedamage = 0;
    public float defdamage = 0;
    public float wsdef = 0;
    public float speed3 = 0;
    public float spa2 = 0;
    public float spa1 = 0;
    public float crt = 0;
    public float hit = 0;
    public float flee = 0;

    public int motie_item_id = 0; //墨铁道具ID
    public int motie_item_intime = 0; //墨铁入库时间戳

    public int aoyi_tao_id = 0; //装备套装ID
    public int aoyi_siwei_index = 0; //装备套装思维索引

    /// <summary>
    /// Set only by init. AddSoulInfo dereferences it for every socket, so CalculateTotalInfo needs
    /// init to have run first whenever sockets are filled.
    /// </summary>
    private Z_Player_Manager player;
    /// <summary>
    /// Holds the full total: base times enchant rate, then enhancement, then souls.
    /// CalculateTotalInfo swaps in a new instance each run, so a reference taken earlier keeps the
    /// old numbers.
    /// </summary>
    public Z_End_Equip end_equip_info = new Z_End_Equip();
    /// <summary>
    /// Base stats times the enchant rate only. It is overwritten field by field rather than
    /// replaced, and no later step touches it, so it stays free of enhancement and soul bonuses.
    /// </summary>
    public Z_End_Equip basic_equip_info = new Z_End_Equip();
    /// <summary>
    /// Sum of all socket contributions, rebuilt from a new instance by AddSoulInfo. Its atk1 and
    /// atk2 are never written, so they stay zero.
    /// </summary>
    public Z_End_Equip soul_equip_info = new Z_End_Equip();
    /// <summary>
    /// Only the flat bonuses from AddEnhancedInfo land here; the compounded attack, defense and
    /// magic defense go to end_equip_info alone.
    /// </summary>
    public Z_End_Equip enhanced_equip_info = new Z_End_Equip();

    /// <summary>
    /// CalculateTotalInfo tolerates a null here, but InitBasicInfo, GetBasePerpoty and GetMoTieInfo
    /// read it directly.
    /// </summary>
    public Z_Equip_data equip_data = new Z_Equip_data();

    /// <summary>
    /// Socket contents in slot order. Duplicate pids are allowed, and each copy is counted
    /// separately by AddSoulInfo.
    /// </summary>
    public List<string> Groove_Soul_Array = new List<string>();

    /// <summary>
    /// 26 boxed floats in fixed positions: atk1 at 0, atk2 at 1, then crt1 through flee.
    /// SetBasicAndStarInfo reads them by position, so both methods must keep the same order. The
    /// list is empty until init runs, and indexing it before then throws.
    /// </summary>
    private ArrayList basic_info_list = new ArrayList();

    public ArrayList Resource_List = new ArrayList();

    /// <summary>
    /// Low and high ends of the attack range, derived from atk by init and copied into
    /// basic_info_list.
    /// </summary>
    public float atk1 = 0;
    public float atk2 = 0;

    public int nStar = 0;
    /// <summary>
    /// A fraction added to 1 to scale every base stat. For example, rate 0.2 with atk 100 gives
    /// 120, and the range 90 to 110 becomes 108 to 132.
    /// </summary>
    public float nEnchantRate = 0.0f;

    /// <summary>
    /// A cache that GetAoYiInfo, GetAoYiTaoInfo and isAoYiJiHuo each reload from aoyi_tao_id before
    /// use.
    /// </summary>
    public Taozhuang aoyi_tao = null;

    /// <summary>
    /// Reset to 1 (this piece itself) at the start of every isAoYiJiHuo call, and then raised for
    /// each matching pending piece found.
    /// </summary>
    public int same_taoid_num;
    /// <summary>
    /// Only isAoYiJiHuo changes it, moving 0 to 1 when the set threshold is reached or 0 to 2 when
    /// another matching piece is already active. Nothing here moves it back to 0.
    /// </summary>
    public int jihuo_type = 0;//-1=不激活，0=待激活，1=激活,2=被顶替

    /// <summary>
    /// Set by GetBasePerpoty to the key it showed (0, 2 or 11). It is not reset when that method
    /// adds nothing, so an earlier value can remain.
    /// </summary>
    private int equip_base_info_index = -1;

    /// <summary>
    /// Stats stay zero until GetData or InitBasicInfo fills them, and init must run before any
    /// totals exist.
    /// </summary>
    public Z_Equip(Z_Equip_data m_equip_data)
    {
        // The default instance from the field initializer is replaced here; passing null leaves
        // equip_data null.
        this.equip_data = m_equip_data;
    }

    /// <summary>
    /// Writes every saved field into the array in a fixed order that GetData reads back one
    /// position at a time. Adding, removing or reordering a field here without the same change in
    /// GetData shifts every value after it. The soul list is written as its count followed by one
    /// string per socket.
    /// </summary>
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddFloat(this.Rank);
        sfsa.AddFloat(this.Binding);
        sfsa.AddFloat(this.Extra_S_count);
        sfsa.AddFloat(this.atk);
        sfsa.AddFloat(this.crt1);
        sfsa.AddFloat(this.def);
        sfsa.AddFloat(this.hpadd);
        sfsa.AddFloat(this.spadd);
        sfsa.AddFloat(this.speed2);
        sfsa.AddFloat(this.speed1);
        sfsa.AddFloat(this.str);
        sfsa.AddFloat(this.intt);
        sfsa.AddFloat(this.mind);
        sfsa.AddFloat(this.vit);
        sfsa.AddFloat(this.mdef);
        sfsa.AddFloat(this.addhp);
        sfsa.AddFloat(this.addsp);
        sfsa.AddFloat(this.nu);
        sfsa.AddFloat(this.truedef);
        sfsa.AddFloat(this.truedamage);
        sfsa.AddFloat(this.defdamage);
        sfsa.AddFloat(this.wsdef);
        sfsa.AddFloat(this.speed3);
        sfsa.AddFloat(this.spa2);
        sfsa.AddFloat(this.spa1);
        sfsa.AddFloat(this.crt);
        sfsa.AddFloat(this.hit);
        sfsa.AddFloat(this.flee);
        // The capacity comes before the socket count, and the two are separate values. Everything
        // after the strings sits at an offset that depends on how many sockets are filled.
        sfsa.AddInt(this.Groove_num);
        sfsa.AddInt(this.Groove_Soul_Array.Count);
        for (int i = 0; i < this.Groove_Soul_Array.Count; i++)
        {
            sfsa.AddUtfString(this.Groove_Soul_Array[i]);
        }
        sfsa.AddInt(this.Is_Equiped);
        sfsa.AddInt(this.EnhancedLevel);
        sfsa.AddFloat(this.EnhancedRate);
        sfsa.AddInt(this.ExtraPerportyID1);
        sfsa.AddFloat(this.ExtraPerportyValue1);
        sfsa.AddInt(this.ExtraPerportyID2);
        sfsa.AddFloat(this.ExtraPerportyValue2);
        sfsa.AddInt(this.ExtraPerportyID3);
        sfsa.AddFloat(this.ExtraPerportyValue3);
        sfsa.AddInt(this.motie_item_id);
        sfsa.AddInt(this.motie_item_intime);
        sfsa.AddInt(this.aoyi_tao_id);
        sfsa.AddInt(this.aoyi_siwei_index);
    }

    /// <summary>
    /// Reads the fields back in exactly the order SaveData writes them, starting at index. Returns
    /// the index just past this equipment, so a caller can go on reading whatever follows it in the
    /// same array.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        // Each read advances index by one. The record takes 28 floats, 2 ints, one string per
        // socket and 13 more values, so a piece with 2 sockets read from index 10 returns 55.
        this.Rank = sfsa.GetFloat(index++);
        this.Binding = sfsa.GetFloat(index++);
        this.Extra_S_count = sfsa.GetFloat(index++);
        this.atk = sfsa.GetFloat(index++);
        this.crt1 = sfsa.GetFloat(index++);
        this.def = sfsa.GetFloat(index++);
        this.hpadd = sfsa.GetFloat(index++);
        this.spadd = sfsa.GetFloat(index++);
        this.speed2 = sfsa.GetFloat(index++);
        this.speed1 = sfsa.GetFloat(index++);
        this.str = sfsa.GetFloat(index++);
        this.intt = sfsa.GetFloat(index++);
        this.mind = sfsa.GetFloat(index++);
        this.vit = sfsa.GetFloat(index++);
        this.mdef = sfsa.GetFloat(index++);
        this.addhp = sfsa.GetFloat(index++);
        this.addsp = sfsa.GetFloat(index++);
        this.nu = sfsa.GetFloat(index++);
        this.truedef = sfsa.GetFloat(index++);
        this.truedamage = sfsa.GetFloat(index++);
        this.defdamage = sfsa.GetFloat(index++);
        this.wsdef = sfsa.GetFloat(index++);
        this.speed3 = sfsa.GetFloat(index++);
        this.spa2 = sfsa.GetFloat(index++);
        this.spa1 = sfsa.GetFloat(index++);
        this.crt = sfsa.GetFloat(index++);
        this.hit = sfsa.GetFloat(index++);
        this.flee = sfsa.GetFloat(index++);
        this.Groove_num = sfsa.GetInt(index++);
        // The number of strings read comes from the data, not from Groove_num, so a saved count
        // larger than the capacity is loaded as it stands.
        int count = sfsa.GetInt(index++);
        // The list is cleared before it is refilled, so loading into an existing object replaces
        // its sockets rather than adding to them.
        this.Groove_Soul_Array.Clear();
        for (int i = 0; i < count; i++)
        {
            this.Groove_Soul_Array.Add(sfsa.GetUtfString(index++));
        }
        this.Is_Equiped = sfsa.GetInt(index++);
        this.EnhancedLevel = sfsa.GetInt(index++);
        this.EnhancedRate = sfsa.GetFloat(index++);
        this.ExtraPerportyID1 = sfsa.GetInt(index++);
        this.ExtraPerportyValue1 = sfsa.GetFloat(index++);
        this.ExtraPerportyID2 = sfsa.GetInt(index++);
        this.ExtraPerportyValue2 = sfsa.GetFloat(index++);
        this.ExtraPerportyID3 = sfsa.GetInt(index++);
        this.ExtraPerportyValue3 = sfsa.GetFloat(index++);
        this.motie_item_id = sfsa.GetInt(index++);
        this.motie_item_intime = sfsa.GetInt(index++);

        this.aoyi_tao_id = sfsa.GetInt(index++);
        this.aoyi_siwei_index = sfsa.GetInt(index++);
        // The caller continues from this position, so any miscount above misaligns every record
        // read after it.
        return index;
    }

    //初始化装备
    public void init(int m_nStar, float m_nEnchantRate, Z_Player_Manager p = null)
    {
        // Without an explicit manager the shared singleton is used; this reference later serves
        // the soul item lookups.
        if (p == null)
        {
            this.player = Z_Player_Manager.getInstants();
        }
        else
        {
            this.player = p;
        }
        this.nStar = m_nStar;
        // Only nEnchantRate takes part in the totals below.
        this.nEnchantRate = m_nEnchantRate;

        // The attack range is 90% to 110% of atk. For example, atk 100 gives atk1 90 and atk2 110.
        this.atk1 = this.atk * 0.9f;
        this.atk2 = this.atk * 1.1f;

        // atk1 and atk2 must be set before this call. The list boxes the current float values, so
        // any later change to the fields is not seen until the list is rebuilt.
        this.setBasci_Info_List();

        // init does not call InitBasicInfo, so the stat fields must already be filled by GetData
        // or InitBasicInfo; otherwise every total comes out zero.
        this.CalculateTotalInfo();
    }

    //添加装备基础属性
    public void InitBasicInfo()
    {
        // Copies only the 25 stat values from the table row. Rank, sockets, enhancement and set
        // fields are left alone, and init must run again afterwards for the totals to see the new
        // numbers.
        this.atk = this.equip_data.atk;
        this.crt1 = this.equip_data.crt1;
        this.def = this.equip_data.def;
        this.hpadd = this.equip_data.hpadd;
        this.spadd = this.equip_data.spadd;
        this.speed2 = this.equip_data.speed2;
        this.speed1 = this.equip_data.speed1;
        this.str = this.equip_data.str;
        this.intt = this.equip_data.intt;
        this.mind = this.equip_data.mind;
        this.vit = this.equip_data.vit;
        this.mdef = this.equip_data.mdef;
        this.addhp = this.equip_data.addhp;
        this.addsp = this.equip_data.addsp;
        this.nu = this.equip_data.nu;
        this.truedef = this.equip_data.truedef;
        this.truedamage = this.equip_data.truedamage;
        this.defdamage = this.equip_data.defdamage;
        this.wsdef = this.equip_data.wsdef;
        this.speed3 = this.equip_data.speed3;
        this.spa2 = this.equip_data.spa2;
        this.spa1 = this.equip_data.spa1;
        this.crt = this.equip_data.crt;
        this.hit = this.equip_data.hit;
        this.flee = this.equip_data.flee;
    }

    //整理装备数值基数据
    private void setBasci_Info_List()
    {
        // Clearing first lets init run more than once without the list growing, which would shift
        // the positions SetBasicAndStarInfo reads.
        this.basic_info_list.Clear();
        this.basic_info_list.Add(this.atk1);
        this.basic_info_list.Add(this.atk2);
        this.basic_info_list.Add(this.crt1);
        this.basic_info_list.Add(this.def);
        this.basic_info_list.Add(this.hpadd);
        this.basic_info_list.Add(this.spadd);
        this.basic_info_list.Add(this.speed2);
        this.basic_info_list.Add(this.speed1);
        this.basic_info_list.Add(this.str);
        this.basic_info_list.Add(this.intt);
        this.basic_info_list.Add(this.mind);
        this.basic_info_list.Add(this.vit);
        this.basic_info_list.Add(this.mdef);
        this.basic_info_list.Add(this.addhp);
        this.basic_info_list.Add(this.addsp);
        this.basic_info_list.Add(this.nu);
        this.basic_info_list.Add(this.truedef);
        this.basic_info_list.Add(this.truedamage);
        this.basic_info_list.Add(this.defdamage);
        this.basic_info_list.Add(this.wsdef);
        this.basic_info_list.Add(this.speed3);
        this.basic_info_list.Add(this.spa2);
        this.basic_info_list.Add(this.spa1);
        this.basic_info_list.Add(this.crt);
        this.basic_info_list.Add(this.hit);
        this.basic_info_list.Add(this.flee);
    }

    //计算装备总属性
    public void CalculateTotalInfo()
    {
        // Order matters: enhancement multiplies the enchant-scaled values, and souls are added
        // afterwards, so soul bonuses are never scaled by enhancement.
        this.end_equip_info = new Z_End_Equip();
        // Runs before the null check, so the basic values are still filled even when equip_data is
        // null.
        this.SetBasicAndStarInfo();

        if (this.equip_data == null) return;
        //计算强化
        this.getEnhancedEquip(this.equip_data.getPart());
        this.AddSoulInfo();
    }

    private void SetBasicAndStarInfo()
    {
        //先把根据星级增加的加上
        this.end_equip_info.atk = this.atk * (1.0f + this.nEnchantRate);
        this.end_equip_info.atk1 = (float)(this.basic_info_list[0]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.atk2 = (float)(this.basic_info_list[1]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.crt1 = (float)(this.basic_info_list[2]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.def = (float)(this.basic_info_list[3]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.hpadd = (float)(this.basic_info_list[4]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.spadd = (float)(this.basic_info_list[5]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.speed2 = (float)(this.basic_info_list[6]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.speed1 = (float)(this.basic_info_list[7]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.str = (float)(this.basic_info_list[8]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.intt = (float)(this.basic_info_list[9]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.mind = (float)(this.basic_info_list[10]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.vit = (float)(this.basic_info_list[11]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.mdef = (float)(this.basic_info_list[12]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.addhp = (float)(this.basic_info_list[13]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.addsp = (float)(this.basic_info_list[14]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.nu = (float)(this.basic_info_list[15]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.truedef = (float)(this.basic_info_list[16]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.truedamage = (float)(this.basic_info_list[17]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.defdamage = (float)(this.basic_info_list[18]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.wsdef = (float)(this.basic_info_list[19]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.speed3 = (float)(this.basic_info_list[20]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.spa2 = (float)(this.basic_info_list[21]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.spa1 = (float)(this.basic_info_list[22]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.crt = (float)(this.basic_info_list[23]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.hit = (float)(this.basic_info_list[24]) * (1.0f + this.nEnchantRate);
        this.end_equip_info.flee = (float)(this.basic_info_list[25]) * (1.0f + this.nEnchantRate);

        //--同时保存基础属性
        this.basic_equip_info.atk = this.atk * (1.0f + this.nEnchantRate);
        this.basic_equip_info.atk1 = (float)(this.basic_info_list[0]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.atk2 = (float)(this.basic_info_list[1]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.crt1 = (float)(this.basic_info_list[2]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.def = (float)(this.basic_info_list[3]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.hpadd = (float)(this.basic_info_list[4]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.spadd = (float)(this.basic_info_list[5]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.speed2 = (float)(this.basic_info_list[6]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.speed1 = (float)(this.basic_info_list[7]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.str = (float)(this.basic_info_list[8]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.intt = (float)(this.basic_info_list[9]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.mind = (float)(this.basic_info_list[10]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.vit = (float)(this.basic_info_list[11]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.mdef = (float)(this.basic_info_list[12]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.addhp = (float)(this.basic_info_list[13]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.addsp = (float)(this.basic_info_list[14]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.nu = (float)(this.basic_info_list[15]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.truedef = (float)(this.basic_info_list[16]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.truedamage = (float)(this.basic_info_list[17]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.defdamage = (float)(this.basic_info_list[18]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.wsdef = (float)(this.basic_info_list[19]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.speed3 = (float)(this.basic_info_list[20]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.spa2 = (float)(this.basic_info_list[21]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.spa1 = (float)(this.basic_info_list[22]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.crt = (float)(this.basic_info_list[23]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.hit = (float)(this.basic_info_list[24]) * (1.0f + this.nEnchantRate);
        this.basic_equip_info.flee = (float)(this.basic_info_list[25]) * (1.0f + this.nEnchantRate);
    }

    //计算强化的额外属性
    public void getEnhancedEquip(int part)
    {
        // Reset on every call, so a level drop to 0 also clears earlier flat bonuses.
        this.enhanced_equip_info = new Z_End_Equip();
        // At level 0 no table lookup happens and end_equip_info keeps the enchant-scaled values
        // unchanged.
        if (this.EnhancedLevel == 0)
        {
            return;
        }

        // A row must exist for every nonzero level, since its Fujia strings are read straight
        // away.
        StrengthEn_Data strengthEn_data = StrenthEn_Data_Control.getInstants().GetStrenthByLV(this.EnhancedLevel);
        // Each Fujia string is expected to yield at least two ints: element 0 is the stat id
        // passed to AddEnhancedInfo and element 1 is its amount. Which string is used depends on
        // the part, and the mapping is not in numeric order.
        int[] tempInfo1 = Z_Tools.SplitStringToIntArray(strengthEn_data.Fujia1);
        int[] tempInfo2 = Z_Tools.SplitStringToIntArray(strengthEn_data.Fujia2);
        int[] tempInfo3 = Z_Tools.SplitStringToIntArray(strengthEn_data.Fujia3);
        int[] tempInfo4 = Z_Tools.SplitStringToIntArray(strengthEn_data.Fujia4);
        int[] tempInfo5 = Z_Tools.SplitStringToIntArray(strengthEn_data.Fujia5);
        int[] tempInfo6 = Z_Tools.SplitStringToIntArray(strengthEn_data.Fujia6);
        int[] tempInfo7 = Z_Tools.SplitStringToIntArray(strengthEn_data.Fujia7);
        int[] tempInfo8 = Z_Tools.SplitStringToIntArray(strengthEn_data.Fujia8);

        if (part == 0)
        {
            // Compounds 10% per level on the star-scaled attack. For example, atk 120 at level 3
            // gives 120 × 1.331 = 159.72. The range is then rebuilt from that value, so atk1
            // becomes about 143.7 and atk2 about 175.7.
            this.end_equip_info.atk = (float)(this.end_equip_info.atk * Math.Pow(1.1, this.EnhancedLevel)); //规则：武器为每级增加10%
            this.end_equip_info.atk1 = this.end_equip_info.atk * 0.9f;
            this.end_equip_info.atk2 = this.end_equip_info.atk * 1.1f;

            // The flat bonus is added after the compounding, so it is not multiplied.
            // AddEnhancedInfo has no attack id, so a weapon's bonus goes to another stat or to
            // nothing.
            int info_index1 = tempInfo1[0];
            int value1 = tempInfo1[1];
            this.AddEnhancedInfo(info_index1, value1);
        }
        else
        {
            // Defense and magic defense compound by the constant once per level, in the same way
            // the weapon compounds attack.
            this.end_equip_info.def = (float)(this.end_equip_info.def * Math.Pow(Const.fight_equip_enhancedLevel_def_xishu, this.EnhancedLevel)); //规则：防具为每级按系数增加防御
            this.end_equip_info.mdef = (float)(this.end_equip_info.mdef * Math.Pow(Const.fight_equip_enhancedLevel_def_xishu, this.EnhancedLevel)); //规则：防具为每级按系数增加防御
            // Any part above 7 gets the defense multiplier but no flat bonus.
            if (part == 1)
            {
                // The part-to-string mapping is 1 to Fujia2, 2 to Fujia6, 3 to Fujia5, 4 to
                // Fujia3, 5 to Fujia4, 6 to Fujia8 and 7 to Fujia7; changing a row in the table
                // affects the matching part only.
                int info_index1 = tempInfo2[0];
                int value1 = tempInfo2[1];
                this.AddEnhancedInfo(info_index1, value1);
            }
            else if (part == 2)
            {
                int info_index1 = tempInfo6[0];
                int value1 = tempInfo6[1];
                this.AddEnhancedInfo(info_index1, value1);
            }
            else if (part == 3)
            {
                int info_index1 = tempInfo5[0];
                int value1 = tempInfo5[1];
                this.AddEnhancedInfo(info_index1, value1);
            }
            else if (part == 4)
            {
                int info_index1 = tempInfo3[0];
                int value1 = tempInfo3[1];
                this.AddEnhancedInfo(info_index1, value1);
            }
            else if (part == 5)
            {
                int info_index1 = tempInfo4[0];
                int value1 = tempInfo4[1];
                this.AddEnhancedInfo(info_index1, value1);
            }
            else if (part == 6)
            {
                int info_index1 = tempInfo8[0];
                int value1 = tempInfo8[1];
                this.AddEnhancedInfo(info_index1, value1);
            }
            else if (part == 7)
            {
                int info_index1 = tempInfo7[0];
                int value1 = tempInfo7[1];
                this.AddEnhancedInfo(info_index1, value1);
            }
        }
    }

    //addInfo
    public void AddEnhancedInfo(int info_index, int valud)
    {
        // Ids 1 to 6 go to truedamage, hpadd, spadd, truedef, def and mdef in that order; any
        // other id adds nothing. Each bonus goes into both end_equip_info and enhanced_equip_info,
        // so the second holds the flat share alone.
        if (info_index == 1)
        {
            this.end_equip_info.truedamage += valud;
            this.enhanced_equip_info.truedamage += valud;
        }
        else if (info_index == 2)
        {
            this.end_equip_info.hpadd += valud;
            this.enhanced_equip_info.hpadd += valud;
        }
        else if (info_index == 3)
        {
            this.end_equip_info.spadd += valud;
            this.enhanced_equip_info.spadd += valud;
        }
        else if (info_index == 4)
        {
            this.end_equip_info.truedef += valud;
            this.enhanced_equip_info.truedef += valud;
        }
        else if (info_index == 5)
        {
            // Flat defense is added after the compounding, so it is not scaled by the level.
            this.end_equip_info.def += valud;
            this.enhanced_equip_info.def += valud;
        }
        else if (info_index == 6)
        {
            this.end_equip_info.mdef += valud;
            this.enhanced_equip_info.mdef += valud;
        }

    }

    //计算魂晶的额外属性
    private void AddSoulInfo()
    {
        // With no sockets, the soul snapshot stays all zero and end_equip_info is left as
        // enhancement produced it.
        this.soul_equip_info = new Z_End_Equip();
        for (int i = 0; i < this.Groove_Soul_Array.Count; i++)
        {
            string soul_pid = this.Groove_Soul_Array[i];
            // The item is looked up first among the player's items and then in the shared table.
            // If both lookups fail, the error is logged and the socket contributes nothing.
            itemObject Item_Base_Info = this.player.getPlayer_ItemInfo().GetItemObjectByPropID(soul_pid);
            if (Item_Base_Info == null)
            {
                // The as cast yields null for an entry that is not an itemObject, which falls into
                // the same skip below.
                Item_Base_Info = Const.Other_ItemObject[soul_pid] as itemObject;
            }
            if (Item_Base_Info == null)
            {
                Z_Tools.DebugLogError("No this soul pid:" + soul_pid);
                continue;
            }
            // The item must hold a Z_Soul; any other type makes this cast throw.
            Z_Soul soul_object = (Z_Soul)Item_Base_Info.Item;
            // Bonuses come in three tiers by level. The first tier scales by the full level, the
            // second from level 6 by level minus 5, and the third from level 11 by level minus 10.
            // At level 12, for example, the multipliers are 12, 7 and 2.
            int Lv = soul_object.lv;
            // For example, a soul with str 3 at level 12 adds 36 strength here.
            this.end_equip_info.str += soul_object.str * Lv;
            this.end_equip_info.intt += soul_object.intt * Lv;
            this.end_equip_info.mind += soul_object.mind * Lv;
            this.end_equip_info.vit += soul_object.vit * Lv;
            this.end_equip_info.def += soul_object.def * Lv;
            this.end_equip_info.mdef += soul_object.mdef * Lv;
            this.end_equip_info.addhp += soul_object.addhp * Lv;
            this.end_equip_info.addsp += soul_object.addsp * Lv;

            if (Lv >= 6)
            {
                this.end_equip_info.truedamage += soul_object.absolute_damage * (Lv - 5);
                this.end_equip_info.crt += soul_object.crit_rate * (Lv - 5);
                this.end_equip_info.hit += soul_object.hit_rate * (Lv - 5);
                this.end_equip_info.flee += soul_object.flee * (Lv - 5);
                this.end_equip_info.truedef += soul_object.turedef * (Lv - 5);
            }

            if (Lv >= 11)
            {
                this.end_equip_info.defdamage += soul_object.defdamage * (Lv - 10);
                this.end_equip_info.wsdef += soul_object.wsdef * (Lv - 10);
                this.end_equip_info.crt1 += soul_object.crtl * (Lv - 10);
                this.end_equip_info.nu += soul_object.nu * (Lv - 10);
            }

            int attr_id = soul_object.bornIndex;
            // The cast truncates any fraction of born. A negative result skips the bonus, and
            // bornIndex values outside 0 to 7 add nothing.
            int attr_push = (int)soul_object.born;
            if (attr_push >= 0)
            {
                if (attr_id == 0)
                {
                    this.end_equip_info.str += attr_push;
                }
                else if (attr_id == 1)
                {
                    this.end_equip_info.intt += attr_push;
                }
                else if (attr_id == 2)
                {
                    this.end_equip_info.mind += attr_push;
                }
                else if (attr_id == 3)
                {
                    this.end_equip_info.vit += attr_push;
                }
                else if (attr_id == 4)
                {
                    this.end_equip_info.def += attr_push;
                }
                else if (attr_id == 5)
                {
                    this.end_equip_info.mdef += attr_push;
                }
                else if (attr_id == 6)
                {
                    this.end_equip_info.addhp += attr_push;
                }
                else if (attr_id == 7)
                {
                    this.end_equip_info.addsp += attr_push;
                }
            }
            //同时把魂晶保存一份
            this.soul_equip_info.str += soul_object.str * Lv;
            this.soul_equip_info.intt += soul_object.intt * Lv;
            this.soul_equip_info.mind += soul_object.mind * Lv;
            this.soul_equip_info.vit += soul_object.vit * Lv;
            this.soul_equip_info.def += soul_object.def * Lv;
            this.soul_equip_info.mdef += soul_object.mdef * Lv;
            this.soul_equip_info.addhp += soul_object.addhp * Lv;
            this.soul_equip_info.addsp += soul_object.addsp * Lv;

            if (Lv >= 6)
            {
                this.soul_equip_info.truedamage += soul_object.absolute_damage * (Lv - 5);
                this.soul_equip_info.crt += soul_object.crit_rate * (Lv - 5);
                this.soul_equip_info.hit += soul_object.hit_rate * (Lv - 5);
                this.soul_equip_info.flee += soul_object.flee * (Lv - 5);
                this.soul_equip_info.truedef += soul_object.turedef * (Lv - 5);
            }

            if (Lv >= 11)
            {
                this.soul_equip_info.defdamage += soul_object.defdamage * (Lv - 10);
                this.soul_equip_info.wsdef += soul_object.wsdef * (Lv - 10);
                this.soul_equip_info.crt1 += soul_object.crtl * (Lv - 10);
                this.soul_equip_info.nu += soul_object.nu * (Lv - 10);
            }

            if (attr_push >= 0)
            {
                if (attr_id == 0)
                {
                    this.soul_equip_info.str += attr_push;
                }
                else if (attr_id == 1)
                {
                    this.soul_equip_info.intt += attr_push;
                }
                else if (attr_id == 2)
                {
                    this.soul_equip_info.mind += attr_push;
                }
                else if (attr_id == 3)
                {
                    this.soul_equip_info.vit += attr_push;
                }
                else if (attr_id == 4)
                {
                    this.soul_equip_info.def += attr_push;
                }
                else if (attr_id == 5)
                {
                    this.soul_equip_info.mdef += attr_push;
                }
                else if (attr_id == 6)
                {
                    this.soul_equip_info.addhp += attr_push;
                }
                else if (attr_id == 7)
                {
                    this.soul_equip_info.addsp += attr_push;
                }
            }
        }
    }

    public List<string> GetGroove_Soul_List()
    {
        // Returns the live list, not a copy, so changes through it skip the capacity check in
        // AddGroove_Soul.
        return this.Groove_Soul_Array;
    }

    public bool AddGroove_Soul(string pid)
    {
        // Groove_num is the socket capacity. The add is refused and returns false once the list is
        // full.
        if (this.Groove_Soul_Array.Count < this.Groove_num)
        {
            // No duplicate check is made, so the same pid can fill several sockets. For example,
            // with capacity 3 and three pids already present, the next call returns false.
            this.Groove_Soul_Array.Add(pid);
            return true;
        }
        return false;
    }

    /// <summary>
    /// None of the socket methods recompute the totals; CalculateTotalInfo has to run again before
    /// the getters reflect the change.
    /// </summary>
    public void RemoveGroove_Soul(string pid)
    {
        // Removes only the first socket holding this pid.
        this.Groove_Soul_Array.Remove(pid);
    }

    public void UpdateGroove_Soul(int index, string pid)
    {
        // index must lie within the current list, or List throws; this method can only overwrite a
        // slot, never add one.
        this.Groove_Soul_Array[index] = pid;
    }

    public void TakeOffGroove_Soul(int index, string pid)
    {
        // Same body as UpdateGroove_Soul: the slot is overwritten with whatever pid is passed in,
        // and the list does not shrink.
        this.Groove_Soul_Array[index] = pid;
    }

    //取用于显示的基础属性
    public Hashtable GetBasePerpoty()
    {
        //如果基础属性>0；就添加
        Hashtable tempAttr = new Hashtable();
        // Parts 1 to 5 and 12 show defense, parts 6 and 7 show magic defense, and any other
        // non-weapon part returns an empty table.
        if (this.equip_data.getPart() == 0)
        {
            //0 atk
            if (this.basic_equip_info.atk1 > 0)
            {
                // This side effect tells GetVisablePerporty which key is already on screen, so
                // this method has to run first for that key to be skipped.
                this.equip_base_info_index = 0;
                // Adding 0.5 before the int cast rounds positive values to the nearest whole
                // number: 12.5 shows as 13 and 12.4 as 12.
                tempAttr.Add(0, ((int)(this.basic_equip_info.atk1 + 0.5f)) + "-" + ((int)(this.basic_equip_info.atk2 + 0.5f)));

            }
        }
        else if ((this.equip_data.getPart() >= 1 && this.equip_data.getPart() <= 5) || this.equip_data.getPart() == 12)
        {
            //2 def
            if (this.basic_equip_info.def > 0)
            {
                this.equip_base_info_index = 2;
                tempAttr.Add(2, ((int)(this.basic_equip_info.def + 0.5f)) + "");
            }
        }
        else if (this.equip_data.getPart() == 6 || this.equip_data.getPart() == 7)
        {
            //11 mdef
            if (this.basic_equip_info.mdef > 0)
            {
                this.equip_base_info_index = 11;
                tempAttr.Add(11, ((int)(this.basic_equip_info.mdef + 0.5f)) + "");
            }
        }
        return tempAttr;
    }

    //取强化增加的基础属性：atk、def、mdef
    public Hashtable GetBaseOtherPerpoty()
    {
        Hashtable tempAttr = new Hashtable();

        // soul_equip_info.atk1 and atk2 are always zero, so each difference is just the
        // enhancement share of that end of the range.
        float lowAtkGain = this.end_equip_info.atk1 - this.basic_equip_info.atk1 - this.soul_equip_info.atk1;

        float highAtkGain = this.end_equip_info.atk2 - this.basic_equip_info.atk2 - this.soul_equip_info.atk2;

        // The shown attack gain is the average of the low and high gains. With gains of 53.7 and
        // 65.7 it shows 60. Only the low gain decides whether the entry is added.
        float atk = (lowAtkGain + highAtkGain) / 2;
        if (lowAtkGain > 0)
        {
            tempAttr.Add(0, ((int)(atk + 0.5f)) + "");
        }

        // This includes both the compounded defense gain and any flat defense from
        // AddEnhancedInfo.
        float def = this.end_equip_info.def - this.basic_equip_info.def - this.soul_equip_info.def;
        if (def > 0)
        {
            tempAttr.Add(2, ((int)(def + 0.5f)) + "");
        }

        // For a weapon, def and mdef are not compounded, so these differences are zero unless a
        // flat bonus hit them.
        float mdef = this.end_equip_info.mdef - this.basic_equip_info.mdef - this.soul_equip_info.mdef;
        if (mdef > 0)
        {
            tempAttr.Add(11, ((int)(mdef + 0.5f)) + "");
        }

        return tempAttr;
    }

    //取用于显示的“思”相关的属性
    public Hashtable GetSiweiPerporty()
    {
        //如果基础属性>0；就添加
        Hashtable tempAttr = new Hashtable();
        // Keys 7 to 10 hold strength, intellect, mind and vitality. The values come from the basic
        // snapshot, so souls are not included.
        if (this.basic_equip_info.str > 0)
        {
            tempAttr.Add(7, ((int)(this.basic_equip_info.str + 0.5f)) + "");
        }
        if (this.basic_equip_info.intt > 0)
        {
            tempAttr.Add(8, ((int)(this.basic_equip_info.intt + 0.5f)) + "");
        }
        if (this.basic_equip_info.mind > 0)
        {
            tempAttr.Add(9, ((int)(this.basic_equip_info.mind + 0.5f)) + "");
        }
        if (this.basic_equip_info.vit > 0)
        {
            tempAttr.Add(10, ((int)(this.basic_equip_info.vit + 0.5f)) + "");
        }
        return tempAttr;
    }

    //取用于显示的“思”相关的属性(去魂晶)
    public Hashtable GetSiweiNoSoulPerporty()
    {
        Hashtable tempAttr = new Hashtable();

        // Enhancement never touches these four stats, so end minus soul works out to the basic
        // value, apart from float rounding.
        float str = this.end_equip_info.str - this.soul_equip_info.str;
        if (str > 0)
        {
            tempAttr.Add(7, ((int)(str + 0.5f)) + "");
        }

        float intt = this.end_equip_info.intt - this.soul_equip_info.intt;
        if (intt > 0)
        {
            tempAttr.Add(8, ((int)(intt + 0.5f)) + "");
        }

        float mind = this.end_equip_info.mind - this.soul_equip_info.mind;
        if (mind > 0)
        {
            tempAttr.Add(9, ((int)(mind + 0.5f)) + "");
        }

        float vit = this.end_equip_info.vit - this.soul_equip_info.vit;
        if (vit > 0)
        {
            tempAttr.Add(10, ((int)(vit + 0.5f)) + "");
        }
        return tempAttr;
    }

    //取用于显示的属性
    public Hashtable GetVisablePerporty()
    {
        //如果基础属性>0；就添加
        Hashtable tempAttr = new Hashtable();
        // Each check against equip_base_info_index skips the stat already shown by GetBasePerpoty.
        // If that method has not run, the index stays -1 and nothing is skipped.
        if (this.basic_equip_info.atk > 0 && this.equip_base_info_index != 0)
        {
            // This entry stores the float itself, while every other entry here is a rounded
            // string. Keys 7 to 10 are left to GetSiweiPerporty.
            tempAttr.Add(0, this.basic_equip_info.atk);
        }
        if (this.basic_equip_info.crt1 > 0)
        {
            tempAttr.Add(1, ((int)(this.basic_equip_info.crt1 + 0.5f)) + "");
        }
        if (this.basic_equip_info.def > 0 && this.equip_base_info_index != 2)
        {
            tempAttr.Add(2, ((int)(this.basic_equip_info.def + 0.5f)) + "");
        }
        if (this.basic_equip_info.hpadd > 0)
        {
            tempAttr.Add(3, ((int)(this.basic_equip_info.hpadd + 0.5f)) + "");
        }
        if (this.basic_equip_info.spadd > 0)
        {
            tempAttr.Add(4, ((int)(this.basic_equip_info.spadd + 0.5f)) + "");
        }
        if (this.basic_equip_info.speed2 > 0)
        {
            tempAttr.Add(5, ((int)(this.basic_equip_info.speed2 + 0.5f)) + "");
        }
        if (this.basic_equip_info.speed1 > 0)
        {
            tempAttr.Add(6, ((int)(this.basic_equip_info.speed1 + 0.5f)) + "");
        }
        if (this.basic_equip_info.mdef > 0 && this.equip_base_info_index != 11)
        {
            tempAttr.Add(11, ((int)(this.basic_equip_info.mdef + 0.5f)) + "");
        }
        if (this.basic_equip_info.addhp > 0)
        {
            tempAttr.Add(12, ((int)(this.basic_equip_info.addhp + 0.5f)) + "");
        }
        if (this.basic_equip_info.addsp > 0)
        {
            tempAttr.Add(13, ((int)(this.basic_equip_info.addsp + 0.5f)) + "");
        }
        if (this.basic_equip_info.nu > 0)
        {
            tempAttr.Add(14, ((int)(this.basic_equip_info.nu + 0.5f)) + "");
        }
        if (this.basic_equip_info.truedef > 0)
        {
            tempAttr.Add(15, ((int)(this.basic_equip_info.truedef + 0.5f)) + "");
        }
        if (this.basic_equip_info.truedamage > 0)
        {
            tempAttr.Add(16, ((int)(this.basic_equip_info.truedamage + 0.5f)) + "");
        }
        if (this.basic_equip_info.defdamage > 0)
        {
            tempAttr.Add(17, ((int)(this.basic_equip_info.defdamage + 0.5f)) + "");
        }
        if (this.basic_equip_info.wsdef > 0)
        {
            tempAttr.Add(18, ((int)(this.basic_equip_info.wsdef + 0.5f)) + "");
        }
        if (this.basic_equip_info.speed3 > 0)
        {
            tempAttr.Add(19, ((int)(this.basic_equip_info.speed3 + 0.5f)) + "");
        }
        if (this.basic_equip_info.spa2 > 0)
        {
            tempAttr.Add(20, ((int)(this.basic_equip_info.spa2 + 0.5f)) + "");
        }
        if (this.basic_equip_info.spa1 > 0)
        {
            tempAttr.Add(21, ((int)(this.basic_equip_info.spa1 + 0.5f)) + "");
        }
        if (this.basic_equip_info.crt > 0)
        {
            tempAttr.Add(22, ((int)(this.basic_equip_info.crt + 0.5f)) + "");
        }
        if (this.basic_equip_info.hit > 0)
        {
            tempAttr.Add(23, ((int)(this.basic_equip_info.hit + 0.5f)) + "");
        }
        if (this.basic_equip_info.flee > 0)
        {
            tempAttr.Add(24, ((int)(this.basic_equip_info.flee + 0.5f)) + "");
        }
        return tempAttr;
    }

    //取用于显示的属性(除去魂晶)
    public Hashtable GetVisableNoSoulPerporty()
    {
        Hashtable tempAttr = new Hashtable();

        // End minus soul keeps the base value plus any flat enhancement bonus, such as extra hpadd
        // or truedef. Attack, defense, magic defense and keys 7 to 10 are left to the other
        // getters.
        float crt1 = this.end_equip_info.crt1 - this.soul_equip_info.crt1;
        if (crt1 > 0)
        {
            tempAttr.Add(1, ((int)(crt1 + 0.5f)) + "");
        }

        float hpadd = this.end_equip_info.hpadd - this.soul_equip_info.hpadd;
        if (hpadd > 0)
        {
            tempAttr.Add(3, ((int)(hpadd + 0.5f)) + "");
        }

        float spadd = this.end_equip_info.spadd - this.soul_equip_info.spadd;
        if (spadd > 0)
        {
            tempAttr.Add(4, ((int)(spadd + 0.5f)) + "");
        }

        float speed2 = this.end_equip_info.speed2 - this.soul_equip_info.speed2;
        if (speed2 > 0)
        {
            tempAttr.Add(5, ((int)(speed2 + 0.5f)) + "");
        }

        float speed1 = this.end_equip_info.speed1 - this.soul_equip_info.speed1;
        if (speed1 > 0)
        {
            tempAttr.Add(6, ((int)(speed1 + 0.5f)) + "");
        }

        float addhp = this.end_equip_info.addhp - this.soul_equip_info.addhp;
        if (addhp > 0)
        {
            tempAttr.Add(12, ((int)(addhp + 0.5f)) + "");
        }

        float addsp = this.end_equip_info.addsp - this.soul_equip_info.addsp;
        if (addsp > 0)
        {
            tempAttr.Add(13, ((int)(addsp + 0.5f)) + "");
        }

        float nu = this.end_equip_info.nu - this.soul_equip_info.nu;
        if (nu > 0)
        {
            tempAttr.Add(14, ((int)(nu + 0.5f)) + "");
        }

        float truedef = this.end_equip_info.truedef - this.soul_equip_info.truedef;
        if (truedef > 0)
        {
            tempAttr.Add(15, ((int)(truedef + 0.5f)) + "");
        }

        float truedamage = this.end_equip_info.truedamage - this.soul_equip_info.truedamage;
        if (truedamage > 0)
        {
            tempAttr.Add(16, ((int)(truedamage + 0.5f)) + "");
        }

        float defdamage = this.end_equip_info.defdamage - this.soul_equip_info.defdamage;
        if (defdamage > 0)
        {
            tempAttr.Add(17, ((int)(defdamage + 0.5f)) + "");
        }

        float wsdef = this.end_equip_info.wsdef - this.soul_equip_info.wsdef;
        if (wsdef > 0)
        {
            tempAttr.Add(18, ((int)(wsdef + 0.5f)) + "");
        }

        float speed3 = this.end_equip_info.speed3 - this.soul_equip_info.speed3;
        if (speed3 > 0)
        {
            tempAttr.Add(19, ((int)(speed3 + 0.5f)) + "");
        }

        float spa2 = this.end_equip_info.spa2 - this.soul_equip_info.spa2;
        if (spa2 > 0)
        {
            tempAttr.Add(20, ((int)(spa2 + 0.5f)) + "");
        }

        float spa1 = this.end_equip_info.spa1 - this.soul_equip_info.spa1;
        if (spa1 > 0)
        {
            tempAttr.Add(21, ((int)(spa1 + 0.5f)) + "");
        }

        float crt = this.end_equip_info.crt - this.soul_equip_info.crt;
        if (crt > 0)
        {
            tempAttr.Add(22, ((int)(crt + 0.5f)) + "");
        }

        float hit = this.end_equip_info.hit - this.soul_equip_info.hit;
        if (hit > 0)
        {
            tempAttr.Add(23, ((int)(hit + 0.5f)) + "");
        }

        float flee = this.end_equip_info.flee - this.soul_equip_info.flee;
        if (flee > 0)
        {
            tempAttr.Add(24, ((int)(flee + 0.5f)) + "");
        }

        return tempAttr;
    }

    public Hashtable GetEnhancedOtherPerporty()
    {
        // Only the flat AddEnhancedInfo bonuses are in this snapshot; the compounded attack and
        // defense gains come from GetBaseOtherPerpoty instead.
        return this.enhanced_equip_info.GetVisibleInfo();
    }

    public Hashtable GetSoulPerporty()
    {
        return this.soul_equip_info.GetVisibleInfo();
    }

    // 获取墨铁剩余时间
    public int GetMoTieLastTime()
    {
        int motie_max_time = ClientConst.getInstants().getDuanzao_motie_max_time();
        int now_date = (int)(TimeManager.mainZoneInstance.getServerTime() / 1000d);
        int last_date = now_date - this.motie_item_intime;
        return 999;
    }

    // 获取附加墨铁属性
    public string GetMoTieInfo()
    {
        string result = string.Empty;
        bool is_over = false;
        int last_time = this.GetMoTieLastTime();
        // A value of 0 or less means the item has run out and no attribute is shown.
        if (last_time <= 0)
        {
            is_over = true;
        }
        if (is_over)
        {
            result = string.Empty;
        }
        else
        {
            // The effect string is split into ints. The weapon reads position 2, parts 6 and 7
            // read position 4 and every other part reads position 3, so the string needs at least
            // five entries for the part 6 and 7 case.
            Z_Item_data info = Z_Item_data_Control.getInstants().getItemDataByID(this.motie_item_id);
            int part = this.equip_data.getPart();
            int[] arr = Z_Tools.SplitStringToIntArray(info.getEffect());
            int item_type = 0;
            int item_count = 0;
            if (part == 0) //武器
            {
                item_type = 0;
                item_count = arr[2];
            }
            else if (part == 6 || part == 7) //腰带 裤子
            {
                item_type = 11;
                item_count = arr[4];
            }
            else //防具
            {
                item_type = 2;
                item_count = arr[3];
            }
            // The format is the display key, then the amount, such as "0;30" for a weapon whose
            // effect holds 30 at position 2. Unlike GetBasePerpoty, parts above 7 fall to the
            // defense branch here.
            result = item_type + ";" + item_count;
        }
        return result;
    }

    // 获取附加套装属性
    public string GetAoYiInfo()
    {
        string result = string.Empty;
        // A failed lookup leaves aoyi_tao null and makes the result empty, which callers can use
        // to show nothing.
        this.aoyi_tao = TaozhuangControl.getInstance().GetTaoZhuangByID(this.aoyi_tao_id);
        if (this.aoyi_tao == null)
        {
            return string.Empty;
        }

        int item_type = this.aoyi_siwei_index;
        int item_count = this.aoyi_tao.getSiwei();
        // For example, a siwei index of 7 with a set value of 15 gives "7;15".
        result = item_type + ";" + item_count;

        return result;
    }

    // 获取套装属性信息
    public TaoInfo GetAoYiTaoInfo()
    {
        // Unlike GetAoYiInfo, a failed lookup is not stopped here; TaoInfo receives the null.
        this.aoyi_tao = TaozhuangControl.getInstance().GetTaoZhuangByID(this.aoyi_tao_id);
        TaoInfo taoInfo = new TaoInfo(this.aoyi_tao);
        return taoInfo;
    }

    // 判断套装激活数量  是否激活本身
    //  类型 jihuo_type： -1=不激活，0=待激活，1=激活, 2=被顶替
    public bool isAoYiJiHuo(ArrayList equip_io_list)
    {
        // Only pending pieces (0) search. A piece already active returns true at once, and states
        // -1 and 2 return false, with only the counter reset.
        this.same_taoid_num = 1;
        if (this.jihuo_type == 0)
        {
            this.aoyi_tao = TaozhuangControl.getInstance().GetTaoZhuangByID(this.aoyi_tao_id);
            if (this.aoyi_tao == null)
            {
                return false;
            }

            // 套装激活条件
            int taocondition = aoyi_tao.getTaocondition1();
            List<Z_Equip> temp_taozhuang_list = new List<Z_Equip>();

            // Walks the list in order. With a condition of 3 and two other pending pieces of the
            // same set, the count goes 1, 2, 3, and at 3 all three are marked active. If an active
            // match comes first, this piece becomes 2 and stops.
            for (int i = 0; i < equip_io_list.Count; i++)
            {
                // Every entry must hold a Z_Equip, or the cast throws.
                itemObject io = (itemObject)equip_io_list[i];
                int key_io_hash = io.GetHashCode();
                Z_Equip temp_z_equip = (Z_Equip)io.Item;
                // Z_Equip defines no Equals here, so this compares references and skips this piece
                // if it appears in the list.
                if (!temp_z_equip.Equals(this))
                {
                    if (temp_z_equip.aoyi_tao_id == this.aoyi_tao_id)
                    {
                        if (temp_z_equip.jihuo_type == 0)
                        {
                            this.same_taoid_num += 1;
                            temp_taozhuang_list.Add(temp_z_equip);
                            // The check runs only after a match is found, so a lone piece never
                            // activates, even with a condition of 1.
                            if (this.same_taoid_num >= taocondition)
                            {
                                this.jihuo_type = 1;
                                for (int j = 0; j < temp_taozhuang_list.Count; j++)
                                {
                                    temp_taozhuang_list[j].jihuo_type = 1;
                                }
                                //激活
                                return true;
                            }
                        }
                        else if (temp_z_equip.jihuo_type == 1)
                        {
                            this.jihuo_type = 2;
                            return false;
                        }
                    }
                }
            }
        }
        else if (this.jihuo_type == 1)
        {
            return true;
        }
        // If the threshold is not reached, this piece stays pending and the matches gathered so
        // far keep their state.
        return false;
    }

    // 是否有套装
    public bool isAoYi()
    {
        // An id of 0 means the piece belongs to no set.
        if (this.aoyi_tao_id != 0)
        {
            return true;
        }
        return false;
    }
}

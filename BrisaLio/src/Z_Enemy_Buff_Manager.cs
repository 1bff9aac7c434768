/// <summary>
/// An enemy's special state bits (Z_Enemy_BattleValue_Manager.special_state): a state of buff kind2
/// k is bit 1 &lt;&lt; (k - 1), as on the player (kind2 28 is 134217728, kind2 29 is 268435456).
/// </summary>
public class Z_Enemy_Buff_Manager
{
    /// <summary>
    /// Backed by long because the members reach bit 47 (Chuantou, kind2 48), past the 32 bits of an
    /// int; Zhili at 1L &lt;&lt; 32 is the first member that needs it. Each member is a single bit,
    /// so several states combine with | into one special_state value and are tested with &amp;.
    /// </summary>
    public enum SpecialState : long
    {
        /// <summary>
        /// The lowest member is kind2 6 (bit 5); kind2 1 to 5 (bits 0 to 4) have no member here.
        /// </summary>
        Xiangzheng = 1L << 5,   //kind2 6
        Xiangzhen = 1L << 6,    //kind2 7
        Sanbi = 1L << 7,        //kind2 8
        Wugong = 1L << 8,       //kind2 9
        Wufang = 1L << 9,       //kind2 10
        Shufang = 1L << 10,     //kind2 11
        Gongsu = 1L << 11,      //kind2 12
        Sushu = 1L << 12,       //kind2 13
        Dushu = 1L << 13,       //kind2 14
        Quedi = 1L << 14,       //kind2 15
        Xuanbing = 1L << 15,    //kind2 16
        Suochun = 1L << 16,     //kind2 17
        Wuming = 1L << 17,      //kind2 18
        Xuruo = 1L << 18,       //kind2 19
        Wulei = 1L << 19,       //kind2 20
        Chidun = 1L << 20,      //kind2 21
        Diaokong = 1L << 21,    //kind2 22
        Yunshen = 1L << 22,     //kind2 23
        Mofan = 1L << 23,       //kind2 24
        Jiangming = 1L << 24,   //kind2 25
        Jiangruo = 1L << 25,    //kind2 26
        Jiandun = 1L << 26,     //kind2 27
        Fangyu = 1L << 27,      //kind2 28
        Bianshen = 1L << 28,    //kind2 29（霸体）
        Bingfeng = 1L << 29,    //kind2 30
        Shuxing = 1L << 30,     //kind2 31
        Liliang = 1L << 31,     //kind2 32
        Zhili = 1L << 32,       //kind2 33
        Mingjie = 1L << 33,     //kind2 34
        Tipo = 1L << 34,        //kind2 35
        Baoshang = 1L << 35,    //kind2 36
        Shengming = 1L << 36,   //kind2 37
        Fashu = 1L << 37,       //kind2 38
        Wushang = 1L << 38,     //kind2 39
        Fashang = 1L << 39,     //kind2 40
        /// <summary>
        /// Bit 40 (kind2 41) has no member: Xixie sits two bits above Fashang, at kind2 42.
        /// </summary>
        Xixie = 1L << 41,       //kind2 42
        Fantan = 1L << 42,      //kind2 43
        Jvdang = 1L << 43,      //kind2 44
        Daoshu = 1L << 44,      //kind2 45
        Fumo = 1L << 45,        //kind2 46
        Baoji = 1L << 46,       //kind2 47
        Chuantou = 1L << 47,    //kind2 48
    }
}

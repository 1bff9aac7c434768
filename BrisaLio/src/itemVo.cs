
/// <summary>
/// Item value codes. ItemEffectType is the first number of a prop's effect string (see
/// Z_Item_data.getEffect), which the server echoes as "effect" when the prop is used.
/// </summary>
public class itemVo
{
    /// <summary>
    /// Codes fixed by the game's own numeric checks: 3 (blocked while the jingjie is full,
    /// Z_Tip_PopMonoManager), 4 (blocked while the pulse is full), 5 (box, opens a Bag_Data),
    /// 7/11 and 8/12 (the two quick-use slots, Z_FightUI_Item; 11 and 12 keep a pool in
    /// Z_Item.hp/sp), 10 (needs a locked bag box), 18 (action points). The codes of EXPSTONE,
    /// LEVELUP, SKILLPOINT, ACTORDEVPILL, EXP_PACK and EXCHANGEREWARD are not fixed by any
    /// caller; they take free numbers.
    /// </summary>
    public enum ItemEffectType
    {
        EXPSTONE = 1,//经验石
        LEVELUP = 2,//升级
        ACUPOINTSTONE = 3,//穴位石(修为)
        MEDICINE = 4,//药品(真气)
        COLLECT = 5,//宝盒
        SKILLPOINT = 6,//技能点
        HP_PACK = 7,//血包
        SPEED_RECOVERY = 7,//快捷栏1
        SP_PACK = 8,//蓝包
        STRENGTH_RECOVERY = 8,//快捷栏2
        GoodsRepair = 10,//解锁背包格子
        HP_PACK_COMBAT_USE = 11,//战斗血池
        SPEED_RECOVERY_COMBAT_USE = 11,
        STRENGTH_RESTORATION_COMBAT_USE = 12,//战斗蓝池
        ACTORDEVPILL = 13,//丹药
        EXP_PACK = 17,//经验袋
        POWER_POINT = 18,//行动力
        EXCHANGEREWARD = 22,//兑换时装
    }
}

/// <summary>
/// Reward and item constants: currency ids 1 gold, 2 bound gold, 3 exp (the types C_GoldAndExpManager shows); the two xingxia ids follow; item types 1 equipment and 3 soul (Player_ItemInfo.getItemType); soul kind 3 animates at 20 fps elsewhere; equipment basic ids are 1xxxxx.
/// </summary>
public class Z_Constant
{
    public const int REWARD_EXP = 3;
    public const int REWARD_GOLD = 1;
    public const int REWARD_GOLD_BIND = 2;
    public const int REWARD_GOLD_XINGXIA = 4;
    public const int REWARD_GOLD_BIND_XINGXIA = 5;
    public const int ITEM_GOODS_SOUR = 3;
    public const int SOUL_JIN = 3;
    public const int ITEM_GOODS_EQUIP = 1;
    public const int BASE_TYPE_EQUIP = 100000;
}

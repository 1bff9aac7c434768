/*
 * Lazily created singleton holding four values that Init sets together: a type code, an opponent
 * uid, a jiangpai count and a player count.
 */
using UnityEngine;

public class Z_Luandou_type
{
    private static Z_Luandou_type instance;

    public int type;
    public string opp_uid = string.Empty;
    public int opp_get_jiangpai_num;
    public int playerCount;

    public Z_Luandou_type()
    {
    }

    public static Z_Luandou_type getInstance()
    {
        if (instance == null)
        {
            instance = new Z_Luandou_type();
        }
        return instance;
    }

    public void Init(int t, string uid, int jiangpai_num, int pl_count)
    {
        this.type = t;
        this.opp_uid = uid;
        this.opp_get_jiangpai_num = jiangpai_num;
        this.playerCount = pl_count;
    }
}

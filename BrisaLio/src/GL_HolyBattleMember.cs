/*
 * Describes one holy battle participant: identity, group and positions, plus a status derived from
 * the server's result, ready and success flags.
 */
using Sfs2X.Entities.Data;

public class GL_HolyBattleMember
{
    private int groupID;
    private string name = string.Empty;
    private int matchPosition;
    private int playerPosition;
    private MemberType type;
    private string u_id = string.Empty;

    public GL_HolyBattleMember()
    {
    }

    /// <summary>
    /// Reads the nested array at index1 and returns index1 + 1. Fields come in this order: UID,
    /// name, group id, match position, player position, battle result, then two shorts for ready
    /// and success.
    /// </summary>
    public int GetData(ISFSArray array, int index1)
    {
        ISFSArray memberArray = array.GetSFSArray(index1++);
        int index = 0;
        this.u_id = memberArray.GetUtfString(index++);
        this.name = memberArray.GetUtfString(index++);
        this.groupID = memberArray.GetInt(index++);
        this.matchPosition = memberArray.GetInt(index++);
        this.playerPosition = memberArray.GetInt(index++);
        int battleResult = memberArray.GetInt(index++);
        short ready = memberArray.GetShort(index++);
        short succ = memberArray.GetShort(index++);
        this.type = this.getMemberType(battleResult, ready, succ);
        return index1;
    }

    /// <summary>
    /// Result 2 gives LOSE and 1 gives WIN. Result 0 gives DOING when succ is 1, otherwise
    /// YES_READY when ready is 1, else NO_READY. Any other result gives NO_READY. Example: result 0
    /// with ready 1 and succ 1 gives DOING.
    /// </summary>
    private MemberType getMemberType(int battleResult, short ready, short succ)
    {
        if (battleResult == 2)
        {
            return MemberType.LOSE;
        }
        if (battleResult == 1)
        {
            return MemberType.WIN;
        }
        if (battleResult == 0)
        {
            if (succ == 1)
            {
                return MemberType.DOING;
            }
            if (ready == 1)
            {
                return MemberType.YES_READY;
            }
            return MemberType.NO_READY;
        }
        return MemberType.NO_READY;
    }

    public int getGrouid()
    {
        return this.groupID;
    }

    public int getmatchPosition()
    {
        return this.matchPosition;
    }

    public MemberType GetMemberType()
    {
        return this.type;
    }

    public string GetName()
    {
        return this.name;
    }

    public string GetUID()
    {
        return this.u_id;
    }

    /// <summary>
    /// Overrides the derived status until the next GetData call.
    /// </summary>
    public void SetMemberType(MemberType settype)
    {
        this.type = settype;
    }

    public enum HolyBattlePosition
    {
        ATTACK,
        DEFEND
    }

    public enum MemberType
    {
        NO_READY,
        YES_READY,
        DOING,
        WIN,
        LOSE
    }
}

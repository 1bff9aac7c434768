/*
 * Holds one bracket match: its position, its status, both scores, and the attacking and defending
 * members, all read from a server array by GetData.
 */
using Sfs2X.Entities.Data;

public class GL_HolyBattleMatch
{
    private GL_HolyBattleMember attackMember = new GL_HolyBattleMember();
    private int attackScore;
    private GL_HolyBattleMember defendMember = new GL_HolyBattleMember();
    private int defendScore;
    private HolyBattleMatchPosition matchPosition;
    private HolyBattleMatchStutes matchStutes;

    public GL_HolyBattleMatch()
    {
    }

    /// <summary>
    /// Reads the nested array at index1 and returns index1 + 1, so callers step one element per
    /// match. The nested layout is position, status, attack score, defend score, attack UID, defend
    /// UID.
    /// </summary>
    public int GetData(ISFSArray array, int index1)
    {
        ISFSArray matchArray = array.GetSFSArray(index1++);
        int index = 0;
        // Raw ints are cast without range checks, so an unknown code becomes an unnamed enum
        // value.
        this.matchPosition = (HolyBattleMatchPosition)matchArray.GetInt(index++);
        this.matchStutes = (HolyBattleMatchStutes)matchArray.GetInt(index++);
        this.attackScore = matchArray.GetInt(index++);
        this.defendScore = matchArray.GetInt(index++);
        string attackUid = matchArray.GetUtfString(index++);
        string defendUid = matchArray.GetUtfString(index++);
        // Members are looked up by UID in the manager's currentHolyBattle, replacing the default
        // instances, so that battle must be set first. Each field then holds whatever the lookup
        // returns.
        this.attackMember = GL_HolyBattleManager.GetInstance().currentHolyBattle.FindHolyBattleMemberByUID(attackUid);
        this.defendMember = GL_HolyBattleManager.GetInstance().currentHolyBattle.FindHolyBattleMemberByUID(defendUid);
        return index1;
    }

    public int GetAttackScore()
    {
        return this.attackScore;
    }

    public GL_HolyBattleMember GetAttackMember()
    {
        return this.attackMember;
    }

    public int GetDefendScore()
    {
        return this.defendScore;
    }

    public GL_HolyBattleMember GetDefendMember()
    {
        return this.defendMember;
    }

    public HolyBattleMatchPosition GetMatchPosition()
    {
        return this.matchPosition;
    }

    public HolyBattleMatchStutes GetMatchStutes()
    {
        return this.matchStutes;
    }

    public enum HolyBattleMatchPosition
    {
        TOP_A = 0x10001,
        TOP_B = 0x10002,
        TOP_C = 0x20001,
        TOP_D = 0x20002,
        MID_A = 0x10010,
        MID_B = 0x20010,
        FINAL = 0x30000
    }

    public enum HolyBattleMatchStutes
    {
        NOMATCH,
        MATCHED,
        DISABLED,
        BATTLEEND,
        // The fight views' names for the first two states: unpaired, and paired but not yet fought.
        UN_MATCH = NOMATCH,
        MATCHING = MATCHED
    }
}

/// <summary>
/// Composite key made of a level ID, a difficulty and a district ID. Both equels overloads treat
/// two keys as the same only when all three parts are equal.
/// </summary>
public class LevelSoonestComId
{
    private int levelId;
    private int levelDifficulty;
    private int districtId;
        
    public LevelSoonestComId()
	{
    }


    /// <summary>
    /// comid must not be null; reading its fields would throw NullReferenceException.
    /// </summary>
    public bool equels(LevelSoonestComId comid)
    {
        return this.levelId == comid.levelId && 
                this.districtId == comid.districtId &&
                this.levelDifficulty == comid.levelDifficulty;
    }


    /// <summary>
    /// The arguments come in the order level, district, difficulty. This differs from the order in
    /// which LevelSoonestPassInfo.getData fills the key.
    /// </summary>
    public bool equels(int levelid,int districid,int diff)
    {
        return this.levelId == levelid &&
                this.districtId == districid &&
                this.levelDifficulty == diff;
    }


    public int getLevelId()
    {
        return this.levelId;
    } 
    public void setLevelId(int levelId)
    {
        this.levelId = levelId;
    }

    public int getLevelDifficulty()
    {
        return this.levelDifficulty;
    }
    public void setLevelDifficulty(int levelDifficulty)
    {
        this.levelDifficulty = levelDifficulty;
    }

    public int getDistrictId()
    {
        return this.districtId;
    }
    public void setDistrictId(int districtId)
    {
        this.districtId = districtId;
    }
}

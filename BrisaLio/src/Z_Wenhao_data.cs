using Sfs2X.Entities.Data;

/// <summary>
/// One row of the "wenhao" help table (the question-mark explanations): its id and text.
/// </summary>
public class Z_Wenhao_data
{
    public int ID;
    public string Describe = string.Empty;

    public Z_Wenhao_data()
    {
    }

    /// <summary>
    /// Reads ID, Describe; returns the next index.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
        ID = sfsa.GetInt(index++);
        Describe = sfsa.GetUtfString(index++);
        return index;
    }
}

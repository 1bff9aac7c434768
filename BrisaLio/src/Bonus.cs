/// <summary>
/// Reward entry that getData fills from the nested array at totalIndex (type, id, amount ints),
/// returning the next outer index.
/// </summary>
public class Bonus
{
	public int bonusType;
	public int bonusId;
	public int amount;

	public Bonus ()
	{
	}
	
	public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int totalIndex)
	{
		Sfs2X.Entities.Data.ISFSArray a_sfs = sfsa.GetSFSArray (totalIndex++);
		int index = 0;
		bonusType = a_sfs.GetInt(index++);
		bonusId = a_sfs.GetInt(index++);
		amount = a_sfs.GetInt(index++);
		
		return totalIndex;
	}
}

/*
 * Holds one dropped item's ids and writes or reads them on a SmartFox array in the order basicID,
 * Rank, enemyPID, pid, enemy_kind.
 */
using Sfs2X.Entities.Data;

public class dropItemID{

	public int 		basicID;
	public int 		Rank;
	public string 	enemyPID;
	public string 	pid;
	public int 		enemy_kind ;

	public void SaveData(SFSArray sfsa){
		
		sfsa.AddInt(basicID);
		sfsa.AddInt(Rank);
		sfsa.AddUtfString(enemyPID);
		sfsa.AddUtfString(pid);
		sfsa.AddInt(enemy_kind);
	}
	
	/// <summary>
	/// Reads the same five fields in the order SaveData writes them and returns index plus 5.
	/// </summary>
	public int getData(ISFSArray sfsa,int index){

		basicID = sfsa.GetInt(index ++);
		Rank = sfsa.GetInt(index ++);
		enemyPID = sfsa.GetUtfString(index ++);
		pid = sfsa.GetUtfString(index ++);
		enemy_kind = sfsa.GetInt(index ++);
		
		return index;		
	}

	public int getItemType(){
		// The item type is derived from basicID alone.
		int m_itemType = Player_ItemInfo.getItemType(basicID);

		return m_itemType;
	}

}

/*
 * Shared holder for Transfer rows, filled from a count-prefixed ISFSArray block and searched by
 * occupation and transfer level; getInstance creates it on first call.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class TransferControl
{
    public static TransferControl instance;

    private  List<Transfer> TransferList = new List<Transfer>();

		
    public static TransferControl getInstance()
	{
	    if (instance == null)
	        instance = new TransferControl();
	    return instance;
	}
		/// <summary>
		/// Returns the first row matching both profession and zhuanzhi_num, or null when none does.
		/// </summary>
		public Transfer getDateByIDAndLevel(int profession,int zhuanzhi_num){
		foreach(Transfer info in TransferList )
		{
			if(info.getOccupationID()==profession && info.getTransferLevel()==zhuanzhi_num)
			{
				return info;
			}
		}
		return null;
		}

		/// <summary>
		/// Clears the list, reads the count and then that many thirteen-slot rows, and returns the
		/// position after the last row.
		/// </summary>
		public int getData(ISFSArray sfsa,int index)
		{
			TransferList.Clear();
			int size=sfsa.GetInt(index++);


			for (int i = 0; i <size; i++) {
				Transfer transfer=new Transfer();
				index = transfer.getData(sfsa,index);
				TransferList.Add(transfer);
			}
			
			return index;
		}

	
}

/*
 * Keeps acupoint templates from the server in one shared, lazily created list. reciveFormServer
 * reads a leading count, and each G_AcupointStaticData.Init consumes its slots and returns the
 * next index. getAcupointStaticData returns the first record with a matching ID, or null.
 */
using System.Collections;
/**经脉静态数据控制类*/
public class G_AcupointStaticDataControl{
	private ArrayList acupointData_list = new ArrayList ();		//经脉静态模板数据
	
	private static G_AcupointStaticDataControl instance=null;
	public static G_AcupointStaticDataControl getInstance(){
		if (instance == null) {
			instance=new G_AcupointStaticDataControl();		
		}
		return instance;
	}
	
	public ArrayList getAcupointList ()
	{
		return acupointData_list;
	}
	/**从服务器接收数据存入客户端内存*/
	public void reciveFormServer(Sfs2X.Entities.Data.ISFSArray dp){
		int index = 0;
		int ArraySize = dp.GetInt (index++);
		this.acupointData_list.Clear ();
		for (int i=0; i<ArraySize; i++) {
			G_AcupointStaticData gad=new G_AcupointStaticData();
			index=gad.Init(dp,index);
			this.acupointData_list.Add(gad);
		}
	}

	public G_AcupointStaticData getAcupointStaticData(int ID){
		foreach (G_AcupointStaticData gad in this.acupointData_list) {
			if (gad.getID() == ID) {
				return gad;
			}
		}
		return null;
	}
}

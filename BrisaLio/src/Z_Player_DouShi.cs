/*
 * Holds one slot kept by Z_Player_DouShiManager: its level index, state, slot position and
 * info_index. Level data comes from DoushiControl by lv_index. GetDouShiData caches the last
 * lookup and fetches again whenever lv_index has changed since, while the other lookups query on
 * every call. getMainInfo and getAddInfo turn that data into strings of semicolon-ended segments.
 * getData and saveData move the four int fields in a fixed order.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Z_Player_DouShi{
	public static int DOUSHI_STATE_NOJIHUO=0;
	public static int DOUSHI_STATE_JIHUO=1;
	public static int DOUSHI_STATE_MANJI=2;
	public int lv_index=1;
	public int state=DOUSHI_STATE_NOJIHUO;
	public int index_in_all_doushi=0;
	public int info_index=0;
	private Doushi doushi_data;
	/// <summary>
	/// The lv_index at the time doushi_data was fetched; when it differs from lv_index,
	/// GetDouShiData looks the data up again.
	/// </summary>
	private int data_index=0;
	/// <summary>
	/// Slot index i starts at level index i*5+1, so slots 0 to 4 start at 1, 6, 11, 16 and 21;
	/// getData later overwrites both fields.
	/// </summary>
	public Z_Player_DouShi(int index){
		this.lv_index=index*5+1;
		this.index_in_all_doushi=index;
	}
	
	
	public Doushi GetDouShiData(){
		if(doushi_data==null||data_index!=lv_index){
			data_index=lv_index;
			doushi_data=DoushiControl.getInstance().GetDataByLvIndex(lv_index);
		}
		return doushi_data;
	}
	
	
	/// <summary>
	/// Uncached lookup of level lv_index+1; Z_Player_DouShiManager treats a null result as meaning
	/// there is no further level.
	/// </summary>
	public Doushi GetNextDouShiData(){
		Doushi nextdoushi=DoushiControl.getInstance().GetDataByLvIndex(lv_index+1);
		return nextdoushi;
	}
	
	/// <summary>
	/// Looks up the level passed in rather than lv_index, and emits only the one segment chosen by
	/// info_index. Any info_index outside 1 to 16, including the default 0, gives an empty string.
	/// </summary>
	public string getMainInfo(int m_lv_index){
		Doushi doushid=DoushiControl.getInstance().GetDataByLvIndex(m_lv_index);
		string _str=string.Empty;
		if(info_index==1){
			_str+="1;7;"+doushid.getInfo1()+";";
		}else if(info_index==2){
			_str+="2;8;"+doushid.getInfo2()+";";
		}else if(info_index==3){
			_str+="3;9;"+doushid.getInfo3()+";";
		}else if(info_index==4){
			_str+="4;10;"+doushid.getInfo4()+";";
		}else if(info_index==5){
			_str+="5;16;"+doushid.getInfo5()+";";
		}else if(info_index==6){
			_str+="6;15;"+doushid.getInfo6()+";";
		}else if(info_index==7){
			_str+="7;23;"+doushid.getInfo7()+";";
		}else if(info_index==8){
			_str+="8;24;"+doushid.getInfo8()+";";
		}else if(info_index==9){
			_str+="9;3;"+doushid.getInfo9()+";";
		}else if(info_index==10){
			_str+="10;4;"+doushid.getInfo10()+";";
		}else if(info_index==11){
			_str+="11;2;"+doushid.getInfo11()+";";
		}else if(info_index==12){
			_str+="12;11;"+doushid.getInfo12()+";";
		}else if(info_index==13){
			_str+="13;22;"+doushid.getInfo13()+";";
		}else if(info_index==14){
			_str+="14;1;"+doushid.getInfo14()+";";
		}else if(info_index==15){
			_str+="15;17;"+doushid.getInfo15()+";";
		}else if(info_index==16){
			_str+="16;18;"+doushid.getInfo16()+";";
		}
		return _str;
	}
	
	/// <summary>
	/// Refreshes the cache first, then appends a segment for every info field above zero in the
	/// current level, in field order 1 to 16. Each segment ends with ';', so a non-empty result
	/// keeps a trailing separator.
	/// </summary>
	public string getAddInfo(){
		GetDouShiData();
		string s=string.Empty;
		if(doushi_data.getInfo1()>0){
			s+="1;7;"+doushi_data.getInfo1()+";";
		}
		if(doushi_data.getInfo2()>0){
			s+="2;8;"+doushi_data.getInfo2()+";";
		}
		if(doushi_data.getInfo3()>0){
			s+="3;9;"+doushi_data.getInfo3()+";";
		}
		if(doushi_data.getInfo4()>0){
			s+="4;10;"+doushi_data.getInfo4()+";";
		}
		if(doushi_data.getInfo5()>0){
			s+="5;16;"+doushi_data.getInfo5()+";";
		}
		if(doushi_data.getInfo6()>0){
			s+="6;15;"+doushi_data.getInfo6()+";";
		}
		if(doushi_data.getInfo7()>0){
			s+="7;23;"+doushi_data.getInfo7()+";";
		}
		if(doushi_data.getInfo8()>0){
			s+="8;24;"+doushi_data.getInfo8()+";";
		}
		if(doushi_data.getInfo9()>0){
			s+="9;3;"+doushi_data.getInfo9()+";";
		}
		if(doushi_data.getInfo10()>0){
			s+="10;4;"+doushi_data.getInfo10()+";";
		}
		if(doushi_data.getInfo11()>0){
			s+="11;2;"+doushi_data.getInfo11()+";";
		}
		if(doushi_data.getInfo12()>0){
			s+="12;11;"+doushi_data.getInfo12()+";";
		}
		if(doushi_data.getInfo13()>0){
			s+="13;22;"+doushi_data.getInfo13()+";";
		}
		if(doushi_data.getInfo14()>0){
			s+="14;1;"+doushi_data.getInfo14()+";";
		}
		if(doushi_data.getInfo15()>0){
			s+="15;17;"+doushi_data.getInfo15()+";";
		}
		if(doushi_data.getInfo16()>0){
			s+="16;18;"+doushi_data.getInfo16()+";";
		}
		return s;
	}
	/// <summary>
	/// Reads four ints laid flat in the parent array, not in a sub-array, and returns index plus 4;
	/// the order must match saveData.
	/// </summary>
	public int getData(ISFSArray sfsa,int index){
		lv_index=sfsa.GetInt(index++);
		info_index=sfsa.GetInt(index++);
		state=sfsa.GetInt(index++);
		index_in_all_doushi=sfsa.GetInt(index++);
		return index;
	}
	
	public void saveData(ISFSArray sfsa){
		sfsa.AddInt(lv_index);
		sfsa.AddInt(info_index);
		sfsa.AddInt(state);
		sfsa.AddInt(index_in_all_doushi);
	}
}

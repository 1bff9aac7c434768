/*
 * Keeps a process-wide list of StrengthEn_Data rows and answers per-level lookups over it.
 * reciveFormServer replaces the list from an SFS array read from index 0. It then rebuilds
 * eqiupMentEnchanceRataList from each row's Ascension, so that list is current only after a load.
 * Most lookups take the current level and read the row for level + 1, while getCurrenttAscension
 * and GetStrenthByLV read the row for the level itself. All of them scan in list order and use the
 * first match.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class StrenthEn_Data_Control 
{
	public ArrayList StrengthEn_Data_List=new ArrayList();//强化表数据
	public ArrayList eqiupMentEnchanceRataList = new ArrayList();
	public StrenthEn_Data_Control()
	{

	}
	public static StrenthEn_Data_Control Instants =null;
	public static StrenthEn_Data_Control getInstants()
	{
		if(Instants == null)
		{
			Instants = new StrenthEn_Data_Control ();
		}
		
		return Instants;
	}
	public void reciveFormServer(ISFSArray dt){
		int index = 0;
		int ListSize= dt.GetInt(index++);
		// A new list is assigned rather than the old one cleared, so code still holding the old
		// ArrayList keeps the old rows.
		StrengthEn_Data_List=new ArrayList();
		for(int i=0;i<ListSize;i++)
		{
			StrengthEn_Data strengthEn_StructData=new StrengthEn_Data();
			index=strengthEn_StructData.init(dt,index);
			StrengthEn_Data_List.Add(strengthEn_StructData);
		}

		getStrenthEnRateList ();

	}


	/*
	 * 获取强化概率的gameProp 的表单
	 */
	public ArrayList getStrenthEnRateList(){
		// Rebuilt from scratch on each call, one entry per row in list order; callers read the
		// result from this field.
		eqiupMentEnchanceRataList = new ArrayList ();
		foreach (StrengthEn_Data sData in StrengthEn_Data_List) {
			eqiupMentEnchanceRataList.Add(sData.Ascension);
		}
		return null;
	}



	public string getDemand(int level){
		int nextLevel = level + 1;
		for (int i = 0; i < StrengthEn_Data_List.Count; i++) {
			StrengthEn_Data data=StrengthEn_Data_List[i] as StrengthEn_Data;
			if(data.getLevel() == nextLevel){

				return data.getRed();
			}
		}

		// Sentinel returned when no row has level + 1, for example at the highest level in the
		// table.
		return "-1;-1";
	}
	public float getCurrenttAscension(int level){

		for (int i = 0; i < StrengthEn_Data_List.Count; i++) {
			StrengthEn_Data data=StrengthEn_Data_List[i] as StrengthEn_Data;
			if(data.getLevel() == level){

				return data.getAscension();
			}
		}
				

		return 0;
	}
	public float getNextAscension(int level){
		
		int nextLevel = level + 1;
		for (int i = 0; i < StrengthEn_Data_List.Count; i++) {
			StrengthEn_Data data=StrengthEn_Data_List[i] as StrengthEn_Data;
			if(data.getLevel() == nextLevel){
				
				return data.getAscension();
			}
		}
		return 0;
	}

	public float getBasic(int level){
		for (int i = 0; i < StrengthEn_Data_List.Count; i++) {
			StrengthEn_Data data=StrengthEn_Data_List[i] as StrengthEn_Data;
			if(data.getLevel() == level+1){
				
				return data.getBasis();
			}
		}
		return 0;
	}

	public StrengthEn_Data GetStrenthByLV(int level){
		for (int i = 0; i < StrengthEn_Data_List.Count; i++) {
			StrengthEn_Data data=StrengthEn_Data_List[i] as StrengthEn_Data;
			if(data.getLevel() == level){
				
				return data;
			}
		}
		return null;
	}


	/// <summary>
	/// 根据等级和物品类型 以及颜色判断提升概率
	/// </summary>
	public string gettishenggailv(int level,int kind){
		for (int i = 0; i < StrengthEn_Data_List.Count; i++) {
			StrengthEn_Data data=StrengthEn_Data_List[i] as StrengthEn_Data;
			if(data.getLevel() == level+1){
				// A kind of 0 to 3 picks the white, blue, purple or gold column; any other kind
				// yields "0", the same value as when no row matches.
				switch (kind)
				{
				case 0:
					return data.getWhite();
				case 1:
					return data.getBlue();
				case 2:
					return data.getPurple();
				case 3:
					return data.getGold();
				default:
					return "0";

				}
				

			}
		}

		return "0";
		
	}
	 public ArrayList GetQiangHuaJi(int level)
	{
		ArrayList greenList = new ArrayList();
		
		for (int i = 0; i < StrengthEn_Data_List.Count; i++) {
			StrengthEn_Data data=StrengthEn_Data_List[i] as StrengthEn_Data;
			// Each matching row adds five strings in white, blue, purple, gold, red order; all
			// matching rows add, so two rows for level 4 give ten entries for level 3.
			if(data.getLevel() == level+1){
				string whiteStr=data.getWhite();
				greenList.Add(whiteStr);
				
				string blueStr=data.getBlue();
				greenList.Add(blueStr);
				
				string purpleStr=data.getPurple();
				greenList.Add(purpleStr);
				
				string goldStr=data.getGold();
				greenList.Add(goldStr);
				
				string redStr=data.getRed();
				greenList.Add(redStr);
				
				
				
			}
		}
		return greenList;
		
	}
	





}

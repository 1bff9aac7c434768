/*
 * Shared holder for Tupo_Data rows, built from a count-prefixed ISFSArray block. Lookups by tupoid
 * feed two helpers that each pull one ability value out of a row's nengli pairs.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Tupo_Data_Control{



		public List<Tupo_Data> tupo_Data_list = new List<Tupo_Data>();

		public Tupo_Data_Control(){
		}
		public static Tupo_Data_Control Instants=null;
		public static Tupo_Data_Control getInstance(){
		if (Instants==null) {
			Instants=new Tupo_Data_Control();
		}
		return Instants;
		}

		public void getData (ISFSArray dt, int index){
		int size=dt.GetInt(index++);
		// A new list replaces the old one instead of being cleared, so earlier references to
		// tupo_Data_list keep the old rows.
		tupo_Data_list=new List<Tupo_Data>();
		for(int i=0;i<size;i++){
		Tupo_Data paoku_data=new  Tupo_Data();
		index=paoku_data.getData(dt,index);
		tupo_Data_list.Add(paoku_data);
		}
		}
		
		/// <summary>
		/// Returns the number of rows, not the largest tupoid.
		/// </summary>
		public int getTuPoMaxNum(){
		return tupo_Data_list.Count;
		}
		/// <summary>
		/// Returns the first row with the given tupoid, or null.
		/// </summary>
		public  Tupo_Data getDataByID(int id){
		Tupo_Data dt;
		for(int i=0;i<tupo_Data_list.Count;i++){
		dt=tupo_Data_list[i];
		if(dt.getTupoid()==id){
		return dt;
		}
		}	
		return null;
		}

		/// <summary>
		/// 根据突破ID获取减少的冷却时间
		/// </summary>
		public int getCutCDNumByID(int id){
		Tupo_Data info=getDataByID(id);
		int bizhong=0;
		if(info!=null){
		int[] attrs=Z_Tools.SplitStringToIntArray(info.getNengli());
		
		// Walks the numbers two at a time, as a type and then a value, so the array needs an even
		// length. When type 30 appears more than once, the last value wins. For 30,5,31,2 this
		// returns 5. An unknown ID, or no type 30 in the row, gives 0.
		for(int i=0;i<attrs.Length;i+=2)
		{
		int ability_type = attrs[i];
		int ability_value = attrs[i + 1];
		if(ability_type==30)
		{
		bizhong=ability_value;
		}
		}
		}
		
		return bizhong;
		}
		
		/// <summary>
		/// 根据突破ID获取减少的消耗
		/// </summary>
		public int getCutSPNumByID(int id){
		Tupo_Data info=getDataByID(id);
		int bizhong=0;
		if(info!=null){
		int[] attrs=Z_Tools.SplitStringToIntArray(info.getNengli());
		
		// Uses the same pair walk as getCutCDNumByID, but keeps the value for type 31, so for
		// 30,5,31,2 it returns 2.
		for(int i=0;i<attrs.Length;i+=2)
		{
		int ability_type = attrs[i];
		int ability_value = attrs[i + 1];
		if(ability_type==31)
		{
		bizhong=ability_value;
		}
		}
		}
		return bizhong;
		}
}

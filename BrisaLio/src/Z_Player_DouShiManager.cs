/*
 * Owns five Z_Player_DouShi slots and answers questions across them: whether any slot can move on,
 * which slot is current, and which background name and info string to show. Most methods walk all
 * five slots and read their state, so every slot must be filled by getData first. saveData alone
 * copes with null slots.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Z_Player_DouShiManager{
	public Z_Player_DouShi[] all_doushi_list=new Z_Player_DouShi[5];
	public Z_Player_DouShiManager (){

	}
	
	public static bool isUpdateDoushi=false;
	/// <summary>
	/// For each slot that has a next level, element [1] of each of the two item strings is the
	/// required amount, so both strings must split into at least two ints. A slot in state 0
	/// qualifies when both item counts are high enough and pk_lv is at least getJinjielv. A slot in
	/// state 1 needs only the first item and getShengjilv. State-2 slots never qualify. The method
	/// returns on the first qualifying slot.
	/// </summary>
	public bool isHaveJiHuoAndShengji(int doushi_num,int douyu_num,int pk_lv){
		for(int i=0;i<all_doushi_list.Length;i++){
			Z_Player_DouShi douShi=all_doushi_list[i];
			Doushi next_do_shi=douShi.GetNextDouShiData();
			if(next_do_shi==null){
				continue;
			}
			int[] shengji=Z_Tools.SplitStringToIntArray(next_do_shi.getShengjiitem());
			int[] jinjie=Z_Tools.SplitStringToIntArray(next_do_shi.getJinjieitem());
			int shengji_doushi=shengji[1];
			int jinjie_douyu=jinjie[1];
			int next_lv=next_do_shi.getShengjilv();
			int next_pklv=next_do_shi.getJinjielv();
			if(douShi.state==Z_Player_DouShi.DOUSHI_STATE_NOJIHUO){
				if(doushi_num>=shengji_doushi&&
				   douyu_num>=jinjie_douyu&&
				   pk_lv>=next_pklv){
					return true;
					
					
				}
			}else if(douShi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO){
				if(doushi_num>=shengji_doushi&&
				   pk_lv>=next_lv){
					return true;
					
				}	
			}
		}
		return false;
	}
	
	
	public bool isJiHuoDouShi(){
		for(int i=0;i<all_doushi_list.Length;i++){
			Z_Player_DouShi douShi=all_doushi_list[i];
			if(douShi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO
			   ||douShi.state==Z_Player_DouShi.DOUSHI_STATE_MANJI){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Picks the highest lv_index among slots in state 1 or 2, or 1 if there are none, and maps
	/// each block of five levels to one two-digit suffix. Examples: lv_index 1 to 5 gives
	/// chenghao_di01, 6 gives chenghao_di02 and 21 gives chenghao_di05.
	/// </summary>
	public string GetDoushiPKBg(){
		int max_lv_index=1;
		for(int i=0;i<all_doushi_list.Length;i++){
			Z_Player_DouShi douShi=all_doushi_list[i];
			if(douShi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO||douShi.state==Z_Player_DouShi.DOUSHI_STATE_MANJI){
				if(douShi.lv_index>max_lv_index){
					max_lv_index=douShi.lv_index;
				}
			}
		}
		string bg_name="chenghao_di01";
		int bg_num=(max_lv_index-1)/5+1;
		bg_name="chenghao_di"+bg_num.ToString("d2");
		return bg_name;
	}
	
	/// <summary>
	/// Same mapping for a single slot, using its lv_index whatever its state.
	/// </summary>
	public string GetDoushiPKBg(Z_Player_DouShi doushi){
		int max_lv_index=doushi.lv_index;
		string bg_name="chenghao_di01";
		int bg_num=(max_lv_index-1)/5+1;
		bg_name="chenghao_di"+bg_num.ToString("d2");
		return bg_name;
	}
	
	/// <summary>
	/// Joins each active slot's getMainInfo segment at that slot's own level, then drops the final
	/// character, the ';' that ends the last segment. With no active slot, or only empty segments,
	/// the result is empty.
	/// </summary>
	public string GetAddInfos(){
		string info=string.Empty;
		for(int i=0;i<all_doushi_list.Length;i++){
			Z_Player_DouShi douShi=all_doushi_list[i];
			if(douShi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO||douShi.state==Z_Player_DouShi.DOUSHI_STATE_MANJI){
				int max_lv_index=douShi.lv_index;
				info+=douShi.getMainInfo(max_lv_index);
			}
		}
		if(!string.IsNullOrEmpty(info)){
			info=info.Remove(info.Length-1);
		}
		return info;
	}
	
	/// <summary>
	/// Checks the slots in adjacent pairs, 0-1 up to 3-4. It returns the first slot in state 0 or
	/// 1. A state-2 slot is returned when the next slot is in state 0, and the next slot is
	/// returned when it is in state 1. Example: states [2,2,1,0,0] give slot 2. The result is null
	/// only when no pair matches, for example when all five slots are in state 2.
	/// </summary>
	public Z_Player_DouShi GetCurrentDouShi(){
		for(int i=0;i<all_doushi_list.Length-1;i++){
			Z_Player_DouShi now_douShi=all_doushi_list[i];
			Z_Player_DouShi next_douShi=all_doushi_list[i+1];
			if(now_douShi.state==Z_Player_DouShi.DOUSHI_STATE_NOJIHUO
			   ||now_douShi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO){
				return now_douShi;
			}else if(now_douShi.state==Z_Player_DouShi.DOUSHI_STATE_MANJI){
				if(next_douShi.state==Z_Player_DouShi.DOUSHI_STATE_NOJIHUO){
					return now_douShi;
				}else if(next_douShi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO){
					return next_douShi;
				}
			}
		}
		return null;
	}
	
	public bool isManJiManJie(){
		for(int i=0;i<all_doushi_list.Length;i++){
			Z_Player_DouShi douShi=all_doushi_list[i];
			if(douShi.state!=Z_Player_DouShi.DOUSHI_STATE_MANJI){
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// The count must not exceed 5, the array size; slots past the count keep what they held
	/// before.
	/// </summary>
	public int getData(ISFSArray sfsa,int index){
		int length=sfsa.GetInt(index++);
		for(int i=0;i<length;i++){
			Z_Player_DouShi z_ds=new Z_Player_DouShi(i);
			index=z_ds.getData(sfsa,index);
			all_doushi_list[i]=z_ds;
		}
		return index;
	}
	/// <summary>
	/// Always writes 5 as the count, then five flat records; a null slot is written as a fresh
	/// default record from Z_Player_DouShi(i), so the output reads back with no gaps.
	/// </summary>
	public void saveData(ISFSArray sfsa){
		int length=all_doushi_list.Length;
		sfsa.AddInt(length);
		for(int i=0;i<length;i++){
			Z_Player_DouShi z_ds=all_doushi_list[i];
			if(z_ds==null){
				z_ds=new Z_Player_DouShi(i);
			}
			z_ds.saveData(sfsa);
		}
	}
	
}

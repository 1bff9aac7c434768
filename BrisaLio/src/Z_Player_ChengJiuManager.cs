/*
 * Keeps a player's Z_Player_ChengJiu entries and the award goals already taken, and answers
 * queries over them by linear scans of the two lists. getData fills both lists from two nested SFS
 * arrays, and saveData writes them back in the same order, so the two must stay in step. The query
 * methods filter entries by getChengkind, getChengkind2, getState or chengjiu_type, then count
 * them, sum getAwardpoint or return them, and none of them reorder or change either stored list.
 * The order in which entries were loaded decides the order of every returned list, except where a
 * method sorts its own copy.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Z_Player_ChengJiuManager{
	/// <summary>
	/// Only GetChengjiuWanchengNum in this class writes this flag, and it only ever sets it to
	/// true.
	/// </summary>
	public bool isUpdateChengjiu=false;
	/// <summary>
	/// Claimed award goals, each a pair of cheng_kind and awardGoal_index; getData replaces the
	/// whole list.
	/// </summary>
	public List<Z_Player_ChengJiu_AwardGoal> awardGoal_list=new List<Z_Player_ChengJiu_AwardGoal>();
	/// <summary>
	/// Every loaded entry, in the order getData read them; all queries below scan this list from
	/// index 0.
	/// </summary>
	public List<Z_Player_ChengJiu> all_chengjiu_list=new List<Z_Player_ChengJiu>();
	public Z_Player_ChengJiuManager (){
	}

	/// <summary>
	/// Builds a new list on each call, kept in list order; an unknown cheng_kind yields an empty
	/// list, never null.
	/// </summary>
	public List<Z_Player_ChengJiu> GetChengJiuListByChengKind(int cheng_kind){//获取某类大类的所有成就
		List<Z_Player_ChengJiu> ls=new List<Z_Player_ChengJiu>();
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.chengjiu_data.getChengkind()==cheng_kind){
				ls.Add(c_j);
			}
		}
		return ls;
	}

	/// <summary>
	/// Returns the first entry whose getChengid matches, so with duplicate ids the later ones are
	/// never found; returns null when none match.
	/// </summary>
	public Z_Player_ChengJiu GetChengjiuByChengjiuID(int chengjiu_id){//根据成就id获取某个成就实例
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.chengjiu_data.getChengid()==chengjiu_id){
				return c_j;
			}
		}
		return null;
	}

	/// <summary>
	/// Counts entries in state 1, the only state this method treats as done; the flag below is set
	/// on every call, even when the count is zero or the list is empty.
	/// </summary>
	public int GetChengjiuWanchengNum(){//获取已经完成的成就数量
		int num=0;
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.getState()==1){
				num++;
			}
		}
		isUpdateChengjiu=true;
		return num;
	}
	
	/// <summary>
	/// Fills up to three display slots. State-1 entries go in first, in list order, then state-0
	/// entries whose getChengkind2 is exactly 1.1, 2.1, 2.2 or 3.1, with only the first such entry
	/// kept per sub-kind. Slots left unfilled stay null, so callers must check each one. Example:
	/// two state-1 entries plus state-0 entries of sub-kinds 2.1, 2.1 and 3.1, in that list order,
	/// give [done1, done2, first 2.1].
	/// </summary>
	public Z_Player_ChengJiu[] getHallUpChengjius(){
		Z_Player_ChengJiu[] cjs=new Z_Player_ChengJiu[3];
		List<Z_Player_ChengJiu> finished=new List<Z_Player_ChengJiu>();
		List<Z_Player_ChengJiu> canDo=new List<Z_Player_ChengJiu>();
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.getState()==1){
				finished.Add(c_j);
			}else if(c_j.chengjiu_data.getChengkind2()==1.1f||
			         c_j.chengjiu_data.getChengkind2()==2.1f||
			         c_j.chengjiu_data.getChengkind2()==2.2f||
			         c_j.chengjiu_data.getChengkind2()==3.1f){
				// The sub-kind test above ignores state, so this check keeps out state 2 and any
				// other non-zero state.
				if(c_j.getState()==0){
					bool add=true;
					// Scans the entries kept so far, so each of the four sub-kinds adds at most
					// one entry, the earliest in list order.
					for(int s=0;s<canDo.Count;s++){
						Z_Player_ChengJiu cjj=canDo[s];
						if(cjj.chengjiu_data.getChengkind2()==c_j.chengjiu_data.getChengkind2()){
							add=false;
						}
					}
					if(add){
						canDo.Add(c_j);
					}
				}
			}
		}
		int num=0;
		for(int i=0;i<finished.Count;i++){
			Z_Player_ChengJiu c_j=finished[i];
			cjs[num]=c_j;
			num++;
			// num reaches 3 once all slots are full; returning here stops the next write from
			// going past the end of the array.
			if(num>2){
				return cjs;
			}
		}
		// Only reached when there are fewer than three state-1 entries; num carries on from where
		// the first loop stopped.
		for(int i=0;i<canDo.Count;i++){
			Z_Player_ChengJiu c_j=canDo[i];
			cjs[num]=c_j;
			num++;
			if(num>2){
				return cjs;
			}
		}
		
		return cjs;
	}
	
	/// <summary>
	/// Same test as GetChengjiuWanchengNum, but getChengkind must also match; unlike that method,
	/// this one leaves isUpdateChengjiu alone.
	/// </summary>
	public int GetChengjiuWanchengNumByKind(int chengkind){//通过类型获取已经完成的成就数量
		int num=0;
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.getState()==1
			   &&c_j.chengjiu_data.getChengkind()==chengkind){
				num++;
			}
		}
		return num;
	}
	
	/// <summary>
	/// Matches on both cheng_kind and awardGoal_index; the first matching pair ends the scan.
	/// </summary>
	public bool IsGetAwardGoalByKindAndIndex(int chengkind,int index){//判断大类奖励是否获取过
		for(int i=0;i<awardGoal_list.Count;i++){
			Z_Player_ChengJiu_AwardGoal awardgoal=awardGoal_list[i];
			if(chengkind==awardgoal.cheng_kind
			   &&index==awardgoal.awardGoal_index){
			
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Counts every pair for the kind, so duplicate entries in awardGoal_list are each counted.
	/// </summary>
	public int GetAwardGoalNumByKind(int chengkind){//获取某类已经获得的大类奖励数量
		int num=0;
		for(int i=0;i<awardGoal_list.Count;i++){
			Z_Player_ChengJiu_AwardGoal awardgoal=awardGoal_list[i];
			if(chengkind==awardgoal.cheng_kind){
				num++;
			}
		}
		return num;
	}
	/// <summary>
	/// Collects entries that match both kinds, with cheng_kind2 compared by exact float equality.
	/// It then sorts them by getChengturn ascending and moves state-1 entries toward the front.
	/// </summary>
	public List<Z_Player_ChengJiu> GetChengJiuListByChengKindAndChengKind2(int cheng_kind,float cheng_kind2){//获取某类子类的成就
		List<Z_Player_ChengJiu> ls=new List<Z_Player_ChengJiu>();
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.chengjiu_data.getChengkind()==cheng_kind
			   &&c_j.chengjiu_data.getChengkind2()==cheng_kind2){
				ls.Add(c_j);
			}
		}
		
		// Exchange sort: for each i, every later entry with a smaller getChengturn is swapped into
		// slot i. Slot i therefore ends with the minimum of what remains, and the list ends in
		// ascending order.
		Z_Player_ChengJiu temp=null;
		for(int i=0;i<ls.Count;i++){
			for(int j=i;j<ls.Count;j++){
				Z_Player_ChengJiu c_j1=ls[i];
				Z_Player_ChengJiu c_j2=ls[j];
				if(c_j1.chengjiu_data.getChengturn()>c_j2.chengjiu_data.getChengturn()){
					temp=ls[i];
					ls[i]=ls[j];
					ls[j]=temp;
				}
			}
		}
		// Walks from the end down to index 1 and swaps each state-1 entry with whatever sits at
		// index 0; index 0 itself is never tested. The state-1 entry with the lowest sorted
		// position above 0 ends up first, and earlier occupants of index 0 are pushed back.
		// Example: sorted [A,B,C,D] with B and D in state 1 becomes [D,B,C,A] after i=3, then
		// [B,D,C,A] after i=1.
		for(int i=ls.Count-1;i>0;i--){
			Z_Player_ChengJiu c_j1=ls[i];
			if(c_j1.getState()==1){
				Z_Player_ChengJiu ctemp=ls[0];
				ls[0]=c_j1;
				ls[i]=ctemp;
			}
		}
		return ls;
	}

	/// <summary>
	/// Returns each distinct getChengkind2 of the kind once, in the order first met; List.Contains
	/// compares the floats by exact equality.
	/// </summary>
	public List<float> GetChengKind2ListByChengKind(int cheng_kind){//获取某类所有子类别的种类（用于显示按钮）
		List<float> ls=new List<float>();
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.chengjiu_data.getChengkind()==cheng_kind){
				float cheng_kind2=c_j.chengjiu_data.getChengkind2();
				if(!ls.Contains(cheng_kind2)){
					ls.Add(cheng_kind2);
				}
			}
		}
		return ls;
	}

	/// <summary>
	/// Sums the award points of state-2 entries only; entries in state 1 count as done elsewhere
	/// but add nothing here.
	/// </summary>
	public int GetTotalPoint(){
		int total=0;
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.getState()==2){
				total+=c_j.chengjiu_data.getAwardpoint();
			}
		}
		return total;
	}

	/// <summary>
	/// Sums the award points of all entries whatever their state, which gives the ceiling that
	/// GetTotalPoint can reach.
	/// </summary>
	public int GetMaxTotalPoint(){
		int total=0;
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			total+=c_j.chengjiu_data.getAwardpoint();
		}
		return total;
	}
	/// <summary>
	/// Per-kind counterpart of GetTotalPoint: an entry needs state 2 and a matching getChengkind.
	/// </summary>
	public int GetAwardPointByChengKind(int cheng_kind){
		int total=0;
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.getState()==2
			   &&c_j.chengjiu_data.getChengkind()==cheng_kind){
				total+=c_j.chengjiu_data.getAwardpoint();
			}
		}
		return total;
	}

	/// <summary>
	/// Per-kind counterpart of GetMaxTotalPoint; state is ignored.
	/// </summary>
	public int GetMaxPointByChengKind(int cheng_kind){
		int total=0;
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			if(c_j.chengjiu_data.getChengkind()==cheng_kind){
				total+=c_j.chengjiu_data.getAwardpoint();
			}
		}
		return total;
	}

	/// <summary>
	/// Returns the entries not in state 1 or 2 whose chengjiu_type belongs to the set that the
	/// branch chain below maps from infoCount_type.
	/// </summary>
	public List<Z_Player_ChengJiu> GetChengJiuListByTypeAndSubType(int infoCount_type){//获取统计里面的成就
		List<Z_Player_ChengJiu> chengjius1=new List<Z_Player_ChengJiu>();
		for(int i=0;i<all_chengjiu_list.Count;i++){
			Z_Player_ChengJiu cj=all_chengjiu_list[i];
			// States 1 and 2 are dropped before any type test, so only the other states, such as
			// 0, can be returned.
			if(cj.getState()==2){
				continue;
			}
			if(cj.getState()==1){
				continue;
			}
			int subType=cj.chengjiu_type;
			// Each branch tests one infoCount_type value and keeps cj only if subType is in that
			// branch's set. The mapping follows no fixed offset (39 maps to 44, 40 maps to 32).
			// Values with no branch, such as 14, 20, 33, 35 to 38, 68 and 69, yield an empty list.
			if(infoCount_type==0){
				if(subType==1){//物理伤害计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==1){
				if(subType==2){//魔法伤害计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==2){
				if(subType==3){//实际生命损失统计
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==3){
				if(subType==4){//吸血统计
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==4){
				if(subType==5){//闪避记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==5){
				if(subType==6){//暴击计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==6){
				if(subType==7){//反弹伤害计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==7){
				if(subType==8){//反射技能计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==8){
				if(subType==9){//士气效果计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==9){
				if(subType==10){//狂暴技
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==10){
				if(subType==11){//驱散BUFF计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==11){
				if(subType==12){//驱散DEBUFF计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==12){
				// One of the few branches that accepts more than one subtype; the branches for 18,
				// 19 and 56 below do the same.
				if(subType==13||subType==15){//伤害类慢速和恢复类加速统计
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==13){
				if(subType==14){//眩晕次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==15){
				if(subType==16){//无敌状态计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==16){
				if(subType==17){//击杀记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==17){
				if(subType==18){//累积死亡记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==18){
				if(subType==19||subType==85){//升级记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==19){
				if(subType==20||subType==21||subType==64){//装备获取计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==21){
				if(subType==22){//流失记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==22){
				if(subType==23){//自疗记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==23){
				if(subType==24){//拉王座计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==24){
				if(subType==25){//获得击杀奖励计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==25){
				if(subType==26){//金币获取计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==26){
				if(subType==27){//转换成功计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==27){
				if(subType==28){//替身命中计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==28){
				if(subType==29){//防护罩吸收伤害计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==29){
				if(subType==30){//无敌状态组队保护计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==30){
				if(subType==31){//内功伤害计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==39){
				if(subType==44){//每场战斗中击杀带有宠物的敌人的次数记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==40){
				if(subType==32){//每场战斗中入场次数记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==41){
				if(subType==33){//累计起死回生次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==42){
				if(subType==34){//组队中起死回生次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==43){
				if(subType==35){//遭遇败战次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==44){
				if(subType==36){//输在终结技上的次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==45){
				if(subType==37){//造成败战次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==46){
				if(subType==38){
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==47){
				if(subType==39){//每场战斗中使用终结技的次数记数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==48){
				if(subType==40){//每场战斗重伤被击杀次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==49){
				if(subType==41){//替身承受伤害计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==50){
				if(subType==42){//对无敌状态目标伤害计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==51){
				if(subType==43){//战斗时对方脱逃次数计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==52){
				if(subType==45){//每场战斗幸免阵亡次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==53){
				if(subType==46){//太强输赢回合数计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==54){
				if(subType==47){//复活场景统计
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==55){
				if(subType==48){//每场险胜次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==56){
				if(subType==49||subType==72){//经验获取
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==57){
				if(subType==50){//高防御承受伤害
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==58){
				if(subType==51){//物理承受伤害
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==59){
				if(subType==52){//战斗出场时间
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==60){
				if(subType==53){//战斗回合数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==61){
				if(subType==54){//连续发言次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==62){
				if(subType==55){//组队人数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==63){
				if(subType==56){//等级差距
					chengjius1.Add(cj);
				}else{
					continue;
				}

			}else if(infoCount_type==64){
				if(subType==57){//被击杀装备丢弃
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==65){
				if(subType==58){//装备称号
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==66){
				if(subType==59){//附魔
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==67){
				if(subType==60){//卷轴
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}
			else if(infoCount_type==31){
				if(subType==61){//武技斩获CRI显示次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==70){
				if(subType==62){//宠物攻击次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==71){
				if(subType==63){//斩获杀敌宠物
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==72){
				if(subType==65){//无敌状态受到终结技伤害
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==73){
				if(subType==66){//决斗赢展示战报
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==74){
				if(subType==67){//决斗赢显示刚赢的三个成就
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==32){
				if(subType==68){//穿戴宠物数量
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==75){
				if(subType==69){//宠物生幸免人数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==76){
				if(subType==70){//宠物连胜次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==77){
				if(subType==71){//宠物战斗鼓声
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==78){
				if(subType==73){//徽章发动次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==79){
				if(subType==74){//宠物强击
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==80){
				if(subType==75){//小屁精强击
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==81){
				if(subType==76){//宠物反伤
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==82){
				if(subType==77){//宠物吸血
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==83){
				if(subType==78){//宠物连击
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==84){
				if(subType==79){//宠物杀戮者
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==85){
				if(subType==80){//宠物应战 
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==86){
				if(subType==82){//成就宠物表
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==87){
				if(subType==83){//徽章命中和闪避
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==88){
				if(subType==84){//精准计数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==91){
				if(subType==86){//被发动命中
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==89){
				if(subType==87){//宠物免死
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==90){
				if(subType==88){//宠物幸存
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==92){
				if(subType==89){//宠生命流失次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}else if(infoCount_type==93){
				if(subType==90){//宠生命流失次数
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}
			else if(infoCount_type==34){//世界跑商成就
				if(subType==91){
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}
			else if(infoCount_type==94){//寻觅丢弃物品成就
				if(subType==92){
					chengjius1.Add(cj);
				}else{
					continue;
				}
			}
		}
		return chengjius1;
	}
	/// <summary>
	/// Reads two nested arrays, at index and at index+1. The first holds a count followed by the
	/// entries; each Z_Player_ChengJiu.getData call is passed n_i, and its return value becomes the
	/// next read position. The second holds a count followed by the award goals. Both lists are
	/// cleared first, so a load replaces rather than appends. The returned index is the input plus
	/// 2, ready for the caller's next read.
	/// </summary>
	public int getData(ISFSArray sfsa,int index){
		all_chengjiu_list.Clear();
		ISFSArray chengjiuSFSA=sfsa.GetSFSArray(index++);
		int n_i=0;
		int s=chengjiuSFSA.GetInt(n_i++);
		for(int i=0;i<s;i++){
			Z_Player_ChengJiu c=new Z_Player_ChengJiu();
			n_i=c.getData(chengjiuSFSA,n_i);
			all_chengjiu_list.Add(c);
		}
		
		// The goal array nests one level deeper: each goal is its own sub-array, so n_j advances
		// by one per goal.
		awardGoal_list.Clear();
		ISFSArray awardGoalSFSA=sfsa.GetSFSArray(index++);
		int n_j=0;
		s=awardGoalSFSA.GetInt(n_j++);
		for(int j=0;j<s;j++){
			Z_Player_ChengJiu_AwardGoal obj=new Z_Player_ChengJiu_AwardGoal();
			n_j=obj.getData(awardGoalSFSA,n_j);
			awardGoal_list.Add(obj);
		}
		return index;
	}
	/// <summary>
	/// Mirrors getData: it appends a nested array of count plus entries, then a nested array of
	/// count plus goals, in that order so getData can read them back at consecutive positions.
	/// </summary>
	public void saveData(ISFSArray sfsa){
		ISFSArray chengjiuSFSA=new SFSArray();
		int length=all_chengjiu_list.Count;
		chengjiuSFSA.AddInt(length);
		for(int i=0;i<length;i++){
			Z_Player_ChengJiu c_j=all_chengjiu_list[i];
			c_j.saveData(chengjiuSFSA);
		}
		sfsa.AddSFSArray(chengjiuSFSA);
		
		length=awardGoal_list.Count;
		ISFSArray awardGoalSFSA=new SFSArray();
		awardGoalSFSA.AddInt(length);
		for(int i=0;i<length;i++){
			Z_Player_ChengJiu_AwardGoal awardGT=awardGoal_list[i];
			awardGT.saveData(awardGoalSFSA);
		}
		sfsa.AddSFSArray(awardGoalSFSA);
	}
}

/*
 * Holds one acupoint's runtime state (ID, rank, state and current probability) and, through init,
 * its static Channel_Data looked up by ID. Attribute arrays are built from that static data,
 * either per level or multiplied by rank. Probability and rank are clamped to the static maxima.
 * saveData and getData write and read the four ints in the same order, and getData must call init
 * between the ID and the rest.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class G_AcupointDynamicData {
	private int m_ID;
	private int m_Rank;
	private int m_State;
	private int m_CurrentProbability;
	public Channel_Data data;		
	/// <summary>
	/// Both arrays are filled in place and returned by the getters, so each call overwrites the
	/// array a caller got from the previous call; the 31 slots match the control's totals.
	/// </summary>
	public int[] Add_Attributs = new int[31];
	public int[] One_Attributs = new int[31];
	public int getID() {
		return m_ID;
	}
	
	public void setID(int id) {
		this.m_ID = id;
	}
	
	public int getRank() {
		return m_Rank;
	}
	
	public void setRank(int rank) {
		this.m_Rank = rank;
	}
	
	public int getState() {
		return m_State;
	}
	
	public void setState(int state) {
		this.m_State = state;
	}
	
	public int getCurrentProbability() {
		return m_CurrentProbability;
	}
	
	public void setCurrentProbability(int currentProbability) {
		this.m_CurrentProbability = currentProbability;
	}
	//增加成功率
	public void AddCurrentProbability(int addnum){
		m_CurrentProbability+=addnum;
		// Clamps to the static maximum; e.g. with max 80 and current 70, adding 15 gives 80. A
		// negative addnum is not floored.
		if(m_CurrentProbability>=data.getMax_probability()){
			m_CurrentProbability=data.getMax_probability();
		}
	}
	//得到该更新增加的总属性
	public int[] GetAddAttributs(){
		// Each slot is the per-level value times m_Rank; e.g. getAtk 5 at rank 3 gives 15, and
		// rank 0 gives all zeros. Slots 2, 10, 18, 19 and 20 are always zero.
		Add_Attributs[0]=data.getAtk()*m_Rank;// P物理攻击力
		Add_Attributs[1]=data.getDef()*m_Rank;// P物理防御力
		Add_Attributs[2]=0;			// 移动速度
		Add_Attributs[3]=data.getHpadd()*m_Rank;// 每秒体力恢复值
		Add_Attributs[4]=data.getSpadd()*m_Rank;// 每秒法力恢复值
		Add_Attributs[5]=data.getStr()*m_Rank;// 力量
		Add_Attributs[6]=data.getIntt()*m_Rank;// 智力
		Add_Attributs[7]=data.getMind()*m_Rank;// 精神力
		Add_Attributs[8]=data.getVit()*m_Rank;// 生命力
		Add_Attributs[9]=data.getMdef()*m_Rank;//魔法防御力
		Add_Attributs[10]=0;//回复生命药水效果 
		Add_Attributs[11]=data.getAddhp()*m_Rank;//生命值上限
		Add_Attributs[12]=data.getAddsp()*m_Rank;//精神值上限
		Add_Attributs[13]=data.getNu()*m_Rank;//怒气上限
		Add_Attributs[14]=data.getTuredef()*m_Rank;//真伤固定值
		Add_Attributs[15]=data.getTruedamage()*m_Rank;//真伤固定百分比
		Add_Attributs[16]=data.getDefdamage()*m_Rank;//物理伤害减免
		Add_Attributs[17]=data.getWsdef()*m_Rank;//魔法伤害减免
		Add_Attributs[18]=0;//体力丹效果提高值
		Add_Attributs[19]=0;//法力丹效果提高值
		Add_Attributs[20]=0;//怒气丹效果提高值
		Add_Attributs[21]=data.getSpeed1()*m_Rank;//速度-角色
		Add_Attributs[22]=data.getSpeed2()*m_Rank;//速度-寵物
		Add_Attributs[23]=data.getSpeed3()*m_Rank;//速度-BOSS
		Add_Attributs[24]=data.getSpa2()*m_Rank;//巡逻范围-寵物
		Add_Attributs[25]=data.getSpa1()*m_Rank;//警戒范围-角色
		Add_Attributs[26]=data.getCrt()*m_Rank;//暴击
		Add_Attributs[27]=data.getCrt1()*m_Rank;//暴击怒气转换率
		Add_Attributs[28]=data.getHit()*m_Rank;//命中
		Add_Attributs[29]=data.getFlee()*m_Rank;//闪避率
		Add_Attributs[30]=data.getEnergy_upper()*m_Rank;//怒气上限
		return Add_Attributs;		
	}
	//得到单级属性
	public int[] GetAttributs(){
		// Same slot layout as GetAddAttributs, but without the rank factor.
		One_Attributs[0]=data.getAtk();// P物理攻击力
		One_Attributs[1]=data.getDef();// P物理防御力
		One_Attributs[2]=0;			// 移动速度
		One_Attributs[3]=data.getHpadd();// 每秒体力恢复值
		One_Attributs[4]=data.getSpadd();// 每秒法力恢复值
		One_Attributs[5]=data.getStr();// 力量
		One_Attributs[6]=data.getIntt();// 智力
		One_Attributs[7]=data.getMind();// 精神力
		One_Attributs[8]=data.getVit();// 生命力
		One_Attributs[9]=data.getMdef();//魔法防御力
		One_Attributs[10]=0;//回复生命药水效果 
		One_Attributs[11]=data.getAddhp();//生命值上限
		One_Attributs[12]=data.getAddsp();//精神值上限
		One_Attributs[13]=data.getNu();//怒气上限
		One_Attributs[14]=data.getTuredef();//真伤固定值
		One_Attributs[15]=data.getTruedamage();//真伤固定百分比
		One_Attributs[16]=data.getDefdamage();//物理伤害减免
		One_Attributs[17]=data.getWsdef();//魔法伤害减免
		One_Attributs[18]=0;//体力丹效果提高值
		One_Attributs[19]=0;//法力丹效果提高值
		One_Attributs[20]=0;//怒气丹效果提高值
		One_Attributs[21]=data.getSpeed1();//速度-角色
		One_Attributs[22]=data.getSpeed2();//速度-寵物
		One_Attributs[23]=data.getSpeed3();//速度-BOSS
		One_Attributs[24]=data.getSpa2();//巡逻范围-寵物
		One_Attributs[25]=data.getSpa1();//警戒范围-角色
		One_Attributs[26]=data.getCrt();//暴击
		One_Attributs[27]=data.getCrt1();//暴击怒气转换率
		One_Attributs[28]=data.getHit();//命中
		One_Attributs[29]=data.getFlee();//闪避率
		One_Attributs[30]=data.getEnergy_upper();//怒气上限
		return One_Attributs;
	}
	//升级
	public void AddRank(int addnum){
		m_Rank+=addnum;
		// Clamped at the static max level; e.g. with max 10 and rank 8, adding 5 gives 10.
		if(m_Rank>data.getMaxlevel()){
			m_Rank=data.getMaxlevel();
		}
	}
	//检查冲穴概率
	public bool CheckChongXiuP(){
		// The int overload of Random.Range excludes its upper bound, so the roll is 0 to 98. True
		// means failure: with probability 30, a roll of 40 returns true and a roll of 30 returns
		// false; at 98 or more it never returns true.
		int currNum=Random.Range(0,99);
		if(currNum>m_CurrentProbability){
			//冲穴失败
			return true;
		}
		return false;
	}
	//初始化操作
	public void init(){
		// data stays null until this runs, and every attribute, clamp and classify lookup
		// dereferences it.
		data=Channel_Data_Control.getInstance().getChannel_Data(m_ID);
		// This resets the probability to the minimum, so getData calls it before it sets the
		// synced value.
		m_CurrentProbability=data.getMin_probability();
	}
	//保存数据
	public void saveData(ISFSArray sfsa){
		sfsa.AddInt(this.m_ID);
		sfsa.AddInt(this.m_Rank);
		sfsa.AddInt(this.m_State);
		sfsa.AddInt(this.m_CurrentProbability);
	}
	//接受数据
	public int  getData(ISFSArray sfsa,int index){
		// Reads in the order saveData writes; index advances by four, and the next unread position
		// is returned so the caller can continue.
		this.setID(sfsa.GetInt(index++));
		this.init();
		this.setRank(sfsa.GetInt(index++));
		this.setState(sfsa.GetInt(index++));
		this.setCurrentProbability(sfsa.GetInt(index++));
		return index;
	}
}

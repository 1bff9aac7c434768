/*
 * Holds one row of a table keyed by jinglv, filled from an SFS array by init and read through
 * getters. Besides the name, experience and modifier fields, the row carries eight pairs of power
 * and powermax values numbered 0 to 7. getPowerByVip and getPowermaxByVip pick a pair member by a
 * VIP number. init reads 27 values in a fixed order and returns the next index, so rows can be
 * read back to back.
 */
using System;
using Sfs2X.Entities.Data;

//境界等级表
public class jingjielv_Data
{
	//境界等级
	private int jinglv;
	//境界名
	private String name;
	//升级经验
	private int jingexp;
	//体力
	private int power0;
	/// <summary>
	/// Paired with power0. Each numbered pair is read together in init, power before powermax.
	/// </summary>
	private int powermax0;
	private int power1;
	private int powermax1;
	private int power2;
	private int powermax2;
	private int power3;
	private int powermax3;
	private int power4;
	private int powermax4;
	private int power5;
	private int powermax5;
	private int power6;
	private int powermax6;
	private int power7;
	private int powermax7;

	//攻速加成
	private float Attack_speed;
	//移速加成
	private float Move_speed;
	//释放速度加成
	private float Release_rate;
	//硬直加成
	private int Hard_straight;
	//闪避率
	private float Dodge_rate;
	//debuff加成
	private float state_rate;
	//免扰增加概率
	private float stateless_rate;
	//境界描述
	private String Describe;
	public  jingjielv_Data ()
	{
 
	}
	/// <summary>
	/// GetJingjieLvByLv matches rows on this value, and the first match wins.
	/// </summary>
	public int getJinglv(){
		return jinglv;
	}
	public void setJinglv(int jinglv){
		this.jinglv = jinglv;
	}
	public String getName(){
		return name;
	}
	public void setName(String name){
		this.name = name;
	}
	public int getJingexp(){
		return jingexp;
	}
	public void setJingexp(int jingexp){
		this.jingexp = jingexp;
	}
	public int getPower0(){
		return power0;
	}
	public void setPower0(int power0){
		this.power0 = power0;
	}
	public int getPowermax0(){
		return powermax0;
	}
	public void setPowermax0(int powermax0){
		this.powermax0 = powermax0;
	}
	public int getPower1(){
		return power1;
	}
	public void setPower1(int power1){
		this.power1 = power1;
	}
	public int getPowermax1(){
		return powermax1;
	}
	public void setPowermax1(int powermax1){
		this.powermax1 = powermax1;
	}
	public int getPower2(){
		return power2;
	}
	public void setPower2(int power2){
		this.power2 = power2;
	}
	public int getPowermax2(){
		return powermax2;
	}
	public void setPowermax2(int powermax2){
		this.powermax2 = powermax2;
	}
	public int getPower3(){
		return power3;
	}
	public void setPower3(int power3){
		this.power3 = power3;
	}
	public int getPowermax3(){
		return powermax3;
	}
	public void setPowermax3(int powermax3){
		this.powermax3 = powermax3;
	}
	public int getPower4(){
		return power4;
	}
	public void setPower4(int power4){
		this.power4 = power4;
	}
	public int getPowermax4(){
		return powermax4;
	}
	public void setPowermax4(int powermax4){
		this.powermax4 = powermax4;
	}
	public int getPower5(){
		return power5;
	}
	public void setPower5(int power5){
		this.power5 = power5;
	}
	public int getPowermax5(){
		return powermax5;
	}
	public void setPowermax5(int powermax5){
		this.powermax5 = powermax5;
	}
	public int getPower6(){
		return power6;
	}
	public void setPower6(int power6){
		this.power6 = power6;
	}
	public int getPowermax6(){
		return powermax6;
	}
	public void setPowermax6(int powermax6){
		this.powermax6 = powermax6;
	}
	public int getPower7(){
		return power7;
	}
	public void setPower7(int power7){
		this.power7 = power7;
	}
	public int getPowermax7(){
		return powermax7;
	}
	public void setPowermax7(int powermax7){
		this.powermax7 = powermax7;
	}
	public float getAttack_speed(){
		return Attack_speed;
	}
	public void setAttack_speed(float attack_speed){
		this.Attack_speed = attack_speed;
	}
	public float getMove_speed(){
		return Move_speed;
	}
	public void setMove_speed(float move_speed){
		this.Move_speed = move_speed;
	}
	public float getRelease_rate(){
		return Release_rate;
	}
	public void setRelease_rate(float release_rate){
		this.Release_rate = release_rate;
	}
	/// <summary>
	/// Hard_straight is the only int among the modifier fields, so init reads it with GetInt
	/// between the two groups of floats.
	/// </summary>
	public int getHard_straight(){
		return Hard_straight;
	}
	public void setHard_straight(int hard_straight){
		this.Hard_straight = hard_straight;
	}
	public float getDodge_rate(){
		return Dodge_rate;
	}
	public void setDodge_rate(float dodge_rate){
		this.Dodge_rate = dodge_rate;
	}
	public float getState_rate(){
		return state_rate;
	}
	public void setState_rate(float state_rate){
		this.state_rate = state_rate;
	}
	public float getStateless_rate(){
		return stateless_rate;
	}
	public void setStateless_rate(float stateless_rate){
		this.stateless_rate = stateless_rate;
	}
	public String getDescribe(){
		return Describe;
	}
	public void setDescribe(String describe){
		this.Describe = describe;
	}

	/// <summary>
	/// Maps vip_num 0 to 7 onto powermax0 to powermax7. Any other value, negative or above 7,
	/// returns 0; for example, vip_num 8 gives 0. Adding a ninth tier needs a new field, its getter
	/// and setter, a branch here and in getPowerByVip, and a read at the right place in init.
	/// </summary>
	public int getPowermaxByVip (int vip_num)
	{
		int num = 0;
		if (vip_num == 0) {
			num = getPowermax0 ();
		} else if (vip_num == 1) {
			num = getPowermax1 ();
		} else if (vip_num == 2) {
			num = getPowermax2 ();
		} else if (vip_num == 3) {
			num = getPowermax3 ();
		} else if (vip_num == 4) {
			num = getPowermax4 ();		
		} else if (vip_num == 5) {
			num = getPowermax5 ();		
		} else if (vip_num == 6) {
			num = getPowermax6 ();		
		} else if (vip_num == 7) {
			num = getPowermax7 ();		
		}      
		return num;
	}

	/// <summary>
	/// Uses the same mapping as getPowermaxByVip, but over power0 to power7. Outside 0 to 7 it also
	/// returns 0, so a caller cannot tell an unsupported VIP number from a stored zero.
	/// </summary>
	public int getPowerByVip (int vip_num)
	{
		int num = 0;
		if (vip_num == 0) {
			num = getPower0 ();
		} else if (vip_num == 1) {
			num = getPower1 ();
		} else if (vip_num == 2) {
			num = getPower2 ();
		} else if (vip_num == 3) {
			num = getPower3 ();
		} else if (vip_num == 4) {
			num = getPower4 ();		
		} else if (vip_num == 5) {
			num = getPower5 ();		
		} else if (vip_num == 6) {
			num = getPower6 ();		
		} else if (vip_num == 7) {
			num = getPower7 ();		
		}      
		return num;
	}

	/// <summary>
	/// Reads in this order: jinglv, name and jingexp, then power and powermax interleaved for 0 to
	/// 7 (16 ints). Next come three floats, Hard_straight as an int, three more floats, and
	/// Describe. That is 27 values, so init(sfsa, 0) returns 27. Each Get call must match the type
	/// the server sends at that position.
	/// </summary>
	public int init(ISFSArray sfsa, int index){
		setJinglv(sfsa.GetInt(index++));
		setName(sfsa.GetUtfString(index++));
		setJingexp(sfsa.GetInt(index++));
		setPower0(sfsa.GetInt(index++));
		setPowermax0(sfsa.GetInt(index++));
		setPower1(sfsa.GetInt(index++));
		setPowermax1(sfsa.GetInt(index++));
		setPower2(sfsa.GetInt(index++));
		setPowermax2(sfsa.GetInt(index++));
		setPower3(sfsa.GetInt(index++));
		setPowermax3(sfsa.GetInt(index++));
		setPower4(sfsa.GetInt(index++));
		setPowermax4(sfsa.GetInt(index++));
		setPower5(sfsa.GetInt(index++));
		setPowermax5(sfsa.GetInt(index++));
		setPower6(sfsa.GetInt(index++));
		setPowermax6(sfsa.GetInt(index++));
		setPower7(sfsa.GetInt(index++));
		setPowermax7(sfsa.GetInt(index++));
		setAttack_speed(sfsa.GetFloat(index++));
		setMove_speed(sfsa.GetFloat(index++));
		setRelease_rate (sfsa.GetFloat (index ++));
		setHard_straight(sfsa.GetInt(index++));
		setDodge_rate(sfsa.GetFloat(index++));
		setState_rate(sfsa.GetFloat(index++));
		setStateless_rate(sfsa.GetFloat(index++));
		setDescribe(sfsa.GetUtfString(index++));
		return index;
	}


}

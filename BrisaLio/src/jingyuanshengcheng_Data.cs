/*
 * Holds one row keyed by button, filled from an SFS array by init and read through getters. The
 * seven rate_ values are kept as the strings the server sends and are not parsed here. The two
 * float fields and three int fields are stored as numbers. init reads twelve values and returns
 * index + 12.
 */
using System;
using Sfs2X.Entities.Data;

//精元生成表
public class jingyuanshengcheng_Data
{
	//按钮类型
	private int button;
	//按钮概率
	private float rate_button;

	//1品质概率
	private String rate_1;
	//2品质概率
	private String rate_2;
	//3品质
	private String rate_3;
	//4品质
	private String rate_4;
	//5品质
	private String rate_5;
	//6品质
	private String rate_6;
	//7品质
	private String rate_7;

	//暴击倍率
	private float rate_crit;
	//单次消耗精元数量
	private int cost_button;
	//十连消耗精元数量
	private int cost_button2;

	public  jingyuanshengcheng_Data ()
	{
 
	}
	/// <summary>
	/// Listed first among the accessors but read last in init, so accessor order here does not
	/// follow the read order.
	/// </summary>
	public int getCost_button2(){
		return cost_button2;
	}
	public void setCost_button2(int cost_button2){
		this.cost_button2 = cost_button2;
	}
	public int getButton(){
		return button;
	}
	public void setButton(int button){
		this.button = button;
	}
	public float getRate_button(){
		return rate_button;
	}
	public void setRate_button(float rate_button){
		this.rate_button = rate_button;
	}
	public String getRate_1(){
		return rate_1;
	}
	public void setRate_1(String rate_1){
		this.rate_1 = rate_1;
	}
	public String getRate_2(){
		return rate_2;
	}
	public void setRate_2(String rate_2){
		this.rate_2 = rate_2;
	}
	public String getRate_3(){
		return rate_3;
	}
	public void setRate_3(String rate_3){
		this.rate_3 = rate_3;
	}
	public String getRate_4(){
		return rate_4;
	}
	public void setRate_4(String rate_4){
		this.rate_4 = rate_4;
	}
	public String getRate_5(){
		return rate_5;
	}
	public void setRate_5(String rate_5){
		this.rate_5 = rate_5;
	}
	public String getRate_6(){
		return rate_6;
	}
	public void setRate_6(String rate_6){
		this.rate_6 = rate_6;
	}
	public String getRate_7(){
		return rate_7;
	}
	public void setRate_7(String rate_7){
		this.rate_7 = rate_7;
	}
	public float getRate_crit(){
		return rate_crit;
	}
	public void setRate_crit(float rate_crit){
		this.rate_crit = rate_crit;
	}
	public int getCost_button(){
		return cost_button;
	}
	public void setCost_button(int cost_button){
		this.cost_button = cost_button;
	}

	/// <summary>
	/// Reads in this order: button (int), rate_button (float), rate_1 to rate_7 (strings),
	/// rate_crit (float), then cost_button and cost_button2 (ints). Each Get call must match the
	/// type at its position, so reordering or retyping a field on one side breaks every later read.
	/// </summary>
	public int init(ISFSArray sfsa, int index){
		setButton(sfsa.GetInt(index++));
		setRate_button(sfsa.GetFloat(index++));
		setRate_1(sfsa.GetUtfString(index++));
		setRate_2(sfsa.GetUtfString(index++));
		setRate_3(sfsa.GetUtfString(index++));
		setRate_4(sfsa.GetUtfString(index++));
		setRate_5(sfsa.GetUtfString(index++));
		setRate_6(sfsa.GetUtfString(index++));
		setRate_7(sfsa.GetUtfString(index++));
		setRate_crit(sfsa.GetFloat(index++));
		setCost_button(sfsa.GetInt(index++));
		setCost_button2(sfsa.GetInt(index++));
		return index;
	}
	
}

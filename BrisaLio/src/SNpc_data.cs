/*
 * One NPC entry. getData reads four consecutive elements in order (function, display number, basic
 * ID, value string) and returns the position after them, index + 4.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/// <summary>
/// NPC基本信息</summary>
public class SNpc_data
{
	//NPC基本信息ID
	public int Npc_function;
	//需要显示的序号
	public int num;
	//基本表ID
	public int basicId;
	//内容
	public string value;


	// Use this for initialization
	public SNpc_data() {

	}

	public int getNpc_function() {
		return Npc_function;
	}
	
	public void setNpc_function(int npc_function) {
		this.Npc_function = npc_function;
	}

	public int getNum() {
		return num;
	}
	
	public void setNum(int num) {
		this.num = num;
	}
	
	public int getBasicId() {
		return basicId;
	}
	
	public void setBasicId(int basicId) {
		this.basicId = basicId;
	}
	
	public string getValue() {
		return value;
	}
	
	public void setValue(string value) {
		this.value = value;
	}

	public int getData(ISFSArray sfsa,int index){
		Npc_function=sfsa.GetInt(index++);
		num=sfsa.GetInt(index++);
		basicId=sfsa.GetInt(index++);
		value=sfsa.GetUtfString(index++);
		return index;
	}
}

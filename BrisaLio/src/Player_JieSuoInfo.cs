/*
 * Keeps the player's unlock notices in two lists, those still to show and those already finished,
 * both loaded from and saved to player prefs. Two notices match only when type, id and value are
 * all equal. AddJisSuo queues new notices and GetShow decides which to display. SetShow,
 * SetShowSkill and CloseSkill move entries from the show list to the finished list.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class JieSuo_Data
{
		public int m_type;//解锁类型  0，各个技能  1，合并技能  2宠物
		//技能解锁 0表示直接解锁
		//合并技能，解锁的合并技能ID
		//宠物解锁，解锁的宠物ID
		public int m_id;
		//0，技能ID  1，合并技能ID  2宠物ID
		public int m_value;//值==0表示直接解锁
		//技能，第几等级
		//特战卡召唤师第几波解锁
		public JieSuo_Data ()
		{
				
		}
		
		/// <summary>
		/// Parses the "type,id,value" text that ToString produces. Fewer than three comma parts, or
		/// a part that is not an integer, makes it throw.
		/// </summary>
		public JieSuo_Data (string dataStr)
		{
				string[] temps = dataStr.Split (',');
				m_type = int.Parse (temps [0]);
				m_id = int.Parse (temps [1]);
				m_value = int.Parse (temps [2]);
				
		}
		public int getM_type ()
		{
				return m_type;
		}
		public void setM_type (int m_type)
		{
				this.m_type = m_type;
		}
		public int getM_id ()
		{
				return m_id;
		}
		public void setM_id (int m_id)
		{
				this.m_id = m_id;
		}
		public int getM_value ()
		{
				return m_value;
		}
		public void setM_value (int m_value)
		{
				this.m_value = m_value;
		}
		
		/// <summary>
		/// Reads type, id and value in that order and returns index plus 3; saveData writes the
		/// same order.
		/// </summary>
		public int getData (ISFSArray sfsa, int index)
		{
				m_type = sfsa.GetInt (index++);
				m_id = sfsa.GetInt (index++);
				m_value = sfsa.GetInt (index++);
		return index;
		}
		
		public void saveData (ISFSArray sfsa)
		{
				sfsa.AddInt (m_type);
				sfsa.AddInt (m_id);
				sfsa.AddInt (m_value);
		}
		
		public override string ToString ()
		{
				return m_type + "," + m_id + "," + m_value;
		}
}

public class Player_JieSuoInfo
{
		public Player_JieSuoInfo ()
		{
		
		}
		
		private List<JieSuo_Data> m_finishlist = new List<JieSuo_Data> ();
		private List<JieSuo_Data> m_showlist = new List<JieSuo_Data> ();
		
		public static Player_JieSuoInfo Instants = null;
		/// <summary>
		/// The first call builds the object and loads both lists from prefs.
		/// </summary>
		public static Player_JieSuoInfo getInstants ()
		{
				if (Instants == null) {
						Instants = new Player_JieSuoInfo ();
		Instants.GetData();
				}
				return Instants;
		}
	
	/// <summary>
	/// Gets the data.
	/// </summary>
	public void GetData(){
		m_finishlist=G_PlayerPrefsHandler.getInstance().getFinishJieSuoList();
		m_showlist=G_PlayerPrefsHandler.getInstance().getShowJieSuoList();		
	}
	
	/// <summary>
	/// Adds the ji su o.
	/// </summary>
	/// <param name="adddata">Adddata.</param>
	public void AddJisSuo(JieSuo_Data adddata){
		// Types 1 and 2 are dropped here; every other type can be queued.
		if(adddata.m_type==1||adddata.m_type==2){
			return;
		}
		bool exist=false;
		for(int i=0;i<m_showlist.Count;i++){
				if(adddata.m_type==m_showlist[i].m_type&&adddata.m_id==m_showlist[i].m_id&&adddata.m_value==m_showlist[i].m_value){
						exist=true;
						break;
				}
		}
		if(exist==false){
				for(int i=0;i<m_finishlist.Count;i++){
						if(adddata.m_type==m_finishlist[i].m_type&&adddata.m_id==m_finishlist[i].m_id&&adddata.m_value==m_finishlist[i].m_value){
								exist=true;
								break;
						}
				}
				// A notice already shown or finished is not added again. A new one is saved at
				// once, followed by a call to Const.setUpdateHallUpInfo(true, 2).
				if(exist==false){
				
					m_showlist.Add(adddata);
			    	G_PlayerPrefsHandler.getInstance().updateShowJieSuoList(m_showlist);
			    	Const.setUpdateHallUpInfo (true, 2);
				}
		}
	}
	
	
	/// <summary>
	/// Gets the show.
	/// </summary>
	/// <returns>The show.</returns>
	public List<JieSuo_Data> GetShow(out bool m_contionxuexi){
	List<JieSuo_Data> returnlist = new List<JieSuo_Data> ();
	List<JieSuo_Data> overrule = new List<JieSuo_Data> ();
	m_contionxuexi=false;
	// When entry 5 of function_open is 0, nothing is shown and the out flag stays false.
	if(Z_Player_Function.getInstants().function_open[5]==0)
	{
	return returnlist;
	}
	
	
	for(int i=0;i<m_showlist.Count;i++){
	
	bool isexist=false;
	for(int j=0;j<m_finishlist.Count;j++){
	if(m_showlist[i].m_type==m_finishlist[j].m_type&&
	m_showlist[i].m_id==m_finishlist[j].m_id&&
	m_showlist[i].m_value==m_finishlist[j].m_value){
	isexist=true;
	break;
	}
	}
	if(isexist==false){
			// Skill notices are sorted three ways. Those whose skill already reached the required
			// level are skipped. Those with value 0 are shown and set the flag. The rest wait in
			// overrule. Unfinished non-skill notices are always shown.
			if(m_showlist[i].m_type==0) {
				Z_Skill_Main m_skillinfo=Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByID(m_showlist[i].m_id);
				if(m_skillinfo!=null && m_skillinfo.GetCurrentLV()!=0 && m_showlist[i].m_value<=m_skillinfo.GetCurrentLV()){
	}//如果技能已经达到提示等级，则不显示
	else if(m_showlist[i].m_value==0){
		returnlist.Add(m_showlist[i]);
		m_contionxuexi=true;
	}else{
		overrule.Add(m_showlist[i]);
	}
	}else{
		returnlist.Add(m_showlist[i]);
	}
	}
	}
	// When the flag is set, held skill notices are finished and saved instead of shown; otherwise
	// they are appended to the result. Example: with a value-0 notice and a value-3 notice for an
	// unlearned skill, only the first is returned and the second is finished.
	if(m_contionxuexi){
		SetShow(overrule);
	}else{
		for(int i=0;i<overrule.Count;i++){
			returnlist.Add(overrule[i]);
		}
	}
	return returnlist;
	}
	
	/// <summary>
	/// Sets the show.
	/// </summary>
	/// <param name="finishdata">Finishdata.</param>
	public void SetShow(JieSuo_Data finishdata){
	bool exist=false;
	for(int i=0;i<m_finishlist.Count;i++){
	if(finishdata.m_type==m_finishlist[i].m_type&&
	finishdata.m_id==m_finishlist[i].m_id&&
	finishdata.m_value==m_finishlist[i].m_value){
	exist=true;
	break;
	}
	}
	if(exist==false){
		m_finishlist.Add(finishdata);
	}else{
		// Remove compares by reference because JieSuo_Data does not override Equals. This overload
		// changes memory only and saves nothing.
		m_showlist.Remove(finishdata);
	}
	}
	
	
	

	/// <summary>
	/// Sets the show.
	/// </summary>
	/// <param name="finishdatas">Finishdatas.</param>
	public void SetShow(List<JieSuo_Data> finishdatas){
	for(int i=0;i<finishdatas.Count;i++){
		bool exist=false;
		for(int j=0;j<m_finishlist.Count;j++){
		if(finishdatas[i].m_type==m_finishlist[j].m_type&&
		finishdatas[i].m_id==m_finishlist[j].m_id&&
		finishdatas[i].m_value==m_finishlist[j].m_value){
		exist=true;
		break;
		}
		}
		if(exist==false){
			m_finishlist.Add(finishdatas[i]);
		}
		// Removal runs whether or not the entry was already finished, and it also compares by
		// reference.
		m_showlist.Remove(finishdatas[i]);
	}
	SetShowSkill();
		G_PlayerPrefsHandler.getInstance().updateShowJieSuoList(m_showlist);
		G_PlayerPrefsHandler.getInstance().updateFinishJieSuoList(m_finishlist);
	}

	/// <summary>
	/// Sets the show skill.
	/// </summary>
	public void SetShowSkill(){
	for(int i=0;i<m_showlist.Count;i++){
		if(m_showlist[i].m_type==0){
			Z_Skill_Main m_skillinfo=Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByCommID(m_showlist[i].m_id);
			if(m_skillinfo!=null && m_skillinfo.GetCurrentLV()!=0 && m_skillinfo.GetCurrentLV()>=m_showlist[i].m_value){
				m_finishlist.Add(m_showlist[i]);
				// i-- keeps the loop on the element that shifted into the removed slot.
				m_showlist.RemoveAt(i);
				i--;
			}
		}
	}
	}

	/// <summary>
	/// Closes the skill.
	/// </summary>
	public void CloseSkill(){
	// Moves every skill notice to the finished list regardless of level, then saves both lists.
	for(int i=0;i<m_showlist.Count;i++){
		if(m_showlist[i].m_type==0){
				m_finishlist.Add(m_showlist[i]);
				m_showlist.RemoveAt(i);
				i--;
			
		}
	}
	G_PlayerPrefsHandler.getInstance().updateShowJieSuoList(m_showlist);
	G_PlayerPrefsHandler.getInstance().updateFinishJieSuoList(m_finishlist);
	}
}

/*
 * Owns the player's list of G_AcupointDynamicData plus a G_PulseBaseDataControl, and deserializes
 * and serializes them together. GetTotalAttributs groups acupoints by their static classify 1 to 8
 * and sums positive rank-scaled attributes per group into pluse_total_attributs. It then adds the
 * positive group totals into one 31-slot array. CheckOpenPluse and CheckCanChongXue scan the list
 * and update acupoint states by prerequisites and max level.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class G_AcupointDynamicDataControl {
	
	private ArrayList acupointDynamicDataList=new ArrayList();
	public int acupointDynamicDataLength;
	public int[] total_attributs=new int[31];
	public G_PulseBaseDataControl gPulseBaseDataControl;
    public G_PulseBaseDataControl m_gpBaseDataControl;

    /// <summary>
    /// Row classify-1 holds the totals for classify 1 to 8; the 31 columns match the acupoint
    /// attribute layout.
    /// </summary>
    private int[,] pluse_total_attributs = new int[8,31];

	//得到总属性
	public int[] GetTotalAttributs(){
		// A fresh array is made per call, so an array returned earlier is not changed by later
		// calls.
		total_attributs=new int[31];
		for(int i=1;i<9;i++){
			CountTotalPulseAttrs(i);
		}
		for(int i = 0 ; i<pluse_total_attributs.GetLength(0) ; i++){
			for(int j = 0 ; j<pluse_total_attributs.GetLength(1) ; j++){
				if(pluse_total_attributs[i,j] > 0){
					total_attributs[j] += pluse_total_attributs[i,j];
				}
			}
		}
		return total_attributs;		
	}

	//总属性的计算
	private void CountTotalPulseAttrs(int classify){

        int[] xAttrs = new int[31];
		ArrayList AcupointDynamicDataList=getAcupointDynamicDataByClassify(classify);
		
		for(int i=0;i<AcupointDynamicDataList.Count;i++){
			G_AcupointDynamicData data=(G_AcupointDynamicData)AcupointDynamicDataList[i];
			int[] temp_attributs=data.GetAddAttributs();
			for(int j=0;j<temp_attributs.Length;j++){
				
				// Only positive entries are added; e.g. two classify-2 acupoints with attack 15
				// and 10 give row 1 an attack of 25, while a -4 entry would be skipped.
				if (temp_attributs[j]>0 && data.data.getClassify()!=11){
                    xAttrs[j] += temp_attributs[j];
				}
			}
		}

        for (int i = 0; i < xAttrs.Length; i++)
        {
            // Overwrites the whole row, so a classify with no acupoints resets to zeros.
            pluse_total_attributs[classify-1, i] = xAttrs[i];
        }
	}

	public G_PulseBaseDataControl getgPulseBaseDataControl() {
		return gPulseBaseDataControl;
	}

	public void setgPulseBaseDataControl(G_PulseBaseDataControl gPulseBaseDataControl) {
		this.gPulseBaseDataControl = gPulseBaseDataControl;
	}

	public void setAcupointDynamicDataLength(int acupointDynamicDataLength) {
		this.acupointDynamicDataLength = acupointDynamicDataLength;
	}

	public int getAcupointDynamicDataLength() {
		return acupointDynamicDataLength;
	}

	public ArrayList getAcupointDynamicDataList() {
		return acupointDynamicDataList;
	}

	public void setAcupointDynamicDataList(ArrayList acupointDynamicDataList) {
		this.acupointDynamicDataList = acupointDynamicDataList;
	}
	//初始化动态
	public void InitDynamicControl(){
	}
	//根据ID拿到对应数据
	public G_AcupointDynamicData getAcupiontDynamicDataForId(int id){
		foreach(G_AcupointDynamicData data in acupointDynamicDataList)
		{
			// Linear search that returns the first match, or null when no ID matches.
			if(id == data.getID()){
				return data;
			}
		}
		return null;
	}
	//根据分类拿到数据
	public ArrayList getAcupointDynamicDataByClassify(int classify){
		ArrayList nodes=new ArrayList();
		foreach(G_AcupointDynamicData data in acupointDynamicDataList)
		{
			if(data.data.getClassify() == classify){
				nodes.Add(data);
			}
		}
		return nodes;
	}
	//检查是否可以冲穴判断
	public bool CheckCanChongXue(){
		for(int i=1;i<9;i++){
			ArrayList nodes=getAcupointDynamicDataByClassify(i);
			for(int j=0;j<nodes.Count;j++){
				G_AcupointDynamicData data=nodes[j] as G_AcupointDynamicData;
				// Side effect: acupoints at max level are set to state 2, but only those visited
				// before the first acupoint that passes the check below.
				if(data.getRank() == data.data.getMaxlevel()){
					data.setState(2);
				}
				if(G_PulsePanelManager.CheckCanChongXue(data , 0) == 0){
					return true;
				}
			}
		}
		return false;
	}
	//检查开启判断
	public void CheckOpenPluse(){
		foreach(G_AcupointDynamicData data in acupointDynamicDataList)
		{
			// Condition IDs and required levels are parallel lists from the static data; entry i
			// requires acupoint id_last[i] to reach level_last[i]. Every positive listed ID must
			// exist in the list.
			ArrayList id_last = Z_Tools.createIntListFromString(data.data.getChannel_condition());
			ArrayList level_last = Z_Tools.createIntListFromString(data.data.getChannel_condition_level());
			int opennum = 0;
			for(int i=0; i<id_last.Count; i++){
				if((int)id_last[i] > 0){
					G_AcupointDynamicData last_data = getAcupiontDynamicDataForId((int)id_last[i]);
					if( last_data.getRank() >= (int)level_last[i]){
						opennum++;
					}
				}
			}
			// Only positive IDs can raise opennum; an empty condition list gives 0 >= 0 and opens
			// the acupoint. State is only ever set to 1 here, never cleared.
			if(opennum>=id_last.Count){
				data.setState(1);
			}
		}
	}
	//接收数据
	public int getData(ISFSArray sfsa,int index){
		// Layout is a count, then that many acupoint records, then the pulse base data; saveData
		// writes the same order, so both must change together.
		setAcupointDynamicDataLength(sfsa.GetInt(index++));
		ArrayList data_list=new ArrayList();
		for(int i=0;i<acupointDynamicDataLength;i++){
			G_AcupointDynamicData data=new G_AcupointDynamicData();
			index=data.getData(sfsa,index);
			data_list.Add(data);
		}
		setAcupointDynamicDataList(data_list);
		// Both base-control fields end up referring to the same new object.
		m_gpBaseDataControl=new G_PulseBaseDataControl();
		index=m_gpBaseDataControl.getData(sfsa,index);
		setgPulseBaseDataControl(m_gpBaseDataControl);
		return index;
	}
	//保存数据
	public bool saveData( ISFSArray sfsa){
		// Writes the stored length field, not the list count, so the two must agree for getData to
		// read the data back correctly.
		sfsa.AddInt(this.acupointDynamicDataLength);
		for(int i=0;i<this.acupointDynamicDataList.Count;i++){
			G_AcupointDynamicData data=this.acupointDynamicDataList[i] as G_AcupointDynamicData;
			data.saveData(sfsa);
		}
		this.gPulseBaseDataControl.saveData(sfsa);
		return true;
	}
}

/*
 * Lists the individual achievements of one sub-kind. show reuses or instantiates a row per
 * Z_Player_ChengJiu, passes this manager to each row, keeps the rows and scrolls to the top. When
 * the static isUpdateChengJiuTipPage flag is set, as the sub-main page does, the next Update
 * refreshes every kept row once and clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_ChengJiu_TipPageManager : MonoBehaviour {
	public static bool isUpdateChengJiuTipPage = false;

	public Z_ChengJiu_UIManager chengjiu_manager;

	public UIPanel clip_panel;
	public UITable info_table;

	private List<Z_Player_ChengJiu> cj_list;
	private List<Z_ChengJiu_BigInfo> cj_info_list = new List<Z_ChengJiu_BigInfo>();
	
	void Start () {
	
	}
	
	public void show(int m_chengkind, float m_chengkind2,List<Z_Player_ChengJiu> m_cj_list,Z_ChengJiu_UIManager m_chengjiu_manager){
		cj_list = m_cj_list;
		// Cleared so that Update touches only the rows from the latest show.
		cj_info_list.Clear();
		chengjiu_manager = m_chengjiu_manager;
		
		GameObject chengjiu_info_prefab = Z_Tools.LoadResourcesPrefab("UI/ChengJiu/chengjiu_info");
		
		// Hides children without renaming them, so rows are found by the positional names given
		// below.
		for(int i=0;i<info_table.transform.childCount;i++){
			Transform child = info_table.transform.GetChild(i) ;
			child.gameObject.SetActive(false);
		}

		for(int i=0;i<cj_list.Count;i++){
			Transform info_T = info_table.transform.FindChild("chengjiu_info"+i);
			if(info_T==null){
				//生成UI对象
				GameObject chengjiu_info_object = Instantiate(chengjiu_info_prefab) as GameObject;
				//获取对象
				info_T = chengjiu_info_object.transform;
			}
			info_T.gameObject.SetActive(true);

			info_T.name = "chengjiu_info"+i;
			//添加父物体和实际尺寸
			info_T.parent = info_table.transform;
			info_T.localPosition = Vector3.zero;
			// Rows here keep scale 1, whereas the sub-main page enlarges them to 1.2.
			info_T.localScale = Vector3.one;

			Z_Player_ChengJiu cj = cj_list[i];
			Z_ChengJiu_BigInfo cj_info = info_T.GetComponent<Z_ChengJiu_BigInfo>();
			cj_info.Init(false, m_chengkind, m_chengkind2, this, chengjiu_manager,cj);
			cj_info_list.Add(cj_info);
		}
		
		ResetClipPanel();
		
		gameObject.SetActive(true);
		info_table.Reposition();
	}
	
	// Update is called once per frame
	void Update () {
		if(isUpdateChengJiuTipPage){
			
			for(int i=0;i<cj_info_list.Count;i++){
				cj_info_list[i].UpdateChengJiuState();
			}
			
			isUpdateChengJiuTipPage = false;
		}
	}
	
	public void hide(){
		gameObject.SetActive(false);
	}
	public void ResetClipPanel(){
		SpringPanel sp = clip_panel.transform.GetComponent<SpringPanel>();
		if(sp!=null){
			sp.target = Vector3.zero;
		}
		// Same reset as the sub-main page, but with this panel's own clip offset of -4.4.
		clip_panel.clipRange = new Vector4(clip_panel.clipRange.x,-4.4f,clip_panel.clipRange.z,clip_panel.clipRange.w);
		clip_panel.transform.localPosition = new Vector3(clip_panel.transform.localPosition.x,0,clip_panel.transform.localPosition.z);
	}
}

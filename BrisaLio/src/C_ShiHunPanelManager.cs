/*
 * Lazily builds a two-tab panel from a prefab under the hall's main background. Index 0 shows
 * m_souleatermanager and hides m_xiangqianmanager; index 1 hides that manager's buttons and shows
 * m_xiangqianmanager. show registers hide with the hall when both the level and hall managers
 * exist, and hide unregisters it. m_selectindex is reset to -1 on show and hide so the next tab
 * call always redraws.
 */
using UnityEngine;

public class C_ShiHunPanelManager : MonoBehaviour {

	private static C_ShiHunPanelManager instance;

	public static C_ShiHunPanelManager getInstance()
	{
		if (null == instance) {
			// Only the first call, or one after OnDestroy cleared the static, loads and places the
			// prefab.
			GameObject obj = Instantiate(Resources.Load("Prefabs/UI/ShiHunPanel")) as GameObject;	
			obj.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3(0f,0f, -15f);
			obj.transform.name = "ShiHunPanel";
			instance = obj.GetComponent<C_ShiHunPanelManager>();

		}
		
		return instance;
	}

	void OnDestroy()
	{
		if (this == instance) {
			instance = null;	
		}
	}

	public UISprite[] m_menuebgs;
	public UISprite[] m_menuetitles;
	public Vector3[] m_titlesize;
	public BoxCollider[] m_titlecoliders;
	
	public C_SoulEaterManager m_souleatermanager;
	public C_XiangQianManager m_xiangqianmanager;
	
	public int m_selectindex = -1;

	public void show(int index){
		
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(10,1,1,0);
		C_CommMainbgManager.SetShow (0,true);
		gameObject.SetActive (true);
		// Reset before choosing a tab, or tunshi or fuhun would return early when the same tab was
		// open last time.
		m_selectindex = -1;
		if (index == 0) {
			tunshi();		
		}else{
			fuhun();		
		}
	}

	public void hide(){
		C_CommMainbgManager.SetHide ();
		gameObject.SetActive (false);
		m_selectindex = -1;

		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
	}

	public void tunshi(){

		if (m_selectindex == 0) {
			return;
		}
		m_selectindex = 0;

		this.setbg (m_selectindex);

		this.m_souleatermanager.show ();
		this.m_xiangqianmanager.hide ();
	}

	public void fuhun(){

		// While g_allenable is false, this tab cannot open; after show(1) this leaves no tab
		// selected.
		if (C_SoulEaterManager.g_allenable == false) {
			return;
		}


		if (m_selectindex == 1) {
			return;
		}

		m_selectindex = 1;

		this.setbg (m_selectindex);
		this.m_souleatermanager.HideBtn ();
		this.m_xiangqianmanager.show ();
	}

	public void setbg(int index){
		
		// Every tab first gets the unselected look: '1' becomes '2' in sprite names, titles are
		// lowered and shrunk, and colliders are enabled. The chosen index is then reversed, and
		// its collider is disabled so it cannot be pressed again.
		for (int i = 0; i < this.m_menuebgs.Length; i++) {
			
			this.m_menuebgs[i].spriteName = this.m_menuebgs[i].spriteName.Replace("1","2");
			
			this.m_menuetitles[i].transform.localPosition = new Vector3(0f,-2f,-4f);
			
			this.m_menuetitles[i].transform.localScale = new Vector3(this.m_titlesize[i].x * Const.btn_noselect_suo,
			                                                         this.m_titlesize[i].y * Const.btn_noselect_suo,this.m_titlesize[i].z);
			
			this.m_titlecoliders[i].enabled = true;
		}
		
		this.m_menuebgs[index].spriteName = this.m_menuebgs[index].spriteName.Replace("2","1");
		
		this.m_menuetitles[index].transform.localPosition = new Vector3(0f,0f,-4f);
		
		this.m_menuetitles[index].transform.localScale = new Vector3(this.m_titlesize[index].x * Const.btn_select_suo,
		                                                             this.m_titlesize[index].y * Const.btn_select_suo,this.m_titlesize[index].z);
		
		this.m_titlecoliders[index].enabled = false;
	}
}

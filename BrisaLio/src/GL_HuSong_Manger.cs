/*
 * Runs one escort level. Instance loads the level's escort data and, only when some exists, spawns
 * the cart, opens the level UI and loads the tips prefab. Update adds up elapsed time outside
 * loading screens and turns the cart's x offset from its spawn point into a progress-bar fraction.
 * SetMaCheIncident switches the cart's AI between waiting and moving, and the bar only advances
 * while it is moving. One shared instance comes from GetInstance.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 护送，业务逻辑中心
/// </summary>
public class GL_HuSong_Manger
{
	/// <summary>
	/// Created on the first GetInstance call and reused after that.
	/// </summary>
	private static GL_HuSong_Manger s_Manager	= null;
	
	private HuSong_Data		m_list;									//本次副本中使用到的数据
	/// <summary>
	/// Gates UpdateJindutiao. It is set only by SetMaCheIncident, so the bar stays frozen until the
	/// cart is told to move.
	/// </summary>
	private bool			m_bMove;								//马车是不是移动了
	/// <summary>
	/// Spawn point of the cart, and the origin that both the progress and the total length are
	/// measured from.
	/// </summary>
	private Vector3			m_posMaChe			= new Vector3 (400, 0, 700);
	public string[]						huoBiIcon= new string[]{"icon_gold", "420012", "620005", "icon_diamond"};
	
	public GL_HuSongUI_Dialog			m_huSongPanel;			//护送主面板，这个面板是系统控制界面
	public GL_HuSongUI_Tips				m_husongTips;			//护送提示信息
	public float						m_fTotalLength;			//总长度
	public float						m_fThan;				//百分比
	public RENLETEC_ActorControl				m_nacMaChe;				//马车
	
	public bool							m_bChengGong;			//是否已经成功过关
	public string						m_strReward;			//护送奖励
	public float 						m_fTotalTime;			//本次护送副本的总时间
	public bool							m_bActivityLevels;		//true护送
	public bool 						m_bLhjZhuanDong;
	
	public 	GL_HuSong_Manger()
	{
		m_bLhjZhuanDong = true;
		m_bActivityLevels = false;
	}
	
	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="iLevelID">Level id.</param>
	public void Instance (int	iLevelID)
	{
		// A null result means the level is not an escort level, and every later step is skipped.
		m_list = HuSong_Data_Control.getInstance ().GetCurrentData (iLevelID);		//查询当前关卡，是否为护送关卡
		if (m_list == null) 
		{
			return;
		}
		Z_FightUI_Manager.isShowChat = false;
		m_strReward = m_list.getHuSong_Reward ();		//奖励
		
		m_bChengGong = true;
		
		m_bMove = false;
		
		m_fTotalTime = 0;
		
		// This must run after m_list is set, because CreateMaChe reads the cart id and end point
		// from it.
		CreateMaChe ();
		
		G_LevelManager.instance.openUI (18, 0, false);
		 
		OpenTips ();
	}
	
	public void Clear()
	{
		m_bChengGong = true;
		m_strReward = string.Empty;
	}

	public void Update ()
	{
		if (G_LevelLoadingManager.isLoading) {
			return;
		}
		
		// Time spent on a loading screen is never added to the total.
		m_fTotalTime += Time.deltaTime;
		UpdateJindutiao (); 
	}
	
	private void UpdateJindutiao ()
	{
		if(null == Z_FightUI_Manager.instance)
		{
			return;
		}
		// Without a moving cart, a cart object or a bar widget, the bar keeps its last value.
		if (  !m_bMove
			|| m_nacMaChe == null 	
			|| null == Z_FightUI_Manager.instance.jindutiao )
		{
			return;
		}
		if(null == m_nacMaChe.myTransform)
		{
			return;
		}

		
		// Example: if total length is 10000 and the cart is at x=5400, then 5400-400=5000 and the
		// fraction is 0.5.
		float fForeLength = m_nacMaChe.myTransform.localPosition.x - m_posMaChe.x;
		m_fThan = fForeLength / m_fTotalLength;
		Z_FightUI_Manager.instance.jindutiao.SetJinDuThan (m_fThan);
	}
	
	/// <summary>
	/// 加载提示
	/// </summary>
	private void OpenTips ()
	{
		GameObject	go = Object.Instantiate (Z_Tools.LoadResourcesPrefab ("UI/HuSong/HuSong_tips")) as GameObject;
		if (null != go)
		{
			m_husongTips = go.GetComponent<GL_HuSongUI_Tips > ();
			go.transform.parent = G_PanelRoot.instance.uiRoot;
			// Placed a quarter of the screen's pixel height above the UI root's origin.
			go.transform.localPosition = new Vector3 (0, Camera.main.pixelHeight / 4, -400);
		}
	}
	

	
	/// <summary>
	/// 设置马车移动状态
	/// 整数0 代表小车等待
	/// 整数1 代表小车移动
	/// </summary>
	public void SetMaCheIncident (int iParameters, string strDialog = null)
	{
		if (m_nacMaChe == null)
		{
			return;	
		}
		// Values other than 0 and 1 leave the AI and m_bMove unchanged, but still reach the tip
		// handling below.
		if (iParameters == 0)
		{
			m_nacMaChe.Aicontrol.changeAiAction ("Wait");
			m_bMove = false;
		}
		else if (iParameters == 1)
		{
			m_nacMaChe.Aicontrol.changeAiAction ("MoveTo");
			m_bMove = true;
		}
		
		if (strDialog == null)
		{
			return;
		}
		// Only the last character is kept and parsed, so "tip3" hides tip 3. int.Parse throws a
		// FormatException if that character is not a digit.
		strDialog = strDialog [strDialog.Length - 1].ToString ();
		if (null != m_husongTips)
		{
			m_husongTips.HideTips (int.Parse (strDialog));
		}
	}

	
	/// <summary>
	/// 创建马车
	/// </summary>
	private void CreateMaChe ()
	{
		if (m_list == null)
		{
			return;
		}
		// The data string must give at least two fields: the cart's enemy id, then the x
		// coordinate where the route ends.
		string[]	strVec3Info = Z_Tools.SplitStringToArray (m_list.getMaChe_ID ());
		if (2 > strVec3Info.Length) {
			return;
		}
		int		iMaCheID = int.Parse (strVec3Info [0]);
		// Example: if the end field is 10400, the length is 10400-400=10000.
		m_fTotalLength = int.Parse (strVec3Info [1]) - m_posMaChe.x;
		
		
		G_CreateEnemyTools.getInstance ().NewStartCreateEnemy (m_posMaChe,iMaCheID, 1);
		ArrayList	arr = RENLETEC_WorldManager.getInstance ().GetEnemyList ();
		// The scan goes through the whole enemy list, so when several enemies share the cart's id,
		// the last one is kept.
		for (int i = 0; i < arr.Count; i++)
		{
			RENLETEC_ActorControl	temperNAC = arr [i] as RENLETEC_ActorControl;
			if (iMaCheID == temperNAC.enemy_id)
			{
				m_nacMaChe = arr [i] as RENLETEC_ActorControl;
			}
		}
		
		// AI variables are passed as strings, and they set the cart's target to (30000, 700).
		m_nacMaChe.Aicontrol.changeVariableValue ("MovePointX", "30000");	//设置行走目的地
		m_nacMaChe.Aicontrol.changeVariableValue ("MovePointZ", "700");	//设置行走目的地
		// The cart starts out waiting. With a null dialog, SetMaCheIncident returns before the
		// tips, which are not loaded yet.
		SetMaCheIncident (0,null);
	}
	
	
	
	/// <summary>
	/// 获得单例
	/// </summary>
	/// <returns>The instance.</returns>
	public static GL_HuSong_Manger GetInstance()
	{
		if (s_Manager == null)
		{
			s_Manager = new GL_HuSong_Manger ();
		}
		return s_Manager;
	}
	
	
}

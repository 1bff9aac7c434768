/*
 * Runs one level of a side-scrolling runner through a single shared manager. Instance resets
 * everything with Clear, loads the level's segment list from one of two data sources, measures the
 * run length, raises the player camera and sets up the effect pools and the scrolling background
 * materials. Update is meant to be called once per frame: it dispatches on m_eGameStage, then
 * ticks the farm, the effects, the magnet timer, the attraction queue, the progress bar and the
 * background UV. Pickups arrive through ReceiveFeedback, which either queues gold to be pulled
 * toward the player or passes the item to DisposFeedback, where counters, HP and UI are updated.
 * Instance must run before Update, which does nothing while m_list is null.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GL_PaoKu_Manager {

	/// <summary>
	/// Stage machine driven by Update. Clear sets Start, OpenBeginUI moves to Doing once loading
	/// has finished, UpdateDoing moves to End on death or near the portal, and UpdateEnd sets None,
	/// after which Update returns early and all per-frame work stops.
	/// </summary>
	public enum EGameStage {
		EGameStage_None,
		EGameStage_Start,
		EGameStage_Doing,
		EGameStage_End,
	};

	public bool m_bLoad;
	/// <summary>
	/// Selects the data source in Instance: true reads Paoku_Data entries, false reads
	/// Paoku_New_Data entries. Clear does not reset it, so it must be set before Instance is
	/// called.
	/// </summary>
	public bool m_bNew;
	
	public EGameStage m_eGameStage;
	/// <summary>
	/// Holds the first magnet item that finished its flight to XIJINSHI_POS. Later ones are hidden
	/// on arrival, and the list is emptied when the magnet time runs out.
	/// </summary>
	public List<GameObject> m_xijinshi;

	private float m_fSceneLength;
	private float m_fQTETime;
	private string m_strQTE;
	
	private const float CIDAO_SHANGHAI		= 0.05f;				// 伤害
	private const float QTE_TIME			= 0.8f;
	public static float SHANGHAI_TINGDUN_TIME = 0.2f;				// 伤害时在空中停顿时间

	/// <summary>
	/// Number of the segment to build next. Clear sets it to 1 and UpdateDoing increments it after
	/// each UpdateBreakPoint call.
	/// </summary>
	public int	m_iCurrentBigBreakPoint;
	public ArrayList m_list;										// 玩家大断点teamid列表

	/// <summary>
	/// Filled once by CountTotalLength and used as the divisor for the progress bar in
	/// UpdateJinDuTiao.
	/// </summary>
	public float m_fTotal;											// 玩家到达终点总长度（带小怪場地）			
	public static float CAMERA_X = 200f;
	/// <summary>
	/// Added once to the camera player's local y in Instance.
	/// </summary>
	public static float PLAYER_HIGHT = 100f;

	public Vector3	XIJINSHI_POS = new Vector3(-0.417236f, 3.52f, 16.53021f);
	public Vector3 	XUANSHI_POS = new Vector3(-8.29097f, 2.118634f, 16.53021f);
	
	/// <summary>
	/// Once the portal is less than this many units ahead on x, UpdateDoing switches to End.
	/// </summary>
	private const float	OVER_LENGHT		= 6.5f;					// 靠近结束点速度改变长度

	/// <summary>
	/// While true, UpdateUV keeps m_scene at the x gap that SetFollow captured behind the camera
	/// player.
	/// </summary>
	private bool m_bfollow = false;
	private float m_fFollowLength;
	/// <summary>
	/// Length of track built so far, supplied through SetTotalLength. UpdateDoing compares it with
	/// the distance travelled to decide when to build the next segment.
	/// </summary>
	private float m_fTotalLength;
	/// <summary>
	/// Camera player x at Instance time; every travelled distance is measured from here.
	/// </summary>
	private float m_fPlayerInitX;

	private int		m_iOrder;

	private const string ORDER_XUE		= "0100";					// 血滴引导指令
	private const string ORDER_Bing		= "1010";					// 冰蓝引导指令
	private const string ORDER_AN		= "0110";					// 暗灵珠引导指令

	/// <summary>
	/// Runtime clone located by CopyScene; it stays null if that lookup fails.
	/// </summary>
	private GameObject 	m_scene;									// 场景移动处理的临时对象
	/// <summary>
	/// DisposFeedback treats index 0 as gold, 1 as xuanshi, 2 as a damage hit and 3 as the magnet,
	/// reaching a later index only when the earlier ones don't match.
	/// </summary>
	private List<float>	m_ElfID;									// 小精灵表里的id
	
	// 	玩家相关数据 开始====================

	public int 	m_iGoldTotal;										// 本关最大金币数
	/// <summary>
	/// CalculateScore grants the full-collection flag only when m_iGoldNum equals m_iGoldTotal.
	/// </summary>
	public int 	m_iXuanShiTotal;									// 本关最大玄石数
	public bool m_bGold;											// 检查最后是否给奖励
	/// <summary>
	/// These grow by a fixed step on each gold or xuanshi pickup. CalculateScore reports them
	/// instead of the plain counts.
	/// </summary>
	private int m_ifasongG;
	private int	m_ifasongX;
	public int 	m_iGoldNum;											// 金币个数			ai75
	public int 	m_iXuanNum;											// 玄石个数
	private int	m_iXueNum;											// 血滴个数			I75 J75
	private int m_iShuangNum;										// 冰霜个数			K75 L75
	private int m_iAnNum;											// 暗灵珠个数		M75 N75
		
	private int m_iRelikNum;										// 带走的灵纹个数	B75
	
	public float m_fReceiveSpirit;									// 暗灵珠吸收时间

	public bool m_bIsDead;											// 玩家死亡
	public bool m_bBeiJi;											// 玩家受击

	/// <summary>
	/// UpdateUV does nothing while this is false; UpdateEnd clears it when the run finishes.
	/// </summary>
	public bool m_bBegin;				

	private bool m_bIsRefresh;										// 死亡时是否已刷新门
	private float m_fTotalTime = 0;									// 穿越副本时间
	/// <summary>
	/// Set once on entering End: the direction to the portal scaled by run speed. UpdateEnd moves
	/// the camera player by it every frame.
	/// </summary>
	private Vector3 m_overdir;
	
	// 	玩家相关数据 结束====================

	private struct SAdsorb {
		public GameObject 	obj;		// 包含的物体
		public float 		type;		// 物体类型
	};

	/// <summary>
	/// Found lazily by GetDataPanle. It is also the MonoBehaviour that hosts the flight coroutines,
	/// since this class is not one.
	/// </summary>
	public GL_FightUI_PaoKuData 		m_UIData;
	
	/// <summary>
	/// Effect pools: each Dead list holds hidden instances ready for reuse, and the Play methods
	/// move one into the matching Life list.
	/// </summary>
	private List<GameObject> 			m_xuanshiLife;
	private List<GameObject>			m_xuanshiDead;
	private List<GameObject>			m_goldLife1;
	private List<GameObject>			m_goldDead1;
	private List<GameObject>			m_goldApLife;
	private List<GameObject>			m_goldApDead;
	
	public RENLETEC_ActorBasic 				m_actorBasic;
	
	/// <summary>
	/// Damage taken per hit, fixed in Instance from max HP at that moment.
	/// </summary>
	private float 						m_fShanghaiHP;
	public float 						m_fPauseTime;
	/// <summary>
	/// Magnet duration in seconds, set back to 5 on every magnet pickup and on expiry.
	/// </summary>
	private float 						m_fFullAdsorbTime = 5;
	private bool 						m_bFullAdsorb = false;
	/// <summary>
	/// Local units an attracted item moves toward the player each frame; this step is not scaled by
	/// deltaTime.
	/// </summary>
	private float 						m_fAdsorbSpeed = 50;
	private List<SAdsorb> 				m_adsorbList;

	/// <summary>
	/// m_material and m_speedUV share index order: Background03, Background01, Background02.
	/// </summary>
	private List<Material>				m_material;
	private List<float>					m_speedUV;
	
	private float fLimit;
	// 	instance
	private static GL_PaoKu_Manager s_Manager;

	/// <summary>
	/// Clear runs first because it nulls every list, so the lists used afterwards are rebuilt here.
	/// m_fPlayerInitX must be read before CountTotalLength, which subtracts it. OpenBeginUI may
	/// already move the stage to Doing if loading has finished.
	/// </summary>
	public void Instance( int iLevelID ) {
		Clear();
		m_adsorbList = new List<SAdsorb>();
		m_speedUV	 = new List<float>();
		m_xijinshi = new List<GameObject>();

		Z_FightUI_Manager.isShowChat = false;
		
		OpenBeginUI();
		
		m_fPlayerInitX = G_GameDataCentre.cameraPlayer.transform.position.x;
		// Paoku_Data entries come straight from Paoku_Data_Control. Paoku_New_Data entries are
		// also loaded into GL_PaoKu_GuanQiaData.
		if(m_bNew) {
			m_list = Paoku_Data_Control.getInstance().GetCurrentData( iLevelID );	// 根据关卡取得相关场地
		}else {
			m_list = Paoku_New_Data_Control.getInstance().getPaokuDataByLevelID(iLevelID);
			GL_PaoKu_GuanQiaData.GetInstance().LoadData(m_list);
		}
		
		CountTotalLength();
		// Only y changes here, so the x captured above stays valid as the start of the run.
		G_GameDataCentre.cameraPlayer.transform.localPosition = new Vector3(G_GameDataCentre.cameraPlayer.transform.localPosition.x, G_GameDataCentre.cameraPlayer.transform.localPosition.y + PLAYER_HIGHT, G_GameDataCentre.cameraPlayer.transform.localPosition.z);
		
		m_ElfID = GL_PaoKu_Farm.GetInstance().m_ElfID;

		m_fShanghaiHP = Z_Player_Manager.getInstants().GetMaxHp() * CIDAO_SHANGHAI;
		m_fPauseTime = 0;

		CopyScene();

		if( null == m_xuanshiLife || null == m_goldApLife ) {
			CreateEffectMemPool();
		}
		InitUV();
	}
	
	/// <summary>
	/// Sets the stage to Start rather than None, so the next Update call goes through OpenBeginUI.
	/// It also clears the farm, but leaves m_bNew and m_bLoad untouched.
	/// </summary>
	public void Clear() {
		m_eGameStage = EGameStage.EGameStage_Start;
		m_iCurrentBigBreakPoint = 1;
		m_fTotalLength 			= 0;
		m_iOrder 				= 0;
		m_iGoldNum				= 0;
		m_iXuanNum				= 0;
		m_iXueNum 				= 0;
		m_iShuangNum 			= 0;
		m_iAnNum				= 0;
		m_iRelikNum				= 0;
		m_fTotalTime			= 0;
		m_fQTETime				= 0;
		m_fTotal				= 0;
		m_fFollowLength			= 0;
		m_iGoldTotal			= 0;
		m_iXuanShiTotal			= 0;
		m_ifasongG				= 0;
		m_ifasongX				= 0;
		m_overdir				= Vector3.zero;
		m_scene					= null;
		m_list					= null;
		m_xuanshiLife			= null;
		m_xuanshiDead			= null;
		m_goldLife1				= null;
		m_goldDead1				= null;
		m_goldApLife			= null;
		m_goldApDead			= null;
		m_UIData				= null;
		m_strQTE				= null;
		m_actorBasic			= null;
		m_adsorbList			= null;
		m_ElfID					= null;
		m_speedUV				= null;
		m_xijinshi				= null;
		m_bIsDead				= false;
		m_bIsRefresh			= false;
		m_bBeiJi				= false;
		m_bBegin				= false;
		m_bFullAdsorb			= false;
		m_bfollow				= false;
		m_bGold					= false;
		m_fReceiveSpirit		= 0;
		GL_PaoKu_Farm.GetInstance().Clear();
	}
	
	/// <summary>
	/// Takes the material of the first child of each background object; this order fixes which
	/// m_speedUV entry drives which layer.
	/// </summary>
	private void InitUV() {
		m_material = new List<Material>();
		m_material.Add(GameObject.Find("Background03").transform.GetChild(0).gameObject.renderer.material);
		m_material.Add(GameObject.Find("Background01").transform.GetChild(0).gameObject.renderer.material);
		m_material.Add(GameObject.Find("Background02").transform.GetChild(0).gameObject.renderer.material);
	}
	
	/// <summary>
	/// Base speed is 0.035 divided by farm speed[0]; the second layer is base times speed[1], and
	/// the third is base times speed[2] halved. With speeds 5, 5, 4 this gives 0.007, 0.035 and
	/// 0.014.
	/// </summary>
	public void GetUVSpeed() {
		m_speedUV.Clear();
		m_speedUV.Add((float)0.035 / GL_PaoKu_Farm.GetInstance().m_speed[0]);
		m_speedUV.Add(m_speedUV[0] * GL_PaoKu_Farm.GetInstance().m_speed[1]);
		m_speedUV.Add(m_speedUV[0] * GL_PaoKu_Farm.GetInstance().m_speed[2]/2);
	}
	
	private void UpdateUV() {
		if( false == m_bBegin || false == Const.GameActorControl) {
			return;
		}

		if( null == m_material ) {
			InitUV();
		}
		if( null == m_material ) {
			return;
		}
		
		if( null == m_speedUV ) {
			return;
		}
		if( m_bfollow ) {
			m_scene.transform.position = new Vector3(G_GameDataCentre.cameraPlayer.transform.position.x - m_fFollowLength, m_scene.transform.position.y, m_scene.transform.position.z);
		}
	
		// Each frame the offset grows by a fixed step, not scaled by deltaTime. Past 1 it wraps to
		// zero: 0.99 plus 0.035 gives 1.025, which resets to 0.
		for (int i = 0; i < m_material.Count; ++i) {
			m_material[i].mainTextureOffset += new Vector2(m_speedUV[i], 0);
			if (m_material[i].mainTextureOffset.x > 1) {
				m_material[i].mainTextureOffset = Vector2.zero;
			}
		}
	}
	
	/// <summary>
	/// Captures the current x gap between camera player and scene, measured from 0 if no scene
	/// clone was found.
	/// </summary>
	public void SetFollow( bool bfollow ){
		m_bfollow = bfollow;
		m_fFollowLength = G_GameDataCentre.cameraPlayer.transform.position.x - (null != m_scene ? m_scene.transform.position.x : 0);
	}
	
	/// <summary>
	/// m_strQTE starts out null after Clear; C# string concatenation treats null as empty, so the
	/// first digit starts the string.
	/// </summary>
	public void ReceiveQTE(int qte) {
		m_strQTE += qte.ToString();
		m_fQTETime = 0;
	}
	
	private void UpdatePauseTime() {
		if( 0 == m_fPauseTime) {
			return;
		}
		if( 0 > m_fPauseTime ) {
			m_fPauseTime = 0;
			m_bBeiJi	 = false;
			GetUVSpeed();
			return;
		}
		m_fPauseTime -= Time.deltaTime;
	}
	
	private void UpdateJinDuTiao() {
		if( null == m_UIData ) {
			return;
		}
		// Travelled x over the total length, for example start x 0, now 150, total 600, which
		// gives 0.25.
		float lenght = G_GameDataCentre.cameraPlayer.transform.position.x - m_fPlayerInitX;
		float jindu = lenght / m_fTotal;
		Z_FightUI_Manager.instance.jindutiao.SetJinDuThan(jindu);
	}
	
	/// <summary>
	/// Adds segment lengths onto m_fTotal, which Clear set to zero. For Paoku_Data, each entry with
	/// a nonzero big break point adds its length plus the farm's m_fElfFarmX gap. The first entry
	/// with zero adds GetBreakPointLength(null) and ends the loop, so later entries are ignored.
	/// For Paoku_New_Data, every entry adds its length.
	/// </summary>
	private void CountTotalLength() {	
		for( int i = 0; i < m_list.Count; ++ i) {
			if( m_bNew ) {
				Paoku_Data Paokuinfo = m_list[i] as Paoku_Data;
				if( 0 != Paokuinfo.getBigBreak_Point()) {
					m_fTotal += GL_PaoKu_Farm.GetInstance().GetBreakPointLength(Paokuinfo);
				}else {
					m_fTotal += GL_PaoKu_Farm.GetInstance().GetBreakPointLength(null);
					break;
				}
				
				m_fTotal += GL_PaoKu_Farm.GetInstance().m_fElfFarmX;	
			}else {
				Paoku_New_Data Paoku = m_list[i] as Paoku_New_Data;
				m_fTotal += GL_PaoKu_Farm.GetInstance().GetBreakPointLengthNew(Paoku);
			}
		}
		m_fTotal -= m_fPlayerInitX;
	}
	
	public void SetTotalLength(float leng) {
		m_fTotalLength = leng;
	}
	
	/// <summary>
	/// Keeps the first actor passed in. Gold is queued to be attracted; other types go straight to
	/// DisposFeedback. While the magnet is active, gold reported here is neither queued nor
	/// disposed, because UpdateFullAdsorb queues nearby gold itself.
	/// </summary>
	public void ReceiveFeedback(float type, RENLETEC_ActorBasic actor, GameObject target) {
		if( null == m_actorBasic ) {
			m_actorBasic = actor;
		}
		if( m_ElfID[0] != type ) {
			DisposFeedback(type, target);
		}else {
			if( false == m_bFullAdsorb) {
				SAdsorb ad;
				ad = new SAdsorb();
				
				// Reparenting makes the local position an offset from the player, which
				// UpdatemAdsorb then shrinks toward zero.
				target.transform.parent = G_GameDataCentre.cameraPlayer.transform;
				ad.obj = target;
				ad.type = type;
				
				m_adsorbList.Add(ad);
			}
		}
	}
	
	/// <summary>
	/// Gold and damage fall through to hide the target at the end. Xuanshi and magnet return early
	/// because their flight coroutines decide what happens to the object.
	/// </summary>
	public void DisposFeedback(float type, GameObject target) {
		if( m_ElfID[0] == type ) {
			G_MusicManager.playEffectMusic("sys114", false, false, 1, 1);
			m_iGoldNum ++;
			m_ifasongG += 913;
			PlayGoldEffect(target.transform.position);
            if (null != m_UIData) {
			    m_UIData.goldnum.text = m_iGoldNum.ToString();
            }
		}else if( m_ElfID[1] == type ) {
			G_MusicManager.playEffectMusic("sys02", false, false, 1, 1);
			m_iXuanNum ++;
			m_ifasongX += 913;
			PlayXuanShiEffect(target.transform.position);
			
			XuanShiMove(target);
			return;
		
		}else if( m_ElfID[2] == type ) {
			G_MusicManager.playEffectMusic("sys115", false, false, 1, 1);

			// Each damage pickup removes CIDAO_SHANGHAI (5%) of max HP, fixed in Instance. For
			// example, a max HP of 2000 loses 100 per hit. At or below zero the HP is clamped to 0
			// and the run is marked dead.
			float hp = Z_Player_Manager.getInstants().GetCurrentHp() - m_fShanghaiHP;
			if( 0 >= hp ) {
				hp = 0;
				m_bIsDead = true;
			}
		
			// The hit flag is set even when the hit is not fatal.
			m_bBeiJi = true;
			
			// The cast truncates, so an hp of 1234.5 is stored as 1234.
			Z_Player_Manager.getInstants().SetCurrentHp((int)hp);
			Z_Player_Manager.getInstants().actor_control.actor_control_ui.SetMyColor(Z_Player_Manager.getInstants().actor_control.collider_manager.hit_color, 0.3f);
		}else if( m_ElfID[3] == type ) {
			G_MusicManager.playEffectMusic("sys11", false, false, 1, 1);
			m_bFullAdsorb = true;
			// A new magnet pickup restarts the timer at 5 seconds rather than adding to the time
			// left.
			m_fFullAdsorbTime = 5.0f;
			XiJinShiMove(target);
			return;
		}
		target.SetActive(false);
	}	

	/// <summary>
	/// Parenting to the main camera makes the flight run in camera-local space toward XUANSHI_POS.
	/// m_UIData must be non-null to host the coroutine.
	/// </summary>
	private void XuanShiMove(GameObject obj)
	{
		obj.transform.parent = Camera.main.transform;
		m_UIData.StartCoroutine(XuanShi_Move(obj));
	}
	
	/// <summary>
	/// Moves the item over 0.6 seconds along an arc. Each step waits about one frame. It then snaps
	/// the item to the end point, updates the count text, and reparents and hides the item.
	/// </summary>
	IEnumerator XuanShi_Move(GameObject xuanshi)
	{
		
		Vector3 start = xuanshi.transform.localPosition;
		Vector3 end = XUANSHI_POS;
		// Offsets relative to a center pushed down one unit from the midpoint make Slerp bend the
		// path into an arc. For start (0,0,16.53) and the end point, the midpoint is
		// (-4.15,1.06,16.53) and the center is (-5.15,0.06,16.53).
		Vector3 center = (start + end) / 2f;
		center -= new Vector3(1,1,0);
		
		float startTime = 0f;
		float endTime	= 0.6f;
		
		do
		{			
			xuanshi.transform.localPosition = Vector3.Slerp(start - center, XUANSHI_POS - center, startTime/endTime);
			xuanshi.transform.localPosition += center;
			startTime += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
		}while(startTime < endTime);
		
		// The loop can stop just short of t equal to 1, so the final position is set explicitly.
		xuanshi.transform.localPosition = XUANSHI_POS;
		if (null != m_UIData)
        {
		    m_UIData.diamondnum.text = m_iXuanNum.ToString();
        }
		
		if(null != xuanshi && null != G_GameDataCentre.cameraPlayer) {
			xuanshi.transform.parent = G_GameDataCentre.cameraPlayer.transform.parent;
			xuanshi.SetActive(false);
		}
	}
	
	private void XiJinShiMove(GameObject obj)
	{
		obj.transform.parent = Camera.main.transform;

		m_UIData.StartCoroutine(XiJinShi_Move(obj));
	}
	
	/// <summary>
	/// Moves the item in a straight line to XIJINSHI_POS over 0.3 seconds. Only the first arrival
	/// is kept as the visible magnet icon while the list is empty; later arrivals are hidden at
	/// once.
	/// </summary>
	IEnumerator XiJinShi_Move(GameObject xijinshi)
	{
		Vector3 start = xijinshi.transform.localPosition;		
		
		float startTime = 0f;
		float endTime	= 0.3f;
		
		do
		{	
			xijinshi.transform.localPosition = Vector3.Lerp(start, XIJINSHI_POS, startTime/endTime);
			startTime += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
		}while(startTime < endTime);
	
		xijinshi.transform.localPosition = XIJINSHI_POS;
		
		if( 0 == m_xijinshi.Count ) {
			m_xijinshi.Add(xijinshi);
		}else {
			xijinshi.transform.parent = G_GameDataCentre.cameraPlayer.transform.parent;
			xijinshi.SetActive(false);
		}
	}
	
	/// <summary>
	/// Each frame, each queued object moves m_fAdsorbSpeed toward the player origin and its scale
	/// is multiplied by 0.6. Inactive objects are dropped. From local x 200 it goes to 150, 100,
	/// 50, then 0, and at a distance under 35 the object is restored and passed to DisposFeedback.
	/// </summary>
	private void UpdatemAdsorb() {
		if(null == m_adsorbList) {
			return;
		}
		for(int i = 0; i < m_adsorbList.Count; ++i) {
			if( false == m_adsorbList[i].obj.activeSelf) {
				m_adsorbList.RemoveAt(i);
				continue;
			}

			Vector3 dir = (-m_adsorbList[i].obj.transform.localPosition).normalized;
			m_adsorbList[i].obj.transform.localPosition += dir * m_fAdsorbSpeed;
			m_adsorbList[i].obj.transform.localScale *= 0.6f;

			float dis = Vector3.Distance(m_adsorbList[i].obj.transform.localPosition, Vector3.zero);
			if(35 > dis) {
				m_adsorbList[i].obj.transform.parent = G_GameDataCentre.cameraPlayer.transform.parent;
				m_adsorbList[i].obj.transform.localScale = Vector3.one;
				DisposFeedback(m_adsorbList[i].type, m_adsorbList[i].obj);
				m_adsorbList.RemoveAt(i);
			}
	
		}
	}
	
	/// <summary>
	/// Counts the magnet down and shows the time left. On expiry it resets the timer and hides the
	/// icon. While the magnet runs, active gold less than 4 units ahead of the camera on x is
	/// queued for attraction.
	/// </summary>
	private void UpdateFullAdsorb() {
		if(false == m_bFullAdsorb) {
			return;
		}
		
		m_fFullAdsorbTime -= Time.deltaTime;
		Z_FightUI_Manager.instance.SetPaoKuGuanQiaTime( m_fFullAdsorbTime );
		if( 0 > m_fFullAdsorbTime) {
			m_fFullAdsorbTime = 5;
			m_bFullAdsorb = false;
			for(int i = 0; i < m_xijinshi.Count; ++i ) {
				m_xijinshi[i].transform.parent = G_GameDataCentre.cameraPlayer.transform;
				m_xijinshi[i].SetActive(false);
			}
			m_xijinshi.Clear();
		}
		
		ArrayList list = RENLETEC_WorldManager.getInstance().GetEnemyList();
		if( null == list ) {
			return;
		}
		float camera_x = G_GameDataCentre.cameraPlayer.transform.position.x;
		for (int i = 0; i < list.Count; ++i) {
			GL_PaoKuControl ctl = list[i] as GL_PaoKuControl;
			if( m_ElfID[0] != ctl.enemy_id ) {
				continue;
			}
			if( false == ctl.myGameObject.activeSelf) {
				continue;
			}
			
			float x = ctl.myGameObject.transform.position.x;
			if( 4 > x - camera_x || 1 < camera_x - x ) {
				SAdsorb ad;
				ad = new SAdsorb();
				
				ctl.myGameObject.transform.parent = G_GameDataCentre.cameraPlayer.transform;
				ad.obj = ctl.myGameObject;
				ad.type = ctl.enemy_id;
				
				m_adsorbList.Add(ad);
			}
		}
	
	}
	
	/// <summary>
	/// Reports the pickup totals, relic count and elapsed seconds truncated to int, then ends the
	/// fight as a win; UpdateEnd calls it both on death and at the portal.
	/// </summary>
	public void CalculateScore(){
		BattleZoneManager.getInstants().playerFinishStage(m_ifasongG,m_ifasongX,m_iRelikNum,0,(int)m_fTotalTime) ;
		G_FightManager.getInstance().fightEndHandler(true);
		if( m_iGoldNum == m_iGoldTotal) {
			m_bGold = true;
			G_GameDataCentre.paoku_eat_all_gold = 1;
			BattleZoneManager.getInstants().sendPlayerClientInfoCount(Z_Player_Manager.getInstants().getU_id());
		}
	}

	/// <summary>
	/// The per-frame ticks after the switch run only in Start, Doing and End; None returns before
	/// them. m_fTotalTime therefore also counts time spent in Start.
	/// </summary>
	public void Update() {
		if( null == m_list ) {
			return;
		}
		if( null == G_GameDataCentre.cameraPlayer ) {
			return;
		}
		switch(m_eGameStage) {
			case EGameStage.EGameStage_Start:
				UpdateStart();
				break;
			case EGameStage.EGameStage_Doing:
				UpdateDoing();
				break;
			case EGameStage.EGameStage_End:
				UpdateEnd();
				break;
			default:
				return;
		}
		
		m_fTotalTime += Time.deltaTime;
		GL_PaoKu_Farm.GetInstance().Update();
		UpdateEffect();
		UpdateFullAdsorb();
		UpdatemAdsorb();
		UpdateJinDuTiao();
		UpdateUV();
	}
	
	private void UpdateStart() {
		OpenBeginUI();
	}
	
	/// <summary>
	/// Checks death first, then portal proximity, then whether to build the next segment. For
	/// example, with m_fTotalLength 300, start x 10 and camera x 285, 275 has been travelled, 25 is
	/// left, and since 25 is under 30 the next segment is built while the farm's m_iFarm is 0.
	/// </summary>
	private void UpdateDoing() {
		GetDataPanle();	
	
		if( m_bIsDead ) {
			m_eGameStage = EGameStage.EGameStage_End;
			return;
		}
		
		if( null != GL_PaoKu_Farm.GetInstance().m_objPortal ) {
			float distanceX = GL_PaoKu_Farm.GetInstance().m_objPortal.transform.position.x - G_GameDataCentre.cameraPlayer.transform.position.x;
			if( OVER_LENGHT > distanceX ) {

				// Scaling by run speed makes End carry the player in a straight line to the portal
				// at run speed, including any y or z difference.
				m_overdir   = (GL_PaoKu_Farm.GetInstance().m_objPortal.transform.position - G_GameDataCentre.cameraPlayer.transform.position).normalized; 
				float Pspeed = GL_PaoKu_Farm.GetInstance().GetPaoKuSpeed();
				m_overdir *= Pspeed;
				m_eGameStage = EGameStage.EGameStage_End;
				return;
			}
		}
	
		float left = m_fTotalLength - ( G_GameDataCentre.cameraPlayer.transform.position.x - m_fPlayerInitX );
		if( 30 > left && 0 == GL_PaoKu_Farm.GetInstance().m_iFarm ) {
			UpdateBreakPoint();
			m_iCurrentBigBreakPoint ++;
		}
	}
	
	/// <summary>
	/// Without a death, End is reached only through UpdateDoing's portal branch, which required
	/// m_objPortal. The run finishes within 0.1 units of the portal or once past it on x.
	/// </summary>
	private void UpdateEnd() {
		if( m_bIsDead ) {
			m_bBegin = false;
			CalculateScore();
			m_eGameStage = EGameStage.EGameStage_None;
			return;
		}
		float fDis = Vector3.Distance(G_GameDataCentre.cameraPlayer.transform.position, GL_PaoKu_Farm.GetInstance().m_objPortal.transform.position);
		float fX   = G_GameDataCentre.cameraPlayer.transform.position.x - GL_PaoKu_Farm.GetInstance().m_objPortal.transform.position.x;
		if( 0.1f > fDis || 0 < fX) {
			m_bBegin = false;
			CalculateScore();
			m_eGameStage = EGameStage.EGameStage_None;
			return;
		}
		G_GameDataCentre.cameraPlayer.transform.position += m_overdir * Time.deltaTime;
	}
	
	/// <summary>
	/// Returns gold effect instances to their free lists once their particle system has played for
	/// 1 second.
	/// </summary>
	private void UpdateEffect() {
		if(null != m_goldApLife) {
			for(int i = 0; i < m_goldApLife.Count; ++i) {
				ParticleSystem part = m_goldApLife[i].GetComponentInChildren<ParticleSystem>();
				if( null != part && 1 <= part.time ) {
					m_goldApDead.Add(m_goldApLife[i]);
					m_goldApLife.RemoveAt(i);
				}
			}
		}
		
		if(null != m_goldLife1) {
			for(int i = 0; i < m_goldLife1.Count; ++i) {
				ParticleSystem part = m_goldLife1[i].GetComponentInChildren<ParticleSystem>();
				if( null != part && 1 <= part.time ) {
					m_goldDead1.Add(m_goldLife1[i]);
					m_goldLife1.RemoveAt(i);
				}
			}
		}

	}
	
	/// <summary>
	/// Prebuilds 30 xuanshi effects and 20 gold effects under FightUI, all hidden and placed in the
	/// Dead lists.
	/// </summary>
	private void CreateEffectMemPool() {
		GameObject effect = Z_Tools.LoadResourcesPrefab("PaoKu/xuanshi_ap");
		GameObject root = GameObject.Find("FightUI");
		m_xuanshiLife = new List<GameObject>();
		m_xuanshiDead = new List<GameObject>();
		for(int i = 0; i < 30; ++i) {
			GameObject obj = UnityEngine.Object.Instantiate(effect) as GameObject;
			obj.transform.parent = root.transform;
			obj.SetActive(false);
			m_xuanshiDead.Add(obj);
		}
		
		effect = Z_Tools.LoadResourcesPrefab("PaoKu/Jinb_ap");
		m_goldApLife = new List<GameObject>();
		m_goldApDead = new List<GameObject>();
		
		effect = Z_Tools.LoadResourcesPrefab("PaoKu/Jinb_");
		m_goldLife1 = new List<GameObject>();
		m_goldDead1 = new List<GameObject>();
		for(int i = 0; i < 20; ++i) {
			GameObject obj = UnityEngine.Object.Instantiate(effect) as GameObject;
			obj.transform.parent = root.transform;
			obj.SetActive(false);
			m_goldDead1.Add(obj);
		}
	}
	
	/// <summary>
	/// Takes the first free instance. When the pool is empty, this pickup plays no effect.
	/// </summary>
	private void PlayXuanShiEffect(Vector3 pos) {
		
		if(0 == m_xuanshiDead.Count) {
			return;
		}
		GameObject effect = m_xuanshiDead[0];
		effect.transform.position = pos;
		effect.SetActive(true);
		effect.GetComponentInChildren<ParticleSystem>().Play();
		m_xuanshiDead.Remove(effect);
		m_xuanshiLife.Add(effect);
	}
	
	private void PlayGoldEffect(Vector3 pos) {

		if(0 == m_goldDead1.Count) {
			return ;
		}
		
		GameObject effect = m_goldDead1[0];
		effect.transform.position = pos;
		effect.SetActive(true);
		effect.GetComponentInChildren<ParticleSystem>().Play();
		m_goldDead1.Remove(effect);
		m_goldLife1.Add(effect);
	}
	
	private Vector3 VeidooConvert(Vector3 pos) {
		Vector3 center = Camera.main.WorldToScreenPoint(pos);
		center.z = 0;
		Vector3 scene1 = m_UIData.uicamera.ScreenToWorldPoint(center);
		center.z = 0;
		center.x = scene1.x;
		center.y = scene1.y;
		return center;
	}
	
	private void AnLingZhuTimer() {
		if( 0 == m_fReceiveSpirit ) {
			return;
		}
		
		m_fReceiveSpirit -= Time.deltaTime;
		if( 0 >= m_fReceiveSpirit) {
			m_fReceiveSpirit = 0;
		}
	}

	private void UpdateScene() {
	}
	
	/// <summary>
	/// Looks for the entry whose big break point equals the current number and builds it on the
	/// farm. An entry with zero reached first places the portal and sets m_iFarm to -1, which stops
	/// UpdateDoing from calling here again. With break points 1, 2, 0 and current number 3, the
	/// portal is placed.
	/// </summary>
	private void UpdateBreakPoint() {
		for( int i = 0; i < m_list.Count; ++ i) {
			if( m_bNew ) {
				Paoku_Data Paokuinfo = m_list[i] as Paoku_Data;
				if( 0 == Paokuinfo.getBigBreak_Point()) {
					GL_PaoKu_Farm.GetInstance().CreatePortal(false);
					GL_PaoKu_Farm.GetInstance().m_iFarm = -1;
					break;
				}
				
				if( m_iCurrentBigBreakPoint == Paokuinfo.getBigBreak_Point()) {
					GL_PaoKu_Farm.GetInstance().Instance(Paokuinfo);
					break;
				}
			}else {
				Paoku_New_Data Paoku = m_list[i] as Paoku_New_Data;
				if( 0 == Paoku.getBigBreak_Point()) {
					GL_PaoKu_Farm.GetInstance().CreatePortal(false);
					GL_PaoKu_Farm.GetInstance().m_iFarm = -1;
					break;
				}
				if(m_iCurrentBigBreakPoint == Paoku.getBigBreak_Point()) {
					GL_PaoKu_Farm.GetInstance().InstanceNew(Paoku);
					break;
				}
			}
		}
	}

	private void CopyScene() {
		// Unity names instantiated copies with a "(Clone)" suffix, which is how the scene copy of
		// the first prefab asset is found.
		m_scene = GameObject.Find( G_GameDataCentre.prefabAssetList[0].name + "(Clone)" );
	}
	
	/// <summary>
	/// Keeps searching every frame until the panel exists, then caches it.
	/// </summary>
	private void GetDataPanle() {
		if( null != m_UIData) {
			return;
		}
		GameObject data = GameObject.Find("PaoKu_DataPanle");
		if( null != data) {
			m_UIData = data.GetComponent<GL_FightUI_PaoKuData>();
		}
	}
	
	/// <summary>
	/// While loading, it does nothing and the stage stays Start, so UpdateStart retries each frame.
	/// Afterwards the stage becomes Doing, so the begin panel is spawned only once.
	/// </summary>
	private void OpenBeginUI() {
		if( false == G_LevelLoadingManager.isLoading ) {
			m_eGameStage = EGameStage.EGameStage_Doing;
			GameObject begin = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/PaoKu/PaoKu_BeginPanel")) as GameObject;
			GameObject promptRoot = GameObject.Find("promptRoot");
			begin.transform.parent = promptRoot.transform;
			begin.transform.localPosition = Vector3.zero;
		}
	}
	
	public void GuanLinCeShi() {
		GameObject obj = GameObject.Find("GameServer");
		if( null != obj ) {
			obj.SetActive(false);
		}
	}

	/// <summary>
	/// Creates the shared manager on the first call; later levels reuse it through Clear and
	/// Instance.
	/// </summary>
	public static GL_PaoKu_Manager GetInstance()
	{
		if (s_Manager == null)
		{
			s_Manager = new GL_PaoKu_Manager();
		}
		
		return s_Manager;
	}
}

/*
 * Spawns the runner's elf pickups along the track in two modes and reports the farm's total length
 * to GL_PaoKu_Manager. In the counted mode, Instance loads per-type counts and spacing, and Update
 * then calls Farm, which places elves column by column in random lanes and advances m_fElfFarmX.
 * In the model mode, InstanceNew starts the FarmNew coroutine, which places elves from model
 * strings one per yield and advances m_fElfX. Both modes reuse deactivated elves from m_memPool,
 * and Update refills that pool about once per second with elves the player has passed.
 * CreatePortal places the end portal from the same position state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities;
using System.Collections;

public class GL_PaoKu_Farm
{

	//
	//     农场数据 
	//

	private List<string> m_ModelID = null;	
	/// <summary>
	/// Furthest elf x reached in the current model, kept multiplied by 100; FarmNew makes it the
	/// start of the next model.
	/// </summary>
	private float m_fModelElfX; 
	/// <summary>
	/// Running x origin for model mode, kept multiplied by 100; AssignMethodNew and FarmNew advance
	/// it, and CreatePortal divides it by 100.
	/// </summary>
	private float m_fElfX;
	private int m_iModelCount;
	private bool m_bCurModelOver;
	/// <summary>
	/// Raw in counted mode, but AssignMethodNew stores it multiplied by 100.
	/// </summary>
	private float m_fTrackX; 	//轴线与轴线之间的距离
	private int m_iSmallBP ;	//小段断点
	private int m_iElfTotalNum; //精灵总数
	private int m_iGold;		//小精灵(金)
	private int m_iXuan;		//小精灵(玄)
	private int m_iXue;			//小精灵(雪)
	private int m_iShuang;		//小精灵(霜)
	private int m_iAn;			//小精灵(暗)
	private int m_iRelik;		//小精灵(遗)
	/// <summary>
	/// Elves per column in counted mode; a column is finished when m_iCurLieNum reaches this value.
	/// </summary>
	private int m_iLieNum;		//成阵的小精灵(金) 
	
	private int m_iCurLieNum = 0;	//当前成阵的小精灵(金) 
	
	private List<float> m_trackZ; 	//轴线的几个位置
	

	private const int SHUAXIN_NUM = 3; //在农场继续刷新小精灵的个数
								   
	private List<float> m_trackZ_Temp;	//每成一列一次的小精灵(相对游戏里面的y)
	public List<float> m_speed;  	//速度
	public List<float> m_time;	 	//出精灵各个断点的时间

	public float m_fElfFarmX = 6.0f; //农场起点(和NPC的距离)

	public List<float> m_ElfGroup ;	//精灵组
	public List<float> m_ElfID;	//精灵ID

	public GameObject  m_objPortal; //传送门	
	//
	// 数据结束
	//

	private static GL_PaoKu_Farm s_Farm = null;
	
	/// <summary>
	/// Update adds passed elves here and MemPoolRefreshSpirit takes them back out.
	/// </summary>
	List<GL_PaoKuControl> m_memPool = null;	//内存池

	/// <summary>
	/// 0 means not started; while running it holds the 1-based index of the next elf Farm places,
	/// and it becomes FarmState.OVER when placement ends.
	/// </summary>
	public int m_iFarm = 0;		//农场标志位

	private RENLETEC_ActorBasic actorBasic;
	/// <summary>
	/// Countdown for Farm's self-call; starting from SHUAXIN_NUM, one outer call places
	/// SHUAXIN_NUM+1 elves before the countdown resets.
	/// </summary>
	private int m_iShuaXin;

	//有很多刷新都在update中 因此需要限制某些刷新时间
	//不应该每一帧都做同样的事情
	private float fLimit;

	public GL_PaoKu_Farm()
	{
		m_iModelCount = -1;
		m_fModelElfX = 0;
		m_fElfX = 0;
		m_bCurModelOver = true;

		m_iShuaXin = SHUAXIN_NUM;

		m_iFarm = 0;
		m_iCurLieNum = 0;
		m_time = new List<float>();
		m_speed = new List<float>();
		m_trackZ = new List<float>();
		m_trackZ_Temp = new List<float>();
		m_ElfGroup = new List<float>();
		m_memPool = new List<GL_PaoKuControl>();
		actorBasic = Z_Player_Manager.getInstants().actor_control;

		// Elf type IDs come as a ';'-separated list; index 0 is the fallback type, and indices 0
		// to 5 match the six counted types.
		m_ElfID = ParsingString(ClientConst.getInstants().getPaoku_ElfID());
		m_ModelID = new List<string>();
	}

	//根据方案实例化农场
	public void Instance(Paoku_Data data)
	{
		AssignMethod(data);	//分配数据
		m_iFarm = 1;		//开始农场

		// Builds the bag RandomElfType draws from, so it must run after AssignMethod has set the
		// counts.
		GetElfGroup();
		GL_PaoKu_Manager.GetInstance().GetUVSpeed();

	}
	//根据方案实例化农场
	public void InstanceNew(Paoku_New_Data data)
	{
		AssignMethodNew(data);	//分配数据
		m_iFarm = 1;		//开始农场

		GL_PaoKu_Manager.GetInstance().GetUVSpeed();

		// This class is a plain object, so the coroutine is hosted by the manager's m_UIData.
		GL_PaoKu_Manager.GetInstance().m_UIData.StartCoroutine(FarmNew());

	}


	//分配数据
	private void AssignMethod(Paoku_Data data)
	{
		m_fTrackX = data.getTrack_X();			//轴线与轴线之间的距离
		m_iSmallBP = data.getSmallBreak_Point();	//小段断点
		m_iGold = data.getGold_Num();	//小精灵(金)
		m_iXuan = data.getXuan_Num();	//小精灵(玄)
		m_iXue  = data.getXue_Num();		//小精灵(雪) 	
		m_iShuang = data.getShuang_Num();	//小精灵(霜)
		m_iAn = data.getAn_Num();		//小精灵(暗) 	
		m_iRelik = data.getRelik_Num();	//小精灵(遗)
		// The ratio is converted to an int count through its string form.
		m_iLieNum = int.Parse(data.getReliktLift_Ratio().ToString());	//成阵的小精灵(金)

		//精灵总数
		m_iElfTotalNum = m_iGold+m_iXuan+m_iXue+m_iShuang+m_iAn+m_iRelik;

		//出金精灵各个断点的时间
		m_time = ParsingString(data.getInterval_Time());
		//轴线的几个位置
		m_trackZ = ParsingString(data.getTrack_Y());
		//速度
		m_speed = ParsingString(data.getSpeed());
	}

	//分配新的数据
	private void AssignMethodNew(Paoku_New_Data data)
	{
		// Model mode keeps x values multiplied by 100, the same factor used for spawn positions.
		m_fTrackX = data.getTrack_X() * 100f;

		// After FarmNew adds m_fTrackX before the first model, that model starts BP_X×100 past the
		// old origin; e.g. BP_X 5 and Track_X 2 add 300 here and 200 there.
		m_fElfX += (data.getBP_X() - data.getTrack_X()) * 100f;

		//速度
		m_speed = ParsingString(data.getSpeed());

		//数据
		m_ModelID = data.GetResult();
	}

	//实时更新农场(控制内存池和农场结算)
	public void Update()
	{
		// Placement runs only after a farm was started and while the manager's m_bNew flag is set.
		if(m_iFarm != 0 && GL_PaoKu_Manager.GetInstance().m_bNew)
		{
			Farm(m_iFarm);		//农场0为没有开始，其他正数为农场状态
		}

		// The recycle pass below runs at most about once per second.
		fLimit += Time.deltaTime;
		if (1f > fLimit)
		{
			return;
		}
		fLimit = 0;

		ArrayList list = RENLETEC_WorldManager.getInstance().GetEnemyList();
		if (null == list)
		{
			return;
		}
		float x = G_GameDataCentre.cameraPlayer.transform.position.x;	//人物坐标

		// Elves more than 1 unit behind the player are hidden, taken out of the world's enemy list
		// and pooled.
		for(int i = 0; i < list.Count; i++)
		{
			GL_PaoKuControl paoku = list[i] as GL_PaoKuControl;
			float fx = paoku.myGameObject.transform.position.x;
			//超出一定距离,复位小精灵内存池
			if(1 < x-fx)
			{		
				paoku.myGameObject.SetActive(false);
				list.Remove(paoku);

				m_memPool.Add(paoku);
			}
		}	
	}
	//农场发车
	private void Farm(int iNum)
	{
		if(0 > iNum)//农场状态(0为停止/-1为结算)
		{
			return;
		}

		// At the start of each column the lane list is refilled, so a lane drawn in one column is
		// not drawn again until the next column.
		if(0 == m_iCurLieNum)
		{
			m_trackZ_Temp.Clear();
			//每成一列一次z轴
			foreach(float fz in m_trackZ)
			{
				m_trackZ_Temp.Add(fz);
			}
		}
		// Random.Range with int bounds excludes the upper bound, so this picks one of the
		// remaining lanes, which is then removed.
		float fPos = m_trackZ_Temp[(UnityEngine.Random.Range(0 , m_trackZ_Temp.Count))];
		if(true == m_trackZ_Temp.Contains(fPos))
		{
			m_trackZ_Temp.Remove(fPos);
		}
		
		m_iCurLieNum++;

		UnityEngine.Vector3 vecPos = Vector3.zero;
		// Farm positions are kept in scene units and scaled by 100 when an elf is placed.
		vecPos.x = m_fElfFarmX * 100f;
		vecPos.y = 1.5f;
		vecPos.z = fPos * 100f; 

		//出一个精灵
		int iType = RandomElfType();
		// A pooled elf of this type is reused if one exists; otherwise a new one is created.
		if (false == MemPoolRefreshSpirit(vecPos,iType))
		{
			G_CreateEnemyTools.getInstance().NewStartCreateEnemy(vecPos,iType,(int)Paoku_Type.Elf);
		}
		// The branches below test iNum, the index just placed, to choose the gap after it; e.g.
		// with 3 per column and a small break every 2 columns, elf 3 adds m_fTrackX, elf 6 adds
		// m_speed[0]*m_time[0] instead, and the last elf adds m_speed[0]*m_time[1] and ends the
		// farm.
		m_iFarm++;
		//全部出来的时候 设置农场总长度 
		if (m_iElfTotalNum == iNum)
		{
			//计算单节农场的总长度(设置该数据给管理总长度)
			m_fElfFarmX += (m_speed[0]*m_time[1]);
			// The manager receives the end x in scene units.
			GL_PaoKu_Manager.GetInstance().SetTotalLength(m_fElfFarmX);
			m_iFarm = (int)FarmState.OVER;
		}
		else if( 0 == iNum%(m_iSmallBP*m_iLieNum))
		{
			//小段断点 2
			m_fElfFarmX += (m_speed[0]*m_time[0]);
		}
		else if( m_iLieNum == m_iCurLieNum )
		{
			//成列
			m_fElfFarmX += m_fTrackX;
		}

		// The column counter resets whenever a column fills, including in the small-break and
		// final cases.
		if(m_iLieNum == m_iCurLieNum)
		{
			m_iCurLieNum = 0;
		}

		// Traced from 3, successive calls lower it to 2, 1 and 0, and the fourth call resets it
		// and returns, so one Update places four elves while m_iFarm stays non-zero.
		if(0 == m_iShuaXin)
		{
			m_iShuaXin = SHUAXIN_NUM;
			return;
		}
		else
		{
			m_iShuaXin--;
		}

		if(0 != m_iFarm)
		{
			Farm(m_iFarm);
		}
	}


	/// <summary>
	/// Each entry of a model is 'typeIndex,x,z': typeIndex indexes m_ElfID, and x is relative to
	/// the model's start.
	/// </summary>
	private IEnumerator FarmNew()
	{
		for (int k = 0; k < m_ModelID.Count; k++)
		{
			// Gap before each model; m_fTrackX is already multiplied by 100 here.
			m_fElfX += m_fTrackX;

			List<string> curModelList = GetCurModelData(m_ModelID[k]);

			int j = 0;
			// The body runs once before the count is checked, so each model is expected to hold at
			// least one entry.
			do
			{
				List<string> elfList = Z_Tools.SplitStringToList(curModelList[j], ',');

				if (null != m_ElfID)
				{
					float fType = m_ElfID[int.Parse(elfList[0])];

					UnityEngine.Vector3 vecPos = Vector3.zero;
					vecPos.x = float.Parse(elfList[1]) * 100f + m_fElfX;
					vecPos.y = 1.5f;
					vecPos.z = float.Parse(elfList[2]) * 100f;

					// Tracks the furthest x, so the next model starts after this model's longest
					// column.
					if (vecPos.x > m_fModelElfX)
					{
						m_fModelElfX = vecPos.x;
					}

					#region 统计计数

					// Only the first two types are tallied on the manager.
					if (m_ElfID[0] == fType)
					{
						GL_PaoKu_Manager.GetInstance().m_iGoldTotal += 1;
					}
					else if (m_ElfID[1] == fType)
					{
						GL_PaoKu_Manager.GetInstance().m_iXuanShiTotal += 1;
					}

					#endregion

					//出一个精灵
					if (false == MemPoolRefreshSpirit(vecPos, (int)fType))
					{
						G_CreateEnemyTools.getInstance().NewStartCreateEnemy(vecPos, (int)fType, (int)Paoku_Type.Elf);
					}
				}

				// Waits about one frame between elves, which spreads spawning over frames.
				yield return new WaitForSeconds(Time.deltaTime);

				j++;

			} while (curModelList.Count > j);

			m_fElfX = m_fModelElfX;
		}

		// The total length is handed over in scene units, hence the division by 100.
		m_iFarm = (int)FarmState.OVER;
		//设置农场总长度 
		GL_PaoKu_Manager.GetInstance().SetTotalLength(m_fElfX / 100f);
	}

	/// <summary>
	/// 拆分模型数据。
	/// </summary>
	/// <param name="sValue">模型</param>
	private List<string> GetCurModelData(string sValue)
	{
		List<string> list = Z_Tools.SplitStringToList(sValue, '|');
		return list;
	}

	//	内存池刷新
	private bool MemPoolRefreshSpirit(UnityEngine.Vector3 pos, int type)
	{
		// Entries still ahead of the player are dropped from the pool without being reused; a
		// passed entry of the requested type goes back into the world's enemy list at pos and is
		// activated. A false result makes the caller create a new elf.
		for (int i = 0; i < m_memPool.Count; i++)
		{
			GL_PaoKuControl paoku = m_memPool[i];
			float x = G_GameDataCentre.cameraPlayer.transform.position.x;	//人物坐标
			//判断人物x坐标是否已经超越小精灵坐标
			if (x < paoku.myTransform.position.x)
			{		
				m_memPool.RemoveAt(i);
			}
			else if(paoku.enemy_id == type)
			{
				m_memPool.RemoveAt(i);

				//设置小精灵的坐标
				RENLETEC_WorldManager.getInstance().GetEnemyList().Add(paoku);
				paoku.myGameObject.transform.localPosition = pos;
				paoku.myGameObject.SetActive(true);

				//如果存在该小精灵 则移除.(策划要求可以重复)
				//如果不移除 已出小精灵的碰撞框将不能被再次检测.
				if(true == actorBasic.colliderBox.attackBoxInfo.getHitPlayerList().Contains(paoku.p_id))
				{
					actorBasic.colliderBox.attackBoxInfo.getHitPlayerList().Remove(paoku.p_id);
				}
				else
				{
					Debug.Log("没有加入碰撞列表");
				}
				
				return true;
			}
		}
		return false;
	}

	//随机小精灵类型
	private int RandomElfType()
	{
		// Draws without replacement from the bag built by GetElfGroup; a missing or empty bag
		// falls back to m_ElfID[0].
		if(null == m_ElfGroup)
		{
			return (int)m_ElfID[0];
		}

		int id;
		if(0 == m_ElfGroup.Count)
		{
			id = (int)m_ElfID[0]; ;
		}
		else
		{
			id = (int)m_ElfGroup[(UnityEngine.Random.Range(0 , m_ElfGroup.Count))];
		}

		// Remove drops only the first matching entry, so each draw uses up one unit of that type's
		// count.
		m_ElfGroup.Remove(id);

		return id; 
	}

	//农场结算 
	public void CreatePortal(bool bDead = false)
	{
		// On death, elves more than 3 units ahead of the player are hidden.
		if (bDead)
		{
			ArrayList list = RENLETEC_WorldManager.getInstance().GetEnemyList();
			float x = G_GameDataCentre.cameraPlayer.transform.position.x;	//人物坐标

			for (int i = 0; i < list.Count; i++)
			{
				GL_PaoKuControl paoku = list[i] as GL_PaoKuControl;
				float fx = paoku.myGameObject.transform.position.x;
				//超出一定距离,隐藏小精灵
				if (3 < fx - x)
				{
					paoku.myGameObject.SetActive(false);
				}
			}
		}


		//农场结束刷新出传送门(坐标保存在农场)
		UnityEngine.Vector3 endPos = Vector3.zero;
		// Model mode puts the portal m_speed[0]*m_time[2] ahead of the player on the first lane;
		// on death it goes m_fTrackX/100 ahead; otherwise it goes at the farm's end plus
		// m_fEndLength.
		if (GL_PaoKu_Manager.GetInstance().m_bNew)
		{
			endPos.x = G_GameDataCentre.cameraPlayer.transform.position.x + m_speed[0] * m_time[2];
			endPos.y = 0.2f;
			endPos.z = m_trackZ[0];
		}
		else if (bDead)
		{
			endPos.x = G_GameDataCentre.cameraPlayer.transform.position.x + m_fTrackX / 100f;
			endPos.y = 0.2f;
			endPos.z = 1.2f;
		}
		else
		{
			endPos.x = m_fElfX / 100f + GL_PaoKu_GuanQiaData.GetInstance().m_fEndLength;
			endPos.y = 0.2f;
			endPos.z = 1.2f;
		}
		
		
		// The portal is instantiated only once; later calls keep its first position and only
		// reapply its scale and parent.
		if (null == m_objPortal)
		{
			m_objPortal = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Portal/gateway_mc_8") , endPos, Quaternion.identity) as GameObject;
		}
		m_objPortal.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
		m_objPortal.transform.parent = G_GameDataCentre.cameraPlayer.transform.parent;
	}

	//获取AB断点距离
	public float GetBreakPointLength(Paoku_Data data = null)
	{	
		// Without data, the result is the distance covered between break times m_time[1] and
		// m_time[2] at speed m_speed[0], or 0 when no times are loaded.
		if(null == data)
		{
			//出精灵的时间计算 = 小精灵出爆的时间间隔 - 中段断点产生的时间 = t=0+1-2 
			//出精灵的时间计算 速度*t = 大精灵出爆的时间间隔 - 中段断点产生的时间 = t=0+1-2 
			if(0 != m_time.Count)
			{
				return (m_time[2] - m_time[1])*m_speed[0];
			}
			return 0;
		}

		// Loads data into the farm's fields, overwriting the current counted-mode settings.
		AssignMethod(data);
		//段落
		int iLen = 0;
		float fSumLen = 0;
		// Columns are the total divided by LieNum, rounded up, times the column spacing; e.g. 12
		// elves in columns of 3 give 4 columns.
		if( 0 == m_iElfTotalNum%m_iLieNum)
		{
			fSumLen = (m_iElfTotalNum/m_iLieNum)*m_fTrackX; // 成阵 轴数
		}
		else
		{
			fSumLen = (m_iElfTotalNum/m_iLieNum+1)*m_fTrackX; // 成阵 轴数
		}

		// Counts the small breaks, minus one when the last elf lands exactly on one; 12 elves, 3
		// per column and a break every 2 columns give 12/6-1 = 1.
		if( 0 == m_iElfTotalNum%(m_iSmallBP*m_iLieNum))
		{
			iLen = m_iElfTotalNum/(m_iSmallBP*m_iLieNum)-1; //减去最后一次的小段断点
		}
		else
		{
			iLen = m_iElfTotalNum/(m_iSmallBP*m_iLieNum);
		}
		//小段断点的距离
		float fLen =(m_speed[0]*m_time[0] - m_fTrackX)*iLen;

		//出精灵的时间计算 = 小精灵出爆的时间间隔 - 中段断点产生的时间 = t=0+1-2 
		//出精灵的时间计算 速度*t = 大精灵出爆的时间间隔 - 中段断点产生的时间 = t=0+1-2 
		return fSumLen + fLen + m_speed[0]*m_time[1];
	}

	/// <summary>
	/// Gives model-mode length in unscaled units: a milestone with BigBreak_Point 0 returns
	/// m_fEndLength; otherwise the result is BP_X, plus Track_X per gap between models, plus each
	/// model's largest entry x. E.g. BP_X 5, three models, Track_X 2 and largest x values 1, 3 and
	/// 2 give 5+4+6 = 15.
	/// </summary>
	public float GetBreakPointLengthNew(Paoku_New_Data data = null)
	{
		if (0 == data.getBigBreak_Point())
		{
			return GL_PaoKu_GuanQiaData.GetInstance().m_fEndLength;
		}

		//起始X位置
		float maxLength = data.getBP_X();
		//共计段落数
		int iLen = data.GetResult().Count;
		//段落有多少,就需要加多少X轴的距离+开始位置就等于总共的X轴距离
		if (1 < iLen)
		{
			maxLength += (iLen - 1) * data.getTrack_X();
		}

		for (int i = 0; i < iLen; i++)
		{
			//得到段落数每一列
			string[] array = Z_Tools.SplitStringToArray(data.GetResult()[i], '|');
			float temLength = 0;
			//判断多列中最长一列.并且加入最大列.
			//找出每一组的最大值
			for (int j = 0; j < array.Length; j++)
			{
				string[] Zarray = Z_Tools.SplitStringToArray(array[j], ',');

				if(temLength < float.Parse(Zarray[1]))
				{
					temLength = float.Parse(Zarray[1]);
				}
			}

			//将找出来的总长度相加
			maxLength += temLength;
		}

		return maxLength;
	}
	//获取各种精灵的量
	private void GetElfGroup()
	{
		// Builds a bag holding one m_ElfID entry per elf to place, using indices 0 to 5 for the
		// six counts in AssignMethod order.
		m_ElfGroup.Clear();

		for(int i = 0; i < m_iGold; i ++)
		{
			m_ElfGroup.Add(m_ElfID[0]);
		}
		for(int i = 0; i < m_iXuan; i ++)
		{
			m_ElfGroup.Add(m_ElfID[1]);
		}
		for(int i = 0; i < m_iXue; i ++)
		{
			m_ElfGroup.Add(m_ElfID[2]);
		}
		for(int i = 0; i < m_iShuang; i ++)
		{
			m_ElfGroup.Add(m_ElfID[3]);
		}
		for(int i = 0; i < m_iAn; i ++)
		{
			m_ElfGroup.Add(m_ElfID[4]);
		}
		for(int i = 0; i < m_iRelik; i ++)
		{
			m_ElfGroup.Add(m_ElfID[5]);
		}
	}

	//解析字符串 (方案,每列运动轨迹,时间,速度,交点)
	private List<float> ParsingString(string str)
	{
		// Null input returns null; otherwise each ';'-separated piece becomes a float, so '1;2.5'
		// yields [1, 2.5].
		if(null == str)
		{
			return null;
		}
		List<float> list = new List<float>();

		String[] result =str.Split(';');
		
		for(int i = 0;i < result.Length;i ++)
		{
			list.Add(float.Parse(result[i].ToString()));
		}

		return list;
	}

	//清除
	public void Clear()
	{
		// Clearing s_Farm makes the next GetInstance build a fresh farm, while this instance keeps
		// its lists set to null.
		if(null != s_Farm)
		{
			s_Farm = null;
		}
		
		if(null != m_time)
		{
			m_time = null;
		}
		if(null != m_speed)
		{
			m_speed = null;
		}
		if(null != m_trackZ)
		{
			m_trackZ = null;
		}
		if(null != m_ElfGroup)
		{
			m_ElfGroup = null;
		}
		if(null != m_ElfID)
		{
			m_ElfID = null;
		}
		
		if(null != m_memPool)
		{
			m_memPool = null;
		}
		if(null != m_objPortal)
		{
			m_objPortal = null;
		}

		m_iFarm = 0;
	}
	public float GetPaoKuSpeed()
	{
		// Reports zero speed while the manager holds a non-zero pause time.
		if(0 != GL_PaoKu_Manager.GetInstance().m_fPauseTime)
		{
			return 0;
		}
		if(0 < m_speed.Count)
		{
			return m_speed[0];
		}
		return 0;
	}

	//获取实例
	public static GL_PaoKu_Farm GetInstance()
	{
		// Created lazily on first request.
		if(null == s_Farm)
		{
			s_Farm = new GL_PaoKu_Farm();
		}
		return s_Farm;
	}
}

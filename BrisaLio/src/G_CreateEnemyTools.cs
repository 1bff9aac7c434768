/*
 * Spawns enemies from monster IDs, loading each monster's prefab and animation controller on
 * demand and caching both in G_GameDataCentre tables. A flat string array lists spawn groups.
 * createEnemy parses it, splits each group's area into a 3x3 grid of cells and spawns copies in
 * random cells, while NewStartCreateEnemy spawns one group at a fixed point. Loading goes through
 * either the stepwise getEnemyPrefab, whose steps callers run to completion on the spot, or the
 * direct getEnemyPrefabSyn; both read asset bundles or Resources depending on isCreateAssetBundle.
 * Every spawn ends in createEnemyHandler, which needs the monster's controller already cached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_CreateEnemyTools
{
	/// <summary>
	/// Chooses the load source: when false, controllers and prefabs come from Resources paths; when
	/// true, they come from .assetbundle files under the enemy root.
	/// </summary>
	private bool isCreateAssetBundle;

	/// <summary>
	/// Single shared instance, created on the first getInstance call and returned by every later
	/// one.
	/// </summary>
	private static G_CreateEnemyTools instance;

	/// <summary>
	/// Set while createEnemy parses and spawns. startCreateEnemy ignores calls while it is set, and
	/// G_LevelCommonMethod.getEnemyNum only clears isHaveEnemy when it is false.
	/// </summary>
	public bool isLoopCreateEnemy;

	/// <summary>
	/// -1 marks a start through the overload without an incident; both createEnemy and
	/// NewCreateEnemy then set G_IncidentTools.createEnemyFinish.
	/// </summary>
	public int incidentID;

	/// <summary>
	/// Flat spawn list read by createEnemy: the group count first, then six entries per group
	/// (monster ID, count, minX, minZ, width, height).
	/// </summary>
	public string[] enemyInfo;

    /// <summary>
    /// This and the next two fields hold NewStartCreateEnemy's arguments, because NewCreateEnemy
    /// takes no parameters.
    /// </summary>
    private Vector3 create_pos;

    private int create_enemy_id;

    private int create_num;

	public G_CreateEnemyTools()
	{
	}

	public static G_CreateEnemyTools getInstance()
	{
		if (instance == null)
		{
			instance = new G_CreateEnemyTools();
			instance.isLoopCreateEnemy = false;
		}

		return instance;
	}

	/// <summary>
	/// The whole spawn runs synchronously because createEnemy contains no yield; a second call
	/// during a spawn is dropped rather than queued.
	/// </summary>
	public void startCreateEnemy(string[] parameters, int incidentID)
	{
		if (!isLoopCreateEnemy)
		{
			isLoopCreateEnemy = true;
			enemyInfo = parameters;
			this.incidentID = incidentID;
			createEnemy();
		}
	}

	public void startCreateEnemy(string[] parameters)
	{
		// When isServerMode is not 0, the call does nothing.
		if(BattleZoneManager.getInstants().isServerMode==0)
		{
			if (!isLoopCreateEnemy)
			{
				isLoopCreateEnemy = true;
				enemyInfo = parameters;
				// Marks this spawn as not incident-driven, so createEnemy sets the finish flag at
				// the end.
				incidentID = -1;
				createEnemy();
			}
		}
	}

	public IEnumerator createEnemy()
	{
		IEnumerator enumerator = null;
		int index = 0;
		// Example: {"1","1001","3","0","0","30","30"} is one group spawning three of monster 1001
		// over a 30x30 area starting at (0,0), split into 10x10 cells.
		int queueNum = int.Parse(enemyInfo[index++]);
		for (int j = 0; j < queueNum; j++)
		{
			int monsterID = int.Parse(enemyInfo[index++]);
			int monsterNum = int.Parse(enemyInfo[index++]);
			// The four values are minX, minZ, width and height in that order, so index advances by
			// six per group.
			List<ArrayList> posRectList = createRectList(float.Parse(enemyInfo[index++]),
													float.Parse(enemyInfo[index++]),
													float.Parse(enemyInfo[index++]),
													float.Parse(enemyInfo[index++]));
			// ID 0 uses up its six entries but spawns nothing.
			if (0 != monsterID)
			{
				Monster_Info_Data monsterInfoData = Monster_Info_Data_control.getInstants().GetDataByID(monsterID);
				if (null == monsterInfoData)
				{
					Z_Tools.DebugLogError("id " + monsterID + " don't exist");
					// An unknown ID skips only its own group, because index has already moved past
					// its entries.
					continue;
				}
			
				// Spirit types beginning with "3" go to createDefenseDoor with one random cell,
				// and monsterNum is not used for them.
				if (monsterInfoData.getSpirit_type().StartsWith("" + 3))
				{
					// Random.Range with ints excludes the upper bound, so 0 to 8 covers all nine
					// cells.
					int randomRectNo = UnityEngine.Random.Range(0, 9);
					createDefenseDoor(monsterInfoData, posRectList[randomRectNo]);
				}
				else
				{
					// Draining the iterator performs every load step at once; Current afterwards
					// holds the last value it yielded, which is the prefab or null.
					enumerator = getEnemyPrefab(monsterInfoData);
					while (enumerator.MoveNext())
					{
					}
					GameObject prefab = enumerator.Current as GameObject;
					if (null != prefab)
					{
						for (int monsterNumIndex = 0; monsterNumIndex < monsterNum; monsterNumIndex++)
						{
							int randomRectNo = UnityEngine.Random.Range(0, 9);
							// Each copy draws its own cell, so several copies can land in the same
							// cell.
							createEnemyHandler(prefab, monsterInfoData, Z_Tools.randomPositionFromRect(posRectList[randomRectNo]));
						}
					}
				}
			}
		}

		//分开判断是因为服务器模式始终要等怪全部创建完才置FALSE
		isLoopCreateEnemy = false;
		// If a malformed entry makes a Parse call throw, the reset above is never reached, and
		// later startCreateEnemy calls are ignored.
		if (incidentID == -1)
		{
			G_IncidentTools.getInstance().createEnemyFinish = true;
		}
		// Returns the last prefab iterator, or null if no group loaded one; startCreateEnemy
		// discards it.
		return enumerator;
	}

    /**
     *  单怪物创建版本，更改原先单个模式
     * */
    public void NewStartCreateEnemy(Vector3 pos, int enemy_id, int num)
    {
        create_pos = pos;
        create_enemy_id = enemy_id;
        create_num = num;

        // Unlike startCreateEnemy, there is no isLoopCreateEnemy guard, so these calls are never
        // dropped.
        NewCreateEnemy();
    }

    /**
     * 单怪物创建版本，更改原先单个模式
     * */
    public IEnumerator NewCreateEnemy()
    {
        IEnumerator enumerator = null;
            int monsterID = create_enemy_id;
            int monsterNum = create_num;
        if (0 != monsterID)
        {
            Monster_Info_Data monsterInfoData = Monster_Info_Data_control.getInstants().GetDataByID(monsterID);
            if (null == monsterInfoData)
            {
                Z_Tools.DebugLogError("id " + monsterID + " don't exist");
            }
            else
            {
                enumerator = getEnemyPrefab(monsterInfoData);
                while (enumerator.MoveNext())
                {
                }
                GameObject prefab = enumerator.Current as GameObject;
                if (null != prefab)
                {
                    for (int monsterNumIndex = 0; monsterNumIndex < monsterNum; monsterNumIndex++)
                    {
                        int randomRectNo = UnityEngine.Random.Range(0, 9);
                        // Every copy is placed exactly at create_pos, with no spread across cells.
                        createEnemyHandler(prefab, monsterInfoData, create_pos);
                    }
                }
            }
        }

        // incidentID keeps whatever the last startCreateEnemy stored; its default of 0 leaves the
        // finish flag untouched.
        if (incidentID == -1)
        {
            G_IncidentTools.getInstance().createEnemyFinish = true;
        }

        return enumerator;
    }

	/// <summary>
	/// Cells are produced row by row along Z, so a cell's index is indexZ*3 + indexX, and each
	/// entry holds [x, z, cellWidth, cellHeight]. Example: minX 0, minZ 0, width 30, height 30
	/// makes cell 5 = [20, 10, 10, 10].
	/// </summary>
	public List<ArrayList> createRectList(float minX, float minZ, float width, float height)	
	{
		List<ArrayList> posRectList = new List<ArrayList>();
		// A zero width or height gives zero-size cells that pile up on the same edge.
		float offsetX = width / 3f;
		float offsetZ = height / 3f;
		for (int indexZ = 0; indexZ < 3; indexZ++)
		{
			for (int indexX = 0; indexX < 3; indexX++)
			{
				ArrayList arr = new ArrayList();
				arr.Add(minX + indexX * offsetX);
				arr.Add(minZ + indexZ * offsetZ);
				arr.Add(offsetX);
				arr.Add(offsetZ);
				posRectList.Add(arr);
			}
		}
		return posRectList;
	}

	public void createDefenseDoor(Monster_Info_Data monsterInfoData, ArrayList rect)
	{
	}

	/// <summary>
	/// Reads the monster's prefab and controller names and passes them to the string overload.
	/// </summary>
	public IEnumerator getEnemyPrefab(Monster_Info_Data monsterInfoData)
	{
		string prefabName = monsterInfoData.getResource_name();
		string animationName = monsterInfoData.getRelated_animation();

		return getEnemyPrefab( prefabName, animationName);
	}

	public IEnumerator getEnemyPrefab(string prefabName, string animationName)
	{
		GameObject prefab = null;
		// The fast path is taken only when both prefab and controller are cached; a cached prefab
		// whose controller is not cached falls through and is loaded again.
		if (G_GameDataCentre.prefabTable.ContainsKey(prefabName) && G_GameDataCentre.animationAssetList.ContainsKey(animationName))
		{
			prefab = G_GameDataCentre.prefabTable[prefabName] as GameObject;
		}
		else
		{
			AssetBundle bundle = null;
			string path = string.Empty;
			bool isDownload = false;
			//获取怪物动画控制器
			RuntimeAnimatorController controller;
			if (G_GameDataCentre.animationAssetList.ContainsKey(animationName))
			{
				controller = G_GameDataCentre.animationAssetList[animationName] as RuntimeAnimatorController;
			}
			else
			{
				path = G_AssetManager.getEnemyRoot(false, false) + "Animation/" + animationName + ".assetbundle";
				// isDownload is true when the bundle is absent from the default root, and it
				// selects the other root from getEnemyRoot for the real load.
				isDownload = !System.IO.File.Exists(path);
				//取assetbundle资源
				if (isCreateAssetBundle)
				{
					if (Application.platform == RuntimePlatform.Android)
					{
						path = G_AssetManager.getEnemyRoot(false, isDownload) + "Animation/" + animationName + ".assetbundle";
						bundle = AssetBundle.CreateFromFile(path);
						// Yields the bundle; callers that drain the iterator pass over these
						// intermediate values.
						yield return bundle;
					}
					else
					{
						path = G_AssetManager.getEnemyRoot(false, isDownload) + "Animation/" + animationName + ".assetbundle";

						bundle = AssetBundle.CreateFromFile(path);
						yield return bundle;
					}
				}

				if (!isCreateAssetBundle)//resource下面取
				{
					string editor_path = "Prefabs/Actor/EnemyAnimator/" + animationName;
					controller = (RuntimeAnimatorController)Resources.Load(editor_path);
					// Add works here only because the key was just found absent; adding the same
					// key twice would throw.
					G_GameDataCentre.animationAssetList.Add(animationName, controller);
				}
				else if (null == bundle)
				{
					// No controller is cached here, so createEnemyHandler's animationAssetList
					// lookup throws for this animation.
					Z_Tools.DebugLogError("(-_-)!!!getEnemyPrefab add by qrt load bundle is null path :" + path + " isDownload:" + isDownload);
				}
				else
				{
					controller = bundle.mainAsset as RuntimeAnimatorController;
					G_GameDataCentre.animationAssetList.Add(animationName, controller);
					// Unload(false) frees the bundle but keeps the loaded controller usable.
					bundle.Unload(false);
				}
			}

			//敌人预制件
			path = G_AssetManager.getEnemyRoot(false, false) + "Prefab/" + prefabName + ".assetbundle";
			isDownload = !System.IO.File.Exists(path);
			if (isCreateAssetBundle)
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					path = G_AssetManager.getEnemyRoot(false, isDownload) + "Prefab/" + prefabName + ".assetbundle";
					bundle = AssetBundle.CreateFromFile(path);
					yield return bundle;
				}
				else
				{
					path = G_AssetManager.getEnemyRoot(false, isDownload) + "Prefab/" + prefabName + ".assetbundle";
					bundle = AssetBundle.CreateFromFile(path);
					yield return bundle;
				}
			}
			if (!isCreateAssetBundle)
			{
				string editor_path = "Prefabs/Actor/Enemy/" + prefabName;
				prefab = (GameObject)Resources.Load(editor_path);
				// The indexer replaces any entry left from an earlier pass where only the
				// controller was missing, and it also caches a null result.
				G_GameDataCentre.prefabTable[prefabName] = prefab;
			}
			else
			{
				if (null == bundle)
				{
					Z_Tools.DebugLogError("(-_-)!!!getEnemyPrefab add by qrt load bundle is null path :" + path + " isDownload:" + isDownload);
				}
				else
				{
					prefab = bundle.mainAsset as GameObject;
				}
				// A failed bundle load stores null under the key, so later ContainsKey checks see
				// the prefab as present.
				G_GameDataCentre.prefabTable[prefabName] = prefab;
				if (null != bundle)
				{
					bundle.Unload(false);
				}
			}
		}

		// This is the final yielded value; callers read it from Current after draining.
		yield return prefab;
	}

	/*
	 * 创建怪物的统一方法 根据pos的不同创建战场怪城市中怪物
	 */
	public void createEnemyHandler( string pID, GameObject prefab, Monster_Info_Data monsterInfoData, Vector3 pos,int renletec_control_model = 2) {
		GameObject enemyObject = null;
		RENLETEC_ActorControl renletec_actorControl = null;
		
		enemyObject = RENLETEC_WorldManager.getInstance().createGameobject(pID, prefab, monsterInfoData, pos);

		int camp = monsterInfoData.getInitial_camp();
		if (G_GameDataCentre.IsTeachLevel())
		{
			renletec_actorControl = RENLETEC_WorldManager.getInstance().createActor(enemyObject, 1, monsterInfoData.getenemy_kind(), "stand1", camp, pID, renletec_control_model,
					G_GameDataCentre.animationAssetList[monsterInfoData.getRelated_animation()] as RuntimeAnimatorController, 1);
		}
		else
		{
			renletec_actorControl = RENLETEC_WorldManager.getInstance().createActor(enemyObject, 1, monsterInfoData.getenemy_kind(), "stand1", camp, pID, renletec_control_model,
					G_GameDataCentre.animationAssetList[monsterInfoData.getRelated_animation()] as RuntimeAnimatorController);
		}
		//处理boss引用	
		renletec_actorControl.initEnemyControl(monsterInfoData);
		
		string iconType = monsterInfoData.getSpirit_type();
		// Spirit types starting with 103, 104 or 105 record this monster as the boss in
		// bossBasicID; a later boss spawn replaces an earlier one.
		if (iconType.StartsWith ("103") || iconType.StartsWith ("104") || iconType.StartsWith ("105"))
		 {
			G_GameDataCentre.bossBasicID= monsterInfoData.getID();
		}
		// Event_ID is split into integers. Each nonzero value registers an incident bound to this
		// enemy's collider manager and actor control; zeros are skipped.
		int[] incidentIDArray = Z_Tools.SplitStringToIntArray(monsterInfoData.getEvent_ID());
		foreach (int incidentID in incidentIDArray)
		{
			if (0 != incidentID)
			{
				T_IncidentManager.getInstance().addIncident(incidentID, enemyObject.GetComponent<Z_Collider_Manager>(), renletec_actorControl);
			}
		}		
	}
	
	public void createEnemyHandler(GameObject prefab, Monster_Info_Data monsterInfoData,  Vector3 pos)
	{
		// A fresh pid is allocated on every call, so each copy is a distinct actor.
		createEnemyHandler(RENLETEC_WorldManager.getInstance().createPid(), prefab, monsterInfoData, pos);
	}
	
	public void createEnemyHandler(GameObject prefab, Monster_Info_Data monsterInfoData, ArrayList pos)
	{
		// Entries 0, 1 and 2 become x, y and z through their string form, so both numbers and
		// numeric strings parse.
		createEnemyHandler(prefab, monsterInfoData,
			new Vector3(float.Parse(pos[0].ToString()),
			float.Parse(pos[1].ToString()),
			float.Parse(pos[2].ToString())));
	}
	
	/// <summary>
	/// Spawns enemyNum copies at one position synchronously, loading through getEnemyPrefabSyn when
	/// the prefab is not cached.
	/// </summary>
	public void createEnemyHandler(int enemyID, int enemyNum,Vector3 position) 
	{
		Monster_Info_Data monsterInfoData = Monster_Info_Data_control.getInstants().GetDataByID(enemyID);
		if (null == monsterInfoData)
		{
			Z_Tools.DebugLogError("(-_-)!!! add by qrt enemy id " + enemyID + " don't exist");
			return;
		}
		string prefabName = monsterInfoData.getResource_name();
		string animationName = monsterInfoData.getRelated_animation();
		GameObject prefab = null;
		if (G_GameDataCentre.prefabTable.ContainsKey(prefabName))
		{
			prefab = G_GameDataCentre.prefabTable[prefabName] as GameObject;
		}
		else if (!G_GameDataCentre.prefabTable.ContainsKey(prefabName))
		{
			prefab = getInstance().getEnemyPrefabSyn(animationName,prefabName);
		}
		if (null != prefab)
		{
			for (int i = 0; i < enemyNum; i++)
			{
				getInstance().createEnemyHandler(RENLETEC_WorldManager.getInstance().createPid(), prefab, monsterInfoData, position);
			}
		}
		else
		{
			Z_Tools.DebugLogError("(-_-)!!! add by qrt get enemy prefab is null enemyID:" + enemyID);
		}
	}

	/// <summary>
	/// Does the same lookup as getEnemyPrefab but without yielding, and returns the prefab
	/// directly; unlike it, a cached prefab is returned even when its controller is not cached.
	/// </summary>
	public GameObject getEnemyPrefabSyn(string animationName,string prefabName)
	{
		GameObject prefab = null;
		if (G_GameDataCentre.prefabTable.ContainsKey(prefabName))
		{
			prefab = G_GameDataCentre.prefabTable[prefabName] as GameObject;
		}
		else
		{
			AssetBundle bundle = null;
			string path = string.Empty;
			bool isDownload = false;
			//获取怪物动画控制器
			RuntimeAnimatorController controller;
			if (G_GameDataCentre.animationAssetList.ContainsKey(animationName))
			{
				controller = G_GameDataCentre.animationAssetList[animationName] as RuntimeAnimatorController;
			}else
			{
				path = G_AssetManager.getEnemyRoot(false, false) + "Animation/" + animationName + ".assetbundle";
				isDownload = !System.IO.File.Exists(path);
				UnityEngine.Debug.Log("isdownload = " + isDownload);
				//取assetbundle资源
				if (isCreateAssetBundle)
				{
					if (Application.platform == RuntimePlatform.Android)
					{
						path = G_AssetManager.getEnemyRoot(false, isDownload) + "Animation/" + animationName + ".assetbundle";
						bundle = AssetBundle.CreateFromFile(path);
					}
					else
					{
						path = G_AssetManager.getEnemyRoot(false, isDownload) + "Animation/" + animationName + ".assetbundle";

						bundle = AssetBundle.CreateFromFile(path);
					}
					if (null == bundle)
						{
						Z_Tools.DebugLogError("(-_-)!!!getEnemyPrefabSyn add by qrt load bundle is null path :" + path + " isDownload:" + isDownload);
					}
					else
					{
						controller = bundle.mainAsset as RuntimeAnimatorController;
						G_GameDataCentre.animationAssetList.Add(animationName, controller);
						bundle.Unload(false);
					}
				}
				if (!isCreateAssetBundle)//resource下面取
				{
					string editor_path = "Prefabs/Actor/EnemyAnimator/" + animationName;
					controller = (RuntimeAnimatorController)Resources.Load(editor_path);
					G_GameDataCentre.animationAssetList.Add(animationName, controller);
				}
			}
			path = G_AssetManager.getEnemyRoot(false, false) + "Prefab/" + prefabName + ".assetbundle";
			isDownload = !System.IO.File.Exists(path);
			//敌人预制件
			if (isCreateAssetBundle)
			{
				
				if (Application.platform == RuntimePlatform.Android)
				{
					path = G_AssetManager.getEnemyRoot(false, isDownload) + "Prefab/" + prefabName + ".assetbundle";
					bundle = AssetBundle.CreateFromFile(path);
				}
				else
				{
					path = G_AssetManager.getEnemyRoot(false, isDownload) + "Prefab/" + prefabName + ".assetbundle";

					bundle = AssetBundle.CreateFromFile(path);
				}
				if (null == bundle)
				{
					Z_Tools.DebugLogError("(-_-)!!!getEnemyPrefabSyn add by qrt load bundle is null path :" + path + " isDownload:" + isDownload);
				}
				else
				{
					prefab = bundle.mainAsset as GameObject;
					// Add is used because the key was found absent above; a failed load stores
					// nothing, so a later call tries again.
					G_GameDataCentre.prefabTable.Add(prefabName, prefab);
					bundle.Unload(false);
				}
			}
			else//resource下面取
			{
				string editor_path = "Prefabs/Actor/Enemy/" + prefabName;
				prefab = (GameObject)Resources.Load(editor_path);
				G_GameDataCentre.prefabTable.Add(prefabName, prefab);
			}
		}
		return prefab;
	}

	public void createAPCHandler(GameObject prefab, Monster_Info_Data monsterInfoData, ArrayList pos)
	{
		createAPCHandler(prefab, monsterInfoData,
			new Vector3(float.Parse(pos[0].ToString()),
			float.Parse(pos[1].ToString()),
			float.Parse(pos[2].ToString())));
	}

	public void createAPCHandler(GameObject prefab, Monster_Info_Data monsterInfoData, Vector3 pos)
	{
		GameObject apc = Object.Instantiate(prefab) as GameObject;
		if (null == apc)
		{
			return;
		}
		// Every APC is tracked in instanceList; only those with a Z_Collider_Manager also join
		// cityApcList.
		G_GameDataCentre.instanceList.Add(apc);
		Z_Collider_Manager collider_Manager = apc.GetComponent<Z_Collider_Manager>();
		if (null != collider_Manager)
		{
			G_GameDataCentre.cityApcList.Add(collider_Manager);
		}
		// Height is forced to zero before the teleport lookup.
		pos.y = 0f;
		// The position is set while the object still has no parent, and assigning transform.parent
		// keeps the world position, so the APC stays where telportToPosition placed it.
		apc.transform.localPosition = TeamManager.getInstants().telportToPosition(pos, pos, false);
		apc.transform.localScale = Vector3.one;
		apc.transform.parent = G_GameDataCentre.sceneManager.transform;

		Z_Enemy_MonoManager enemyMonoMgr = apc.GetComponent<Z_Enemy_MonoManager>();
		if (null == enemyMonoMgr)
		{
			enemyMonoMgr = apc.AddComponent<Z_Enemy_MonoManager>();
		}
		// The controller must already be cached under the monster's animation name, or this lookup
		// throws.
		enemyMonoMgr.Init(G_GameDataCentre.animationAssetList[monsterInfoData.getRelated_animation()] as RuntimeAnimatorController,
								monsterInfoData.getID(), "0", "apctype", 0);
	}
}

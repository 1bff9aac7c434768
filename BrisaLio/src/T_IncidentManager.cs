/*
 * Lazily creates one persistent incident manager that is kept across scene loads and holds active
 * and completed incidents. addIncident builds a G_Incident from level data, and server messages
 * reach incidents by ID. Each frame, except while loading, in city levels, or in online fights
 * whose zone state is not 6, Update advances incidents until one reports progress. It then handles
 * the first incident in state 3: it resets it, or moves it to finishList when cycleIndex is 1.
 */
using System.Collections;
using UnityEngine;

public class T_IncidentManager : MonoBehaviour
{
    //事件管理器  管理副本中 符合服务器状态改变的事件

    private static T_IncidentManager instance;

    public int currentLevelID;
    public int currentDistrictID;
    /// <summary>
    /// Scratch references reused by Update on every frame.
    /// </summary>
    private G_Incident temp_incident;
    private G_Incident temp_removeIncident;
    public ArrayList incidentList = new ArrayList();//事件列表
    public ArrayList finishList = new ArrayList();//已经完成的事件列表

    public static T_IncidentManager getInstance()
    {
        if (null == instance)
        {
            GameObject gameObj = new GameObject("incidentManager");
            instance = gameObj.AddComponent<T_IncidentManager>();
            DontDestroyOnLoad(gameObj);
        }

        return instance;
    }


    public void changeDistrict()
    {
        // Removes incidents only when the district changes within the same level; the current IDs
        // are recorded in every case.
        if (currentLevelID == G_GameDataCentre.currentLevelID && currentDistrictID != G_GameDataCentre.currentDistrictID)
        {
            int i;
            int count;
            G_Incident incident;

            count = incidentList.Count;
            for (i = (count - 1); i >= 0; i--)
            {
                incident = incidentList[i] as G_Incident;
                // Integer division, so positive scales 10–19 are dropped.
                if (incident.incidentInfo.getIncidentScale() / 10 == 1)
                {
                    incidentList.RemoveAt(i); //移出事件
                }
            }
        }

        currentLevelID = G_GameDataCentre.currentLevelID;
        currentDistrictID = G_GameDataCentre.currentDistrictID;
    }


    /**切换场景时清除所有数据*/
    public void clearAll()
    {
        incidentList.Clear();
        finishList.Clear();
    }

    /**添加事件*/
    public G_Incident addIncident(int incidentID, Z_Collider_Manager belong, RENLETEC_ActorControl belong_actor)
    {
        G_Incident incident = null;

        // An unknown ID logs an error and returns null without adding. Duplicate IDs can be added,
        // and lookups return the first one.
        G_LevelIncident levelIncident = G_LevelIncidentControl.getInstance().getLevelIncidentForID(incidentID);
        if (levelIncident != null)
        {
            incident = new G_Incident(incidentID, belong, levelIncident, belong_actor);
            incidentList.Add(incident);
        }
        else
        {
            Z_Tools.DebugLogError("XXXX  ===add by dev===  incident data error id = " + incidentID);
        }

        return incident;
    }


    public G_Incident getFinishIncidentForID(int incidentID)
    {
        G_Incident incident = null;

        int i;
        int count;

        count = finishList.Count;
        for (i = 0; i < count; i++)
        {
            incident = finishList[i] as G_Incident;
            if (incidentID == incident.ID)
            {
                break;
            }

            // Cleared so that a search with no match returns null.
            incident = null;
        }

        return incident;
    }


    public G_Incident getIncidentForID(int incidentID)
    {
        G_Incident incident = null;

        int i;
        int count;

        count = incidentList.Count;
        for (i = 0; i < count; i++)
        {
            incident = incidentList[i] as G_Incident;
            if (incidentID == incident.ID)
            {
                break;
            }

            incident = null;
        }

        return incident;
    }



    /**收获服务器状态改变的通知，*/
    public void reciveEventByServer(int incidentID, int type)
    {
        G_Incident incident = getIncidentForID(incidentID);//注意用incidentID
        if (incident == null)
        {
            return;
        }

        incident.reciveEvent(type, 0, 1);
    }


    public void changeStateByServer(int incidentID, int state)
    {
        G_Incident temp = getIncidentForID(incidentID);
        if (temp != null)
        {
            // An incident in state 1 ignores server state changes.
            if (temp.getState() == 1)
            {
                return;
            }

            temp.setState(state);
        }
        else
        {
            Z_Tools.DebugLogError("XXXXXXXXXXX   OOOOOOO   :::::  " + incidentID);
        }
    }


    private void Update()
    {
        if (G_LevelLoadingManager.isLoading)
        {
            return;
        }

        if ((G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT) && (BattleZoneManager.getInstants().isServerMode == 1) && (BattleZoneManager.getInstants().state != 6))
        {//联机并且不处于战斗状态，那么这里管理器不能工作
            return;
        }


        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
        {
            return;
        }

        int i;

        //1   首先检查事件
        for (i = 0; i < incidentList.Count; i++)
        {
            temp_incident = incidentList[i] as G_Incident;
            // Earlier incidents are already updated when a positive result stops the loop; later
            // ones wait for another frame. The count is re-read each pass because updates may
            // change the list.
            if (temp_incident.getState() != 3)
            {
                int updataState = temp_incident.updateEventState();
                if (updataState > 0)
                {
                    break;
                }
            }
        }


        temp_removeIncident = null;

        //在这个函数中，上面一个for循环可能对incidentList修改，容易出现bug
        for (i = 0; i < incidentList.Count; i++)
        {
            temp_incident = incidentList[i] as G_Incident;
            // Only the first state-3 incident is handled per frame.
            if (temp_incident.getState() == 3)
            {
                if (temp_incident.cycleIndex == 1)
                {
                    temp_removeIncident = temp_incident;
                }
                else
                {
                    temp_incident.reset();
                }

                break;
            }
        }


        // Removal happens after the loop so the list is not changed while it is being iterated.
        if (temp_removeIncident != null)
        {	//在上一个for循环中对incidentlist修改有可能会出错
            incidentList.Remove(temp_removeIncident); //移出事件
            finishList.Add(temp_removeIncident);//添加已经完成事件
        }
    }
}

/*
 * Queues city-player creation requests and releases them one at a time on a shared timer, so
 * spawning is spread over frames. CreateManager's updataLogic moves an entry from idel to active,
 * or from activeWait to creatingStep1, only after the shared CreatepassTime passes the matching
 * delay; all other states are left to ResCreateInfo.updataLogic. ResCreateInfo asks
 * G_CityCreatePlayerHandler for a temporary player first and a real player later, then marks
 * itself finish so the manager drops it. Every ORDER_TIME seconds the list is resorted so the
 * entries nearest the main player come first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public enum RES_CREATE_TYPE
{
    Create_City_Player,//暂时没有使用
    Create_City_Player_noTempPlayer
};
public enum RES_CREATE_STATE
{
    idel,
    active,
    activeWait,
    creatingStep1,
    creatingStep2,
    finish
};
/// <summary>
/// One queued creation request. CreateManager makes the timed promotions and this class makes the
/// creation calls, so both must keep the order idel, active, activeWait, creatingStep1,
/// creatingStep2, finish.
/// </summary>
public class ResCreateInfo
{
    public RES_CREATE_TYPE type;
    public RES_CREATE_STATE state;
    public string value;

    private C_Player_showInfo showinfo;
    private int tick;
    public NetworkTransform cur;
    public NetworkTransform des;

    public ResCreateInfo()
    {
    }
    public void initCityPlayer(string uid)
    {
        type = RES_CREATE_TYPE.Create_City_Player;
        value = uid;
    }

    public void initCityPlayerNoTempPlayer(C_Player_showInfo showinfo, int tick, NetworkTransform cur, NetworkTransform des)
    {
        type = RES_CREATE_TYPE.Create_City_Player_noTempPlayer;
        this.showinfo = showinfo;
        this.tick = tick;
        this.cur = cur;
        this.des = des;
    }
    /// <summary>
    /// Handles only the states CreateManager does not promote. In active it builds the temporary
    /// player and parks in activeWait until the manager's CREATE_DELAY has passed. creatingStep1
    /// and creatingStep2 go through createInfo, and idel, activeWait and finish do nothing here.
    /// </summary>
    public void updataLogic(float passTime)
    {
        if (state == RES_CREATE_STATE.idel)
        {
            return;
        }
        if (state == RES_CREATE_STATE.active)
        {
            if (showinfo == null)
            {
                Debug.Log("xxfdsfsfsadsa");
            }
            G_CityCreatePlayerHandler.getInstance().createTempPlayer(showinfo, tick, cur, des);
            state = RES_CREATE_STATE.activeWait;
        }
        else if (state != RES_CREATE_STATE.finish && state != RES_CREATE_STATE.activeWait)
        {
            createInfo();
        }
    }

    /// <summary>
    /// Two calls finish a request: in step 1 the handler builds the real player from the stored uid
    /// or show info, and on the next call step 2 marks it finish so CreateManager removes it.
    /// </summary>
    public void createInfo()
    {
        if (state == RES_CREATE_STATE.creatingStep1)
        {
            if (type == RES_CREATE_TYPE.Create_City_Player)
            {
                G_CityCreatePlayerHandler.getInstance().CreateRealPlayeransys(value);
                state = RES_CREATE_STATE.creatingStep2;
            }
            else if (type == RES_CREATE_TYPE.Create_City_Player_noTempPlayer)
            {
                G_CityCreatePlayerHandler.getInstance().createRealPlayeranysNoTempPlayer(showinfo, tick, cur, des);
                state = RES_CREATE_STATE.creatingStep2;
            }
        }
        else if (state == RES_CREATE_STATE.creatingStep2)
        {
            if (type == RES_CREATE_TYPE.Create_City_Player)
            {
                state = RES_CREATE_STATE.finish;
            }
            else if (type == RES_CREATE_TYPE.Create_City_Player_noTempPlayer)
            {
                state = RES_CREATE_STATE.finish;
            }
        }
    }
}
public class CreateManager
{
    public static Vector3 mainPlayerPositon = Vector3.zero;
    public const float ORDER_TIME = 3.0f;
    public static CreateManager getInstance()
    {
        if (Instance == null)
        {
            Instance = new CreateManager();
        }
        return Instance;
    }
    static CreateManager Instance = null;
    public CreateManager()
    {
    }
    /// <summary>
    /// Delays in seconds, measured on the shared CreatepassTime: 0.3 before an idle request becomes
    /// active, and 2 before a waiting one starts its real creation.
    /// </summary>
    public static float CREATE_TEMP_DELAY = 0.3f;
    public static float CREATE_DELAY = 2f;
    /// <summary>
    /// One timer serves the whole queue and is reset whenever any entry is promoted. Later entries
    /// then see 0, so at most one promotion happens per updataLogic call.
    /// </summary>
    public float CreatepassTime;
    public float listOrderTimePass;
    public ArrayList createResList = new ArrayList();
    public void clearAll()
    {
        listOrderTimePass = 0;
        CreatepassTime = 0;
        createResList.Clear();
    }

    public void addNewCreateCityPlayerNoTempPlayer(C_Player_showInfo showinfo, int tick, NetworkTransform cur, NetworkTransform des)
    {
        ResCreateInfo res = new ResCreateInfo();
        res.initCityPlayerNoTempPlayer(showinfo, tick, cur, des);
        createResList.Add(res);
    }


    /// <summary>
    /// Orders requests nearest first by x/z Manhattan distance from mainPlayerPositon. The float
    /// difference is cast to int, so distances less than 1 apart compare equal: 10.7 and 10.2 give
    /// (int)0.5 = 0.
    /// </summary>
    public class myCompare : IComparer
    {
        public myCompare()
        {

        }
        public int Compare(object x, object y)
        {
            Vector3 xxv3 = ((x as ResCreateInfo).cur.position) - mainPlayerPositon;
            Vector3 sad = ((y as ResCreateInfo).cur.position) - mainPlayerPositon;

            float xxvalue = Mathf.Abs(xxv3.x) + Mathf.Abs(xxv3.z);
            float sadvalue = Mathf.Abs(sad.x) + Mathf.Abs(sad.z);

            return (int)(xxvalue - sadvalue);
        }
    }
    public void updataLogic()
    {
        // The list is resorted every ORDER_TIME seconds, and only while a main player exists; the
        // sort timer resets in either case.
        if (listOrderTimePass > ORDER_TIME)
        {
            if (G_GameDataCentre.mainPlayer != null)
            {
                mainPlayerPositon = G_GameDataCentre.mainPlayer.transform.localPosition;
                myCompare com = new myCompare();
                createResList.Sort(com);
            }
            listOrderTimePass = 0;
        }
        listOrderTimePass += Time.deltaTime;
        for (int j = 0; j < createResList.Count; j++)
        {
            ResCreateInfo res = (createResList[j] as ResCreateInfo);
            if (res.state == RES_CREATE_STATE.finish)
            {
                createResList.Remove(res);
                continue;
            }
            if (res.state == RES_CREATE_STATE.idel)
            {
                if (CreatepassTime > CREATE_TEMP_DELAY)
                {
                    res.state = RES_CREATE_STATE.active;
                    CreatepassTime = 0;
                }
            }
            else if (res.state == RES_CREATE_STATE.activeWait)
            {
                if (CreatepassTime > CREATE_DELAY)
                {
                    res.state = RES_CREATE_STATE.creatingStep1;
                    CreatepassTime = 0;
                }
            }
            else
            {
                res.updataLogic(CreatepassTime);
            }
        }


        CreatepassTime += Time.deltaTime;
    }
}

/*
 * Tracks purchase orders received from the server and, from a repeated call, keeps asking about
 * orders that are still pending. getData replaces the list from an ISFSArray. Each time the
 * interval elapses, updataOrder re-requests every order still in ORDER_CREATE. It lengthens the
 * interval as an order's request count grows and cancels the order once that count passes 50.
 * setOrderSuccess marks matching pending orders finished, so later passes skip them.
 */
using System;

using System.Collections.Generic;

using UnityEngine;
using Sfs2X.Entities.Data;

public class OrderCheckControl
{
    public const int ORDER_CREATE = -1;
    public const int ORDER_FINISH = 1;
    public const int ORDER_CANCEL = 0;

    /// <summary>
    /// Seconds accumulated since the last check pass. It is reset to 0 after each pass and whenever
    /// the battle zone state is neither 0 nor 6.
    /// </summary>
    public float timepass = 0;


    private List<OrderCheck> orderCheckList = new List<OrderCheck>();
    /// <summary>
    /// Seconds between check passes. It starts at 10 and is reassigned while pending orders are
    /// visited.
    /// </summary>
    public float timeRequestTime = 10;

    public OrderCheckControl()
    {
        
    }

    private static OrderCheckControl instance = null;

    public static OrderCheckControl getInstance()
    {
        if (instance == null)
        {
            instance = new OrderCheckControl();

            
        }

        return instance;
    }

    
    public List<OrderCheck> getOrderCheckList()
    {
        return orderCheckList;
    }

    public void setOrderCheckList(List<OrderCheck> orderCheckList)
    {
        this.orderCheckList = orderCheckList;
    }

    
    public int getData(ISFSArray sfsa, int index)
    {
        orderCheckList.Clear();

        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            OrderCheck vo = new OrderCheck();

            index = vo.getData(sfsa, index);
            getOrderCheckList().Add(vo);
        }
        return index;
    }

    public void updataOrder()
    {  
        // Time.deltaTime is added once per call, so time counts only while this is called every
        // frame and the state is 0 or 6.
        if (BattleZoneManager.getInstants().state == 0 || BattleZoneManager.getInstants().state == 6)
        {
            timepass += Time.deltaTime;
            if (timepass > timeRequestTime)
            {
                timepass = 0;
                for (int i = 0; i < orderCheckList.Count; i++)
                {

                    OrderCheck checkinfo = orderCheckList[i];
                    if (checkinfo.getState() == OrderCheckControl.ORDER_CREATE)
                    {                     
                        checkinfo.requestTime++;
                        // Interval by request count after the increment: 1 to 10 gives 5 s, 11 to
                        // 20 gives 10 s, 21 to 30 gives 15 s, 31 to 40 gives 30 s, and over 40
                        // gives 60 s. The field is shared, so with several pending orders the last
                        // one visited in the pass decides the next interval.
                        if (checkinfo.requestTime > 40)
                        {
                            timeRequestTime = 60;
                        }
                        else if (checkinfo.requestTime > 30)
                        {
                            timeRequestTime = 30;
                        }
                        else if (checkinfo.requestTime > 20)
                        {
                            timeRequestTime = 15;
                        }
                        else if (checkinfo.requestTime > 10)
                        {
                            timeRequestTime = 10;
                        }
                        else
                        {
                            timeRequestTime = 5;
                        }
                        string check = "-1;" + checkinfo.getGameOrderId() + ";" + checkinfo.getProductId();

                        
                        // After more than 50 requests, the order is cancelled through
                        // NetworkManager and dropped from the list. Otherwise the same check
                        // string is sent again through LocalApi.
                        if (checkinfo.requestTime > 50)
                        {
                            NetworkManager.getInstants().cancalOrderInfo(check);                            
                            orderCheckList.Remove(checkinfo);
                        }
                        else
                        {
                            LocalApi.getInstants().requestBuyInfoOnceMore(check);
                        }
                    }
                }
            }
        }
        else
        {
            timepass = 0;
        }
    }

    /// <summary>
    /// Only entries still in ORDER_CREATE whose game order id is equal change. They stay in the
    /// list as ORDER_FINISH.
    /// </summary>
    public void setOrderSuccess(string orderid)
    {
        for (int i = 0; i < orderCheckList.Count; i++)
        {
            OrderCheck checkinfo = orderCheckList[i];
            if (checkinfo.getState() == OrderCheckControl.ORDER_CREATE && checkinfo.getGameOrderId().Equals(orderid))
            {
                checkinfo.setState(OrderCheckControl.ORDER_FINISH);
            }
        }
    }
}

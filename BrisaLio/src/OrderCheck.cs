/*
 * Holds one purchase order read from a SmartFoxServer array. OrderCheckControl.getData reads an
 * order count, then builds one OrderCheck per order and calls its getData. Each call returns the
 * index just past its fifteen elements, so the next order's read starts where the previous one
 * ended. The other members are plain field accessors that the control class uses to rebuild
 * recheck messages and track each order's state.
 */
using Sfs2X.Entities.Data;
using System;
using UnityEngine;

/// <summary>
/// One purchase order awaiting confirmation. requestTime counts how many times the client has
/// rechecked it and is not part of the server data.
/// </summary>
public class OrderCheck

{
    
    private string gameOrderId;

    private string userId;

    private string productId;

    private string productName;

    private float productPrice;

    private float amount;

    private string serverId;

    private string serverName;

    private string playerId;

    private string playerName;

    private int playerLevel;

    private int visible;

    /// <summary>
    /// Compared with OrderCheckControl.ORDER_CREATE, ORDER_FINISH and ORDER_CANCEL.
    /// </summary>
    private int state;

    /// <summary>
    /// Read as a 64-bit long from the server.
    /// </summary>
    private Int64 orderDate;

    private string channelId;

    /// <summary>
    /// updataOrder increments this once per due recheck while the state is ORDER_CREATE, and
    /// cancels the order once it exceeds 50. getData never touches it, but
    /// OrderCheckControl.getData builds fresh instances, so reloading the list restarts every count
    /// at zero.
    /// </summary>
    public int requestTime = 0;
    public OrderCheck()

    {

    }

     public String getChannelId()
    {
        return channelId;
    }

     public void setChannelId(string channelId)
    {
        this.channelId = channelId;
    }

    public String getGameOrderId()

    {

        return gameOrderId;

    }

    public void setGameOrderId(String gameOrderId)

    {

        this.gameOrderId = gameOrderId;

    }

    public String getUserId()

    {

        return userId;

    }

    public void setUserId(String userId)

    {

        this.userId = userId;

    }

    public String getProductId()

    {

        return productId;

    }

    public void setProductId(String productId)

    {

        this.productId = productId;

    }

    public String getProductName()

    {

        return productName;

    }

    public void setProductName(String productName)

    {

        this.productName = productName;

    }

    public float getProductPrice()

    {

        return productPrice;

    }

    public void setProductPrice(float productPrice)

    {

        this.productPrice = productPrice;

    }

    public float getAmount()

    {

        return amount;

    }

    public void setAmount(float amount)

    {

        this.amount = amount;

    }

    public String getServerId()

    {

        return serverId;

    }

    public void setServerId(String serverId)

    {

        this.serverId = serverId;

    }

    public String getServerName()

    {

        return serverName;

    }

    public void setServerName(String serverName)

    {

        this.serverName = serverName;

    }

    public String getPlayerId()

    {

        return playerId;

    }

    public void setPlayerId(String playerId)

    {

        this.playerId = playerId;

    }

    public String getPlayerName()

    {

        return playerName;

    }

    public void setPlayerName(String playerName)

    {

        this.playerName = playerName;

    }

    public int getPlayerLevel()

    {

        return playerLevel;

    }

    public void setPlayerLevel(int playerLevel)

    {

        this.playerLevel = playerLevel;

    }

    public int getVisible()

    {

        return visible;

    }

    public void setVisible(int visible)

    {

        this.visible = visible;

    }

    public int getState()

    {

        return state;

    }

    /// <summary>
    /// setOrderSuccess sets ORDER_FINISH here, which makes updataOrder skip the order, though it
    /// stays in the list.
    /// </summary>
    public void setState(int state)

    {

        this.state = state;

    }

    public long getOrderDate()

    {

        return orderDate;

    }

    public void setOrderDate(long orderDate)

    {

        this.orderDate = orderDate;

    }

     /// <summary>
     /// Reads fifteen elements in this fixed order, two of them floats and one a long, and returns
     /// the next index.
     /// </summary>
     public int getData(ISFSArray sfsa, int index)

    {
        
        // Each read uses the current index and then moves it on by one, so these calls must follow
        // the server's element order exactly. A single misplaced read shifts every later field and
        // every later order in the array. For example, if the count sits at element 0, the first
        // order fills elements 1 to 15 and the method returns 16.
        setGameOrderId(sfsa.GetUtfString(index++));

        setUserId(sfsa.GetUtfString(index++));
		
		setProductId(sfsa.GetUtfString(index++));
		
		setProductName(sfsa.GetUtfString(index++));
		
		// Price and amount are the only two elements read as floats.
		setProductPrice(sfsa.GetFloat(index++));
		
		setAmount(sfsa.GetFloat(index++));
		
		setServerId(sfsa.GetUtfString(index++));
		
		setServerName(sfsa.GetUtfString(index++));
		
		setPlayerId(sfsa.GetUtfString(index++));
		
		setPlayerName(sfsa.GetUtfString(index++));
		
		setPlayerLevel(sfsa.GetInt(index++));
		
		setVisible(sfsa.GetInt(index++));
		
		setState(sfsa.GetInt(index++));
		
		// The date is the one element read as a long. Reading it with GetInt would break the
		// element order.
		setOrderDate(sfsa.GetLong(index++));
		
		setChannelId(sfsa.GetUtfString(index++));
		
		

        // The returned index points at the next unread element, which is the start of the next
        // order in the array.
        return index;

    }

}

using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The game's bridge to the channel SDK (quicksdk): registers itself as the SDK listener, turns the
/// SDK's answers into the game's flags and screens, keeps the purchase orders that still wait for
/// the server's verification (saved in PlayerPrefs "orderArray", so they survive a restart), and
/// keeps the role info the channel is told about when a role is created, enters the game or changes.
/// </summary>
public class EventHandle : quicksdk.QuickSDKListener
{
    public static EventHandle instance;

    public bool loginFailed;                                   //渠道登录失败，CheckSwithAccount 显示提示
    public bool swithAccount;                                  //注销是为了切换账号
    public Dictionary<string, JsonData> oAODic = new Dictionary<string, JsonData>();  //待验证的订单
    public List<string> currntOrderList = new List<string>();
    public string currentOrderId = string.Empty;
    public JsonData orderData;
    public quicksdk.GameRoleInfo roleInfo;                     //最近一次告诉渠道的角色信息
    public string roleEvent = string.Empty;                    //createRole / enterGame / updateRole

    void Awake()
    {
        instance = this;
        quicksdk.QuickSDK.getInstance().setListener(this);
        LoadOrders();
    }

    /// <summary>
    /// Orders written by NetworkManager.verfiyBuyIapStore and not yet answered by the server.
    /// </summary>
    void LoadOrders()
    {
        oAODic.Clear();
        string saved = PlayerPrefs.GetString("orderArray");
        if (string.IsNullOrEmpty(saved))
        {
            return;
        }
        JsonData orders = JsonMapper.ToObject(saved);
        if (orders == null || !orders.IsArray)
        {
            return;
        }
        for (int i = 0; i < orders.Count; i++)
        {
            JsonData order = orders[i];
            string order_id = order["orderId"].ToString();
            oAODic[order_id] = order;
            if (!currntOrderList.Contains(order_id))
            {
                currntOrderList.Add(order_id);
            }
        }
    }

    void ReportRole(string event_name)
    {
        roleInfo = LocalApi.getGameRoleInfo();
        roleEvent = event_name;
    }

    public void onCreatRole()
    {
        ReportRole("createRole");
    }

    public void onEnterGame()
    {
        ReportRole("enterGame");
    }

    public void onUpdateRoleInfo()
    {
        ReportRole("updateRole");
    }

    public override void onLoginFailed(quicksdk.ErrorMsg errMsg)
    {
        loginFailed = true;
    }

    /// <summary>
    /// A logout asked for by the account switch goes back to the main menu to sign in again; any
    /// other logout leaves the game the same way.
    /// </summary>
    public override void onLogoutSuccess()
    {
        swithAccount = false;
        G_SceneManager.toMainMenuSwitchSdk();
    }

    /// <summary>
    /// Paid: the server adds the goods when the channel tells it; the client only stops waiting.
    /// </summary>
    public override void onPaySuccess(quicksdk.PayResult payResult)
    {
        C_WaiteControl.HideDialog();
    }

    public override void onPayFailed(quicksdk.PayResult payResult)
    {
        C_WaiteControl.HideDialog();
        LocalApi.getInstants().clearCurrentBuyInfo();
    }
}

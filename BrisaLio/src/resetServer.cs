using System;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// One GM request to one server, for the operator panel (GMToolsServer): connects to the server's
/// "host:port", logs into its zone as the given user, sends the request to the extension command
/// and keeps the answer. state: 0 connecting, 1 connected, 2 failed, 3 logged in (request sent),
/// 4 waiting for the answer, 5 answered (msg holds it). Update must be called every frame.
/// </summary>
public class resetServer
{
    public int state;
    public string msg = string.Empty;
    public string zoneName = string.Empty;

    private SmartFox smartFox;
    private ISFSObject request;
    private string cmd = string.Empty;
    private string userName = string.Empty;

    public void init(string server, string m_zoneName, ISFSObject m_request, string m_cmd, string m_userName)
    {
        zoneName = m_zoneName;
        request = m_request;
        cmd = m_cmd;
        userName = m_userName;
        msg = string.Empty;
        state = 0;

        // The address is "host:port".
        string[] address = server.Split(':');
        int port;
        if (address.Length < 2 || !int.TryParse(address[1], out port))
        {
            state = 2;
            return;
        }
        smartFox = new SmartFox(false);
        smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        smartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
        smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
        smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        smartFox.Connect(address[0], port);
    }

    public void Update()
    {
        if (smartFox != null)
        {
            smartFox.ProcessEvents();
        }
    }

    void OnConnection(BaseEvent evt)
    {
        bool success = (bool)evt.Params["success"];
        if (success)
        {
            state = 1;
            smartFox.Send(new LoginRequest(userName, string.Empty, zoneName));
        }
        else
        {
            state = 2;
            dectorySmart();
        }
    }

    void OnConnectionLost(BaseEvent evt)
    {
        // A connection lost after the answer is the server closing it; before, the request failed.
        if (state != 5)
        {
            state = 2;
        }
        dectorySmart();
    }

    void OnLogin(BaseEvent evt)
    {
        state = 3;
        smartFox.Send(new ExtensionRequest(cmd, request));
        state = 4;
    }

    void OnLoginError(BaseEvent evt)
    {
        state = 2;
        dectorySmart();
    }

    /// <summary>
    /// Keeps the answer's "msg" text (empty when the answer has none).
    /// </summary>
    void OnExtensionResponse(BaseEvent evt)
    {
        ISFSObject dataObj = (ISFSObject)evt.Params["params"];
        msg = string.Empty;
        if (dataObj != null && dataObj.ContainsKey("msg"))
        {
            msg = dataObj.GetUtfString("msg");
        }
        state = 5;
        dectorySmart();
    }

    public void dectorySmart()
    {
        if (smartFox != null)
        {
            smartFox.RemoveAllEventListeners();
            smartFox.Disconnect();
            if (smartFox.IsJoining || smartFox.IsConnecting || smartFox.IsConnected)
                smartFox.KillConnection();
            smartFox = null;
        }
    }
}

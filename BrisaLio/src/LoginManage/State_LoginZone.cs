namespace LoginManage
{
	using UnityEngine;
	using System.Collections;
	using Sfs2X.Core;
	using Sfs2X.Entities.Data;
	/// <summary>
	/// Login step that connects the login zone, waits for the anonymous first login and then asks for
	/// loadDevID. Done when the loadDevID reply arrives without a "loadReslut" (a too-old client
	/// gets that field and is sent to logout by LoginZoneManager instead). The reply itself is handled
	/// by LoginZoneManager, which goes on to load the tables.
	/// </summary>
	public class State_LoginZone : LoginManage.LoginState
	{
		bool isFinish = false;
		bool isListen = false;
		System.Collections.IEnumerator LoginManage.LoginState.onEnter()
		{
			isFinish = false;
			// The LoginZoneManager comes from the scene (C_Login instantiates its prefab in Start).
			while (LoginZoneManager.getInstants() == null)
			{
				yield return null;
			}
			LoginZoneManager loginZone = LoginZoneManager.getInstants();
			loginZone.StartConnect();
			isListen = true;
			loginZone.smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
			// A failed or timed-out connection ends in SetBreakLine and logout, which reloads the game.
			while (loginZone.state != LoginZoneManager.enum_state.onFirstLoginSuccess)
			{
				yield return null;
			}
			loginZone.startGetDevID();
		}
		void LoginManage.LoginState.onExit()
		{
			isListen = false;
		}
		bool LoginManage.LoginState.IsFinish()
		{
			return isFinish;
		}
		public State_LoginZone()
		{
		}
		void OnExtensionResponse(BaseEvent evt)
		{
			if (!isListen)
			{
				return;
			}
			string cmd = (string)evt.Params["cmd"];
			if (cmd == "loadDevID")
			{
				ISFSObject dt = (SFSObject)evt.Params["params"];
				if (!dt.ContainsKey("loadReslut"))
				{
					isFinish = true;
				}
			}
		}
	}
}

namespace LoginManage
{
	using UnityEngine;
	using System.Collections;
	/// <summary>
	/// Account login step. Norrenor channels log in through the account screen (LocalApi.ShowLogin,
	/// AlsaVel sends loadLoginInfo); the "ronghe_android" callback sends loadLoginInfo itself; for the
	/// other channels this step sends it once a device id is known (set by the platform through
	/// LocalApi.setDevID, or for the "debug" channel the id chosen in GSLogin2). Done when
	/// LoginZoneManager raises onLoadLoginInfoFinish.
	/// </summary>
	public class State_Login : LoginManage.LoginState
	{
		bool isFinish = false;
		LoginZoneManager loginZone;
		System.Collections.IEnumerator LoginManage.LoginState.onEnter()
		{
			isFinish = false;
			loginZone = LoginZoneManager.getInstants();
			loginZone.onLoadLoginInfoFinish += onLoadLoginInfoFinish;
			LocalApi.ShowLogin();
			if (PlayerDevID.getInstants().IsNorrenorChannel())
			{
				yield break;
			}
			if (string.IsNullOrEmpty(PlayerDevID.getInstants().DevID) && PlayerDevID.getInstants().channelID.Equals("debug"))
			{
				PlayerDevID.getInstants().DevID = GSLogin2.Playeraccountid;
			}
			while (string.IsNullOrEmpty(PlayerDevID.getInstants().DevID))
			{
				yield return null;
			}
			if (!PlayerDevID.getInstants().channelID.Equals("ronghe_android"))
			{
				loginZone.loadLoginInfo("GameLoginManager");
			}
		}
		void LoginManage.LoginState.onExit()
		{
			if (loginZone != null)
			{
				loginZone.onLoadLoginInfoFinish -= onLoadLoginInfoFinish;
			}
			loginZone = null;
		}
		bool LoginManage.LoginState.IsFinish()
		{
			return isFinish;
		}
		public State_Login()
		{
		}
		void onLoadLoginInfoFinish()
		{
			isFinish = true;
		}
	}
}

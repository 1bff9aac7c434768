namespace LoginManage
{
	using UnityEngine;
	using System.Collections;
	/// <summary>
	/// Last login step: the account is logged in. Zone and character choice (MainMenu), the main zone
	/// login, the Loading scene and play all run under it; LoginZoneManager only asks for a zone's
	/// characters in this step. It never finishes: logout restarts the machine (reloadGame).
	/// </summary>
	public class State_Game : LoginManage.LoginState
	{
		System.Collections.IEnumerator LoginManage.LoginState.onEnter()
		{
			yield return null;
		}
		void LoginManage.LoginState.onExit()
		{
		}
		bool LoginManage.LoginState.IsFinish()
		{
			return false;
		}
		public State_Game()
		{
		}
	}
}

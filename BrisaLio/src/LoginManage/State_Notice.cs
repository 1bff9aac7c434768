namespace LoginManage
{
	using UnityEngine;
	using System.Collections;
	/// <summary>
	/// Login notice. As a login step (after the account login) it shows the notice board when the
	/// login reply carried a login notice ("logingonggao") and is done once the player closes the
	/// board; with no notice it is done at once. ShowNotice is also used on its own, when the login
	/// zone cannot be reached, to show the last login notice kept in the player prefs.
	/// </summary>
	public class State_Notice : LoginManage.LoginState
	{
		bool isFinish = false;
		System.Collections.IEnumerator LoginManage.LoginState.onEnter()
		{
			isFinish = false;
			if (string.IsNullOrEmpty(SL_GongGaoManager.GetInstance().GetGongGaoInfoByType("logingonggao")))
			{
				isFinish = true;
				yield break;
			}
			yield return GameLoginManager.getInstane().StartCoroutine(ShowNotice());
			C_MenuGongGaoManager.getInstance().onCloseNoticePad += onCloseNoticePad;
		}
		void LoginManage.LoginState.onExit()
		{
		}
		bool LoginManage.LoginState.IsFinish()
		{
			return isFinish;
		}
		public State_Notice()
		{
		}
		void onCloseNoticePad()
		{
			isFinish = true;
		}
		/// <summary>
		/// Shows the login notice kept in the player prefs on the notice board, once the scene's panel
		/// root (which the board hangs under) exists.
		/// </summary>
		public static System.Collections.IEnumerator ShowNotice()
		{
			while (G_PanelRoot.instance == null)
			{
				yield return null;
			}
			C_MenuGongGaoManager.getInstance().show(G_PlayerPrefsHandler.getInstance().getLoginGongGaoStr());
		}
	}
}

namespace LoginManage
{
	using UnityEngine;
	using System.Collections;
	/// <summary>
	/// Login step that waits for the data tables. The loadDevID reply has already started the asset
	/// check and the table load (MainMenuManager.loginHandler); done when MainMenuManager raises
	/// onFinishLoadTable.
	/// </summary>
	public class State_LoadTable : LoginManage.LoginState
	{
		bool isFinish = false;
		MainMenuManager mainMenu;
		System.Collections.IEnumerator LoginManage.LoginState.onEnter()
		{
			isFinish = false;
			while (MainMenuManager.getInstance() == null)
			{
				yield return null;
			}
			mainMenu = MainMenuManager.getInstance();
			mainMenu.onFinishLoadTable += onFinishLoadTable;
		}
		void LoginManage.LoginState.onExit()
		{
			if (mainMenu != null)
			{
				mainMenu.onFinishLoadTable -= onFinishLoadTable;
			}
			mainMenu = null;
		}
		bool LoginManage.LoginState.IsFinish()
		{
			return isFinish;
		}
		public State_LoadTable()
		{
		}
		void onFinishLoadTable()
		{
			isFinish = true;
		}
	}
}

namespace LoginManage
{
	using UnityEngine;
	using System.Collections;
	/// <summary>
	/// First login step: creates the Config2Loader (kept across scenes), reads config2.txt through it
	/// and starts the local api. Done once config2 is read. A reload finds both already done.
	/// </summary>
	public class State_Config : LoginManage.LoginState
	{
		System.Collections.IEnumerator LoginManage.LoginState.onEnter()
		{
			if (Config2Loader.Instance == null)
			{
				Config2Loader.createInstance();
			}
			LocalApi.initLocalApi();
			// The loader runs the read on its own object, so it is not cut short when this step ends.
			if (!Config2Loader.Instance.loadfinish)
			{
				Config2Loader.Instance.StartCoroutine(Config2Loader.Instance.loadconfig());
			}
			yield return null;
		}
		void LoginManage.LoginState.onExit()
		{
		}
		bool LoginManage.LoginState.IsFinish()
		{
			return Config2Loader.Instance != null && Config2Loader.Instance.loadfinish;
		}
		public State_Config()
		{
		}
	}
}

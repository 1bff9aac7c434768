/*
 * Login state that loads the Loading scene on entry. On exit it marks the first stage done, leaves
 * teach-level mode, returns to the main menu and records the time.
 */
namespace LoginManage
{
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	public class State_TeachLevel : LoginManage.LoginState
	{
		bool isFinish = false;
		float endTime;
		System.Collections.IEnumerator LoginManage.LoginState.onEnter()
		{
			UnityEngine.Application.LoadLevelAsync("Loading");
			yield return null;
		}
		void LoginManage.LoginState.onExit()
		{
			LoginZoneManager.getInstants().finishFristStage();
			PlayerDevID.getInstants().fristStage = false;
			G_GameDataCentre.setTeachLevel(false);
			G_SceneManager.toMainMenu();
			endTime = Time.time;
			if (!PlayerPrefs.HasKey("firsttimeplaygame"))
			{
				PlayerPrefs.SetString("firsttimeplaygame", "false");
			}
			isFinish = false;
		}
		bool LoginManage.LoginState.IsFinish()
		{
			// Reports finished only after OnFinishTeachLevel and more than five seconds past the
			// exit time; onExit resets the flag.
			if (isFinish)
			{
				if (Time.time - endTime > 5f)
				{
					return true;
				}
				return false;
			}
			return false;
		}
		public State_TeachLevel()
		{
		}
		public void OnFinishTeachLevel()
		{
			isFinish = true;
		}
	}
}

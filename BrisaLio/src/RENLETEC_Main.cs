/*
 * Each frame, advances the game controller's logic first, then the world manager's.
 */
using UnityEngine;
/// <summary>
/// 游戏里的main类，每帧驱动战斗系统的逻辑
/// </summary>
public class RENLETEC_Main : MonoBehaviour {


	float fps;

	void  Update () {
		RENLETEC_GameController.getInstance().updataLogic();
		RENLETEC_WorldManager.getInstance().updataLogic();
	}
	void OnGUI()
	{
		if ( Const.Pause_Game_World>0 ) {
			return;
		}
	}
}

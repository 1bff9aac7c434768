/*
 * Runs a small state machine for player AI, calling one state handler per tick chosen by the
 * current state value. The wait state searches the enemy list for a target and moves on to the
 * move state or the move-toward state. Move-toward waits until enemies exist and then returns to
 * wait for another search.
 */
using UnityEngine;
public class Player_AIMod {
	public const int PLAYER_AI_WAIT=0;
	public const int PLAYER_AI_MOVE=1;
	public const int PLAYER_AI_ATTACK=2;
	public const int PLAYER_AI_HURT=3;
	public const int PLAYER_AI_HITDOWN=4;
	public const int PLAYER_AI_MOVETOWARD=5;
	
	/// <summary>
	/// Distance limit used in findNearTarget. An enemy counts only when it is strictly closer than
	/// this.
	/// </summary>
	public const int PLAYER_AI_DETECTED_DISTANTS=300;//怪物检索范围
		
	private bool isRuning;

	//是否在游戏运行中
	
	
	
	private int state;
	
	private Z_Player_Model_PressController controller;
	
	private Z_Collider_Manager target;
	public Player_AIMod() 
	{
		
	}
	/// <summary>
	/// Returns null at once when BattleZoneManager's isServerMode equals 3. Otherwise it walks
	/// enemyList in order and returns the first enemy closer than 300 units. With none in range, or
	/// an empty list, it returns null.
	/// </summary>
	public Z_Collider_Manager findNearTarget(Vector3 position)
	{
		if(BattleZoneManager.getInstants().isServerMode!=3)
		{
			Z_Collider_Manager colliderManager=null;
			for (int i=0; i<G_GameDataCentre.enemyList.Count;i++) {
				Z_Collider_Manager mana=G_GameDataCentre.enemyList[i];
				float f=Vector3.Distance(mana.transform.localPosition,position);
				
				if(f<PLAYER_AI_DETECTED_DISTANTS)
				{
					return mana;
				}
				else
				{
					if(colliderManager==null)
					{
						colliderManager=mana;
					}
					else
					{
						if(f<Vector3.Distance(colliderManager.myTransform.localPosition,position))
						{
							colliderManager=mana;
						}
					}
				}
			}
		}
		return null;
	}
	public int moveToTarget(Vector3 point)
	{
		return 0;
	}
	public void attack(int type)
	{
	}
	/// <summary>
	/// Calls the handler for the current state and returns its value; a state outside 0 to 5 runs
	/// nothing and returns 0. The state field starts at 0, so the first tick runs the wait handler.
	/// </summary>
	public int updataAI()
	{
		int erro=0;
		if(state==PLAYER_AI_WAIT)
		{
			erro=updataPlayerAIWait();
		}
		else if(state==PLAYER_AI_MOVE)
		{
			erro=updataPlayerAiMove();
		}
		else if(state==PLAYER_AI_ATTACK)
		{
			erro=updataPlayerAIAttack();
		}
		else if(state==PLAYER_AI_HURT)
		{
			erro=updataPlayerAIHurt();
		}
		else if(state==PLAYER_AI_HITDOWN)
		{
			erro=updataPlayerAIHitDown();
		}
		else if(state==PLAYER_AI_MOVETOWARD)
		{
			erro=updataPlayerAIMoveToward();
		}
		return erro;
	}
	/// <summary>
	/// 改变当前状态
	/// </summary>
	/// <param name="Newstate">Newstate.</param>
	public void changeState(int Newstate)
	{
		this.state=Newstate;
	}
	/// <summary>
	/// 更新AI等待状态
	/// </summary>
	/// <returns>The player AI wait.</returns>
	public int updataPlayerAIWait()
	{
		if(target==null)
		{
			// The search runs only while no target is held, so an existing target is kept across
			// ticks.
			target=findNearTarget(controller.myTransform.localPosition);
		}
	    if(target!=null)
	    {
	        changeState(PLAYER_AI_MOVE);
	    }
	    else
	    {
			changeState(PLAYER_AI_MOVETOWARD);
    	}
		return 0;
	}
	/// <summary>
	/// 更新AI移动状态
	/// </summary>
	/// <returns>The player AI move.</returns>
	public int updataPlayerAiMove()
	{
		return 0;
	}
	/// <summary>
	/// 更新AI攻击状态
	/// </summary>
	/// <returns>The player AIA ttack.</returns>
	public int updataPlayerAIAttack()
	{
		return 0;
	}
	
	/// <summary>
	/// 更新AI 受伤状态
	/// </summary>
	/// <returns>The player AI hurt.</returns>
	public int updataPlayerAIHurt()
	{
		return 0;
	}
	/// <summary>
	/// 更新AI击倒状态
	/// </summary>
	/// <returns>The player AI hit down.</returns>
	public int updataPlayerAIHitDown()
	{
		return 0;
	}/// <summary>
	/// 更新AI移动朝向状态
	/// </summary>
	/// <returns>The player AI move toward.</returns>
	public int updataPlayerAIMoveToward()
	{
		if(G_GameDataCentre.enemyList.Count>0)
		{
			changeState(PLAYER_AI_WAIT);
		}
		return 4;
	}
	
}

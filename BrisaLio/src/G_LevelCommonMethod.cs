/*
 * Counts live enemies for level logic, either by spirit-type category across the world manager's
 * enemy list or by basic ID within a given list. The category version also clears
 * G_GameDataCentre.isHaveEnemy when none remain and no spawn is running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_LevelCommonMethod {

	public static int getEnemyNum(List<Z_Collider_Manager> enemyList, int type, bool isCheckStartDead,bool isCheckDead ,bool bImmediately=true)
	{
	int count = 0;
	int length = enemyList.Count;
		ArrayList allEnemy = RENLETEC_WorldManager.getInstance().GetEnemyList();
		for (int i=0;i<allEnemy.Count;i++)
		{
		    RENLETEC_ActorControl renletec_control = (RENLETEC_ActorControl)allEnemy[i];
			// The category is spirit_type divided by 1000 using integer division, so "103005"
			// gives 103; actors with controlMode 6 are never counted.
			if (int.Parse(renletec_control.enemy_InfoData.spirit_type)/1000 == type
			&& renletec_control.controlMode != 6)
			{
				if (bImmediately && renletec_control.isDead())
				{
					continue;
				}
				count++;
			}
		}
		if (0 == count && !G_CreateEnemyTools.getInstance().isLoopCreateEnemy)
		{
			G_GameDataCentre.isHaveEnemy = false;
		}
		return count;
	}
	
	public static int getEnemyNum(ArrayList enemyList, int basicID,bool bImmediately=true)
	{
		int count = 0;
		int length = enemyList.Count;
		// Walks the list from the end. With bImmediately false, dead matches are counted too.
		for (int i=length-1;i>-1;i--)
		{
			RENLETEC_ActorBasic renletec_actor = enemyList[i] as RENLETEC_ActorBasic;
			if (renletec_actor.IsThisEnemyBasicID(basicID))
			{
				if (bImmediately && renletec_actor.isDead())
				{
					continue;
				}
				count++;
			}
		}
		return count;
	}
}

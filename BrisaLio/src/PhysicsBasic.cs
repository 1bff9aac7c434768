/*
 * Runs axis-aligned box overlap tests between collider boxes and forwards each hit to the hit
 * actor. updataLogic makes two passes over the world manager's lists. The first tests collider
 * boxes against collider boxes, limited to spirit type 202 on one side and team 0 on the other.
 * The second tests collider boxes against attack boxes. The second box in each pair keeps a list
 * of actor ids it has hit, so each actor is reported to it once.
 */
using System.Collections;

public class PhysicsBasic
{
    public PhysicsBasic()
    {
        
    }

    public static bool boxCollider(RENLETEC_ColliderBox box1,RENLETEC_ColliderBox box2)
    {
        // Boxes overlap when, on every axis, the distance between centres is below half the sum of
        // their sizes. For example, x sizes 2 and 4 give 3: centres 2.5 apart overlap, but 3 apart
        // do not, because the test is strict.
        UnityEngine.Vector3 distancesize = (box1.size + box2.size) / 2;

        UnityEngine.Vector3 distance;
        distance.x = UnityEngine.Mathf.Abs(box1.Realposition.x - box2.Realposition.x);
        distance.y = UnityEngine.Mathf.Abs(box1.Realposition.y - box2.Realposition.y);
        distance.z = UnityEngine.Mathf.Abs(box1.Realposition.z - box2.Realposition.z);

        //这转换之间的碰撞最大距离是distancesize两个值相加的一半 如果距离小于两个半径相加 则是碰撞
        return distancesize.x > distance.x && distancesize.y > distance.y && distancesize.z > distance.z;

    }

    public static void updataLogic()
    {
        ArrayList enemy = RENLETEC_WorldManager.getInstance().ColliderBoxList;
        ArrayList enemeyBulle = RENLETEC_WorldManager.getInstance().AttackBoxList;
        // enemy and player are the same ColliderBoxList, so the first pass compares that list with
        // itself. The Equals check below skips a pair of boxes that belong to one actor.
        ArrayList player = RENLETEC_WorldManager.getInstance().ColliderBoxList;


        for (int i = 0; i < enemy.Count; i++)
        {
            RENLETEC_ColliderBox enemyBox = (enemy[i] as RENLETEC_ColliderBox);

            if (enemyBox.actor_basic.enemy_InfoData == null)
                continue;

            // int.Parse throws if the spirit type is not numeric, so every collider box with enemy
            // data needs a numeric type string.
            if (int.Parse(enemyBox.actor_basic.enemy_InfoData.getSpirit_type()) != 202)
                continue;

            for (int j = 0; j < player.Count; j++)
            {
                RENLETEC_ColliderBox playerBox = (player[j] as RENLETEC_ColliderBox);




                // Only team 0 boxes are targets in this pass. The team check that follows then
                // excludes a type 202 box that is itself on team 0.
                if (playerBox.actor_basic.team_id != 0)
                    continue;

                if (!playerBox.visable)
                {
                    continue;
                }

                if (playerBox.actor_basic.team_id == enemyBox.actor_basic.team_id)
                    continue;
                if (!enemyBox.actor_basic.Equals(playerBox.actor_basic) && boxCollider(enemyBox, playerBox))
                {
                    // The first box's actor p_id is recorded on the second box, so the same
                    // overlap on later calls does not reach recivercollider again.
                    if (!playerBox.getHitPlayerList().Contains(enemyBox.actor_basic.p_id))
                    {
                        recivercollider(enemyBox, playerBox);

                        enemyBox.lastColliderBox = playerBox;
                        playerBox.getHitPlayerList().Add(enemyBox.actor_basic.p_id);
                    }
                }

            }
        }

        for (int i = 0; i < enemy.Count; i++)
        {
            RENLETEC_ColliderBox enemyBox = (enemy[i] as RENLETEC_ColliderBox);
            if (!enemyBox.visable)
            {
                continue;
            }

            for (int j = 0; j < enemeyBulle.Count; j++)
            {
                RENLETEC_ColliderBox playerBox = (enemeyBulle[j] as RENLETEC_ColliderBox);
                if (!playerBox.visable)
                {
                    continue;
                }

                if (playerBox.actor_basic.team_id == enemyBox.actor_basic.team_id)
                    continue;

                if (!enemyBox.actor_basic.Equals(playerBox.actor_basic) && boxCollider(enemyBox, playerBox))
                {
                    if (!playerBox.getHitPlayerList().Contains(enemyBox.actor_basic.p_id))
                    {
                        recivercollider(enemyBox, playerBox);

                        enemyBox.lastColliderBox = playerBox;
                        playerBox.getHitPlayerList().Add(enemyBox.actor_basic.p_id);
                    }
                }

            }
        }
    }

    public static void recivercollider(RENLETEC_ColliderBox colliderInfo, RENLETEC_ColliderBox attackBox)
    {
       
        // The PAOKU level status sends the hit to GL_PaoKuControl; otherwise monsters, bosses and
        // players go through RENLETEC_ActorControl. The following if is separate from this chain,
        // so a non-bullet actor also reaches the reciveCollider call on its base type.
        if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
        {
            (colliderInfo.actor_basic as GL_PaoKuControl).reciveCollider(colliderInfo, attackBox);
        }
        else if (colliderInfo.actor_basic.ActorType == RENLETEC_EnumData.ActorType.MonsterNormal ||
               colliderInfo.actor_basic.ActorType == RENLETEC_EnumData.ActorType.Monster ||
               colliderInfo.actor_basic.ActorType == RENLETEC_EnumData.ActorType.BOSS ||
               colliderInfo.actor_basic.ActorType == RENLETEC_EnumData.ActorType.Player)
        {
            
            (colliderInfo.actor_basic as RENLETEC_ActorControl).reciveCollider(colliderInfo, attackBox);
        }
        if (colliderInfo.actor_basic.ActorType == RENLETEC_EnumData.ActorType.Bullet)
        {
            (colliderInfo.actor_basic as RENLETEC_BulletControl).reciveCollider(colliderInfo, attackBox);
        }
        else
        {
            colliderInfo.actor_basic.reciveCollider(colliderInfo, attackBox);
        }
    }
}

/*
 * Static helpers for AI decisions: distance measures to the current target, target-point
 * calculators that mostly clamp into the map's movable zone, and boolean checks that compare HP,
 * MP, time, hit count, chance, distance, cooldown or nearby counts against a configured value.
 * Most checks turn the value's Enum_AIMathSign into a code, 1 for Lesser and 2 for More, and
 * return false for any other sign. Configured values come from GetValue on the model, so they may
 * be constants or formulas. getMoveToTarget stores its random offset in the control's
 * currentMoveToTargetRandomValue. XByMove, ZByMove and the matching branches of
 * updataDisToTargetCond compare distance against that stored offset, so it must run first for
 * those checks to mean anything. A few checks also write state: updateGroupCD resets a group timer
 * and updataTargetAttackControl accumulates time.
 */
using UnityEngine;

/**
 * 条件检查类的工厂
 * 提供AI行为的基础条件检查与移动坐标计算，param为值或公式
 * */
namespace RENLETEC.AIFun
{
    public static class RENLETEC_AICondCheckFactory
    {
        //-----------------以下为值函数（基础）------------------
        //获得与目标的X轴的距离
        //self指AI对象
        public static float disToTargetX(RENLETEC_AIControl self)
        {
            // Returns 0 when there is no target, the same as when both stand at the same x, so a
            // missing target looks like being in range. Otherwise the result is the absolute local
            // x difference: target x 300 and self x 120 give 180.
            if(self.GetMyTarget() == null)
            {
                return 0;
            }
            if (self == null || self.actor_basic == null || self.GetMyTarget() == null)
            {
                return 0;
            }

            Transform target = self.GetMyTarget().myTransform;
            Transform self1 = self.actor_basic.myTransform;

            if (target == null || target == null)
            {
                //--------------------------------- 异常 ---------------------------------
                Debug.LogError("Exception: AiManager disToTarget  target transform == null!!!");
                LogSender.getInstants().sendLogError("Exception: AiManager disToTarget  target transform == null!!!", "target transform == null!!!");
                return 0;
                //--------------------------------- 异常 ---------------------------------
            }
            float abs = Mathf.Abs(target.localPosition.x - self1.localPosition.x);
            return abs;
        }

        //获得与目标的X和Z轴的距离和
        //self指AI对象
        public static float disToTarget(RENLETEC_AIControl self)
        {
            if(self.GetMyTarget() == null)
            {
                return 0;
            }
            if (self == null || self.actor_basic == null || self.GetMyTarget() == null)
            {
                return 0;
            }

            Transform target = self.GetMyTarget().myTransform;
            Transform self1 = self.actor_basic.myTransform;

            if (target == null || target == null)
            {
                //--------------------------------- 异常 ---------------------------------
                Debug.LogError("Exception: AiManager disToTarget  target transform == null!!!");
                LogSender.getInstants().sendLogError("Exception: AiManager disToTarget  target transform == null!!!", "target transform == null!!!");
                return 0;
                //--------------------------------- 异常 ---------------------------------
            }
            // Sum of the absolute x and z differences, not straight-line distance: differences of
            // 30 on x and 40 on z give 70 rather than 50.
            float abs = Mathf.Abs(target.localPosition.x - self1.localPosition.x) + Mathf.Abs(target.localPosition.z - self1.localPosition.z);
            return abs;
        }

        //获得与目标的Z轴的距离
        //self指AI对象
        public static float disToTargetZ(RENLETEC_AIControl self)
        {
            if(self.GetMyTarget() == null)
            {
                return 0;
            }
            if (self == null || self.actor_basic == null || self.GetMyTarget() == null)
            {
                return 0;
            }

            Transform target = self.GetMyTarget().myTransform;
            Transform self1 = self.actor_basic.myTransform;

            if (target == null || target == null)
            {
                //--------------------------------- 异常 ---------------------------------
                Debug.LogError("Exception: AiManager disToTarget  target transform == null!!!");
                LogSender.getInstants().sendLogError("Exception: AiManager disToTarget  target transform == null!!!", "target transform == null!!!");
                return 0;
                //--------------------------------- 异常 ---------------------------------
            }
            // Same guards as the x version; only the z difference counts, so y height is ignored.
            float abs = Mathf.Abs(target.localPosition.z - self1.localPosition.z);
            return abs;
        }

        //获得与目标的vect
        //self指AI对象
        public static Vector3 getTargetVector(RENLETEC_AIControl self)
        {
            // Returns the target's own local position, not an offset from self; Vector3.zero when
            // no target is set.
            if (self.GetMyTarget() == null)
            {
                return Vector3.zero;
            }

            if (self.GetMyTarget() == null)
            {
                return Vector3.zero;
            }

            Transform target = self.GetMyTarget().myTransform;
            return target.localPosition;
        }
        //--------------------------------------------------------------------------------------------------

        //是否靠近目标（X轴方向）
        public static bool XByMove(RENLETEC_AIControl aiCtrl)
        {
            float dis = disToTargetX(aiCtrl);
            // Arrival test against the x offset stored by getMoveToTarget: a stored x of 80 and a
            // distance of 60 give true, a distance of 90 gives false. A missing target gives
            // distance 0, so this is then true for any non-negative stored offset.
            if (aiCtrl.currentMoveToTargetRandomValue.x >= dis)
            {
                return true;
            }
            return false;

        }

        //是否靠近目标（Z轴方向）
        public static bool ZByMove(RENLETEC_AIControl aiCtrl)
        {
            // The z counterpart of XByMove, using the stored z offset.
            float dis = disToTargetZ(aiCtrl);
            if (aiCtrl.currentMoveToTargetRandomValue.z >= dis)
            {
                return true;
            }
            return false;
        }


        //如果超过地图边界，会停在地图边界上
        public static Vector3 getMoveTo(string type, Vector3 self, float v1, float v2)
        {
            // The type picks the axes: x and z shift only that axis by v1, p shifts x by v1 and z
            // by v2, all puts the point at (v1, self.y, v2). Any other type leaves the point at
            // zero before clamping.
            Vector3 move = Vector3.zero;
            if (type.Equals("x"))
            {
                move.x = self.x + v1;
                move.y = self.y;
                move.z = self.z;
            }
            else if (type.Equals("z"))
            {
                move.x = self.x;
                move.y = self.y;
                move.z = self.z + v1;
            }
            else if (type.Equals("p"))
            {
                move.x = self.x + v1;
                move.y = self.y;
                move.z = self.z + v2;
            }
            else if (type.Equals("all"))
            {
                move.x = v1;
                move.y = self.y;
                move.z = v2;
            }

            // Clamping is skipped only when the current level status type equals
            // Const.LEVEL_STATUS_TYPE_HUSONG; in that case the point may lie outside the borders.
            if (Const.LEVEL_STATUS_TYPE_HUSONG != G_GameDataCentre.currentStatusLevelType)
            {
                move = setInZone(move);
            }

            return move;
        }

        //当超出可移动范围时，会停在可移动范围的边界上
        public static Vector3 setInZone(Vector3 point)
        {
            // X is held 20 units inside the left and right borders and z 5 units inside the down
            // and up borders; with a left border of 0, x -30 becomes 20. Values already inside
            // pass through unchanged.
            float left_x = G_GameDataCentre.getLeftBorder() + 20;
            float right_x = G_GameDataCentre.getRightBorder() - 20;

            if (point.x < left_x)
            {
                point.x = left_x;
            }
            else if (point.x > right_x)
            {
                point.x = right_x;
            }
            if (point.z < G_GameDataCentre.getDownBorder() + 5)
            {
                // This branch rebuilds the vector with y set to 0, while the other three clamps
                // keep y, so points clamped at the down border lose their height.
                point = new Vector3(point.x, 0, G_GameDataCentre.getDownBorder() + 5);
            }
            else if (point.z > G_GameDataCentre.getUpBorder() - 5)
            {
                point.z = G_GameDataCentre.getUpBorder() - 5;
            }
            return point;
        }

        //------------------以下为关系函数(组合值函数)------------------
        /**
         * 检查自身HP
         * 当值在0到1之间时，为百分比，否则为整数
         * @param type 自身类型（玩家，敌人）
         * @param funcInfo 比较符号（小于，大于）与比较值
         * @return 自身hp是否满足条件
         * */
        public static bool updateSelfHP(RENLETEC_AIModel model, int type, CondInfo_CheckValue funcInfo, string actionName)
        {
            // Sign codes: 1 for Lesser, 2 for More, 0 for anything else, which falls through to
            // return false.
            int function = 0;
            if (funcInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funcInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }

            float ruslit = funcInfo.f_value.GetValue(model);
            // A value in (0, 1] is read as a fraction of max HP, so exactly 1 means full HP; 0,
            // negatives and anything above 1 are compared with raw HP, e.g. 1.5 means 1.5 HP.
            if (ruslit > 0 && ruslit <= 1)
            {
                // With current or max HP at 0 no fraction is computed: since the value is positive
                // here, Lesser returns true and More returns false.
                if (model.aicontrol.manager.getSelfHP() == 0 || model.aicontrol.manager.getSelfMaxHP() == 0)
                {
                    if (function == 1)
                    {
                        return ruslit > 0;
                    }
                    else if (function == 2)
                    {
                        return ruslit < 0;
                    }
                }
                else{
                    if (function == 1)
                    {
                        //生命值小于一定量
                        float ssss = (float)(model.aicontrol.manager.getSelfHP() / model.aicontrol.manager.getSelfMaxHP());
                        return ssss < ruslit;
                    }
                    else if (function == 2)
                    {
                        //生命值大于一定量
                        float ssss1 = (float)(model.aicontrol.manager.getSelfHP() / model.aicontrol.manager.getSelfMaxHP());
                        return ssss1 > ruslit;
                    }
                } 
            }
            else
            {
                if (function == 1)
                {
                    // The absolute branch compares current HP against the value, like the ratio
                    // branch: Lesser is true when current HP is below the value.
                    return model.aicontrol.manager.getSelfHP() < ruslit;
                }
                else if (function == 2)
                {
                    // Absolute example: value 50 with HP 40 makes Lesser true and More false.
                    return model.aicontrol.manager.getSelfHP() > ruslit;
                }
            }
            return false;
        }

		//是否坐apc
		public static bool IsApcPlayer(RENLETEC_AIModel model,int type, CondInfo_CheckValue funcInfo, string actionName)
		{
            int function = 0;
			float ruslit =  funcInfo.f_value .GetValue(model);
            if(funcInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funcInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }
			int isCrazy = 0;
			// APC state becomes 0 or 1 before the comparison, so More with 0 is true only for an
			// APC actor and Lesser with 1 only for a non-APC one.
			if(model.aicontrol.manager.getActorBasic().isApc())
			{
				isCrazy = 1;
			}
			if (function == 1)
			{
				return isCrazy < ruslit;
			}
			else if (function == 2)
			{
				return isCrazy > ruslit;
			}

			return false;
		}

        public static bool DisACPScope(RENLETEC_AIModel model, int type, string depend, string actionName)
		{
			// Evaluated only when the manager's type_apc equals its enemy_type; otherwise false
			// without parsing the expression.
			if(model.aicontrol.manager.type_apc.Equals(model.aicontrol.manager.enemy_type))
			{
			Vector3 protect_logic = G_GameDataCentre.mainPlayer.transform.localPosition;
			Vector3 protect_type = model.aicontrol.manager.getMyTransform().localPosition;
			// The expression is DisACPScope, one separator character, then two comma-separated
			// numbers, e.g. DisACPScope:100,50 gives dis1 100 and dis2 50; a missing second number
			// throws.
			depend=depend.Substring("DisACPScope".Length + 1);
			string[] dis=depend.Split(new char[] { ',' });
			float dis1=float.Parse(dis[0]);
				float dis2=float.Parse(dis[1]);
			// True when the main player lies strictly inside a box around this actor, within dis1
			// on x and dis2 on y (not z); with dis1 100 and self x 500, player x must lie between
			// 400 and 600 exclusive.
			if (model.aicontrol.manager.getMyTransform().localPosition.x + dis1 > protect_logic.x)
			{
				if (model.aicontrol.manager.getMyTransform().localPosition.x - dis1 < protect_logic.x)
				{
					if (model.aicontrol.manager.getMyTransform().localPosition.y + dis2   > protect_logic.y)
					{
						if (model.aicontrol.manager.getMyTransform().localPosition.y - dis2 < protect_logic.y)
						{

					return true;
				}
			}
			}
			}
			}
			return false;
		
		}

        /**
         * 检查自身MP
         * 当值在0到1之间时，为百分比，否则为整数
         * @param type 自身类型（玩家，敌人）
         * @param funcInfo 比较符号（小于，大于）与比较值
         * @return 自身mp是否满足条件
         * */
        public static bool updateSelfMP(RENLETEC_AIModel model, int type, CondInfo_CheckValue funcInfo, string actionName)
        {
            int function = 0;
            if (funcInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funcInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }

            float ruslit = funcInfo.f_value.GetValue(model);
            // Same rules as updateSelfHP applied to MP: (0, 1] is a fraction of max MP, and zero
            // MP or max MP makes Lesser true and More false.
            if (ruslit > 0 && ruslit <= 1)
            {
                if (model.aicontrol.manager.getSelfMP() == 0 || model.aicontrol.manager.getSelfMaxMP() == 0)
                {
                    if (function == 1)
                    {
                        return ruslit > 0;
                    }
                    else if (function == 2)
                    {
                        return ruslit < 0;
                    }
                }
                else
                {
                    if (function == 1)
                    {
                        //魔法值小于一定量
                        float ruslit1 = (float)(model.aicontrol.manager.getSelfMP() / model.aicontrol.manager.getSelfMaxMP());
                        return ruslit1 < ruslit;
                    }
                    else if (function == 2)
                    {
                        //魔法值大于一定量
                        float ruslit2 = (float)(model.aicontrol.manager.getSelfMP() / model.aicontrol.manager.getSelfMaxMP());
                        return ruslit2 > ruslit;
                    }
                }
            }
            else
            {
                if (function == 1)
                {
                    return model.aicontrol.manager.getSelfMP() < ruslit;
                }
                else if (function == 2)
                {
                    return model.aicontrol.manager.getSelfMP() > ruslit;
                }
            }
            return false;
        }

        /**
         * 检查概率
         * @param type 0：空闲状态，随机取值；1：执行过程中，取时间线的随机种子
         * @param funInfo 比较符号（小于，大于）与概率值
         * @return 自己是否满足概率条件
         * */
        public static bool updataChance(RENLETEC_AIModel model, int type, CondInfo_CheckValue funInfo)
        {
            int function = 0;
            if (funInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }
            float ruslit = 0;

            ruslit = funInfo.f_value.GetValue(model);
            // A value of 0 short-circuits to false for either sign.
            if (ruslit == 0)
            {
                return false;
            }
            float r = 0;
            // Type 0 draws a new roll each call from getRandomATOB(0, 100) scaled by 1/100; type 1
            // reuses the timeline's randomSeed, so repeated checks within one timeline agree. Any
            // other type leaves the roll at 0.
            if (type == 0)//空闲状态下区分
            {
                r = Z_Tools.getRandomATOB(0, 100) / 100f;
            }
            else if (type == 1)//执行过程中
            {

                r = model.currentAction.currentTimeLine.randomSeed;
            }

            if (function == 1)
            {
                // With value 0.3 and Lesser, a roll of 0.2 passes and 0.5 fails; More inverts
                // this.
                return r < ruslit;
            }
            else if (function == 2)
            {
                return r > ruslit;
            }
            return false;
        }

        /**
         * 检查已被点击数
         * @param type 自身类型（玩家，敌人）
         * @param funcInfo 比较符号（小于，大于）与比较值
         * @return 被击数是否满足条件
         * */
        public static bool updateHittedNum(RENLETEC_AIModel model, int type, CondInfo_CheckValue funcInfo, string actionName)
        {
            int function = 0;
            float ruslit = funcInfo.f_value.GetValue(model);
            if (funcInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funcInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }

            // Compares the hit counter kept on the actor's collider box; the value is a plain
            // count, never a fraction.
            int hitnum = model.aicontrol.actor_basic.colliderBox.count_hit_num;
            if (function == 1)
            {
                return hitnum < ruslit;
            }
            else if (function == 2)
            {
                return hitnum > ruslit;
            }
            return false;
        }

        /**
         * 检查目标HP
         * 当值在0到1之间时，为百分比，否则为整数
         * @param type 自身类型（玩家，敌人）
         * @param funcInfo 比较符号（小于，大于）与比较值
         * @return 目标hp是否满足条件
         * */
        public static bool updateTargetHP(RENLETEC_AIModel model, int type, CondInfo_CheckValue funcInfo, string actionName)
        {
            int function = 0;
            if (funcInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funcInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }

            float ruslit = funcInfo.f_value.GetValue(model);

            // No target gives false for every sign and value.
            RENLETEC_ActorBasic target = model.aicontrol.GetMyTarget();
            if (target == null)
            {
                return false;
            }
            // Same split as updateSelfHP: (0, 1] is a fraction of the target's max HP, other
            // values are raw HP.
            if (ruslit > 0 && ruslit <= 1)
            {
                if (function == 1)
                {
                    // In the fraction branch Lesser is true when the target's HP ratio is below
                    // the value. There is no zero-max guard on the target here.
                    return (float)(target.getMyHp() / target.getMaxHp()) < ruslit;
                }
                else if (function == 2)
                {
                    return (float)(target.getMyHp() / target.getMaxHp()) > ruslit;
                }
            }
            else
            {
                if (function == 1)
                {
                    return target.getMyHp() < ruslit;
                }
                else if (function == 2)
                {
                    return target.getMyHp() > ruslit;
                }
            }
            return false;
        }

        /**
		 * 检查移动是否结束
		 * @param model
		 * @param type
		 * @return 
		 */
        public static bool isMoveEnd(RENLETEC_AIModel model, int type)
        {
            Vector3 start = model.aicontrol.actor_basic.moveToPoint;
            Vector3 self = model.aicontrol.actor_basic.myTransform.localPosition;
            // Arrival needs RENLETEC_Common.rongCuo to accept moveToPoint against the current
            // position with arguments 10 and 10, and the timeline's running time to be above 0, so
            // it reports false while that time is still 0.
            if (RENLETEC_Common.rongCuo(start, self, 10, 10) && model.currentAction.currentTimeLine.cotinueTime > 0)
            {
                return true;
            }
            return false;
        }

        /**
		 * 检查是否没有敌人
		 * @param model
		 * @param type
		 * @return 
		 */
        public static bool isNoEnemy(RENLETEC_AIModel model, int type)
        {
            // True only when the world manager's enemy list holds exactly one entry; an empty list
            // gives false.
            if (RENLETEC_WorldManager.getInstance().GetEnemyList().Count == 1)
            {
                return true;
            }
            return false;
        }

        /**
         * 检查主行为是否结束
         * @param model
         * @param type
         * @return 
         */
        public static bool updateTimeLineOver(RENLETEC_AIModel model, int type)
        {
            // With no current action this reports false rather than finished.
            if (model.currentAction != null)
            {
                return model.currentAction.timeLineOver;
            }
            return false;
        }

        //------------------以下为数值公式函数------------------

        /**
         * 计算目标坐标
         * forX,forZ表示随机坐标范围
         * 范围小，随机性小，能准确打到目标，通过此参数可调整命中率
         * */
        public static Vector3 getMoveToTarget(Vector3 target, Vector3 self, float adjX1, float adjx2, float adjz1, float adjZ2, RENLETEC_AIModel model)
        {
            Vector3 random = Vector3.zero;
            // Offsets are drawn per axis from the given ranges; a narrow range lands the point
            // close to the target.
            random.x = Z_Tools.getRandomATOB(adjX1, adjx2);
            random.z = Z_Tools.getRandomATOB(adjz1, adjZ2);
            Vector3 p = Vector3.zero;
            // The point goes on the target's side facing self: target x 500, self x 100 and offset
            // 80 give 420; with self at 700 instead it gives 580. Ties on x or z go to the else
            // branch.
            if (target.x > self.x)//行为发起方在左，目标在荧幕右侧
            {
                p.x = target.x - random.x;
            }
            else//行为方在右侧，目标在荧幕左侧，应该跑道目标的右侧
            {
                p.x = target.x + random.x;
            }

            if (target.z > self.z)
            {
                p.z = target.z - random.z;
            }
            else
            {
                p.z = target.z + random.z;
            }

            // The result's y is always 0, because p starts at zero and only x and z are set.
            p = setInZone(p);
            // The offset is stored on the control so XByMove and ZByMove can treat the actor as
            // arrived once its distance is within it.
            model.aicontrol.currentMoveToTargetRandomValue = random;
            return p;
        }

        //以某一坐标范围内的点，移动一定距离，带有前后方位判断，并有可能回头
        public static Vector3 getLevelToTarget(Vector3 target, Vector3 self, float backRate)
        {
            Vector3 p = Vector3.zero;
            float r = Z_Tools.getRandomATOB(0, 1);
            // backRate acts as a probability against a getRandomATOB(0, 1) draw: when it is at
            // least the draw, x goes past the target on the far side from self; otherwise x stays
            // on self's side of the target.
            if (backRate >= r)
            {
                if (target.x >= self.x)
                {
                    // The random factor is truncated to an int before multiplying, so the x offset
                    // is a multiple of 200.
                    p.x = target.x + (int)Z_Tools.getRandomATOB(2, 5) * 200;
                }
                else if (target.x < self.x)
                {
                    p.x = target.x - (int)Z_Tools.getRandomATOB(2, 5) * 200;
                }
            }
            else
            {
                if (target.x >= self.x)
                {
                    p.x = target.x - (int)Z_Tools.getRandomATOB(2, 5) * 200;
                }
                else if (target.x < self.x)
                {
                    p.x = target.x + (int)Z_Tools.getRandomATOB(2, 5) * 200;
                }
            }

            r = Z_Tools.getRandomATOB(0, 1);
            // If the chosen x is exactly 0, e.g. target x 400 with an offset of 400 toward zero, a
            // coin flip picks a side again.
            if (p.x == 0)
            {
                if (r < 0.5)
                {
                    p.x = target.x - (int)Z_Tools.getRandomATOB(2, 5) * 200;
                }
                else
                {
                    p.x = target.x + (int)Z_Tools.getRandomATOB(2, 5) * 200;
                }
            }

            r = Z_Tools.getRandomATOB(0, 1);
            // With a draw below 0.7, z moves toward self's side by a multiple of 100; otherwise z
            // stays 0 and the next block picks a random side.
            if (target.z >= self.z && r < 0.7)
            {
                p.z = target.z - (int)Z_Tools.getRandomATOB(1, 5) * 100;
            }
            else if (target.z < self.z && r < 0.7)
            {
                p.z = target.z + (int)Z_Tools.getRandomATOB(1, 5) * 100;
            }
            r = Z_Tools.getRandomATOB(0, 1);
            // This covers both the skipped case above and a computed z of exactly 0.
            if (p.z == 0)
            {
                if (r < 0.5)
                {
                    p.z = target.z - (int)Z_Tools.getRandomATOB(1, 5) * 100;
                }
                else
                {
                    p.z = target.z + (int)Z_Tools.getRandomATOB(1, 5) * 100;
                }
            }

            // Only setInZone bounds the result; unlike getMoveTo, the level status type is not
            // consulted.
            p = setInZone(p);
            return p;
        }

        /**
         * 检查时间条件，条件语句对时间判断，不判断行为是否结束
         * 小于N表示此行为执行前要用这个时间等待时间段，
         * 大于N表示行为要执行一段时间后终止，防止循环表现被卡死
         * N为实数
         * @param model 
         * @param funInfo 比较符号（小于，大于）与时间值
         * @param type 0：行为持续时间；其他：时间线持续时间
         * @return 
         */
        public static bool updataTimeCond(RENLETEC_AIModel model, CondInfo_CheckValue funInfo, int type)
        {
            int function = 0;
            float ruslit = 0;

            // AnalysisForCheckSize always returns true, so this guard never returns early; it only
            // fills the sign code and value.
            if (!AnalysisForCheckSize(model, funInfo, ref function, ref ruslit)) { return false; } 
            float temp = 0f;
            // Type 0 measures the whole action's running time, every other type the current
            // timeline's; Lesser with 2 holds until that time reaches 2, More only once it exceeds
            // 2.
            if (type == 0)
            {
                temp = model.currentAction.cotinueTime;
            }
            else
            {
                temp = model.currentAction.currentTimeLine.cotinueTime;
            }

            if (function == 1)
            {
                return temp < ruslit;
            }
            else if (function == 2)
            {
                return temp > ruslit;
            }
            return false;
        }

        /// <summary>
        /// 检查时间条件：取得范围内随机时间作为动作间隔,另一个是小于或大于该时间
        /// </summary>
        /// <param name="model"></param>
        /// <param name="funInfo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool updataRandTimeCond(RENLETEC_AIModel model, CondInfo_CheckValueInRandamRange funInfo, int type)
        {
            int function = 0;
            if (funInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }
            float actime = 0f;
            float temp = 0f;
            // Type 0 draws a fresh threshold between the two values on every call, so it can
            // differ between checks; type 1 uses the timeline's stored randomTime, which stays
            // fixed. Other types leave both at 0, so neither sign passes.
            if (type == 0)
            {
                float time1 = funInfo.f_value1.GetValue(model);
                float time2 = funInfo.f_value2.GetValue(model);
                actime = Z_Tools.getRandomATOB(time1, time2);
                temp = model.currentAction.cotinueTime;
            }
            else if(type == 1)
            {
                actime = model.currentAction.currentTimeLine.randomTime;
                temp = model.currentAction.currentTimeLine.cotinueTime;
            }

            if (function == 1)
            {
                return temp < actime;
            }
            else if (function == 2)
            {
                return temp > actime;
            }
            return false;
        }

        /**
         * 检查坐标条件，条件语句对坐标判断
         * 有X，Z或者 X与Z之和
         * N为实数
         * @param model 
         * @param funInfo 坐标类型、比较符号（小于，大于）与距离值
         * @return 
         */
        public static bool updataDisToTargetCond(RENLETEC_AIModel model, CondInfo_DisToTarget funInfo = null)
        {
            int function = 0;

            // X and Z pick single-axis distance; any name other than X, Z, XByMove or ZByMove
            // falls to the summed x plus z distance.
            if (funInfo.funName == CondInfo_DisToTarget.Enum_FunName.X)
            {
                function = 1;
            }
            else if (funInfo.funName == CondInfo_DisToTarget.Enum_FunName.Z)
            {
                function = 2;
            }

            // The ByMove names ignore the sign and value and compare distance with the offset
            // stored by getMoveToTarget, as XByMove and ZByMove do.
            if (funInfo.funName == CondInfo_DisToTarget.Enum_FunName.XByMove)
            {
                 float dis = disToTargetX(model.aicontrol);
                if (model.aicontrol.currentMoveToTargetRandomValue.x >= dis)
                {
                    return true;
                }
                return false;
            }
            else if (funInfo.funName == CondInfo_DisToTarget.Enum_FunName.ZByMove)
            {
                float dis = disToTargetZ(model.aicontrol);
                if (model.aicontrol.currentMoveToTargetRandomValue.z >= dis)
                {
                    return true;
                }
                return false;
            }

            else
            {
                float value = 0;
                if (function == 1)
                {
                    value = disToTargetX(model.aicontrol);
                }
                else if (function == 2)
                {
                    value = disToTargetZ(model.aicontrol);
                }
                else
                {
                    value = disToTarget(model.aicontrol);
                }
                // A sign other than Lesser or More falls through to false.
                float ruslit = funInfo.f_value.GetValue(model);
                if (funInfo.mathSign == Enum_AIMathSign.Lesser)
                {
                    return value < ruslit;
                }
                else if (funInfo.mathSign == Enum_AIMathSign.More)
                {
                    return value > ruslit;
                }
            }
            return false;
        }

        /**
         * 检查寻找到攻击目标
         * @param model 
         * @param type
         * @return 
         */
        public static bool updataFindTarget(RENLETEC_AIModel model, int type)
        {
            return !(model.aicontrol.GetMyTarget() == null);
        }

        /**
         * 检查行为是否循环结束
         * 0为空闲查询（返回行为的循环结束标记）；1为循环检查（检查动画是否播放结束）
         * @param model 
         * @param type
         * @return 
         */
        public static bool updataLoopOver(RENLETEC_AIModel model, int type)
        {
            if (type == 1)
            {
                // Type 1 reports false while the timeline's running time is 0, and consults the
                // animation only once it is past frame 0, so a clip that has not started is not
                // taken as finished.
                if (model.currentAction.currentTimeLine.cotinueTime == 0)
                {
                    return false;
                }
                else
                {
                    if (model.aicontrol.actor_basic.animaControll != null)
                    {
                        if (model.aicontrol.actor_basic.animaControll.currentFrame > 0)
                        {
                            return model.aicontrol.actor_basic.animaControll.isAnimationPlayOver();
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Every other type returns the action's stored loopOver flag.
                return model.currentAction.loopOver;
            }
        }

        public static bool updataTargetAttackControl(RENLETEC_AIModel model, int type)
        {
            // Actor state 0 makes the check true; any other state adds this frame's deltaTime to
            // the action's TargetAttackControl while it is non-negative, so a negative value stops
            // the accumulation, and the check returns false.
            if (model.aicontrol.actor_basic.currentState == 0)
            {
                return true;
            }
            else
            {
                if (model.currentAction.TargetAttackControl >= 0)
                {
                    model.currentAction.TargetAttackControl += Time.deltaTime;
                }
            }
            return false;
        }

        public static bool updataPlayerAttack(RENLETEC_AIModel model, int type)
        {
            RENLETEC_ActorBasic temp = model.aicontrol.GetMyTarget();
            if (temp == null)
            {
                return false;
            }
            // True only for target states 20 and 100; a missing target gives false.
            if (temp.currentState == 20 || temp.currentState == 100)
            {
                return true;
            }
            return false;
        }













        //---------------------  ai降智  ---------------------
        //【条件检测分类：做所有写代码方式的检测如检测时间，坐标，自身hp】
        private static bool AnalysisForCheckSize(RENLETEC_AIModel model, CondInfo_CheckValue funInfo, ref int function, ref float ruslit)
        {
            if (funInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }
            ruslit = funInfo.f_value.GetValue(model);
            // Always returns true; a sign other than Lesser or More leaves function untouched, so
            // callers that start it at 0 end up returning false.
            return true;
        }

        public static bool updataHp(RENLETEC_AIModel model, int type, CondInfo_CheckValue funInfo)
        {
            int function = 0;
            float ruslit = 0;
            if (!AnalysisForCheckSize(model, funInfo, ref function, ref ruslit)) { return false; } 
            float hp = model.aicontrol.actor_basic.getMyHp();
            // Here the value is always a fraction of max HP, unlike updateSelfHP: value 0.5 with
            // max HP 1000 gives a threshold of 500.
            ruslit = model.aicontrol.actor_basic.getMaxHp() * ruslit;
            if (function == 1)
            {
                return hp < ruslit;
            }
            else if (function == 2)
            {
                return hp > ruslit;
            }
            return false;
        }

        public static bool updataTargetHp(RENLETEC_AIModel model, int type, CondInfo_CheckValue funInfo)
        {
            int function = 0;
            float ruslit = 0;
            if (!AnalysisForCheckSize(model, funInfo, ref function, ref ruslit)) { return false; } 

            RENLETEC_ActorBasic target = model.aicontrol.GetMyTarget();
            if(target == null)
            {
                return false;
            }
            float hp = target.getMyHp();
            // Same fraction rule for the target; no target gives false before any HP is read.
            ruslit = target.getMaxHp() * ruslit;
            if (function == 1)
            {
                return hp < ruslit;
            }
            else if (function == 2)
            {
                return hp > ruslit;
            }
            return false;
        }

        /**
         * 检查技能冷却时间
         * @param model
         * @param type 0：取行为的剩余冷却时间；其他：按0处理
         * @param funInfo 比较符号（小于，大于）与时间值
         * @param actionName 行为名
         * @return 
         */
        public static bool updataCoolDown(RENLETEC_AIModel model, int type, CondInfo_CheckValue funInfo, string actionName)
        {
            int function = 0;
            float ruslit = 0;
            if (!AnalysisForCheckSize(model, funInfo, ref function, ref ruslit)) { return false; } 

            float cd = 0;
            if (type == 0)
            {
                // Type 0 reads the remaining cooldown of the action named by actionName; other
                // types treat the cooldown as 0, so Lesser with a positive value passes and More
                // fails.
                RENLETEC_AIAction action = model.getAction(actionName);
                cd = action.leftTime;
            }
            else
            {
                cd = 0;
            }
            if (function == 1)
            {
                return cd < ruslit;
            }
            else if (function == 2)
            {
                return cd > ruslit;
            }
            return false;
        }

        /**
         * Group的CD检查
         * */
        public static bool updateGroupCD(RENLETEC_AIModel model, int type, string depend, string actionName)
        {
            // The first character of depend is dropped; the rest is a group name, then } for
            // greater-than or { for less-than, then an integer. Any character followed by g1}3
            // gives group g1, refer 3 and method 2.
            string scope = depend.Substring(1);
            int method = 0;//无0， 小于1，大于2
            int refer = 0;
            string tar = scope;

            // A string holding both braces is parsed as greater-than, because } is tested first.
            if (tar.Contains("}"))
            {
                string[] nas = tar.Split(new char[] { '}' }, System.StringSplitOptions.RemoveEmptyEntries);
                tar = nas[0];
                refer = int.Parse(nas[1]);
                method = 2;
            }
            else if (tar.Contains("{"))
            {
                string[] nas = tar.Split(new char[] { '{' }, System.StringSplitOptions.RemoveEmptyEntries);
                tar = nas[0];
                refer = int.Parse(nas[1]);
                method = 1;
            }

            // A refer of 0, or a string with no brace, never passes, so a zero threshold always
            // yields false.
            if (refer != 0)
            {
                // Every entry whose name matches is tried in list order; the first one meeting the
                // condition has its timer reset to 0 before returning true, so a passing check
                // also restarts that group's timer.
                foreach (AIGroupCDView cd in model.GroupCDList)
                {
                    if (cd.groupName.Equals(tar))
                    {
                        if (method == 2)
                        {
                            if (cd.time > refer)
                            {
                                cd.time = 0;
                                return true;
                            }
                        }
                        else if (method == 1)
                        {
                            if (cd.time < refer)
                            {
                                cd.time = 0;
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /**
         * 检查场景上怪兽数量（需要一定范围）
         * @param model
         * @param type
         * @param funcInfo 比较符号、数量与X、Z范围
         * @return 
         */
        public static bool updateMonsterInScope(RENLETEC_AIModel model, int type, CondInfo_NumInScope funcInfo, string actionName)
        {
            int function = 0;
            int num = funcInfo.num.GetValue(model);

            if (funcInfo.mathSigh == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funcInfo.mathSigh == Enum_AIMathSign.More)
            {
                function = 2;
            }

            float px = funcInfo.x.GetValue(model);
            float pz = funcInfo.z.GetValue(model);
            int num_new = 0;
            // Counts each non-null entry of G_GameDataCentre.enemyList whose transform lies inside
            // the open box of half-widths px on x and pz on z around this actor; with px 200 and
            // self x 1000, x must lie between 800 and 1200 exclusive.
            foreach (Z_Collider_Manager temp in G_GameDataCentre.enemyList)
            {
                if (temp == null || temp.myTransform == null)
                {
                    continue;
                }
                if (((model.aicontrol.manager.getMyTransform().localPosition.x + px > temp.myTransform.localPosition.x) && (model.aicontrol.manager.getMyTransform().localPosition.x - px < temp.myTransform.localPosition.x)) &&
                    ((model.aicontrol.manager.getMyTransform().localPosition.z + pz > temp.myTransform.localPosition.z) && (model.aicontrol.manager.getMyTransform().localPosition.z - pz < temp.myTransform.localPosition.z)))
                {
                    num_new++;
                }
            }
            // The count is compared with num from funcInfo; Lesser with 3 passes for 0 to 2
            // enemies.
            if (function == 1)
            {
                return num_new < num;
            }
            else if (function == 2)
            {
                return num_new > num;
            }
            return false;
        }

        /**
         * 检查场景上物品数量（需要一定范围）
         * @param model
         * @param type
         * @param funcInfo 比较符号、数量与X、Y范围
         * @return 
         */
        public static bool updateItemInScope(RENLETEC_AIModel model, int type, CondInfo_NumInScope funcInfo, string actionName)
        {
            int function = 0;
            int num = funcInfo.num.GetValue(model);

            if (funcInfo.mathSigh == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funcInfo.mathSigh == Enum_AIMathSign.More)
            {
                function = 2;
            }

            float px = funcInfo.x.GetValue(model);
            float pz = funcInfo.z.GetValue(model);
            int num_new = 0;
            // With no fight manager, item manager or item list the check is false for every sign.
            if (G_FightManager.getInstance() == null || G_FightManager.getInstance().item_manager == null || G_FightManager.getInstance().item_manager.item_list == null)
            {
                return false;
            }
            foreach (Z_FightUI_Item temp in G_FightManager.getInstance().item_manager.item_list)
            {
                if (temp != null && !temp.isPickUp)
                {
                    // Only items not yet picked up count, and unlike the monster check this box
                    // uses y for the second axis, with pz as its half-height.
                    if (((model.aicontrol.manager.getMyTransform().localPosition.x + px > temp.transform.localPosition.x) && (model.aicontrol.manager.getMyTransform().localPosition.x - px < temp.transform.localPosition.x)) &&
                        ((model.aicontrol.manager.getMyTransform().localPosition.y + pz > temp.transform.localPosition.y) && (model.aicontrol.manager.getMyTransform().localPosition.y - pz < temp.transform.localPosition.y)))
                    {
                        num_new++;
                    }
                }
            }
            if (function == 1)
            {
                return num_new < num;
            }
            else if (function == 2)
            {
                return num_new > num;
            }
            return false;
        }

        /// <summary>
        /// 检查背包空位
        /// </summary>
        /// <param name="model"></param>
        /// <param name="type"></param>
        /// <param name="funcInfo"></param>
        /// <param name="actionName"></param>
        /// <returns></returns>
        public static bool updateBackpackSpace(RENLETEC_AIModel model, int type, CondInfo_CheckValue funcInfo, string actionName)
        {
            int function = 0;
            float ruslit = funcInfo.f_value.GetValue(model);

            if (funcInfo.mathSign == Enum_AIMathSign.Lesser)
            {
                function = 1;
            }
            else if (funcInfo.mathSign == Enum_AIMathSign.More)
            {
                function = 2;
            }

            // Compares the manager's count of empty backpack boxes with the value; the value is
            // never read as a fraction.
            int back = model.aicontrol.manager.getEmptyBoxNum();
            if (function == 1)
            {
                return back < ruslit;
            }
            else if (function == 2)
            {
                return back > ruslit;
            }
            return false;
        }


        public static bool updateIsCanUseItem(RENLETEC_AIModel model, int type, CondInfo_Value funcInfo, string actionName)
        {

            // Only a live, non-APC actor can use items. The cast assumes the actor basic is an
            // RENLETEC_ActorControl.
            if (model.aicontrol.manager.getActorBasic() != null && !model.aicontrol.manager.isDeah() && !model.aicontrol.manager.getActorBasic().isApc())
            {
                int skillId = funcInfo.value.GetValue(model);
                return (model.aicontrol.manager.getActorBasic() as RENLETEC_ActorControl).isCanUseItem(skillId);
            }
            return false;
        }

    }
}

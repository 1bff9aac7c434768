/*
 * Runs the AI for one actor. It holds the actor, its AI object manager and its RENLETEC_AIModel,
 * chooses a target and keeps the actor facing it. initPlayer or InitEnemy must run first, because
 * they set manager, actor_basic, AImodel and the hatred area that UpdateAI and its helpers read.
 * Each UpdateAI call, unless the AI is paused or the actor is in state 220 or 230, refreshes the
 * hatred list from the world's actor list, updates facing and then lets the model step; in server
 * mode only facing is updated. Hit reactions, rebellion team switches and received behaviours
 * change the model's current action or the target directly.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RENLETEC
{
	public class RENLETEC_AIControl
	{
        public string aimodeName = "zomie";
        public RENLETEC_AIModel AImodel;
        public static int playerTeamId = 101; //正常玩家team_id
		/// <summary>
		/// Candidate targets found by UpdateHatred, kept sorted by ascending disTOTarget so that
		/// index 0 is the nearest.
		/// </summary>
		public ArrayList hatred_list = new ArrayList ();
		/// <summary>
		/// Seconds since the last forced reset. Because it starts at 20, above the 2-second limit
		/// in UpdateHatred, the first call resets the list and target at once.
		/// </summary>
		private float change_target_time = 20;
		/// <summary>
		/// Current target, or null for none. Always read and written through GetMyTarget and
		/// SetMyTarget, and cleared once the target is found dead.
		/// </summary>
		private RENLETEC_ActorBasic target;

        public RENLETEC_AI_Object_Manager manager;
        public RENLETEC_ActorBasic actor_basic;

        /// <summary>
        /// Half-width and half-height of the search box that IsInMyHatredArea uses, set through
        /// SetHatredArea.
        /// </summary>
        private float hatred_area_w;
        private float hatred_area_h;
		private bool isPauseAI = false;
		public float keepMoveCD = 0;

        // 避免AI每次update都需要调用随机函数而引起性能问题
        // 改为在state开始时调用一次
        public Vector3 currentMoveToTargetRandomValue;

        /// <summary>
        /// Static team ids are shared by every instance. The rebellion methods switch this actor
        /// between disorderTeamId and monsterTeamId.
        /// </summary>
        public static int disorderTeamId = 301; //暴乱team_id
        public static int monsterTeamId = 401;  //怪物
        //设置AI动作，强制AI改变当前动作
        public string lockedAction;

        //跳跃的上次状态
        private float last_jump_state = 0;//0为正常,1为上升，2为下降

        /// <summary>
        /// Loads the player's model from the AI manager by name. Outside server mode the name set
        /// depends on subState 15, subState 1, actor type 3 or none of these, with one name per
        /// profession; in server mode only the last set is used. A profession matching none of the
        /// three constants leaves AImodel as it was before init is called on it.
        /// </summary>
        public void loadPlayerAI(int profession, RENLETEC_ActorControl manager1)
        {
            if (BattleZoneManager.getInstants().isServerMode == 0)
            {
                if (BattleZoneManager.getInstants().subState == 15)
                {
                    switch (profession)
                    {
                        case Const.PLAYER_KIND_CK:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("zhanshi_wangcheng");
                            break;
                        case Const.PLAYER_KIND_XSS:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("fashi_wangcheng");
                            break;
                        case Const.PLAYER_KIND_MX:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("cike_wangcheng");
                            break;
                    }
                }
                else if (BattleZoneManager.getInstants().subState == 1)
                {
                    switch (profession)
                    {
                        case Const.PLAYER_KIND_CK:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("zhanshi_zhenwu");
                            break;
                        case Const.PLAYER_KIND_XSS:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("fashi_zhenwu");
                            break;
                        case Const.PLAYER_KIND_MX:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("cike_zhenwu");
                            break;
                    }
                }
                else if (manager1.ActorType == 3)
                {
                    switch (profession)
                    {
                        case Const.PLAYER_KIND_CK:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("zhanshi_guyong");
                            break;
                        case Const.PLAYER_KIND_XSS:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("fashi_guyong");
                            break;
                        case Const.PLAYER_KIND_MX:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("cike_guyong");
                            break;
                    }
                }
                else
                {
                    switch (profession)
                    {
                        case Const.PLAYER_KIND_CK:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("zhanshi_guaji");
                            break;
                        case Const.PLAYER_KIND_XSS:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("fashi_guaji");
                            break;
                        case Const.PLAYER_KIND_MX:
                            AImodel = RENLETEC_AIManager.getInstants().getAiModel("cike_guaji");
                            break;
                    }
                }
            }
            else
            {
                //联机模式下的玩家AImodel
                switch (profession)
                {
                    case Const.PLAYER_KIND_CK:
                        AImodel = RENLETEC_AIManager.getInstants().getAiModel("zhanshi_guaji");
                        break;
                    case Const.PLAYER_KIND_XSS:
                        AImodel = RENLETEC_AIManager.getInstants().getAiModel("fashi_guaji");
                        break;
                    case Const.PLAYER_KIND_MX:
                        AImodel = RENLETEC_AIManager.getInstants().getAiModel("cike_guaji");
                        break;
                }
            }
            AImodel.init(this);
        }

        public void initPlayer(int profession, RENLETEC_ActorControl manager1)
		{
			// The manager, actor and cleared target are set before the model loads. HaredScope is
			// read only after AImodel exists.
			RENLETEC_AI_Object_Manager m_manager = new RENLETEC_AI_Object_Manager ();
			m_manager.setActorType (m_manager.type_player);
			m_manager.setActorBasic (manager1);
			this.manager = m_manager;
			this.actor_basic = manager1;
			SetMyTarget (null);
			loadPlayerAI(profession,manager1);

			//设置索敌范围
			string hatredArea = AImodel.getVariable ("HaredScope");
			// HaredScope must hold two numbers as "w,h". For example, "300,80" gives a box
			// reaching 300 to each side on x and 80 on y.
			float area_w = float.Parse (hatredArea.Split (',') [0]);
			float area_h = float.Parse (hatredArea.Split (',') [1]);
			SetHatredArea (area_w,area_h);

            //删除玩家无法使用的技能时间线
            ArrayList actionList = AImodel.ActionList;
            foreach (RENLETEC_AIAction a in actionList)
            {
                ArrayList delList = new ArrayList();
                // Matching time lines are collected in delList and removed after the index loop,
                // so removals do not shift the indexes still to be visited. An Anim of "skill3"
                // gives skillIndex 3, and a slot index of -1 drops that time line.
                for (int indx = 0; indx < a.timeLineList.Count; indx++)
                {
                    RENLETEC_AITimeLine tempTimeLine = a.timeLineList[indx] as RENLETEC_AITimeLine;
                    if (tempTimeLine.Anim.Contains("skill"))
                    {
                        int skillIndex = int.Parse(tempTimeLine.Anim.Substring("skill".Length));
                        int skillSlotIndex = manager1.getPlayerManager().getSkillManager().PlayerGetSkillIndexByState(skillIndex, manager1.getPlayerManager());
                        if (skillSlotIndex == -1)
                        {
                            delList.Add(tempTimeLine);
                        }
                    }
                }

                foreach (RENLETEC_AITimeLine del in delList)
                {
                    a.timeLineList.Remove(del);
                }
            }

		}
		public void InitEnemy(string aimod, RENLETEC_ActorBasic actor_basic, string type)
		{ 
			// actor_basic must be a RENLETEC_ActorControl, as the cast below requires. The hatred
			// area first comes from the monster data's hatredRange, two ints, and is then replaced
			// by the model's HaredScope when that is non-empty.
			RENLETEC_AI_Object_Manager m_manager = new RENLETEC_AI_Object_Manager ();
			m_manager.setActorType (m_manager.type_enemy);
			m_manager.setActorBasic (actor_basic);
			this.manager = m_manager;
			this.actor_basic = actor_basic;

			Monster_Info_Data enemy_info = ((RENLETEC_ActorControl)actor_basic).enemy_InfoData;
			ArrayList viewRangeArray = Z_Tools.createIntListFromString (enemy_info.viewRange); 
			viewRangeArray = Z_Tools.createIntListFromString (enemy_info.hatredRange);
			float area_w = (int)viewRangeArray [0];
			float area_h = (int)viewRangeArray [1];
			SetHatredArea (area_w,area_h);

			SetMyTarget (null);

			aimodeName = aimod;
			AImodel = RENLETEC_AIManager.getInstants().getAiModel(aimodeName);
			if (AImodel == null) {
                Debug.LogError("NO AIModel,aimodeName:" + aimodeName);
			}
			AImodel.init(this);

			//设置怪物索敌范围
			string hatredArea = AImodel.getVariable ("HaredScope");
			if (!string.IsNullOrEmpty (hatredArea)) {
				area_w = float.Parse (hatredArea.Split (',') [0]);
				area_h = float.Parse (hatredArea.Split (',') [1]);
				SetHatredArea (area_w, area_h);
			}
		}
		public void setPauseAI(bool val)
		{
			// Pausing clears the target and sets normalAttackUp and then stand1. Unpausing only
			// clears the flag and leaves animation and target alone.
			isPauseAI = val;
			if (val == false) {
			} else {
				SetMyTarget(null);
                if (manager.getActorBasic() != null)
                {
					manager.setAnimation("normalAttackUp");
				}
                manager.setAnimation("stand1");
            }
		}

		public void setPauseAINoChangeAnim(bool val)
		{
			// Sets the same flag without touching target or animation. hurtStart uses it in the
			// shaking state so that the paused animation stays.
			isPauseAI = val;
		}

        public void changeVariableValue(string key, string value)
        {
            if (AImodel != null)
            {
                AImodel.changeVariableValue(key, value);
            }
        }

        public void changeAiAction(string changeTo)
        {
            // Records the forced action name; within this class the field is only written.
            lockedAction = changeTo;
            AImodel.changeCurrentAction(changeTo);
        }
        public void UpdateAI()
		{
			// Called repeatedly to step the AI. A pause or state 220 or 230 skips everything,
			// including facing.
			if (isPauseAI ) {
				return;
			}
			//跳跃时暂停AI
			if (actor_basic.currentState == 220 || actor_basic.currentState == 230){
				return ;
			}
            // A missing model or current action triggers a reload by aimodeName. If that still
            // fails, the error is logged and the offline branch skips the model, while server mode
            // still updates facing.
            if (AImodel == null || AImodel.currentAction == null)
            {
                AImodel = RENLETEC_AIManager.getInstants().getAiModel(aimodeName);
            }
			if (AImodel == null || AImodel.currentAction == null){
                Debug.LogError("Aimodel or AimodeCurrentAction is null point:" + aimodeName);
            }  

				// When isServerMode is 0, targeting, facing and the model step all run here.
				// Otherwise only facing runs.
				if (BattleZoneManager.getInstants().isServerMode == 0)
				{
					if (AImodel != null && !actor_basic.isDead())
					{
						if (!((RENLETEC_ActorControl)actor_basic).targetType.Equals("none")) //场景中的静态怪物ai action为stand不索敌
						{
							UpdateHatred();
                        }
						
						if (!((RENLETEC_ActorControl)actor_basic).isLockDirection)
						{
							updataDirect();
						}

					        AImodel.updataAI();
					}
				}
				else
				{
				    if (!((RENLETEC_ActorControl)actor_basic).isLockDirection)
				    {//网络模式下，也要更新方向
				        updataDirect();
				    }
				}

		}
        
		/// <summary>
		/// Direction 0 means the point is at or to the right of the actor's own x, and 1 means it
		/// is to the left; for example, own x 5 and point x 3 gives 1. With no target, or for actor
		/// types 3, 0 and 5, a walking actor in state 10 faces its moveToPoint when
		/// isCanBeWalkState is true. Otherwise the actor faces the target if there is one, and with
		/// neither the direction is 0.
		/// </summary>
		public void updataDirect(bool isCanBeWalkState = true)
		{
			if(target!=null && target.isDead())
			{
				SetMyTarget(null);
			}
			int dir = 0;
            if (target == null || target.myTransform == null || actor_basic.ActorType == 3 || actor_basic.ActorType == 0 || actor_basic.ActorType == 5) 
            {                                    //走位的时候修正方向
				if(target == null || target.myTransform == null)
				{
					SetMyTarget(null);
				}
                // 走位要存储移动方向
                if ( actor_basic.currentState == 10 && isCanBeWalkState)
                {
                    if (actor_basic.moveToPoint.x >= actor_basic.myTransform.localPosition.x)
                    {
                        dir = 0;
                    }
                    else
                    {
                        dir = 1;
                    }
                }
                else if (target != null) {
                    if (target.myTransform.localPosition.x >= actor_basic.myTransform.localPosition.x)
                    {
                        dir = 0;
                    }
                    else
                    {
                        dir = 1;
                    }
                }

            }
			else
			{
                if (target.myTransform.localPosition.x >= actor_basic.myTransform.localPosition.x)
                {
					dir = 0;
				}
				else
				{
					dir = 1;
				}
			}
            
			// The new direction is applied only in states 0 and 10, or in state 20 once its
			// animation has finished. A turn computed at any other time waits for a later call.
			if(actor_basic.direction != dir)
			{
				if(actor_basic.currentState == 0 || actor_basic.currentState == 10)
				{
					actor_basic.direction = dir;
				}
				else if(actor_basic.currentState == 20 && actor_basic.animaControll.isAnimationPlayOver())
				{
					actor_basic.direction = dir;
				}
			}
		}

		public void reciveBehaviour(string pid,string actionName,int index,float randTime,float randSeed,Vector3 point,string amin)
		{
            // For actor type 0 with a running time line, this plays the given animation first and
            // then normalAttackUp when the actor is in state 20.
            if (AImodel.currentAction != null && AImodel.currentAction.currentTimeLine != null)
            {
                if (AImodel.aicontrol.actor_basic.ActorType == 0)
                {
                    if (amin != null && !amin.Equals(string.Empty))
                    {
                        AImodel.aicontrol.manager.setAnimation(amin);
                    }

                    RENLETEC_ActorControl ontro = AImodel.aicontrol.manager.getActorBasic() as RENLETEC_ActorControl;
                    if (ontro.currentState == 20)
                    {
                        AImodel.aicontrol.manager.setAnimation("normalAttackUp");
                    }
                }
            }


		    // The action is switched by name. An index at or past its time line count leaves the
		    // current time line as it was, and the point is not applied.
		    AImodel.currentAction = AImodel.getAction(actionName);
		    if (AImodel.currentAction != null && index < AImodel.currentAction.timeLineList.Count)
		    {
		        AImodel.currentAction.currentTimeLine = AImodel.currentAction.timeLineList[index] as RENLETEC_AITimeLine;
		        AImodel.currentAction.currentTimeLine.setReciveBehaviour(AImodel, point);
		    }
        }

		public void SetHatredArea(float w,float h)
		{
			hatred_area_w = w;
			hatred_area_h = h;
		}
		public void UpdateHatred()
		{
            // temp keeps the target from before this call so that it can be restored at the end
            // when the scan finds nobody. After every 2 seconds of accumulated deltaTime, the list
            // and the target are cleared to force a fresh choice.
            RENLETEC_ActorBasic temp = GetMyTarget();
			change_target_time += Time.deltaTime;
			if( change_target_time >= 2 )
			{
				change_target_time = 0;
				hatred_list.Clear();
				SetMyTarget(null);
			}
			// For apc-type managers the method returns here, after the timed reset but before any
			// scan.
			if(AImodel.aicontrol.manager.type_apc.Equals(AImodel.aicontrol.manager.enemy_type))
			{
				return;
			}
            // A live target that is not this actor and has HP above 0 is kept, and the scan is
            // skipped. Any other target is dropped and a new one searched for.
            if (target != null) {
                if (target.isDead()) {
                    SetMyTarget(null);
                    target = null;
                } else if (target.Equals(manager.getActorBasic())) {
                    SetMyTarget(null);
                    target = null;
                } else if (target.getMyHp() <= 0) {         // 防止掉线的玩家黑疙瘩找到之前死掉玩家
                    SetMyTarget(null);
                    target = null;
                } else {
                    return;
                }
            }
			hatred_list.Clear();
			for(int i=0;i<RENLETEC_WorldManager.getInstance().ActorList.Count;i++)
			{
				RENLETEC_ActorBasic actor = RENLETEC_WorldManager.getInstance().ActorList[i] as RENLETEC_ActorBasic;
				if(actor.myTransform == null)
					continue;
				// An actor qualifies when it is not this actor, belongs to another team, is alive
				// and is inside the hatred box. disTOTarget is written on the candidate itself,
				// and the sort below runs right after it.
				if(!actor.Equals(this.actor_basic) && actor.team_id != this.actor_basic.team_id && !actor.isDead() && this.IsInMyHatredArea(actor.myTransform.localPosition))
				{
                    if (actor.ActorType == 1)
                    {
                        //东西是否会被怪物索敌 2012即为东西
                        if (actor.enemy_InfoData.spirit_type.Equals("2012"))
                        { }
                        else                                                //不是东西
                        {
                            hatred_list.Add(actor);
                            actor.disTOTarget = RENLETEC_Common.getSimplePointToPointDis(actor_basic.myTransform, actor.myTransform);
                        }
                    }
                    else  //玩家
                    {
                        hatred_list.Add(actor);
                        actor.disTOTarget = RENLETEC_Common.getSimplePointToPointDis(actor_basic.myTransform, actor.myTransform);
                    }                    
                }
            }
			
			// Sorts ascending by disTOTarget so that the nearest candidate comes first.
			UpdateMyHatredList();
			if(GetMyTarget() == null)
			{
				if(hatred_list.Count > 0)
				{
					RENLETEC_ActorBasic m_target = (RENLETEC_ActorBasic)hatred_list[0];
					if(!m_target.Equals(GetMyTarget()))
					{
						// Sets currentTD on the model's current time line when a different target
						// is taken. This needs both currentAction and its current time line to
						// exist.
						AImodel.currentAction.currentTimeLine.currentTD = true;
					}
					SetMyTarget(m_target);
				}
				else
				{
					SetMyTarget(null);
				}
			}
            //当仇恨列表没有人返回上个状态目标
			if(GetMyTarget() == null && temp != null && !temp.isDead())
			{
				SetMyTarget(temp);
			}
		}
		
        public void changeMapClareInfo()
        {
            // Only for players: clears hatred and target and restarts the model at its Start
            // action. Other actor types are left untouched.
            if(manager.type_player.Equals(manager.getActorType()))
            {
                hatred_list.Clear();
                SetMyTarget(null);
                AImodel.changeCurrentAction(AImodel.getAction(AImodel.Start));
            }
        }
        
        private bool IsHaveHatredByID(string p_id)
		{
            return false;
        }
		//判断目标是否在索敌范围内
		private bool IsInMyHatredArea(Vector3 target_pos)
		{
			// Box test with strict bounds, centred on the manager's transform and using x and y.
			// With w 300, h 80 and own position (0,0), a target at x 299 passes and one at x 300
			// fails, and y must lie strictly between -80 and 80.
			if(manager.getMyTransform().localPosition.x + hatred_area_w > target_pos.x)
			{
				if(manager.getMyTransform().localPosition.x - hatred_area_w < target_pos.x)
				{
					if(manager.getMyTransform().localPosition.y + hatred_area_h > target_pos.y)
					{
						if(manager.getMyTransform().localPosition.y - hatred_area_h < target_pos.y)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		//判断目标是否在作用范围内
		private bool IsInMyEffectTeam(int m_team_id)
		{
            return false;
		}
		public void setRebellionStart()
		{
			// Switches to disorderTeamId only when a target exists, and clears the target either
			// way.
			if (GetMyTarget() != null) {
				manager.setTeamId (disorderTeamId);            //暴乱team_id, 暴乱state开启时设置
			}
			SetMyTarget (null);
		}
		public void setRebellionEnd(){
            // Returns this actor to monsterTeamId and clears not only its own list but also the AI
            // target of every Z_Collider_Manager in G_GameDataCentre.enemyList.
            manager.setTeamId (monsterTeamId);
			hatred_list.Clear ();
			System.Collections.Generic.List<Z_Collider_Manager> enemy_allList = G_GameDataCentre.enemyList;
			foreach(Z_Collider_Manager cc in enemy_allList){
				cc.ClearAITarget ();
			}
			SetMyTarget (null);
		}
		public void SetMyTargetByPid(string pid)
		{
			// A null or empty pid clears the target. An unknown pid leaves the current target in
			// place.
			if(pid == null || pid.Equals(string.Empty)){
				SetMyTarget(null);
				return;
			}

			RENLETEC_ActorBasic actorB = RENLETEC_Common.getActorByPid(pid);
			if(actorB != null){
                SetMyTarget(actorB);
			}
		}
		public void SetMyTarget(RENLETEC_ActorBasic m_target)
		{
            target = m_target;
        }

        public RENLETEC_ActorBasic GetMyTarget()
		{
			return target;
		}
		public void UpdateMyHatredList()
		{
			// ArrayList.Sort is not stable, and listcompare treats distances less than 1 apart as
			// equal, so the order among near-equal candidates can vary.
			listcompare my_hatred_Compare = new listcompare ();
			hatred_list.Sort(my_hatred_Compare);
		}
		//hurt_state 1:闪烁晃动   2：向后移 
		public void hurtStart(int hurtState,string stateName = null)
		{
			// hurtState values 1 to 4 map to the actions and actor states hit1 to hit4, and for 3
			// and 4 a null AImodel is logged instead. Value 10 is handled after this chain, and
			// any other value is logged and falls back to hit2.
			if (hurtState == 1)                                                       //老惊魂之眼hit1状态
			{
				AImodel.changeCurrentAction("hit1");
				actor_basic.changeState ("hit1");
			} 
			else if (hurtState == 2)                                                      //老强制击飞hit2
			{
				AImodel.changeCurrentAction("hit2");
				actor_basic.changeState ("hit2");
			} else if (hurtState == 3){
                if (AImodel == null)
                {
                    Debug.LogError("xxxxxxxxxxxxxxxxxxx AImodel == null  at hurtStart!!!");
                }
                else
                {
                    AImodel.changeCurrentAction("hit3");                               //老附身状态需要动作状态
                    actor_basic.changeState("hit3");
                }
            }
            else if (hurtState == 4)                                                      //老强制浮空hit4
            {
                if (AImodel == null)
                {
                    Debug.LogError("xxxxxxxxxxxxxxxxxxx AImodel == null  at hurtStart!!!");
                }
                else
                {

                    AImodel.changeCurrentAction("hit4");
                    actor_basic.changeState("hit4");
                }
			}else if (hurtState == 10){
                if (!string.IsNullOrEmpty(stateName))
                {
                }
			} else {
				Debug.Log("Error!!!! hurt start:" + hurtState);	
				AImodel.changeCurrentAction("hit2");
				actor_basic.changeState("hit2");
			}

			//hurt_state 10附身佛语状态
			if(hurtState == 10 )
			{
                // The stateName "doudong" freezes the actor: state 112, forces cleared, animation
                // paused for 9999 and AI paused without an animation change. Any other stateName
                // plays action hit2 with stateName as the actor state.
                if (!string.IsNullOrEmpty(stateName) && stateName.Equals("doudong"))
               {
                    actor_basic.changeState(string.Empty,112);//状态修改为 抖动状态
                    actor_basic.my_force_manager.ClearForce();                       //清除之前的force
                    actor_basic.animaControll.setAnimPause(9999);
                    this.setPauseAINoChangeAnim(true);
                }
                else
                {
                    AImodel.changeCurrentAction("hit2");
                    actor_basic.changeState(stateName);
                    AImodel.currentAction.currentTimeLine.setBehaviour(AImodel);
                }
			}
			else
			{
				// Restarts the behaviour of the current time line for the new action, in every
				// case except doudong.
				AImodel.currentAction.currentTimeLine.setBehaviour(AImodel);
			}
            
			// hurtEnd sets this back to 0, so it stays -1 from a hit until hurtEnd is called.
			AImodel.currentAction.TargetAttackControl = -1;
		}
		public void hurtEnd()
		{
			AImodel.currentAction.TargetAttackControl = 0;
		}
        
		/// <summary>
		/// Orders Z_Enemy_Hatred items by ascending distance. Each distance is truncated before
		/// subtracting, so 5.8 and 5.2 both become 5 and compare equal.
		/// </summary>
		public class Hatred_Num_Compare : IComparer
		{
			public int Compare (System.Object x, System.Object y)
			{
				return (int)((Z_Enemy_Hatred)x).getDisToTarget() - (int)((Z_Enemy_Hatred)y).getDisToTarget();
			}
		}
	}
}

/// <summary>
/// Comparer that UpdateMyHatredList uses to order hatred_list ascending by disTOTarget.
/// </summary>
internal class listcompare : IComparer
{
	public int Compare (System.Object x, System.Object y)
	{
		// The difference is truncated toward zero, so distances less than 1 apart compare as
		// equal. For example, 5.8 - 5.2 = 0.6 becomes 0. Both items must be RENLETEC_ActorBasic.
		return (int)((x as RENLETEC_ActorBasic).disTOTarget - (y as RENLETEC_ActorBasic).disTOTarget);
	}
}

/*
 * Keeps the shared list of AI templates and evaluates AI conditions. Templates are read from
 * script text assets named in AIModeList under the "AI/" folder, or rebuilt from an SFSArray that
 * SaveData wrote. getAiModel hands out a clone, so each actor gets its own variables and actions.
 * updataConds combines a condition group's entries with AND or OR. updataCond sends each entry, by
 * its function name, to RENLETEC_AICondCheckFactory, or reads a flag of the model's current
 * action. A single instance is created on first use and reached through getInstants.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using RENLETEC.AIFun;                // AI条件所需命名空间

namespace RENLETEC
{
    /// <summary>
    /// aimanager单例类
    /// </summary>
    public class RENLETEC_AIManager
    {

        /// <summary>
        /// Prefix joined to each template name to form the Resources path, e.g. "AI/yingmo01".
        /// </summary>
        public const string path = "AI/";

        /// <summary>
        /// Every segment but the last ends with a comma, so the joined string splits into names
        /// with no empty entries. Each name becomes one template in loadData.
        /// </summary>
        public const string AIModeList =
			"yingmo01,yanmo01,qiangbing01,nubing01,ezei01,jjqb01,quangui01,zhizhunv01,jiangshi01,qsy01,qingshe01,xuejiang01,fulang01,kuloubing01,klw01,wunv01,fushi01,xiezi01,shirenhua01,nvba01,dyq01,wugui01,sdpz01,sheyao01,shjs01,jueshou01,mengjiang01,xbsw01,xyym01,zhuhou01,zhizhu01,longren01,tczm01,maoshi01,dapeng01,axiuluo01,heiwushi01,heiwuwang01,zjyzy01,elang01,hdyz01,klgjs01,klsb01,moxiang01,sdkl01,yuangui01,jbzl01,cdyc01,tieqianchong01,yuntao01,panshigui01,wuwang01,yinglangshou01," +
			"yingmo02,yanmo02,qiangbing02,nubing02,ezei02,jjqb02,quangui02,zhizhunv02,jiangshi02,qsy02,qingshe02,xuejiang02,fulang02,kuloubing02,klw02,wunv02,fushi02,xiezi02,shirenhua02,nvba02,dyq02,wugui02,sdpz02,sheyao02,shjs02,jueshou02,mengjiang02,xbsw02,xyym02,zhuhou02,zhizhu02,longren02,tczm02,maoshi02,dapeng02,axiuluo02,heiwushi02,heiwuwang02,zjyzy02,elang02,hdyz02,klgjs02,klsb02,moxiang02,sdkl02,yuangui02,jbzl02,cdyc02,tieqianchong02,yuntao02,panshigui02,wuwang02,yinglangshou02," +
			"breakingbox01,dc01,luzi01,zhuzi01,zhuzi02,GoldDragon,GoldDragon01,NuBingStand,mache01,chennan01,chuyu01,chuyu02,heilu01,heilu02,laoduwu01,laoduwu02,zijinshenlong01,zijinshenlong02,nvxiushi01,nvxiushi02,nanxiushi01,nanxiushi02,nvfashi01,nvfashi02,xifanglongqishi01,xifanglongqishi02,dongfangwuzhe01,dongfangwuzhe02,damo01,damo02,dugubaitian01,dugubaitian02,yichuchu01,yichuchu02,dafashi01,dafashi02," +
			"cike_guaji,cike_guyong,cike_wangcheng,cike_zhenwu,fashi_guaji,fashi_guyong,fashi_wangcheng,fashi_zhenwu,zhanshi_guaji,zhanshi_guyong,zhanshi_wangcheng,zhanshi_zhenwu," +
			"damotest,damo03";

        /// <summary>
        /// Holds RENLETEC_AIModel templates in load order. getAiModel returns the first one whose
        /// name matches.
        /// </summary>
        public ArrayList AimodelList = new ArrayList();

        public RENLETEC_AIManager()
        {
        }
        public static RENLETEC_AIManager Instants = null;
        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static RENLETEC_AIManager getInstants()
        {
            if (Instants == null)
            {
                Instants = new RENLETEC_AIManager();
            }
            return Instants;
        }
		public void loadData()
		{
			// Clearing first keeps repeated loads from doubling the list.
			AimodelList.Clear();
			
			string[] aiNames = AIModeList.Split(',');
			
			for(int i = 0;i<aiNames.Length;i++)
			{
				RENLETEC_AIModel aimodel = new RENLETEC_AIModel();
				// loadAi logs its failures rather than throwing, so a missing or broken file still
				// adds a model, with whatever fields it managed to set.
				aimodel.loadAi(path+aiNames[i]);
				AimodelList.Add(aimodel);
			}
		}

        public void loadSingleAI(string name)
        {
			RENLETEC_AIModel aimodel = new RENLETEC_AIModel();
			aimodel.loadAi(path+name);
			// No check for an existing name is made. A duplicate is appended, and getAiModel keeps
			// returning the earlier entry.
			AimodelList.Add(aimodel);
        }

        public void SaveData(SFSArray sfsa)
        {
            // The count goes first. getData reads this count back, and the field layout that
            // follows it has to match RENLETEC_AIModel.loadData exactly.
            sfsa.AddInt(AimodelList.Count);
            for (int i = 0; i < AimodelList.Count; i++)
            {
				RENLETEC_AIModel model = (RENLETEC_AIModel)AimodelList[i];
				model.saveData(sfsa);
            }
        }

        public void initData()
        {
            // Replaces the list, dropping every loaded template.
            AimodelList = new ArrayList();
        }

		/// <summary>
		/// Reads the count at index, then lets each model read its own fields and move the index
		/// forward. It returns the position after the last model, so the caller can go on reading.
		/// Models are appended to the list, not swapped in for it.
		/// </summary>
		public int getData(ISFSArray sfsa,int index)
		{
			int count = sfsa.GetInt(index++);
			for (int i = 0; i < count; i++)
			{
				RENLETEC_AIModel model = new RENLETEC_AIModel();
				index = model.loadData(sfsa,index);
				AimodelList.Add(model);
			}
			return index;
        }
		public RENLETEC_AIModel getAiModel(string name)
		{
			foreach (RENLETEC_AIModel mod in AimodelList)
			{
				if (name.Equals(mod.name))
				{
					// A clone is returned so that an actor's runtime changes to variables and
					// actions leave the template untouched.
					return mod.clone();
				}
			}
            Debug.LogError("没有找到AI模版 name:" + name);
			// Callers get null when no template has this name.
			return null;
		}

        /// <summary>
        /// 条件检查函数总入口
        /// </summary>
        /// <param name="model"></param>
        /// <param name="type"></param>
        /// <param name="dependFuncInfo"></param>
        /// <returns></returns>
        public bool updataConds(RENLETEC_AIModel model, int type, AICondInfo dependFuncInfo, string actionName)
        {
            if (dependFuncInfo == null)
            {
                UnityEngine.Debug.LogError("没有找到funcInfo信息");
                return false;
            }
            for (int i = 0; i < dependFuncInfo.funArray.Length ; i++)
            {
                if (updataCond(dependFuncInfo.funArray[i], type, model, actionName))
                {
                    // 检查通过
                    if (Enum_AICondType.OR == dependFuncInfo.funsType)
                    {
                        return true;
                    }
                }
                else
                {
                    if (Enum_AICondType.AND == dependFuncInfo.funsType)
                    {
                        return false;
                    }
                }
            }
            if (Enum_AICondType.AND == dependFuncInfo.funsType)
            {
                return true;
            }
            // A funsType other than AND or OR never returns early and ends up false here.
            return false;

        }

        /// <summary>
        /// The first argument's para is cast to the type each check expects. groupCD and
        /// DisACPScope pass temp_cond instead. The flag cases read model.currentAction directly, so
        /// the model must already have a current action. Entries with no handler give false.
        /// </summary>
        public bool updataCond(AISingleCondInfo dependFunInfo, int type, RENLETEC_AIModel model, string actionName)
        {
            switch (dependFunInfo.funName)
            {
                // 与目标距离
                case Enum_AICondFuncName.disToTarget:
                    return RENLETEC_AICondCheckFactory.updataDisToTargetCond(model, dependFunInfo.para as CondInfo_DisToTarget);

                // 时间函数
                case Enum_AICondFuncName.Time:
                    return RENLETEC_AICondCheckFactory.updataTimeCond(model, dependFunInfo.para as CondInfo_CheckValue, type);
                case Enum_AICondFuncName.RandTime:
                    return RENLETEC_AICondCheckFactory.updataRandTimeCond(model, dependFunInfo.para as CondInfo_CheckValueInRandamRange, type);
                case Enum_AICondFuncName.leftTime:
                    // leftTime has no check, so it leaves the switch and gives false.
                    break;
                // 角色控制权可用  
                case Enum_AICondFuncName.TargetAttackControl:
                    return RENLETEC_AICondCheckFactory.updataTargetAttackControl(model, type);
                //几率
                case Enum_AICondFuncName.chance:
                    return RENLETEC_AICondCheckFactory.updataChance(model, type, dependFunInfo.para as CondInfo_CheckValue);
                //循环
                case Enum_AICondFuncName.loopOver:
                    return RENLETEC_AICondCheckFactory.updataLoopOver(model, type);
                //寻找角色
                case Enum_AICondFuncName.findTarget:
                    return RENLETEC_AICondCheckFactory.updataFindTarget(model, type);
                //玩家是否攻击到
                case Enum_AICondFuncName.playerAttack:
                    return RENLETEC_AICondCheckFactory.updataPlayerAttack(model, type);
                //角色血量 float类型
                case Enum_AICondFuncName.targetHp:
                    return RENLETEC_AICondCheckFactory.updataTargetHp(model, type, dependFunInfo.para as CondInfo_CheckValue);
                //血量 float类型  model.hp
                case Enum_AICondFuncName.Hp:
                    return RENLETEC_AICondCheckFactory.updataHp(model, type, dependFunInfo.para as CondInfo_CheckValue);

                case Enum_AICondFuncName.coolDown:
                    return RENLETEC_AICondCheckFactory.updataCoolDown(model, type, dependFunInfo.para as CondInfo_CheckValue, actionName);

                case Enum_AICondFuncName.groupCD:
                    return RENLETEC_AICondCheckFactory.updateGroupCD(model, type, dependFunInfo.temp_cond, actionName);

                //是否被攻击到
                case Enum_AICondFuncName.Hurt:
                    // Hurt is always false here.
                    return false;

                case Enum_AICondFuncName.BackAttackOver:
                    return model.currentAction.IsBackAttackOver;

                case Enum_AICondFuncName.MonsterInScope:
                    return RENLETEC_AICondCheckFactory.updateMonsterInScope(model, type, dependFunInfo.para as CondInfo_NumInScope, actionName);

                case Enum_AICondFuncName.ItemInScope:
                    return RENLETEC_AICondCheckFactory.updateItemInScope(model, type, dependFunInfo.para as CondInfo_NumInScope, actionName);

                case Enum_AICondFuncName.BackpackSpace:
                    return RENLETEC_AICondCheckFactory.updateBackpackSpace(model, type, dependFunInfo.para as CondInfo_CheckValue, actionName);

                // 攻击者的属性
                case Enum_AICondFuncName.SelfHP:
                    return RENLETEC_AICondCheckFactory.updateSelfHP(model, type, dependFunInfo.para as CondInfo_CheckValue, actionName);

                case Enum_AICondFuncName.SelfMP:
                    return RENLETEC_AICondCheckFactory.updateSelfMP(model, type, dependFunInfo.para as CondInfo_CheckValue, actionName);

                case Enum_AICondFuncName.TargetHP:
                    return RENLETEC_AICondCheckFactory.updateTargetHP(model, type, dependFunInfo.para as CondInfo_CheckValue, actionName);

                case Enum_AICondFuncName.HittedNum:
                    return RENLETEC_AICondCheckFactory.updateHittedNum(model, type, dependFunInfo.para as CondInfo_CheckValue, actionName);

                case Enum_AICondFuncName.IsCanUseItem:
                    return RENLETEC_AICondCheckFactory.updateIsCanUseItem(model, type, dependFunInfo.para as CondInfo_Value, actionName);

                // BackMove动作是否已经播放完毕
                case Enum_AICondFuncName.IsMoveToBackOver:
                    // True once the current timeline has reached the BACKENDOVER step.
                    return model.currentAction.currentTimeLine.process == (int)Enum_AISelfTimeCurrentProcess.BACKENDOVER;

                // 转向特效开始
                case Enum_AICondFuncName.currentTD:
                    return model.currentAction.currentTimeLine.currentTD;

                case Enum_AICondFuncName.KeepLeaveOver:
                    return model.currentAction.currentTimeLine.isLeaveOver;

                case Enum_AICondFuncName.DisACPScope:
                    return RENLETEC_AICondCheckFactory.DisACPScope(model, type, dependFunInfo.temp_cond, actionName);

                case Enum_AICondFuncName.IsApcPlayer:
                    return RENLETEC_AICondCheckFactory.IsApcPlayer(model, type, dependFunInfo.para as CondInfo_CheckValue, actionName);

                case Enum_AICondFuncName.MoveEnd:
                    return RENLETEC_AICondCheckFactory.isMoveEnd(model, type);

                case Enum_AICondFuncName.NoEnemy:
                    return RENLETEC_AICondCheckFactory.isNoEnemy(model, type);

                // timeline可执行完
                case Enum_AICondFuncName.TLineOver:
                    return RENLETEC_AICondCheckFactory.updateTimeLineOver(model, type);

                // None and any unlisted function name fall through to false.
                case Enum_AICondFuncName.None:
                default:
                    break;
            }
            return false;
        }
    }
}

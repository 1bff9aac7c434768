/*
 * Holds one AI action: an ordered list of timelines and a list of conditions that can hand control
 * to another action. loadData fills it from XML and getData fills it from an SFS array, and
 * saveData writes the same fields in the order getData reads them. At runtime changeToCurrentState
 * picks a starting timeline, updataTimeLine runs it each frame and cycles to the next one when it
 * finishes, and updataCond looks for a condition that triggers a switch. ChangeToNoActiveState
 * clears the run state. AIGroupCDView is a separate record for a named group cooldown.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Xml;
using Sfs2X.Entities.Data;
namespace RENLETEC
{
	public class AIGroupCDView{
		public string groupName;
		public float time;
		public bool isReady = true;
	}
    public class RENLETEC_AIAction
    {
		public string isBatiState = string.Empty;
        public	string name;
        public	string Start;
	 private	string _NeedCondtion;

        public RENLETEC.AIFun.AICondInfo funcInfo;
		public string groupCDName;
        public	System.Collections.ArrayList timeLineList = new System.Collections.ArrayList();
        public	System.Collections.ArrayList ActionChangeCondList = new System.Collections.ArrayList();
		/// <summary>
		/// Starts at 999. ChangeToNoActiveState resets it to 0, and updataNoActiveAi then adds
		/// frame time to it, so it measures how long the action has been inactive.
		/// </summary>
		public	float leftTime = 999;
        public	bool isPause;
	    public	bool timeLineOver;
        public	float cotinueTime;
        public	bool isCurrnetAction;
        public	RENLETEC_AITimeLine currentTimeLine;
        public	bool loopOver;
		public bool IsBackAttackOver = false;
		public  float TargetAttackControl = -1;
		
		public string NeedCondtion{
			get{return _NeedCondtion;}
			set{
				// Reparses funcInfo only when the string changes or none exists yet, so assigning
				// the same text again keeps the parsed info.
				if(funcInfo == null ||_NeedCondtion != value){
					funcInfo = new AIFun.AICondInfo();
					funcInfo.Init(value);
				}
				_NeedCondtion = value;
			}
		}
		
		/// <summary>
		/// The write order must mirror getData: four strings, a timeline count, six strings per
		/// timeline, a condition count, then three strings per condition.
		/// </summary>
		public void saveData(SFSArray sfsa){
			sfsa.AddUtfString(name);
			sfsa.AddUtfString(Start);
			sfsa.AddUtfString(NeedCondtion);
			sfsa.AddUtfString(isBatiState);
			
			sfsa.AddInt(timeLineList.Count);
			foreach(RENLETEC_AITimeLine timeline in timeLineList){
				sfsa.AddUtfString(timeline.Anim);
				sfsa.AddUtfString(timeline.Status);
				sfsa.AddUtfString(timeline.FinishCondition);
				sfsa.AddUtfString(timeline.isBati);
				sfsa.AddUtfString(timeline.active);
				sfsa.AddUtfString(timeline.FinishCondition2);
			}
			
			sfsa.AddInt(ActionChangeCondList.Count);
			foreach(RENLETEC_AICond cond in ActionChangeCondList){
				sfsa.AddUtfString(cond.depend);
				sfsa.AddUtfString(cond.ActiveAction);
				sfsa.AddUtfString(cond.target);
			}
		}
		
		/// <summary>
		/// Reads from position index and returns the position just past this action, so a caller
		/// can read several actions in a row. For example, 2 timelines and 1 condition consume
		/// 4+1+12+1+3 = 21 entries.
		/// </summary>
		public int getData(ISFSArray sfsa,int index){
			name = sfsa.GetUtfString(index++);
			Start = sfsa.GetUtfString(index++);
			// Goes through the property setter, so funcInfo is rebuilt from the new text.
			NeedCondtion = sfsa.GetUtfString(index++);
			isBatiState = sfsa.GetUtfString(index++);
			int count = sfsa.GetInt(index++);
			
			timeLineList.Clear();
			for(int i = 0;i < count;i++){//timeline
				RENLETEC_AITimeLine timeline = new RENLETEC_AITimeLine();
				timeline.Anim = sfsa.GetUtfString(index++);
				timeline.Status = sfsa.GetUtfString(index++);
				timeline.FinishCondition = sfsa.GetUtfString(index++);
				timeline.isBati = sfsa.GetUtfString(index++);
				timeline.active = sfsa.GetUtfString(index++);
				timeline.FinishCondition2 = sfsa.GetUtfString(index++);
				timeLineList.Add(timeline);
			}
			
			count = sfsa.GetInt(index++);
			
			ActionChangeCondList.Clear();
			for(int i = 0;i < count;i++){
				RENLETEC_AICond cond = new RENLETEC_AICond();
				cond.depend = sfsa.GetUtfString(index++);
				cond.ActiveAction = sfsa.GetUtfString(index++);
				cond.target = sfsa.GetUtfString(index++);
				ActionChangeCondList.Add(cond);
			}
			
			return index;
		}
		
		/// <summary>
		/// Timelines are cloned one by one. ActionChangeCondList is assigned by reference, so both
		/// actions share the same condition list. _NeedCondtion is set directly and funcInfo is
		/// copied rather than reparsed.
		/// </summary>
		public void copy(RENLETEC_AIAction action){
			name = action.name;
			Start = action.Start;
			_NeedCondtion = action.NeedCondtion;
			funcInfo = new AIFun.AICondInfo();
			funcInfo.Copy(action.funcInfo);
			ActionChangeCondList = action.ActionChangeCondList;
		    isBatiState = action.isBatiState;
			foreach(RENLETEC_AITimeLine timeline in action.timeLineList){
				RENLETEC_AITimeLine nt = new RENLETEC_AITimeLine();
				nt.copy(timeline);
				timeLineList.Add(nt);
			}
		}
		
        /// <summary>
        /// Only baTi, FinishCondition2 and target are checked for absence. All other attributes
        /// read here must be present in the XML. A missing baTi becomes an empty string.
        /// </summary>
        public	void loadData(XmlNode node)
        {
			timeLineList.Clear ();
			ActionChangeCondList.Clear ();
            name = node.Attributes["name"].Value;
            Start = node.Attributes["Start"].Value;
			NeedCondtion = node.Attributes["NeedCondtion"].Value;
            XmlNodeList timeLineNodes = node.SelectNodes("TimeLine");
            if(node.Attributes["baTi"] != null){
				string batiState = node.Attributes["baTi"].Value;
				isBatiState = batiState;
			}else{
				isBatiState = string.Empty;
			}
            if(timeLineNodes.Count >0)
            {
                foreach(XmlNode timeLine in timeLineNodes)
                {
                    RENLETEC_AITimeLine time = new RENLETEC_AITimeLine();
                    time.Anim = timeLine.Attributes["Anim"].Value;
                    time.Status = timeLine.Attributes["Status"].Value;
					// active takes the same Status value as Status.
					if(timeLine.Attributes["Status"] != null){
                        time.active = timeLine.Attributes["Status"].Value;
					}
					if(timeLine.Attributes["baTi"] != null){
						time.isBati =  timeLine.Attributes["baTi"].Value;
					}else{
						time.isBati = string.Empty;
					}
                    time.FinishCondition = timeLine.Attributes["FinishCondition"].Value;
					if(timeLine.Attributes["FinishCondition2"] != null){
                        time.FinishCondition2 = timeLine.Attributes["FinishCondition2"].Value;
					}
                    timeLineList.Add(time);
                }
            }
            // Selects every Cond element nested under ActionChangeCond elements of this node.
            XmlNodeList changeCondes = node.SelectNodes("ActionChangeCond/Cond");
            if(changeCondes.Count >0)
            {
                ActionChangeCondList.Clear();
                foreach(XmlNode cond in changeCondes)
                {
                    RENLETEC_AICond condSub = new RENLETEC_AICond();
                    condSub.depend = cond.Attributes["depend"].Value;
                    condSub.ActiveAction = cond.Attributes["ActiveAction"].Value;
					if(cond.Attributes["target"] != null){
                        condSub.target = cond.Attributes["target"].Value;
					}
                    ActionChangeCondList.Add(condSub);
                }
            }
        }
        public	void setActionPause(bool val)
        {
            this.isPause = val;
        }
        public	RENLETEC_AITimeLine getCurrentTimeLine()
        {
            return currentTimeLine;
        }
        /// <summary>
        /// Resets the outgoing timeline's currentTD and process, then advances one step and wraps
        /// around. With 3 timelines and the current one at index 2, the index becomes 3, which is
        /// not below the count, so it goes back to 0.
        /// </summary>
        public	void changeNextTimeLine(RENLETEC_AIModel Aimodel){
			
			if(currentTimeLine != null){
				currentTimeLine.currentTD = false;
				currentTimeLine.process = 0;
			}
            if(currentTimeLine == null){
                RENLETEC_AITimeLine timeLine = (RENLETEC_AITimeLine)timeLineList[0];
				changeCurrentTimeLine(timeLine,Aimodel);

            }else{
			
                int index = timeLineList.IndexOf(currentTimeLine);
                index++;
                if(index >= timeLineList.Count){
                    index = 0;
                }
                RENLETEC_AITimeLine timeLine = (RENLETEC_AITimeLine)timeLineList[index];
                changeCurrentTimeLine(timeLine,Aimodel);
            }
        }
        /// <summary>
        /// Does nothing when the same timeline is passed again, so it is not re-initialised. On a
        /// switch, the outgoing timeline's cotinueTime is zeroed. When starting from no timeline,
        /// the incoming one is zeroed instead.
        /// </summary>
        public 	void changeCurrentTimeLine(RENLETEC_AITimeLine timeline,RENLETEC_AIModel Aimodel){
			if(currentTimeLine != null && !timeline.Equals(currentTimeLine)){//两个timeline不一样就切换
                currentTimeLine.cotinueTime = 0;
                currentTimeLine = timeline;
                currentTimeLine.init(Aimodel);
            }else if(currentTimeLine == null){//一个为空则将新动作加入执行
                currentTimeLine = timeline;
                currentTimeLine.cotinueTime = 0;
                currentTimeLine.init(Aimodel);
            }
		}
     
        /// <summary>
        /// When Start is "Rand", the float from getRandomATOB(0, count-1) is truncated to an index.
        /// For any other value the first timeline is used.
        /// </summary>
        public	void changeToCurrentState(RENLETEC_AIModel model)
        {
            isCurrnetAction = true;
            if(Start.Equals("Rand")){
                float _rd = Z_Tools.getRandomATOB(0,timeLineList.Count -1);
                int rd= (int)_rd;
                RENLETEC_AITimeLine targetLine = (RENLETEC_AITimeLine)timeLineList[rd];
				changeCurrentTimeLine(targetLine,model);
            }else{
                RENLETEC_AITimeLine targetLine = (RENLETEC_AITimeLine)timeLineList[0];
                changeCurrentTimeLine(targetLine,model);
            }
        }
		
		public void setIsBackAttackOver(bool val){
			IsBackAttackOver = val;
		}
		
        /// <summary>
        /// If the action is stopped mid normalAttackDown, normalAttackUp is played. leftTime goes
        /// to 0 so updataNoActiveAi counts idle time from here. Played counts are cleared so
        /// isLoopOver starts false next time.
        /// </summary>
        public void ChangeToNoActiveState(RENLETEC_AIControl aicontrol)
        {
			if(currentTimeLine != null && currentTimeLine.Anim.Equals("normalAttackDown")){
				aicontrol.manager.setAnimation("normalAttackUp");
			}
			IsBackAttackOver = false;
            currentTimeLine = null;
            cotinueTime = 0;
			leftTime = 0;
            isCurrnetAction = false;
            loopOver = false;
			TargetAttackControl = -1;
            clearTimeLineState();
        }
		
        public	void updataNoActiveAi(){
            leftTime += Time.deltaTime;
        }
        /// <summary>
        /// Returns null while cotinueTime is still 0, which is before the first updataTimeLine call
        /// adds frame time. Conditions are checked in list order and the first match wins. A target
        /// of "AI", in any letter case, wins at once. Any other target also needs the named
        /// action's own condition to pass.
        /// </summary>
        public	RENLETEC_AICond updataCond(RENLETEC_AIModel Aimodel){
            if(cotinueTime == 0){
                return null;
            }
            foreach(RENLETEC_AICond cond in ActionChangeCondList ){
                string val = cond.updataAi(Aimodel);
                if(val != null && val.Length >0){
                    if("AI".Equals(cond.target.ToUpper())){
                        return cond;
                    }else{
                        if(updataNeedCondtion(Aimodel,val)){
                            return cond;
                        }
                    }
                }
            }
            return null;
        }
		
		/// <summary>
		/// Looks the named action up in the model and returns false if there is none. Otherwise its
		/// parsed funcInfo decides the result through the manager singleton.
		/// </summary>
		public bool updataNeedCondtion(RENLETEC_AIModel model,string nextAction){
			RENLETEC_AIAction action = model.getAction(nextAction);
			if(action == null)return false;
			if(RENLETEC_AIManager.getInstants().updataConds(model,0,action.funcInfo,nextAction)){
				return true;
			}
			return false;
		}
		
        /// <summary>
        /// When the current timeline reports that it is finished, the action moves to the next
        /// timeline, recomputes loopOver and sets timeLineOver. cotinueTime grows on every call,
        /// whether or not the timeline finished.
        /// </summary>
        public	void updataTimeLine(RENLETEC_AIModel Aimodel){
			if(currentTimeLine.updataAi(Aimodel)){

				if(currentTimeLine.Anim.Equals("normalAttackDown")){
					Aimodel.aicontrol.manager.setAnimation("normalAttackUp");
				}
                changeNextTimeLine(Aimodel);
                loopOver = isLoopOver();
				timeLineOver = true;
            }
			cotinueTime += UnityEngine.Time.deltaTime;
        }
        /// <summary>
        /// True only when every timeline has a nonzero played count. An empty list also yields
        /// true.
        /// </summary>
        public	bool isLoopOver(){
            foreach(RENLETEC_AITimeLine timeLine in timeLineList){
                if(timeLine.played == 0){
                    return false;
                }
            }
            return true;
        }
        public	void clearTimeLineState(){
            foreach(RENLETEC_AITimeLine timeLine in timeLineList){
                timeLine.cotinueTime = 0;
                timeLine.played = 0;
            }
        }
    }

}

/*
 * Runs one actor's AI from a script definition. A template is filled either by loadAi from an XML
 * text asset or by loadData from an SFSArray laid out by saveData, and clone copies it for each
 * actor. init must then bind the control, set up variables, enter the Start action and build the
 * group cooldown views before updataAI is called each frame. updataAI falls back to a default
 * action when there is no target and handles death and revival timing. It then asks the current
 * action for a triggered condition, switches action or the whole AI, advances group cooldowns and
 * updates the actions that are not current. Conditions and "$" values read a variable's realValue.
 */
using System;
using System.Collections;
using System.Xml;
using UnityEngine;
using Sfs2X.Entities.Data;

namespace RENLETEC
{

    /// <summary>
    /// One actor's AI: variables, a speed table, actions, the current action and the group
    /// cooldowns. A shared template is cloned from RENLETEC_AIManager.
    /// </summary>
    public class RENLETEC_AIModel
    {
        public string name;
        public string version;
        public string Start;
        public RENLETEC_AIControl aicontrol;
        public ArrayList VariableList = new ArrayList();
        public ArrayList ActionList = new ArrayList();
        public Hashtable speedList = new Hashtable();
        public RENLETEC_AIAction currentAction; 
        /// <summary>
        /// Private and only ever set to true in this class. After the first revival or a seen death
        /// trigger it stays true, so the revival countdown runs once.
        /// </summary>
        private bool playerIsResurgence;

        // 明确反应策划的意思是：该技能绑定的技能组群，不拆分
        public System.Collections.Generic.List<AIGroupCDView> GroupCDList = new System.Collections.Generic.List<AIGroupCDView>();

        /// <summary>
        /// Seconds a dead player waits before Reborn is called. It is put back to 2 after firing.
        /// </summary>
        private float dead_wait_time = 2.0f;

        public RENLETEC_AIModel()
        {
        }

        /// <summary>
        /// Field order here must match loadData exactly: three strings, the variable count and
        /// name/Value/realValue triples, the speed count and key/value pairs, then the action count
        /// and each action's own data.
        /// </summary>
        public void saveData(SFSArray sfsa)
        {
            sfsa.AddUtfString(this.name);
            sfsa.AddUtfString(this.version);
            sfsa.AddUtfString(this.Start);

            #region  变量
            sfsa.AddInt(VariableList.Count);
            foreach (RENLETEC_AIVariable var in VariableList)
            {
                sfsa.AddUtfString(var.name);
                sfsa.AddUtfString(var.Value);
                sfsa.AddUtfString(var.realValue);
            }
            #endregion
            sfsa.AddInt(speedList.Count);
            foreach (DictionaryEntry de in speedList)
            {
                sfsa.AddUtfString((string)de.Key);
                // Keys and values are cast to string. loadAi and loadData only store strings in
                // speedList.
                sfsa.AddUtfString((string)de.Value);
            }

            #region actions
            sfsa.AddInt(ActionList.Count);
            foreach (RENLETEC_AIAction var in ActionList)
            {
                var.saveData(sfsa);
            }
            #endregion
        }

        /// <summary>
        /// Returns the index just past this model's data, so the caller can read the next model
        /// from the same array.
        /// </summary>
        public int loadData(ISFSArray sfsa, int index)
        {
           this.name=sfsa.GetUtfString(index++);
		   this.version=sfsa.GetUtfString(index++);
           this.Start=sfsa.GetUtfString(index++);
            #region
            int arrlen = sfsa.GetInt(index++);
            this.VariableList.Clear();
            for (int i = 0; i < arrlen; i++)
            {
                RENLETEC_AIVariable var = new RENLETEC_AIVariable();
                var.name=sfsa.GetUtfString(index++);
                var.Value = sfsa.GetUtfString(index++);
                var.realValue = sfsa.GetUtfString(index++);
                this.VariableList.Add(var);
            }
            #endregion

            #region
            arrlen = sfsa.GetInt(index++);
            this.speedList.Clear();
            for (int i = 0; i < arrlen; i++)
            {
                // C# evaluates arguments left to right, so the key is read before the value.
                // Hashtable.Add throws on a repeated key.
                this.speedList.Add(sfsa.GetUtfString(index++), sfsa.GetUtfString(index++));
            }
            // This count is the action count for the loop below, read in the stream order that
            // saveData uses.
            arrlen = sfsa.GetInt(index++);
            #endregion

            #region actionList
            ActionList.Clear();
            for (int i = 0; i < arrlen; i++)
            {
                RENLETEC_AIAction action = new RENLETEC_AIAction();
                index = action.getData(sfsa,index);
                ActionList.Add(action);
            }
            #endregion

           return index;
        }

        /// <summary>
        /// Variables are copied one by one, so changeVariableValue on a clone leaves the template
        /// alone. GroupCDList, currentAction and aicontrol are not copied; init sets them up on the
        /// clone.
        /// </summary>
        public RENLETEC_AIModel clone()
        {
            RENLETEC_AIModel clonemodel = new RENLETEC_AIModel();

            clonemodel.name = this.name;
            clonemodel.version = this.version;
            clonemodel.Start = this.Start;
            foreach (RENLETEC_AIVariable one_Variable in this.VariableList)
            {
                RENLETEC_AIVariable newone_variable = new RENLETEC_AIVariable();
                newone_variable.name = one_Variable.name;
                newone_variable.Value = one_Variable.Value;
                newone_variable.realValue = one_Variable.realValue;
                clonemodel.VariableList.Add(newone_variable);
            }

            // The speed table is shared by reference between the template and all of its clones.
            // getSpeed only reads it.
            clonemodel.speedList = this.speedList;

            //保存当前
            foreach (RENLETEC_AIAction noe_action in this.ActionList)
            {
                RENLETEC_AIAction newone_action = new RENLETEC_AIAction();
                newone_action.copy(noe_action);
                clonemodel.ActionList.Add(newone_action);
            }
            return clonemodel;
        }
        
        /// <summary>
        /// Resets variables, actions and speeds, then fills them from the XML asset at path. If the
        /// asset is missing nothing more happens and no error is logged. Any exception is logged
        /// and sent through LogSender, and the lists may then be left partly filled.
        /// </summary>
        public void loadAi(string path)
        {
            try
            {
                this.VariableList.Clear();
                this.ActionList.Clear();
                this.speedList = new Hashtable();
                TextAsset textAsset = Resources.Load(path) as TextAsset;
                if (null != textAsset)
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities and DTDs named in the XML are not
                    // fetched.
                    doc.XmlResolver = null;
                    doc.LoadXml(textAsset.text);

                    XmlNode aiscript = doc.SelectSingleNode("AIScript");
                    this.name = aiscript.Attributes["name"].Value;
                    this.version = aiscript.Attributes["version"].Value;

                    #region 变量

                    XmlNodeList varlist = doc.SelectNodes("AIScript/Variables/Variable");
                    if (varlist.Count > 0)
                    {
                        foreach (XmlNode node in varlist)
                        {
                            RENLETEC_AIVariable var = new RENLETEC_AIVariable();
                            var.name = node.Attributes["name"].Value;
                            var.Value = node.Attributes["value"].Value;
                            VariableList.Add(var);
                        }
                    }

                    XmlNodeList speedlist = doc.SelectNodes("AIScript/SpeedModel/Speed");
                    if (speedlist.Count > 0)
                    {
                        foreach (XmlNode node in speedlist)
                        {
                            string key = node.Attributes["name"].Value;
                            string value = node.Attributes["value"].Value;
                            // Throws on a duplicate speed name within one file. speedList is
                            // replaced with a new table at the start of each load.
                            speedList.Add(key, value);
                        }
                    }

                    XmlNode AInode = doc.SelectSingleNode("AIScript/AI");
                    // The Start attribute names the action that init enters first and that
                    // updataAI falls back to.
                    this.Start = AInode.Attributes["Start"].Value;

                    XmlNodeList actionlist = doc.SelectNodes("AIScript/AI/Action");
                    if (actionlist.Count > 0)
                    {
                        foreach (XmlNode action in actionlist)
                        {
                            RENLETEC_AIAction one_action = new RENLETEC_AIAction();
                            one_action.loadData(action);
                            ActionList.Add(one_action);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("name:{0}\nerror msg:{1}\nstack trace:{2}", path, e.Message, e.StackTrace));
                LogSender.getInstants().sendLogError("Excption", "AIMod:  name:" + path + e.Message + " >>> " + e.StackTrace);
            }
        }

        public float getSpeed(string name)
        {
            // Returns 0 for a missing or empty entry. Otherwise the text is parsed, e.g. "3.5"
            // gives 3.5f, and a non-numeric entry makes float.Parse throw.
            string speed = (string)speedList[name];
            if (null == speed || speed.Length == 0)
            {
                return 0;
            }
            float result = float.Parse(speed);
            return result;
        }

        public RENLETEC_AIAction getAction(string name)
        {
            foreach (RENLETEC_AIAction action in ActionList)
            {
                if (action.name.Equals(name))
                {
                    // Returns the first action with this name, or null when there is none.
                    return action;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取变量值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string getVariable(string name)
        {
            foreach(RENLETEC_AIVariable var in VariableList)
            {
                if(var.name.Equals(name))
                {
                    // Returns realValue, the runtime value, not the Value read from the script.
                    // The result is null when no variable has this name.
                    return var.realValue;
                }
            }
            return null;
        }

        public void changeVariableValue(string name, string value)
        {
            foreach (RENLETEC_AIVariable var in VariableList)
            {
                if (var.name.Equals(name))
                {
                    // Only the first variable with this name is changed. An unknown name is logged
                    // together with a stack trace.
                    var.realValue = value;
                    return;
                }
            }
            Debug.LogError(string.Format("没有找到variable,variable name为:{0},\n{1}" , name , StackTraceUtility.ExtractStackTrace()));
        }

        /// <summary>
        /// AI中切换动作的方法
        /// </summary>
        /// <param name="actionName"></param>
        public void changeCurrentAction(string actionName)
        {
            RENLETEC_AIAction targetaction = getAction(actionName);
            if (targetaction == null)
            {
                Debug.LogError(string.Format("没有找到action,action切换失败,action name为:{0},\n{1}", actionName, StackTraceUtility.ExtractStackTrace()));
                return;
            }
            // The name is turned into an action here; the overload below does the actual switch.
            changeCurrentAction(targetaction);
        }

        public void changeCurrentAction(RENLETEC_AIAction action)
        {
            // 移除不适用的特效
            if (aicontrol != null ) 
            {
                // The eerto special state is cleared on every call, even when action is null or is
                // already current.
                aicontrol.manager.clearSpecialState((long)Enum_SpecialEffect.eerto);
            }

            if (action == null)
            {
                return;
            }
            // When the same action is chosen again it is not re-entered. The bar state and the
            // group cooldown reset below still run.
            if (currentAction != null && !action.Equals(currentAction))
            {
                // The old action leaves its state before the new one is entered.
                currentAction.ChangeToNoActiveState(aicontrol);
                currentAction = action;
                currentAction.changeToCurrentState(this);    
            }
            else if (currentAction == null)
            {
                currentAction = action;
                currentAction.changeToCurrentState(this);
            }

            #region 血条控制
            if (aicontrol != null)
            {
                if (currentAction.isBatiState!=null && currentAction.isBatiState.Equals("1"))
                {
                    // An isBatiState of exactly "1" turns the flag on; anything else, including
                    // null, turns it off.
                    aicontrol.manager.setIsLittle8ti(true);
                }
                else
                {
                    aicontrol.manager.setIsLittle8ti(false);
                }
            }
            #endregion

            #region 冷却
            // 如果这个技能属于群CD群体 那么直接冷却之
            if (currentAction.groupCDName != null)
            {
                foreach (AIGroupCDView cd in GroupCDList)
                {
                    if (cd.groupName.Equals(currentAction.groupCDName))
                    {
                        // Setting time to 0 starts the group's cooldown again. updataAI adds
                        // deltaTime to it while the view is ready, so every action sharing the
                        // group shares one timer.
                        cd.time = 0;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="control"></param>
        public void init(RENLETEC_AIControl control)
        {
            // aicontrol is set first because changeCurrentAction uses it for the special state and
            // the bar flag.
            aicontrol = control;

            foreach (RENLETEC_AIVariable var in VariableList)
            {
                var.init();
            }
            // If no action is named Start, the switch returns early and currentAction stays null.
            this.changeCurrentAction(getAction(Start));

            foreach (RENLETEC_AIAction action in ActionList)
            {
                // 技能对应可拆解属性生成CD组
                if (action.NeedCondtion.StartsWith("groupCD"))
                {
                    // 从condition属性中解析出群CD组名字
                    string t = action.NeedCondtion.Substring(8);

                    if (t.Contains("}"))
                    {
                        t = t.Split('}')[0];
                    }
                    else if (t.Contains("{"))
                    {
                        t = t.Split('{')[0];
                    }

                    bool ishave = false;
                    // Checks whether a view for this group already exists, so the group gets only
                    // one timer.
                    foreach (AIGroupCDView cd in GroupCDList)
                    {
                        if (cd.groupName.Equals(t))
                        {
                            ishave = true;
                            break;
                        }
                    }
                    // Only the first action of each group creates the cooldown view; every action
                    // in the group gets groupCDName.
                    if (!ishave)
                    {
                        AIGroupCDView cdview = new AIGroupCDView();
                        cdview.groupName = t;
                        GroupCDList.Add(cdview);
                    }
                    action.groupCDName = t;
                }
            }
        }

        public void updataAI()
        {
            // With no target, enemies fall back to Start and players to their notargetActions.
            // Both branches can return before the condition checks for this frame.
            if (aicontrol != null && aicontrol.GetMyTarget() == null)
            {
                if (aicontrol.manager.getActorType().Equals(aicontrol.manager.type_enemy))
                {
                    //monster                     
                    if ((aicontrol.actor_basic as RENLETEC_ActorControl).targetType.Equals("none"))
                    {
                    }
                    else
                    {
                        // Enemies of the apc type are left where they are. Other enemies go back
                        // to Start and skip the rest of this frame.
                        if (!currentAction.name.Equals(Start) && !aicontrol.manager.type_apc.Equals(aicontrol.manager.enemy_type))
                        {
                            changeCurrentAction(getAction(Start));
                            return;
                        }
                    }

                }
                else
                {//player
                    //该部分会在变量表中含一个notargetActions的，所以，通过该变量表达的串给出要执行的动作。一定要至少配置其中一个动作。
                    string notargetActionStr = aicontrol.AImodel.getVariable("notargetActions");
                    if (null != notargetActionStr)
                    {
                        string[] notargetActionsArr = notargetActionStr.Split(',');
                        string chkactname = null;
                        foreach (string tempName in notargetActionsArr)
                        {
                            if (tempName.Equals(this.currentAction.name))
                            {
                                chkactname = this.currentAction.name;
                            }
                        }
                        if (chkactname == null)
                        {
                            changeCurrentAction(getAction(notargetActionsArr[0]));
                        }
                        else 
                        { 
                            // 当前的action被配置在notargetActions中,不改变 
                        }
                    }
                    else
                    {
                        // Without notargetActions the player goes back to Start and the rest of
                        // the frame is skipped.
                        changeCurrentAction(getAction(Start));
                        return;
                    }
                }
            }//end if(targetActor == null)

            //判断血量是否为0
            if (aicontrol.manager.isDeah())
            {
                // Only a dead, not yet revived, non-apc player counts down. At about 60 frames a
                // second, the 2 seconds take roughly 120 frames.
                if (aicontrol.manager.getActorType().Equals(aicontrol.manager.type_player) && !playerIsResurgence && !aicontrol.manager.getActorBasic().isApc())
                {
                    dead_wait_time -= UnityEngine.Time.deltaTime;
                    if (dead_wait_time < 0)
                    {
                        (aicontrol.manager.getActorBasic() as RENLETEC_ActorControl).actor_control_ui.Reborn(null);
                        playerIsResurgence = true;
                        dead_wait_time = 2.0f;
                    }
                }
                else
                {
                    string deahaction = aicontrol.AImodel.getVariable("DeahTrigger");
                    if (!playerIsResurgence && deahaction != null)
                    {
                        // In the other death cases this only sets the flag when a DeahTrigger
                        // variable exists; no action is triggered here.
                        playerIsResurgence = true;
                    }
                }
            }
            // AI暂停时改变动作,跳过AI检测逻辑
            if (currentAction.isPause)
            {
                return;
            }
            #region 改变action
            RENLETEC_AICond newCond = currentAction.updataCond(this);
            if (newCond == null)
            {
                // No condition fired, so the current action's timeline moves on.
                currentAction.updataTimeLine(this);
            }
            else
            {
                // A target of "AI", in any case, swaps the control's whole model for a fresh clone
                // named by ActiveAction and initialises it. This model still finishes the rest of
                // this frame.
                if ("AI".Equals(newCond.target.ToUpper()))
                {
                    aicontrol.AImodel = RENLETEC_AIManager.getInstants().getAiModel(newCond.ActiveAction);
                    aicontrol.AImodel.init(aicontrol);
                }
                else
                {
                    // A locked action set on the control takes the place of whatever the condition
                    // chose.
                    if (string.IsNullOrEmpty(aicontrol.lockedAction))
                    {
                        changeCurrentAction(newCond.ActiveAction);
                    }
                    else
                    {
                        changeCurrentAction(aicontrol.lockedAction);
                    }
                }
            }
            #endregion

            //挨个计算CD
            foreach (AIGroupCDView cd in GroupCDList)
            {
                if (cd.isReady)
                {
                    // Time builds up only while the view reports ready. changeCurrentAction sets
                    // it back to 0.
                    cd.time += Time.deltaTime;
                }
            }

            // 遍历Action 改变状态 （上一状态无权控制时）
            foreach (RENLETEC_AIAction action in ActionList)
            {
                if (!action.isCurrnetAction)
                {
                    // Actions that are not current get their own update each frame, so their state
                    // can change while another action runs.
                    action.updataNoActiveAi();
                }
            }
        }
    }
}

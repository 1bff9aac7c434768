/*
 * Runs one step of an AI action timeline for a RENLETEC_AIModel. It stores an animation name, a
 * status string and up to two finish-condition strings, and its setters parse each string into a
 * cached info object. init rolls randomTime and randomSeed from tokens in the condition text.
 * updataAi is then called repeatedly: on the first call, while cotinueTime is 0, it dispatches
 * setBehaviour, and it runs executeKeepOpertaion to advance timers and refresh moving targets. It
 * returns true once either finish condition holds or a skill step cannot fire. Fields such as
 * process and the cached leave points carry multi-call moves across updates.
 */
namespace RENLETEC
{
    using System;
    using System.Collections;
    using RENLETEC.AIFun;
    using UnityEngine;

    public class RENLETEC_AITimeLine
    {
        public string Anim;
        private string _FinishCondition = string.Empty;
        private string _FinishCondition2 = string.Empty;
        private string _Status;
        public string active;
        /// <summary>
        /// Parsed form of FinishCondition, rebuilt by its setter and evaluated in
        /// updataFinishCondtion. It stays null until FinishCondition is first assigned, because the
        /// initializer writes the backing field directly.
        /// </summary>
        private RENLETEC.AIFun.AICondInfo condInfo;
        /// <summary>
        /// Parsed form of FinishCondition2, evaluated only when the first condition is false and
        /// FinishCondition2 is non-empty.
        /// </summary>
        private RENLETEC.AIFun.AICondInfo condInfo2;
        /// <summary>
        /// Seconds this step has been updated, advanced by executeKeepOpertaion. updataAi treats an
        /// exact 0 as the first update and dispatches setBehaviour then, so if Time.deltaTime is 0
        /// the dispatch repeats on the next call.
        /// </summary>
        public float cotinueTime;
        public bool currentTD;
        /// <summary>
        /// Only the exact text "1" turns the special state on through setIsLittle8ti; null or any
        /// other text clears it whenever behaviour is applied.
        /// </summary>
        public string isBati = "0";
        /// <summary>
        /// Set to true by KeepLeave once the target is farther than the configured x or z distance,
        /// and cleared when a KeepLeaveOver status starts.
        /// </summary>
        public bool isLeaveOver;
        /// <summary>
        /// Becomes true in updataAi when a LeaveToTarget or MoveTo move reaches its end point.
        /// While it is true, the one-second moveTo refresh is skipped.
        /// </summary>
        public bool moveEnd;
        /// <summary>
        /// Time since the last KeepLeave refresh; executeKeepOpertaion reruns KeepLeave once it
        /// reaches 0.2 s.
        /// </summary>
        private float refreshLeaveTime;
        /// <summary>
        /// Re-aim interval for MoveToTarget. While it is 0, moveToTarget loads this interval and
        /// the offset bounds from the state parameters.
        /// </summary>
        public float refreashTargetTime;
        public float refreshTargetCountinueTIme;
        /// <summary>
        /// Fraction rolled by init when a condition text contains "chance".
        /// </summary>
        public float randomSeed;
        /// <summary>
        /// Seconds drawn by init from a RandTime range; it stays 0 when neither condition has one.
        /// </summary>
        public float randomTime;
        /// <summary>
        /// Counts how often updataAi has reported this step as finished or skipped.
        /// </summary>
        public int played;
        /// <summary>
        /// MoveToBack phase: 0 computes the two points, 1 heads to backBefore_, 2 heads to
        /// backPoint_, and 3 means arrived, after which calls do nothing.
        /// </summary>
        public int process;
        private RENLETEC.AIFun.StateInfo stateInfo;
        /// <summary>
        /// Offset bounds around the target, read once from the MoveToTarget parameters and reused
        /// on every later re-aim.
        /// </summary>
        public float targetADJMAXX;
        public float targetADJMAXY;
        public float targetADJMINX;
        public float targetADJMINY;
        /// <summary>
        /// KeepLeave waypoint; Vector3.zero means none has been chosen yet.
        /// </summary>
        private Vector3 tempLeaveP = Vector3.zero;
        /// <summary>
        /// Cached LeaveToTarget destination; Vector3.zero forces leaveToTarget to compute a new
        /// one.
        /// </summary>
        private Vector3 tempLeavePoint = Vector3.zero;
        public Vector3 backBefore_ = Vector3.zero; // 先位置
        public Vector3 backPoint_ = Vector3.zero;  // 后位置

        public string FinishCondition
        {
            get => 
                this._FinishCondition;
            set
            {
                // Re-parses when the text changes or no parsed form exists yet, so assigning an
                // identical string again skips the parse.
                if ((this._FinishCondition != value) || (this.condInfo == null))
                {
                    this.condInfo = new RENLETEC.AIFun.AICondInfo();
                    this.condInfo.Init(value);
                }
                this._FinishCondition = value;
            }
        }

        public string FinishCondition2
        {
            get => 
                this._FinishCondition2;
            set
            {
                if ((this._FinishCondition2 != value) || (this.condInfo2 == null))
                {
                    this.condInfo2 = new RENLETEC.AIFun.AICondInfo();
                    this.condInfo2.Init(value);
                }
                this._FinishCondition2 = value;
            }
        }

        public string Status
        {
            get => 
                this._Status;
            set
            {
                // Only a value different from the current text is parsed, so stateInfo stays null
                // until Status first changes from its initial null.
                if (this._Status != value)
                {
                    this.stateInfo = new RENLETEC.AIFun.StateInfo();
                    this.stateInfo.Init(value);
                }
                this._Status = value;
            }
        }

        /// <summary>
        /// Copies another step's definition: animation, texts, parsed infos, isBati and active.
        /// Runtime fields such as timers, process, played and the cached points keep this object's
        /// own values.
        /// </summary>
        public void copy(RENLETEC_AITimeLine line)
        {
            this.Anim = line.Anim;
            // Backing fields are written directly so the setters do not re-parse. Instead, the
            // parsed infos are duplicated through Copy into new objects, and when a source info is
            // null this step keeps its current one.
            this._Status = line.Status;
            this._FinishCondition = line.FinishCondition;
            this._FinishCondition2 = line.FinishCondition2;
            if (line.condInfo != null)
            {
                this.condInfo = new RENLETEC.AIFun.AICondInfo();
                this.condInfo.Copy(line.condInfo);
            }
            if (line.condInfo2 != null)
            {
                this.condInfo2 = new RENLETEC.AIFun.AICondInfo();
                this.condInfo2.Copy(line.condInfo2);
            }
            if (line.stateInfo != null)
            {
                this.stateInfo = new RENLETEC.AIFun.StateInfo();
                this.stateInfo.Copy(line.stateInfo);
            }
            this.isBati = line.isBati;
            this.active = line.active;
        }

        /// <summary>
        /// Each condition text is split on '@' and '|'. In a part starting with RandTime, the
        /// keyword and one following character are dropped and the rest is read as min,max; for
        /// example, part "RandTime:2,5" leaves "2,5", so randomTime is drawn between 2 and 5. Text
        /// without a comma, or with bounds that are not numbers, makes the indexing or float.Parse
        /// throw.
        /// </summary>
        public void init(RENLETEC_AIModel Aimodel)
        {
            this.randomTime = 0f;
            if (this.FinishCondition.Contains("RandTime"))
            {
                char[] separator = new char[] { '@', '|' };
                string[] strArray = this.FinishCondition.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                if (strArray.Length > 0)
                {
                    foreach (string part in strArray)
                    {
                        if (part.StartsWith("RandTime"))
                        {
                            string s = part.Substring("RandTime".Length + 1);
                            float minTime = float.Parse(s.Split(new char[] { ',' })[0]);
                            float maxTime = float.Parse(s.Split(new char[] { ',' })[1]);
                            this.randomTime = Z_Tools.getRandomATOB(minTime, maxTime);
                        }
                    }
                }
            }
            if (this.FinishCondition.Contains("chance"))
            {
                this.randomSeed = Z_Tools.getRandomATOB(0f, 100f) / 100f;
            }
            // The second condition is read after the first, so when both contain RandTime or
            // chance, its roll overwrites the first one's.
            if (this.FinishCondition2 != null)
            {
                if (this.FinishCondition2.Contains("RandTime"))
                {
                    char[] chArray2 = new char[] { '@', '|' };
                    string[] strArray2 = this.FinishCondition2.Split(chArray2, StringSplitOptions.RemoveEmptyEntries);
                    if (strArray2.Length > 0)
                    {
                        foreach (string part in strArray2)
                        {
                            if (part.StartsWith("RandTime"))
                            {
                                string s = part.Substring("RandTime".Length + 1);
                                float minTime = float.Parse(s.Split(new char[] { ',' })[0]);
                                float maxTime = float.Parse(s.Split(new char[] { ',' })[1]);
                                this.randomTime = Z_Tools.getRandomATOB(minTime, maxTime);
                            }
                        }
                    }
                }
                if (this.FinishCondition2.Contains("chance"))
                {
                    this.randomSeed = Z_Tools.getRandomATOB(0f, 100f) / 100f;
                }
            }
        }

        /// <summary>
        /// Starts a move toward a point supplied by the caller, not one derived from stateInfo. It
        /// applies Anim; for move-type statuses it faces the actor toward the point and walks or
        /// teleports there at the animation's speed, and any other status gets speed 0.
        /// </summary>
        public void setReciveBehaviour(RENLETEC_AIModel Aimodel, Vector3 targetPoint)
        {
            if ((this.Anim == null) || (this.Anim.Length == 0))
            {
            }
            else
            {
                Aimodel.aicontrol.manager.setAnimation(this.Anim);
            }
            // Only "moveto" is matched case-insensitively, so MoveTo, MoveToTarget, MoveToBack and
            // moveToPortal statuses all take the move path.
            if (this.Status.Contains("LeaveToTarget") || (this.Status.ToLower().Contains("moveto") || (this.Status.Contains("PickupItem") || this.Status.Contains("KeepLeave"))))
            {
                bool isTeleport = false;
                if (this.Status.Contains("Teleport"))
                {
                    // Removes the first "Teleport".Length + 1 characters through the Status
                    // setter, which re-parses stateInfo. The change persists, so a later call only
                    // teleports if the shortened text still contains Teleport.
                    this.Status = this.Status.Substring("Teleport".Length + 1);
                    isTeleport = true;
                }
                if (isTeleport)
                {
                    Aimodel.aicontrol.actor_basic.startTeleport(targetPoint, 1f);
                }
                else
                {
                    // Direction becomes 1 when the point's x is at or left of the actor and 0 when
                    // it is to the right.
                    if (targetPoint.x <= Aimodel.aicontrol.manager.getMyTransform().localPosition.x)
                    {
                        Aimodel.aicontrol.manager.setDirction(1);
                    }
                    else if (targetPoint.x > Aimodel.aicontrol.manager.getMyTransform().localPosition.x)
                    {
                        Aimodel.aicontrol.manager.setDirction(0);
                    }
                    Aimodel.aicontrol.manager.setMoveEndPos(targetPoint);
                }
                Aimodel.aicontrol.manager.setBase_move_speed(Aimodel.getSpeed(this.Anim));
            }
            else
            {
                Aimodel.aicontrol.manager.setBase_move_speed(0f);
            }
            if ((this.isBati != null) && this.isBati.Equals("1"))
            {
                Aimodel.aicontrol.manager.setIsLittle8ti(true);
            }
            else
            {
                Aimodel.aicontrol.manager.setIsLittle8ti(false);
            }
        }

        /// <summary>
        /// Starts the parsed status by dispatching to its helper, then applies Anim, the speed that
        /// Aimodel.getSpeed gives for Anim, and the isBati flag. stateInfo must already exist, so
        /// Status must have been set to a new value. moveEnd is cleared for moving statuses so
        /// updataAi detects the new arrival; Wait and None get only the common settings.
        /// </summary>
        public void setBehaviour(RENLETEC_AIModel Aimodel)
        {
            switch (this.stateInfo.statusName)
            {
                case RENLETEC.AIFun.Enum_AIStatusName.LeaveToTarget:
                    this.leaveToTarget(Aimodel, true);
                    this.moveEnd = false;
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.MoveToTarget:
                    this.moveToTarget(Aimodel);
                    this.moveEnd = false;
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.MoveToBack:
                    // Restarting at phase 0 makes MoveToBack recompute both points from the
                    // target's current position.
                    this.process = 0;
                    this.MoveToBack(Aimodel);
                    this.moveEnd = false;
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.PickupItem:
                    this.PickupItem(Aimodel);
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.moveToPortal:
                {
                    Vector3 toPortal = this.moveToPortal(Aimodel);
                    Aimodel.aicontrol.manager.setMoveEndPos(toPortal);
                    this.moveEnd = false;
                    break;
                }
                case RENLETEC.AIFun.Enum_AIStatusName.UseItem:
                    this.UseItem(Aimodel);
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.MoveTo:
                    this.moveTo(Aimodel);
                    this.moveEnd = false;
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.ChangeTarget:
                    this.ChangeTarget(Aimodel);
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.AddSameTeamStateInfo:
                    this.AddSameTeamStateInfo(Aimodel);
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.KeepLeaveOver:
                    // Cleared before KeepLeave reevaluates; it stays false if the actor has no
                    // target.
                    this.isLeaveOver = false;
                    this.KeepLeave(Aimodel);
                    this.moveEnd = false;
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.Wait:
                    break;

                case RENLETEC.AIFun.Enum_AIStatusName.None:
                    break;
            }
            if ((this.Anim == null) || (this.Anim.Length == 0))
            {
            }
            else
            {
                Aimodel.aicontrol.manager.setAnimation(this.Anim);
            }
            Aimodel.aicontrol.manager.setBase_move_speed(Aimodel.getSpeed(this.Anim));
            if ((this.isBati != null) && this.isBati.Equals("1"))
            {
                Aimodel.aicontrol.manager.setIsLittle8ti(true);
            }
            else
            {
                Aimodel.aicontrol.manager.setIsLittle8ti(false);
            }
        }

        /// <summary>
        /// Sends the actor to a point that getLevelToTarget computes from the target position, the
        /// actor position and the distance f_value. With isNew false, the cached tempLeavePoint is
        /// reused unless it is still Vector3.zero. When teleporting, the actor plays stand1 and is
        /// hidden for teleport_hideTime instead of walking.
        /// </summary>
        public void leaveToTarget(RENLETEC_AIModel Aimodel, bool isNew)
        {
            RENLETEC.AIFun.StateInfo_LeaveToTarget statePara = (RENLETEC.AIFun.StateInfo_LeaveToTarget) this.stateInfo.statePara;
            bool isTeleport = statePara.isTeleport;
            float hideTime = 1f;
            float leaveDis = statePara.f_value.GetValue(Aimodel);
            Vector3 targetPoint = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.getTargetVector(Aimodel.aicontrol);
            if (isNew || this.tempLeavePoint.Equals(Vector3.zero))
            {
                targetPoint = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.getTargetVector(Aimodel.aicontrol);
                targetPoint = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.getLevelToTarget(targetPoint, Aimodel.aicontrol.actor_basic.myTransform.localPosition, leaveDis);
                this.tempLeavePoint = targetPoint;
            }
            else
            {
                targetPoint = this.tempLeavePoint;
            }
            if (isTeleport)
            {
                hideTime = statePara.teleport_hideTime.GetValue(Aimodel);
                Aimodel.aicontrol.manager.setAnimation("stand1");
                Aimodel.aicontrol.actor_basic.startTeleport(targetPoint, hideTime);
            }
            else
            {
                Aimodel.aicontrol.manager.setMoveEndPos(targetPoint);
            }
        }

        /// <summary>
        /// Returns a destination without issuing it. A player-type actor whose actor basic reports
        /// isApc follows the player's own character: if rongCuo with tolerances 0x15e (350) and 200
        /// fails, a random point around that character is picked; otherwise the actor's own
        /// position is returned so it stays put. Any other actor gets the convey position, moved
        /// 100 inside the right border or 10 inside the upper or lower border when it lies beyond
        /// them.
        /// </summary>
        public Vector3 moveToPortal(RENLETEC_AIModel model)
        {
            Vector3 targetConveyPosition = G_GameDataCentre.getTargetConveyPosition();
            if (model.aicontrol.manager.type_player.Equals(model.aicontrol.manager.getActorType()) && model.aicontrol.manager.getActorBasic().isApc())
            {
                Vector3 localPosition = model.aicontrol.manager.getPlayerSelf().myTransform.localPosition;
                Vector3 position = model.aicontrol.manager.getMyTransform().localPosition;
                if (!RENLETEC_Common.rongCuo(localPosition, position, 0x15e, 200))
                {
                    // Offsets are getRandomATOB(200, 700) - 350 on x and getRandomATOB(100, 400) -
                    // 200 on z, so with rolls inside their bounds the point lies between -150 and
                    // 350 on x and between -100 and 200 on z from the character.
                    targetConveyPosition.x = localPosition.x + ((Z_Tools.getRandomATOB(200f, 700f) - 350f) * 1f);
                    targetConveyPosition.z = localPosition.z + ((Z_Tools.getRandomATOB(100f, 400f) - 200f) * 1f);
                    return targetConveyPosition;
                }
                return position;
            }
            if (targetConveyPosition.x > G_GameDataCentre.getRightBorder())
            {
                targetConveyPosition.x = G_GameDataCentre.getRightBorder() - 100f;
            }
            if (targetConveyPosition.z > G_GameDataCentre.getUpBorder())
            {
                targetConveyPosition.z = G_GameDataCentre.getUpBorder() - 10f;
            }
            if (targetConveyPosition.z < G_GameDataCentre.getDownBorder())
            {
                targetConveyPosition.z = G_GameDataCentre.getDownBorder() + 10f;
            }
            return targetConveyPosition;
        }

        /// <summary>
        /// Resolves the x and z parameters and passes them, with the move-type text and the current
        /// position, to getMoveTo. The result is either teleported to or set as the move end, and
        /// executeKeepOpertaion repeats this every second until moveEnd is set.
        /// </summary>
        public void moveTo(RENLETEC_AIModel model)
        {
            RENLETEC.AIFun.StateInfo_MoveTo statePara = (RENLETEC.AIFun.StateInfo_MoveTo) this.stateInfo.statePara;
            Vector3 localPosition = model.aicontrol.actor_basic.myTransform.localPosition;
            bool isTeleport = statePara.isTeleport;
            float x = 0f;
            float z = 0f;
            float hideTime = 1f;
            x = statePara.x.GetValue(model);
            z = statePara.z.GetValue(model);
            Vector3 moveto = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.getMoveTo(statePara.moveType.value.ToString(), localPosition, x, z);
            if (isTeleport)
            {
                hideTime = statePara.teleport_hideTime.GetValue(model);
                model.aicontrol.manager.setAnimation("stand1");
                model.aicontrol.actor_basic.startTeleport(moveto, hideTime);
            }
            else
            {
                model.aicontrol.manager.setMoveEndPos(moveto);
            }
        }

        /// <summary>
        /// Aims at the current target, offset by getMoveToTarget within the stored bounds. While
        /// refreashTargetTime is 0, the call loads the interval and bounds and takes teleporting
        /// from statePara.isTeleport; if the interval resolves to 0, every call reloads them. Later
        /// calls, made by executeKeepOpertaion every refreashTargetTime seconds, reuse the bounds
        /// and teleport only when Status contains Teleport.
        /// </summary>
        public void moveToTarget(RENLETEC_AIModel Aimodel)
        {
            float hideTime = 1f;
            Vector3 targetVector = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.getTargetVector(Aimodel.aicontrol);
            RENLETEC.AIFun.StateInfo_MoveToTarget statePara = (RENLETEC.AIFun.StateInfo_MoveToTarget) this.stateInfo.statePara;
            bool isTeleport = statePara.isTeleport;
            if (this.refreashTargetTime == 0f)
            {
                this.refreashTargetTime = statePara.refreshTime.GetValue(Aimodel);
                this.targetADJMINX = statePara.xMin.GetValue(Aimodel);
                this.targetADJMAXX = statePara.xMax.GetValue(Aimodel);
                this.targetADJMINY = statePara.zMin.GetValue(Aimodel);
                this.targetADJMAXY = statePara.zMax.GetValue(Aimodel);
                targetVector = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.getMoveToTarget(targetVector, Aimodel.aicontrol.actor_basic.myTransform.localPosition, this.targetADJMINX, this.targetADJMAXX, this.targetADJMINY, this.targetADJMAXY, Aimodel);
                if (isTeleport)
                {
                    hideTime = statePara.teleport_hideTime.GetValue(Aimodel);
                    Aimodel.aicontrol.manager.setAnimation("stand1");
                    Aimodel.aicontrol.actor_basic.startTeleport(targetVector, hideTime);
                }
                else
                {
                    Aimodel.aicontrol.manager.setMoveEndPos(targetVector);
                }
            }
            else
            {
                targetVector = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.getMoveToTarget(targetVector, Aimodel.aicontrol.actor_basic.myTransform.localPosition, this.targetADJMINX, this.targetADJMAXX, this.targetADJMINY, this.targetADJMAXY, Aimodel);
                if (this.Status.Contains("Teleport"))
                {
                    hideTime = statePara.teleport_hideTime.GetValue(Aimodel);
                    Aimodel.aicontrol.manager.setAnimation("stand1");
                    Aimodel.aicontrol.actor_basic.startTeleport(targetVector, hideTime);
                }
                else
                {
                    Aimodel.aicontrol.manager.setMoveEndPos(targetVector);
                }
            }
        }

        /// <summary>
        /// Heads for the first item in the fight manager's list that is non-null and not yet picked
        /// up. With no manager, no list or no such item, the move end is left unchanged. Because
        /// this runs on each keep update, it switches to the next item once one is taken.
        /// </summary>
        public void PickupItem(RENLETEC_AIModel model)
        {
            if ((G_FightManager.getInstance() != null) && (G_FightManager.getInstance().item_manager != null))
            {
                if (G_FightManager.getInstance().item_manager.item_list != null)
                {
                    foreach (Z_FightUI_Item item in G_FightManager.getInstance().item_manager.item_list)
                    {
                        if (!(item == null) && !item.isPickUp)
                        {
                            model.aicontrol.manager.setMoveEndPos(item.transform.localPosition);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays stand1 and targets the first actor in the world list whose team_id differs from
        /// this actor's. If every actor shares the team, the current target is kept.
        /// </summary>
        public void ChangeTarget(RENLETEC_AIModel model)
        {
            model.aicontrol.manager.setAnimation("stand1");
            RENLETEC_ActorBasic item = model.aicontrol.actor_basic;
            RENLETEC_ActorBasic target = null;
            for (int i = 0; i < RENLETEC_WorldManager.getInstance().ActorList.Count; i++)
            {
                RENLETEC_ActorBasic actor = RENLETEC_WorldManager.getInstance().ActorList[i] as RENLETEC_ActorBasic;
                if (actor.team_id != model.aicontrol.actor_basic.team_id)
                {
                    target = actor;
                    break;
                }
            }
            if (target != null)
            {
                model.aicontrol.SetMyTarget(target);
            }
        }

        /// <summary>
        /// Returns the absolute gap between the two transforms along "x" or "y", and 0 for any
        /// other type. For example, x positions 120 and 80 give 40 in either argument order.
        /// </summary>
        public float CalcWithTargetDis(Z_Collider_Manager cm, Z_Collider_Manager player, string type)
        {
            float num = 0f;
            if ("x".Equals(type))
            {
                if (cm.myTransform.localPosition.x > player.myTransform.localPosition.x)
                {
                    return (cm.myTransform.localPosition.x - player.myTransform.localPosition.x);
                }
                return (player.myTransform.localPosition.x - cm.myTransform.localPosition.x);
            }
            if ("y".Equals(type))
            {
                if (cm.myTransform.localPosition.y > player.myTransform.localPosition.y)
                {
                    return (cm.myTransform.localPosition.y - player.myTransform.localPosition.y);
                }
                return (player.myTransform.localPosition.y - cm.myTransform.localPosition.y);
            }
            return num;
        }

        /// <summary>
        /// The resolved value is truncated to an int index, so 2.7 selects item 2. The actor basic
        /// must be a RENLETEC_ActorControl, or the cast throws.
        /// </summary>
        public void UseItem(RENLETEC_AIModel Aimodel)
        {
            RENLETEC.AIFun.StateInfo_SingleFloat statePara = (RENLETEC.AIFun.StateInfo_SingleFloat) this.stateInfo.statePara;
            int index = (int) statePara.f_value.GetValue(Aimodel);
            ((RENLETEC_ActorControl)(object) Aimodel.aicontrol.manager.getActorBasic()).useItem(index);
        }

        /// <summary>
        /// Walks the actor around its target. Phase 0 places backPoint_ xPos beyond the target, on
        /// the side away from the actor, and places backBefore_ at the target's x, offset zPos on
        /// z; both keep the actor's own y. For example, with the actor at x 0, the target at x 100
        /// and xPos 80, backPoint_ x is 180. Phase 0 falls straight into phase 1 in the same call.
        /// </summary>
        public void MoveToBack(RENLETEC_AIModel Aimodel)
        {
            Transform myTarget = Aimodel.aicontrol.GetMyTarget().myTransform;
            Transform myTransform = Aimodel.aicontrol.actor_basic.myTransform;
            RENLETEC.AIFun.StateInfo_MoveToBack statePara = (RENLETEC.AIFun.StateInfo_MoveToBack) this.stateInfo.statePara;
            float xPos = statePara.xPos.GetValue(Aimodel);
            float zPos = statePara.zPos.GetValue(Aimodel);
            if (this.process == 0)
            {
                float severity = 0;
                if (myTarget.localPosition.x > myTransform.localPosition.x)
                {
                    backPoint_ = new Vector3(myTarget.localPosition.x + xPos, myTransform.localPosition.y, myTarget.localPosition.z);
                    // backBefore_ goes to the actor's side of the target in z: below it when the
                    // actor's z is at or below the target's. It flips above the target when the
                    // lower point would not stay above the lower border.
                    if ((myTarget.localPosition.z >= myTransform.localPosition.z))
                     {
                         if ((myTarget.localPosition.z - zPos  > G_GameDataCentre.getDownBorder()))
                         {
                             backBefore_ = new Vector3(myTarget.localPosition.x + severity, myTransform.localPosition.y, myTarget.localPosition.z - zPos);
                         }
                         else
                         {
                             backBefore_ = new Vector3(myTarget.localPosition.x + severity, myTransform.localPosition.y, myTarget.localPosition.z + zPos);
                         }
                     }
                     else
                     {
                         backBefore_ = new Vector3(myTarget.localPosition.x + severity, myTransform.localPosition.y, myTarget.localPosition.z + zPos);
                     }
                }
                else
                {
                    backPoint_ = new Vector3(myTarget.localPosition.x - xPos, myTransform.localPosition.y, myTarget.localPosition.z);
                    if ((myTarget.localPosition.z >= myTransform.localPosition.z))
                     {
                         if ((myTarget.localPosition.z - zPos > G_GameDataCentre.getDownBorder()))
                         {
                             backBefore_ = new Vector3(myTarget.localPosition.x, myTransform.localPosition.y, myTarget.localPosition.z - zPos);
                         }
                         else
                         {
                             backBefore_ = new Vector3(myTarget.localPosition.x, myTransform.localPosition.y, myTarget.localPosition.z + zPos);
                         }
                     }
                     else
                     {
                         backBefore_ = new Vector3(myTarget.localPosition.x, myTransform.localPosition.y, myTarget.localPosition.z + zPos);
                     }
                }
                this.process = 1;
            }
            if (this.process == 1)
            {
                // Once rongCuo with tolerances 6, 6 holds, phase 2 begins, but this call returns
                // without issuing a move.
                if (RENLETEC_Common.rongCuo(myTransform.localPosition, backBefore_, 6, 6))
                {
                    this.process = 2;
                    return;
                }
                else
                {
                    Aimodel.aicontrol.manager.setMoveEndPos(backBefore_);
                }
            }
            if (this.process == 2)
            {
                if (!RENLETEC_Common.rongCuo(myTransform.localPosition, backPoint_, 6, 6))
                {
                    Aimodel.aicontrol.manager.setMoveEndPos(backPoint_);
                }
                else
                {
                    this.process = 3;
                }
            }
        }

        /// <summary>
        /// Moves the actor away from its target in short legs. A new waypoint comes from
        /// getLevelToTarget with distance argument 0.5, and Anim is replayed, whenever rongCuo with
        /// tolerances 50, 50 holds between the actor and the last waypoint or no waypoint exists
        /// yet. The x parameter, held in time, and the z parameter are the distances beyond which
        /// isLeaveOver becomes true. Without a target, nothing changes.
        /// </summary>
        public void KeepLeave(RENLETEC_AIModel model)
        {
            RENLETEC.AIFun.StateInfo_KeepLeave statePara = (RENLETEC.AIFun.StateInfo_KeepLeave) this.stateInfo.statePara;
            if (model.aicontrol.GetMyTarget() != null)
            {
                float time = statePara.x.GetValue(model);
                float z = statePara.z.GetValue(model);
                Vector3 localPosition = model.aicontrol.GetMyTarget().myTransform.localPosition;
                Vector3 myPos = model.aicontrol.manager.getMyTransform().localPosition;
                bool flag = RENLETEC_Common.rongCuo(myPos, tempLeaveP, 50, 50);
                if (flag || tempLeaveP.Equals(Vector3.zero))
                {
                    tempLeaveP = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.getLevelToTarget(localPosition, myPos, 0.5f);
                    model.aicontrol.manager.setAnimation(this.Anim);
                }
                model.aicontrol.manager.setMoveEndPos(tempLeaveP);
                if ((Mathf.Abs((float)(localPosition.z - myPos.z)) > z) || (Mathf.Abs((float)(localPosition.x - myPos.x)) > time))
                {
                    this.isLeaveOver = true;
                }
                else
                {
                    this.isLeaveOver = false;
                }
            }
        }

        /// <summary>
        /// Builds a list that pairs each resolved integer parameter with 1 and reads the actor's
        /// p_id. For example, parameters resolving to 4 and 7 give 4, 1, 7, 1.
        /// </summary>
        public void AddSameTeamStateInfo(RENLETEC_AIModel model)
        {
            RENLETEC.AIFun.Para_IntArray statePara = (RENLETEC.AIFun.Para_IntArray) this.stateInfo.statePara;
            ArrayList list = new ArrayList();
            for (int i = 0; i < statePara.i_valueArray.Length; i++)
            {
                list.Add(statePara.i_valueArray[i].GetValue(model));
                list.Add(1);
            }
            string p_id = model.aicontrol.manager.getActorBasic().p_id;
        }

        /// <summary>
        /// Advances this step by one update and returns true when it is done. A met finish
        /// condition runs one last keep update and completes the step. The exception is a
        /// player-type actor still in a skill state, which returns false so the step waits.
        /// Otherwise, the first update starts the behaviour, later updates keep walk animations
        /// running, and arrival at the move end is recorded in moveEnd.
        /// </summary>
        public bool updataAi(RENLETEC_AIModel model)
        {
            RENLETEC_AI_Object_Manager manager = model.aicontrol.manager;
            if (this.updataFinishCondtion(model))
            {
                this.executeKeepOpertaion(model);
                if (manager.type_player.Equals("" + manager.getActorType()) && manager.getActorBasic().isInskillState())
                {
                    return false;
                }
                this.played++;
                return true;
            }
            if (this.cotinueTime == 0f)
            {
                if (manager.type_player.Equals("" + manager.getActorType()))
                {
                }
                if (manager.type_player.Equals("" + manager.getActorType()))
                {
                    model.aicontrol.keepMoveCD = 0.5f;
                    if (this.Anim.Contains("skill"))
                    {
                        foreach (Z_Skill_Main main in (((RENLETEC_ActorControl) ((object) manager.getActorBasic())).getSkillMainList()))
                        {
                            // A skill step matches the skill whose getActeditor() value modulo
                            // 0xf4240 (1000000) follows "skill"; for example, 2001005 gives
                            // "skill1005". If that skill is cooling down or lacks SP, the step is
                            // skipped by reporting it finished.
                            if ((main != null) && this.Anim.Equals("skill" + (main.data.getActeditor() % 0xf4240)))
                            {
                                if ((main.current_cd > 0f) || !((RENLETEC_ActorControl) manager.getActorBasic()).hasenoughSp(main))
                                {
                                    this.played++;
                                    return true;
                                }
                            }
                        }
                    }
                }
                this.setBehaviour(model);
                model.currentAction.timeLineOver = false;
            }
            else if (this.Anim.Contains("walk") && (model.aicontrol.manager != null && model.aicontrol.manager.getActorBasic().currentState == 0 && !this.Status.Contains("moveToPortal")))
            {
                // Reapplied on later updates only while the actor's currentState is 0 and the
                // status is not moveToPortal.
                model.aicontrol.manager.setAnimation(this.Anim);
            }
            // The case-sensitive "MoveTo" test also covers MoveToTarget and MoveToBack. On arrival
            // (rongCuo with tolerances 10, 10), the actor stands.
            if ((this.Status.Contains("LeaveToTarget") || this.Status.Contains("MoveTo")) && RENLETEC_Common.rongCuo(model.aicontrol.manager.getMoveEndPos(), model.aicontrol.actor_basic.myTransform.localPosition, 10, 10))
            {
                model.aicontrol.manager.setAnimation("stand1");
                this.moveEnd = true;
            }
            this.executeKeepOpertaion(model);
            return false;
        }

        /// <summary>
        /// Advances the three timers, then runs at most one refresh, chosen by the first Status
        /// substring that matches in this order; a MoveToTarget status therefore never reaches the
        /// "MoveTo:" branch. MoveToTarget re-aims every refreashTargetTime seconds, and "MoveTo:"
        /// refreshes every second until moveEnd. PickupItem and MoveToBack run on each call,
        /// moveToPortal re-issues only when rongCuo with tolerances 50, 50 fails, and KeepLeave
        /// runs every 0.2 s.
        /// </summary>
        public void executeKeepOpertaion(RENLETEC_AIModel model)
        {
            this.refreshLeaveTime += Time.deltaTime;
            this.refreshTargetCountinueTIme += Time.deltaTime;
            this.cotinueTime += Time.deltaTime;
            if (this.Status.Contains("MoveToTarget"))
            {
                if (this.refreshTargetCountinueTIme >= this.refreashTargetTime)
                {
                    this.refreshTargetCountinueTIme = 0f;
                    this.moveToTarget(model);
                }
            }
            else if (this.Status.Contains("MoveTo:"))
            {
                if (this.refreshTargetCountinueTIme >= 1f)
                {
                    this.refreshTargetCountinueTIme = 0f;
                    if (!this.moveEnd)
                    {
                        this.moveTo(model);
                    }
                }
            }
            else if (this.Status.Contains("PickupItem"))
            {
                this.PickupItem(model);
            }
            else if (this.Status.Contains("MoveToBack"))
            {
                this.MoveToBack(model);
            }
            else if (this.Status.Contains("moveToPortal"))
            {
                Vector3 toPortal = this.moveToPortal(model);
                if (!RENLETEC_Common.rongCuo(model.aicontrol.manager.getMyTransform().localPosition, toPortal, 50, 50))
                {
                    model.aicontrol.manager.setMoveEndPos(toPortal);
                }
            }
            else if ((this.refreshLeaveTime >= 0.2) && this.Status.Contains("KeepLeave"))
            {
                this.refreshLeaveTime = 0f;
                this.KeepLeave(model);
            }
        }

        /// <summary>
        /// Evaluates the first parsed condition through the AI manager. The second is checked only
        /// when the first is false and FinishCondition2 is non-empty, so the two act as an OR.
        /// </summary>
        public bool updataFinishCondtion(RENLETEC_AIModel model)
        {
            bool flag = RENLETEC_AIManager.getInstants().updataConds(model, 1, this.condInfo, null);
            if (!flag && ((this.FinishCondition2 != null) && !string.Empty.Equals(this.FinishCondition2)))
            {
                flag = RENLETEC_AIManager.getInstants().updataConds(model, 1, this.condInfo2, null);
            }
            return flag;
        }
    }
}

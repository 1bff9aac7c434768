/*
 * Parses AI condition and state strings into typed parameter objects. AICondInfo splits a
 * condition string into single conditions, joined by OR when it contains '|' and otherwise by AND
 * on '@'. Each AISingleCondInfo matches a leading function name from Enum_AICondFuncName, strips
 * it and an optional ':' and passes the rest to a ParaBase subclass chosen by that name. StateInfo
 * does the same for Enum_AIStatusName with its own parameter classes. The parameter classes read
 * '{' as Lesser, '}' as Greater and comma-separated fields into AIFloatValue or AIIntValue fields.
 * Copy methods take their values from an already parsed instance of the same type.
 */
using System;
using UnityEngine;


namespace RENLETEC.AIFun
{
    public class AICondInfo
    {
        public string depend = string.Empty;                        // Switch检测原始字符串
        public Enum_AICondType funsType = Enum_AICondType.None;        // 函数依赖的集合类型
        /// <summary>
        /// Starts empty, so an instance that was never parsed holds no conditions. Init replaces it
        /// with one entry per split part.
        /// </summary>
        public AISingleCondInfo[] funArray = new AISingleCondInfo[0];

        /// <summary>
        /// Overwrites all three fields on each call. Example: "Hp}50@chance{30" has no '|', so it
        /// becomes AND with two entries, while "Hp}50|chance{30" becomes OR with the same two
        /// entries.
        /// </summary>
        internal void Init(string _depend)
        {
            depend = _depend;
            string[] cond_array = null;
            // '|' takes priority. A string holding both '|' and '@' is split only on '|', so each
            // OR part keeps its '@' and is parsed as one single condition.
            if (_depend.Contains("|"))
            {
                funsType = Enum_AICondType.OR;
                // RemoveEmptyEntries drops empty parts, so "a||b" or a trailing separator adds no
                // empty condition.
                cond_array = _depend.Split(new string[2] { "|", "|" }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                funsType = Enum_AICondType.AND;
                // A string without '@' becomes a single AND condition holding the whole text. An
                // empty string gives zero conditions.
                cond_array = _depend.Split(new char[2] { '@', '@' }, StringSplitOptions.RemoveEmptyEntries);
            }
            funArray = new AISingleCondInfo[cond_array.Length];
            for (int i = 0; i < cond_array.Length; i++)
            {
                funArray[i] = new AISingleCondInfo();
                funArray[i].Init(cond_array[i]);
            }
        }

        /// <summary>
        /// Creates new AISingleCondInfo objects for every entry instead of sharing the source
        /// array, so replacing an entry in one instance leaves the other alone. The para objects
        /// inside are still shared, as AISingleCondInfo.Copy shows.
        /// </summary>
        internal void Copy(AICondInfo aIFuncInfo)
        {
            depend = aIFuncInfo.depend;                        // Switch检测原始字符串
            funsType = aIFuncInfo.funsType;        // 函数依赖的集合类型
            funArray = new AISingleCondInfo[aIFuncInfo.funArray.Length];
            for(int i = 0; i < funArray.Length; ++i)
            {
                funArray[i] = new AISingleCondInfo();
                funArray[i].Copy(aIFuncInfo.funArray[i]);
            }
        }
    }

    /// <summary>
    /// Holds one condition: a function name and its parsed parameter. The raw text is kept in
    /// depend and the text after the name in temp_cond.
    /// </summary>
    public class AISingleCondInfo
    {
        public string depend = string.Empty;              //Switch检测原始字符串
        public Enum_AICondFuncName funName = Enum_AICondFuncName.None;
        public string temp_cond = string.Empty;         //条件
        /// <summary>
        /// Stays null when the matched name has no case in Init's switch, and also when no name
        /// matched.
        /// </summary>
        public ParaBase para;

        internal void Init(string p)
        {
            depend = p;
            // Enum.GetNames lists names in value order, and the loop stops at the first name that
            // prefixes p. A name that is a prefix of a later-listed name would therefore claim
            // that name's strings.
            string[] fun_name = Enum.GetNames(typeof(Enum_AICondFuncName));
            for (int i = 0; i < fun_name.Length; i++)
            {
                if (p.StartsWith(fun_name[i]))
                {
                    funName = (Enum_AICondFuncName)Enum.Parse(typeof(Enum_AICondFuncName), fun_name[i]);
                    // Keeps everything after the name, including any ':' or sign. For "Hp}50" it
                    // is "}50".
                    temp_cond = depend.Substring(fun_name[i].Length);
                    // Several names share CondInfo_CheckValue, and MonsterInScope and ItemInScope
                    // share CondInfo_NumInScope. The type of para alone therefore does not tell
                    // which condition it is; funName does.
                    switch (funName)
                    {
                        case Enum_AICondFuncName.disToTarget:
                            para = new CondInfo_DisToTarget();
                            break;
                        case Enum_AICondFuncName.Time:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.RandTime:
                            para = new CondInfo_CheckValueInRandamRange();
                            break;
                        case Enum_AICondFuncName.chance:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.targetHp:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.Hp:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.coolDown:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.MonsterInScope:
                            para = new CondInfo_NumInScope();
                            break;
                        case Enum_AICondFuncName.ItemInScope:
                            para = new CondInfo_NumInScope();
                            break;
                        case Enum_AICondFuncName.BackpackSpace:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.SelfHP:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.SelfMP:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.HittedNum:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.IsApcPlayer:
                            para = new CondInfo_CheckValue();
                            break;
                        case Enum_AICondFuncName.IsCanUseItem:
                            para = new CondInfo_Value();
                            break;
                        default:
                            break;
                    }
                    break;
                }
            }
            if (funName != Enum_AICondFuncName.None)
            {
                // Strips the matched name from p itself so that the parameter parser sees only its
                // own text. For example, "Hp}50" becomes "}50".
                p = p.Substring(funName.ToString().Length);
            }
            // Drops one optional ':' between the name and the parameters, so "IsCanUseItem:3" and
            // "IsCanUseItem3" reach the parser alike.
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }
            if(para != null)
            {
                para.Init(p);
            }

            // Text that matches no name is logged unless it is exactly "0", which passes silently
            // with funName None and no para.
            if (funName == Enum_AICondFuncName.None && p != "0")
            {
                Debug.LogError("这个条件有疑问:" + p);
            }
        }
        /// <summary>
        /// Copies the scalar fields and takes the source's para object itself, so both instances
        /// share it. A null source para leaves this instance's para unchanged.
        /// </summary>
        internal void Copy(AISingleCondInfo aISingleFuncInfo)
        {
            depend = aISingleFuncInfo.depend;              //Switch检测原始字符串
            funName = aISingleFuncInfo.funName;
            temp_cond = aISingleFuncInfo.temp_cond;         //条件
            if(aISingleFuncInfo.para != null)
            {
                para = aISingleFuncInfo.para;
            }
        }
    }
    /// <summary>
    /// Parameter written as a sign followed by a value. For example, "}50" means Greater than 50
    /// and "{30" means Lesser than 30.
    /// </summary>
    public class CondInfo_CheckValue : ParaBase
    {
        public AIFloatValue f_value;
        public Enum_AIMathSign mathSign = Enum_AIMathSign.None;
        public override string Init(string p)
        {
            if (p.StartsWith("{"))
            {
                mathSign = Enum_AIMathSign.Lesser;
            }
            else if (p.StartsWith("}"))
            {
                mathSign = Enum_AIMathSign.Greater;
            }
            // The first character is always dropped, so the value text must follow exactly one
            // sign character. An empty p throws at Substring.
            p = p.Substring(1);
            f_value.Init(p);
            return string.Empty;
        }
        /// <summary>
        /// The cast throws InvalidCastException unless p is a CondInfo_CheckValue or a subclass of
        /// it.
        /// </summary>
        public override void Copy(ParaBase p)
        {
            CondInfo_CheckValue cvObj = (CondInfo_CheckValue)p;
            mathSign = cvObj.mathSign;
            f_value = cvObj.f_value;
        }
    }
    /// <summary>
    /// Uses the same sign rule as CondInfo_CheckValue, followed by two comma-separated values. For
    /// example, "}1,5" gives Greater with f_value1 1 and f_value2 5.
    /// </summary>
    public class CondInfo_CheckValueInRandamRange : ParaBase
    {
        public AIFloatValue f_value1;
        public AIFloatValue f_value2;
        public Enum_AIMathSign mathSign = Enum_AIMathSign.None;
        public override string Init(string p)
        {
            if (p.StartsWith("{"))
            {
                mathSign = Enum_AIMathSign.Lesser;
            }
            else if (p.StartsWith("}"))
            {
                mathSign = Enum_AIMathSign.Greater;
            }
            p = p.Substring(1);
            // Needs at least one comma; with none, ps[1] is out of range and throws. Parts after
            // the second are ignored.
            string[] ps = p.Split(',');
            f_value1.Init(ps[0]);
            f_value2.Init(ps[1]);
            return string.Empty;
        }
        public override void Copy(ParaBase p)
        {
            CondInfo_CheckValueInRandamRange cvObj = (CondInfo_CheckValueInRandamRange)p;
            mathSign = cvObj.mathSign;
            f_value1 = cvObj.f_value1;
            f_value2 = cvObj.f_value2;
        }
    }
    /// <summary>
    /// Distance condition: a sub-function name from Enum_FunName and, for X and Z, the sign and
    /// value that the base class parses.
    /// </summary>
    public class CondInfo_DisToTarget : CondInfo_CheckValue
    {
        public Enum_FunName funName = Enum_FunName.None;
        public enum Enum_FunName
        {
            XByMove,
            ZByMove,
            X,
            Z,
            None,
        }
        public override string Init(string p)
        {
            // The cast from index i relies on Enum_FunName keeping its default values 0 to 4 in
            // declaration order. XByMove and ZByMove are listed before X and Z, so "XByMove" is
            // not taken as X; reversing the order would match X first.
            string[] funcnams = Enum.GetNames(typeof(Enum_FunName));
            for(int i = 0; i < funcnams.Length; i++)
            {
                if(p.StartsWith(funcnams[i]))
                {
                    funName = (Enum_FunName)i;
                    break;
                }
            }
            if (funName == Enum_FunName.None)
            {
                Debug.LogError("Cond 不对：" + p);
            }
            // XByMove and ZByMove take no sign or value, so mathSign and f_value keep their
            // defaults.
            if (funName == Enum_FunName.XByMove || funName == Enum_FunName.ZByMove)
            {
                return string.Empty;
            }
            // Example: "X{100" loses "X" to give "{100", which the base parses as Lesser than 100.
            p = p.Substring(funName.ToString().Length);
            base.Init(p);
            return string.Empty;
        }
        /// <summary>
        /// This overload runs only when the argument's static type is CondInfo_DisToTarget. A call
        /// through a ParaBase reference goes to the base override, which does not copy funName.
        /// </summary>
        internal void Copy(CondInfo_DisToTarget disToTargetFuncInfo)
        {
            funName = disToTargetFuncInfo.funName;
            base.Copy(disToTargetFuncInfo);
        }
    }
    public class CondInfo_NumInScope : ParaBase
    {
        //  x,z,{num  MonsterInScope和ItemInScope格式相同，x为左右偏移量，z为上下偏移量，num为数量
        //	举例：70,50,{6
        public AIFloatValue x;
        public AIFloatValue z;
        public AIIntValue num;
        public Enum_AIMathSign mathSigh = Enum_AIMathSign.None;
        public override string Init(string p)
        {
            // 去掉":"
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }
            string tempX = string.Empty;
            string tempZ = string.Empty;
            string tempNum = string.Empty;
            // Splits by hand. Characters before the first comma form tempX. After that comma,
            // characters up to the first '{' or '}' form tempZ, and everything after that sign
            // forms tempNum. For "70,50,{6" this gives tempX "70", num "6" and Lesser.
            for(int i = 0; i < p.Length; i++)
            {
                if(p[i] != ',')
                {
                    tempX += p[i];
                }
                else
                {
                    for(int j = i + 1; j < p.Length; j++)
                    {
                        if (p[j] != '{' & p[j] != '}')
                        {
                            tempZ += p[j];
                        }
                        else
                        {
                            // tempNum is filled before the sign is tested. Both sign branches
                            // break, so the inner loop ends at the first sign it meets.
                            for(int k = (j + 1); k < p.Length; k++)
                            {
                                tempNum += p[k];
                            }
                            if(p[j] == '{')
                            {
                                mathSigh = Enum_AIMathSign.Lesser;
                                break;
                            }
                            else if (p[j] == '}')
                            {
                                mathSigh = Enum_AIMathSign.Greater;
                                break;
                            }
                        }
                    }
                    // Ends the outer loop at the first comma, so later characters are read only by
                    // the inner loops. Without any comma, tempZ and tempNum stay empty and
                    // mathSigh stays None.
                    break;
                }
            }
            x.Init(tempX);
            z.Init(tempZ);
            num.Init(tempNum);
            return string.Empty;
        }
        public override void Copy(ParaBase p)
        {
            CondInfo_NumInScope cvObj = (CondInfo_NumInScope)p;
            num = cvObj.num;
            x = cvObj.x;
            z = cvObj.z;
        }
    }
    /// <summary>
    /// Parameter made of one integer, read after an optional leading ':'.
    /// </summary>
    public class CondInfo_Value : ParaBase
    {
        public AIIntValue value;
        public override string Init(string p)
        {
            // 去掉":"
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }
            value.Init( p);
            return string.Empty;
        }
        public void Copy(CondInfo_Value p)
        {
            value = p.value;
        }
        public override void Copy(ParaBase p)
        {
            CondInfo_Value cvObj = (CondInfo_Value)p;
            value = cvObj.value;
        }
    }

    /// <summary>
    /// State entry: a status name from Enum_AIStatusName plus a parameter object chosen by that
    /// name.
    /// </summary>
    public class StateInfo
    {
        public Enum_AIStatusName statusName = Enum_AIStatusName.None;
        public ParaBase statePara;      //允许状态没有参数，使用时要判断是否为空
        
        public void Init(string p)
        {
            //状态参数
            string[] stateNames = Enum.GetNames(typeof(Enum_AIStatusName));
            // Unlike the condition parser, this loop matches with Contains, but Substring then
            // removes the name's length from the start, so the name is expected at the front. The
            // cast from index i relies on the enum's values following declaration order.
            for(int i = 0; i < stateNames.Length; ++i)
            {
                if(p.Contains(stateNames[i]))
                {
                    statusName = (Enum_AIStatusName)i;
                    p = p.Substring(stateNames[i].Length);
                    break;
                }
            }
            if(statusName ==  Enum_AIStatusName.None)
            {
                Debug.LogWarning("这个AIStatue有 疑问:" + p);

            }
            // Drops one optional ':'. Parameter classes that strip ':' again do nothing when none
            // is left.
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }
            // Seven statuses get a parameter object, and UseItem takes a single float. Every other
            // status keeps statePara null.
            switch (statusName)
            {
                case Enum_AIStatusName.MoveToTarget:
                    statePara = new StateInfo_MoveToTarget();                      
                    break;
                case Enum_AIStatusName.LeaveToTarget:
                    statePara = new StateInfo_LeaveToTarget();
                    break;
                case Enum_AIStatusName.MoveToBack:
                    statePara = new StateInfo_MoveToBack();
                    break;
                case Enum_AIStatusName.UseItem:
                    statePara = new StateInfo_SingleFloat();
                    break;
                case Enum_AIStatusName.MoveTo:
                    statePara = new StateInfo_MoveTo();
                    break;
                case Enum_AIStatusName.AddSameTeamStateInfo:
                    statePara = new Para_IntArray();
                    break;
                case Enum_AIStatusName.KeepLeaveOver:
                    statePara = new StateInfo_KeepLeave();
                    break;
                default:
                    break;
            }
            if(statePara != null)
            {
                statePara.Init(p);
            }
            
        }
        /// <summary>
        /// Shares the source's statePara object rather than creating a new one. A null source
        /// parameter leaves this instance's statePara as it was.
        /// </summary>
        public void Copy(StateInfo p)
        {
            statusName = p.statusName;
            if (p.statePara != null)
            {
                statePara = p.statePara;
            }
        }
    }
    /// <summary>
    /// Parameters for MoveTo. The text returned by StateInfo_TeleportBase.Init must hold at least
    /// three comma-separated fields: move type, x and z.
    /// </summary>
    public class StateInfo_MoveTo : StateInfo_TeleportBase
    {
        public AIMoveTypeValue moveType;
        public AIFloatValue x;
        public AIFloatValue z;

        public override string Init(string p)
        {
            // The three fields are read from the string returned by base.Init, not from the
            // original p.
            p = base.Init(p);
            string[] ps = p.Split(',');
            moveType.Init(ps[0]);
            x.Init(ps[1]);
            z.Init(ps[2]);
            return p;
        }
        public override void Copy(ParaBase p)
        {
            base.Copy(p);
            StateInfo_MoveTo cvObj = (StateInfo_MoveTo)p;
            moveType = cvObj.moveType;
            x = cvObj.x;
            z = cvObj.z;
        }
    }
    public class StateInfo_MoveToTarget : StateInfo_TeleportBase
    {
        public AIFloatValue xMin;
        public AIFloatValue xMax;
        public AIFloatValue zMin;
        public AIFloatValue zMax;
        public AIFloatValue refreshTime;
        /// <summary>
        /// Reads refreshTime, xMin, xMax, zMin and zMax in that order from the text left by
        /// base.Init, so fewer than five fields throws. A sixth field, when present, sets the
        /// inherited teleport_hideTime.
        /// </summary>
        public override string Init(string p)
        {
            string result = base.Init(p);
            string[] sp = result.Split(',');
            refreshTime.Init(sp[0]);
            xMin.Init(sp[1]);
            xMax.Init(sp[2]);
            zMin.Init(sp[3]);
            zMax.Init(sp[4]);
            if (sp.Length >= 6)
            {
                teleport_hideTime.Init(sp[5]);
            }
            return string.Empty;
        }
        public override void Copy(ParaBase p)
        {
            base.Copy(p);
            StateInfo_MoveToTarget cvObj = (StateInfo_MoveToTarget)p;
            xMax = cvObj.xMax;
            xMin = cvObj.xMin;
            zMin = cvObj.zMin;
            zMax = cvObj.zMax;
        }
    }
    /// <summary>
    /// Fixed position parameter "x,z". Unlike most of these classes, Init returns the text after
    /// the ':' rather than an empty string.
    /// </summary>
    public class StateInfo_MoveToBack : ParaBase
    {
        public AIFloatValue xPos;
        public AIFloatValue zPos;

        public override string Init(string p)
        {
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }

            string[] paras = p.Split(',');
            xPos.Init(paras[0]);
            zPos.Init(paras[1]);
            return p;
        }
        public override void Copy(ParaBase p)
        {
            StateInfo_MoveToBack cvObj = (StateInfo_MoveToBack)p;
            xPos = cvObj.xPos;
            zPos = cvObj.zPos;
        }
    }
    public class StateInfo_LeaveToTarget : StateInfo_TeleportBase
    {
        public AIFloatValue f_value;
        /// <summary>
        /// The first field of the text returned by base.Init is the value, and an optional second
        /// field sets the inherited teleport_hideTime. For example, "120,0.5" gives f_value 120 and
        /// a hide time of 0.5.
        /// </summary>
        public override string Init(string p)
        {
            string result = base.Init(p);           //检查隐身参数
            string[] sp = result.Split(',');
            f_value.Init(sp[0]);
            if (sp.Length >= 2)
            {
                teleport_hideTime.Init(sp[1]);
            }
            return string.Empty;
        }
        public override void Copy(ParaBase p)
        {
            base.Copy(p);
            f_value = ((StateInfo_LeaveToTarget)p).f_value;
        }
    }
    public class StateInfo_KeepLeave : ParaBase
    {
        public AIIntValue x;
        public AIIntValue z;
        /// <summary>
        /// Only strips a leading ':' and returns the rest to the caller.
        /// </summary>
        public override string Init(string p)
        {
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }
            return p;
        }
        public override void Copy(ParaBase p)
        {
            StateInfo_KeepLeave cvObj = (StateInfo_KeepLeave)p;
            x = cvObj.x;
            z = cvObj.z;
        }
    }
    public class StateInfo_SingleFloat : ParaBase
    {
        public AIFloatValue f_value;
        /// <summary>
        /// The whole text after an optional ':' is parsed as one float, and that text is returned.
        /// </summary>
        public override string Init(string p)
        {
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }
            f_value.Init(p);
            return p;
        }
        public override void Copy(ParaBase p)
        {
            f_value = ((StateInfo_SingleFloat)p).f_value;
        }
    }
    public class StateInfo_SingleInt : ParaBase
    {
        public AIIntValue i_value;
        /// <summary>
        /// The whole text after an optional ':' is parsed as one integer. Returns an empty string.
        /// </summary>
        public override string Init(string p)
        {
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }
            i_value.Init(p);
            return string.Empty;
        }
        public override void Copy(ParaBase p)
        {
            i_value = ((StateInfo_SingleInt)p).i_value;
        }
    }
}

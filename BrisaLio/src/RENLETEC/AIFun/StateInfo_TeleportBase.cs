/*
 * Holds the parsing helpers for values in AI script text. StateInfo_TeleportBase strips an
 * optional leading colon and a "Teleport:" prefix, reads the hide time from the text after the
 * last comma, and hands the rest back to subclasses. AIFloatValue and AIIntValue store either a
 * literal number or, when the text starts with "$", a variable name whose value is read from the
 * model each time GetValue runs. AIMoveTypeValue turns a name into an Enum_AIMoveType by its
 * position in the enum.
 */
using System;

namespace RENLETEC.AIFun
{
    // AI中的状态通用参数类
    public abstract class StateInfo_TeleportBase : ParaBase
    {
        public bool isTeleport      = false;                // 是否特效隐藏
        public AIFloatValue     teleport_hideTime           = new AIFloatValue();   // 特效传送隐藏时间

        /// <summary>
        /// 解析加载
        /// </summary>
        /// <param name="p">原字符串</param>
        /// <returns></returns>
        public override string Init(string p)
        {
            // 开头的冒号去掉
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }

            // 特效动作是否是隐藏
            if (p.StartsWith("Teleport:"))
            {
                isTeleport = true;
                p = p.Substring("Teleport:".Length);
            }

            if (isTeleport)
            {
                // 特效动作的隐藏时间
                teleport_hideTime.Init( p.Substring(p.LastIndexOf(',') + 1 ));
            }
            // The returned text still holds the hide time field, so subclasses parse the same
            // fields after the prefix.
            return p;
        }

        public override void Copy(ParaBase p)
        {
            StateInfo_TeleportBase temp = p as StateInfo_TeleportBase;
            isTeleport = temp.isTeleport;
            // AIFloatValue is a struct, so this copies the value instead of sharing it.
            teleport_hideTime = temp.teleport_hideTime;
        }
    }

    /// <summary>
    /// 对应AI文件中的浮点数通用数据结构
    /// </summary>
    public struct AIFloatValue
    {
	    public string s_value;
        public float f_value;
        public bool isSpecial;
        public void Init(string p)
        {
            isSpecial = false;
            if (p.StartsWith("$"))
            {
                isSpecial = true;
                p = p.Substring(1);
            }
            s_value = p;
            // When parsing fails f_value stays 0. For a "$" entry the name does not parse, and
            // GetValue reads the variable instead.
            float.TryParse(p, out f_value);
        }

        public float GetValue(RENLETEC_AIModel aiModel)
        {
            if (isSpecial)
            {
                // The variable's realValue is parsed on every call, so a value set through
                // changeVariableValue takes effect at once.
                return float.Parse(aiModel.getVariable(s_value));
            }
            return f_value;
        }
    }

    /// <summary>
    /// 对应AI文件中的整数通用数据结构
    /// </summary>
    public struct AIIntValue
    {
        public string s_value;      // 为了区分配置字符
        public int i_value;         // 整数变为int型变量
        public bool isSpecial;
        public void Init(string p)
        {
            isSpecial = false;
            if (p.StartsWith("$"))
            {
                isSpecial = true;
                p = p.Substring(1);
            }
            s_value = p;
            int.TryParse(p, out i_value);
        }

        public int GetValue(RENLETEC_AIModel aiModel)
        {
            if (isSpecial)
            {
                // As with AIFloatValue, the variable's current realValue is parsed on each call.
                return int.Parse(aiModel.getVariable(s_value));
            }
            return i_value;
        }
    }

    /// <summary>
    /// 对应AI文件中的移动类型
    /// </summary>
    public struct AIMoveTypeValue
    {
        public Enum_AIMoveType value;

        public void Init(string p)
        {
            string[] names = Enum.GetNames(typeof(Enum_AIMoveType));
            for (int i = 0; i < names.Length ; i++)
            {
                if (names[i].Equals( p ))
                {
                    // The name's position in the list becomes the value. This matches the enum
                    // only when its members are numbered 0, 1, 2 and so on in order.
                    value = (Enum_AIMoveType)i;
                    return;
                }
            }
            // An unmatched name is logged, and value keeps whatever it held before.
            UnityEngine.Debug.LogError("检查数据格式:" + p);
        }
    }
}

/*
 * Defines the parameter contract for AI script values: Init parses a text fragment and returns
 * what is left of it, and Copy takes the values of another instance. Para_IntArray reads a
 * comma-separated list of integer values and returns an empty remainder.
 */
using System;

namespace RENLETEC.AIFun
{
    /// <summary>
    /// AI中的通用参数类
    /// </summary>
    public abstract class ParaBase
    {
        public abstract string Init(string p);

        /// <summary>
        /// The argument is cast with "as", so it must be of the same concrete type as the target.
        /// </summary>
        public abstract void Copy(ParaBase p);
    }

    /// <summary>
    /// 整数数组参数
    /// </summary>
    public class Para_IntArray : ParaBase
    {
        public AIIntValue[] i_valueArray;

        public override string Init(string p)
        {
            // 开头的冒号去掉
            if (p.StartsWith(":"))
            {
                p = p.Substring(1);
            }

            // 各个自定义格式的参数
            string[] ss = p.Split(',');
            i_valueArray = new AIIntValue[ss.Length];
            for (int i = 0; i < i_valueArray.Length; i++)
            {
                // Array elements of a struct type are variables, so Init fills the stored element
                // in place rather than a copy.
                i_valueArray[i].Init(ss[i]);
            }
            return string.Empty;
        }

        public override void Copy(ParaBase p)
        {
            Para_IntArray temp = p as Para_IntArray;
            i_valueArray = new AIIntValue[temp.i_valueArray.Length];
            for (int i = 0; i < i_valueArray.Length; i++)
            {
                // Struct assignment copies each value, so later changes to one array do not reach
                // the other.
                i_valueArray[i] = temp.i_valueArray[i];
            }
        }
    }
}

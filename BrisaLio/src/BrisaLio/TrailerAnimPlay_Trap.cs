using UnityEngine;

namespace BrisaLio
{
    /// <summary>
    /// 陷阱控制
    /// </summary>
    public class TrailerAnimPlay_Trap : TrailerAnimPlay_Base 
    {

    } 
}

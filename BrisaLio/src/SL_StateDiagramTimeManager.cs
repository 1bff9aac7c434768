using UnityEngine;
/// <summary>
/// 时间管理：
/// 武器结束时间
/// 装备结束时间
/// </summary>
public class SL_StateDiagramTimeManager : MonoBehaviour
{
   
}

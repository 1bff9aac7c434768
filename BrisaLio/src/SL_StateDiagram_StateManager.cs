using UnityEngine;

/// <summary>
/// 状态界面管理类，控制怪物行为
/// </summary>
public class SL_StateDiagram_StateManager : MonoBehaviour 
{
}

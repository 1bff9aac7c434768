using UnityEngine;

/// <summary>
/// 状态图界面移动
/// </summary>
public class SL_StateDiagramMoveAI : MonoBehaviour 
{

}

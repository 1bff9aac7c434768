using UnityEngine;

/// <summary>
/// 宠物头上得文本控制
/// </summary>
public class SL_StateDiagramMonsterAI : MonoBehaviour 
{

}

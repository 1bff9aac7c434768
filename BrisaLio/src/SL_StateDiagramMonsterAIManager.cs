using UnityEngine;
/// <summary>
/// 宠物移动AI控制
/// </summary>
public class SL_StateDiagramMonsterAIManager : MonoBehaviour 
{

}

using UnityEngine;

/// <summary>
/// 宠物界面主管理类
/// </summary>
public class SL_StateDiagram_PetManager : MonoBehaviour 
{

}

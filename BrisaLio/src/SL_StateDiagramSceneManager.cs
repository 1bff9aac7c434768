using UnityEngine;

/// <summary>
/// 状态图场景管理类
/// </summary>
public class SL_StateDiagramSceneManager : MonoBehaviour 
{

}

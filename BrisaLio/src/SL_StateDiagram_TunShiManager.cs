using UnityEngine;

/// <summary>
/// 宠物吞噬界面
/// </summary>
public class SL_StateDiagram_TunShiManager : MonoBehaviour 
{

}

using UnityEngine;

/// <summary>
/// 喂养界面主管理类
/// </summary>
public class SL_StateDiagram_FeedManager : MonoBehaviour 
{

}

using UnityEngine;

/// <summary>
/// 喂养物品界面，控制每个物品的类
/// </summary>
public class SL_StateDiagram_FeedItem : MonoBehaviour 
{

}
